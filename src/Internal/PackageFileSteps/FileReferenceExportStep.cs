/*
 * Copies a referenced file from disk into a package part. Execute opens the source read-only while
 * still allowing other readers, opens the part stream for writing with FileMode.Create, and copies
 * the bytes across; the using statements close both streams. Any exception is reported as trace
 * and access-denied messages naming the source path, then rethrown as PersistenceManagerException
 * without the inner exception.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System;
  using System.IO;

  using torneTec.Veos.Components.PersistenceManager.Exceptions;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Components.PersistenceManager.Properties;
  using torneTec.Veos.Libraries.DataModel;
  using torneTec.Veos.Libraries.VeosCore.MessageHandling;


  //------------------------------
  // declarations
  //------------------------------

  internal sealed class FileReferenceExportStep : PackageFileStepBase<IFileReference>
  {
    public FileReferenceExportStep(IFileReference obj, System.IO.Packaging.PackagePart packagePart)
    : base(obj, packagePart)
    {
    }

    public override void Execute()
    {
      try
      {
        // The source is opened first, so a missing or locked source fails before the part stream
        // is created.
        using (Stream reader = File.Open(this.Object.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (Stream writer = this.PackagePart.GetStream(FileMode.Create, FileAccess.Write))
        {
          reader.CopyTo(writer);
        }
      }
      catch (Exception ex)
      {
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(this.Object.FullName));
        throw new PersistenceManagerException(Resources.ErrorFileAccess, this.Object.FullName);
      }
    }
  }
}
