/*
 * Base for package XML import steps whose real work runs on a background task. Execute posts a
 * validation message and starts ExecuteParallel on a new Task, and Join blocks until that task
 * ends, so Join is only valid after Execute. Subclasses get per-hash file verification services
 * and a CopyFile helper that writes a package part to disk under a lock shared by all parallel
 * steps.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.IO.Packaging;

using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Libraries.VeosCore.FileVerification;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using torneTec.Veos.Components;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
  internal abstract class ParallelizedPackageXmlFileImportStep<TObjectType, TDomainType> : PackageXmlFileImportStep<TObjectType, TDomainType>, IParallelStepBase
    where TObjectType : INamedSimulationEntity
    where TDomainType : new()
  {
    /// <summary>
    /// This field is set only by Execute and stays null until then, so calling Join first fails.
    /// </summary>
    private Task task;

    protected abstract void ExecuteParallel();

    /// <summary>
    /// Each step instance creates its own service for each of the four hash types when it is
    /// constructed.
    /// </summary>
    protected readonly IFileVerificationService VerificationServiceSha512 = FileVerificationService.CreateNewFileVerificationService(HashType.Sha512);
    protected readonly IFileVerificationService VerificationServiceSha1 = FileVerificationService.CreateNewFileVerificationService(HashType.Sha1);
    protected readonly IFileVerificationService VerificationServiceSha256 = FileVerificationService.CreateNewFileVerificationService(HashType.Sha256);
    protected readonly IFileVerificationService VerificationServiceSha384 = FileVerificationService.CreateNewFileVerificationService(HashType.Sha384);

    /// <summary>The verification service for a checksum algorithm of any schema version (SHA256, SHA384 or SHA512).</summary>
    protected IFileVerificationService VerificationServiceFor(Enum checksumAlgorithm)
    {
      // The switch works on the enum member name, so checksum enums from different schema
      // generations can share it. Any name other than SHA256 or SHA384, SHA512 included, yields
      // the SHA-512 service.
      switch (checksumAlgorithm.ToString())
      {
        case "SHA256":
          return VerificationServiceSha256;
        case "SHA384":
          return VerificationServiceSha384;
        default:
          return VerificationServiceSha512;
      }
    }

    protected ParallelizedPackageXmlFileImportStep(ImportData<TObjectType> importData, torneTec.Veos.Components.IApplicationCoreServices applicationCoreServices)
      : base(importData, applicationCoreServices)
    {
    }

    public void Join()
    {
      // Task.Wait blocks the caller and rethrows any exception thrown by ExecuteParallel, wrapped
      // in an AggregateException.
      task.Wait();
    }

    public override void Execute()
    {
      VeosMessageForwarder.Default.Submit(new ValidatingXmlDocumentMessage(Resources.XmlValidationTools_VpuXmlFileType, PackagePart.Uri.OriginalString));
      // Execute returns as soon as the task is scheduled, and the import is not complete until
      // Join returns.
      task = new Task(ExecuteParallel);
      task.Start();
    }

    protected void CopyFile(PackagePart packagePart, string filePath)
    {
      try
      {
        // Every step locks the same shared object here, so the path-length check, the package read
        // and the file write of concurrent import steps run one at a time.
        lock (PersistenceManagerPart.packageSynchronizer)
        {
          PersistenceManagerComponent.CheckFilePathLength(filePath);
          using (Stream packageStream = packagePart.GetStream(FileMode.Open, FileAccess.Read))
          {
            // FileMode.Create truncates an existing file at filePath or creates a new one.
            using (Stream dst = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
              packageStream.CopyTo(dst);
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, including a rejected path length, is reported as an error trace plus an
        // access-denied message and then replaced by a PersistenceManagerException. Only the
        // message text of the original exception is kept.
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(filePath));
        throw new PersistenceManagerException(Resources.ErrorFileAccess, new object[] { filePath });
      }
    }
  }
}
