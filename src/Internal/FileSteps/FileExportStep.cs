/*
 * Copies a referenced file to a target path as one persistence step, with a step weight of 5.0.
 * Execute overwrites any existing target, resets its attributes to Normal, and announces the
 * export only when FileCategory is set. Any system exception from these calls is reported as trace
 * and access-denied messages and rethrown as PersistenceManagerException.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.FileSteps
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

  internal sealed class FileExportStep : FileStepBase<IFileReference>
  {
    private readonly string filePath;

    public FileExportStep(IFileReference obj, string filePath)
    : base(obj, Path.GetFileName(filePath))
    {
      this.filePath = filePath;
      this.StepWeightFactor = 5.0f;
    }

    /// <summary>
    /// Optional; when it is null or empty, no FileExportMessage is sent, but the copy still
    /// happens.
    /// </summary>
    public string FileCategory { get; set; }

    public override void Execute()
    {
      try
      {
        File.Copy(this.Object.FullName, this.filePath, true);
        // File.Copy carries the source attributes over, so this clears flags such as read-only on
        // the copy and a later overwrite of the target is not refused.
        File.SetAttributes(this.filePath, FileAttributes.Normal);
        if (!string.IsNullOrEmpty(this.FileCategory))
        {
          VeosMessageForwarder.Default.Submit(new FileExportMessage(this.FileCategory, this.filePath));
        }
      }
      catch (SystemException ex)
      {
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(this.filePath));
        // The original exception is not attached; its text reaches only the trace message
        // submitted above.
        throw new PersistenceManagerException(Resources.ErrorFileAccess, this.filePath);
      }
    }
  }
}
