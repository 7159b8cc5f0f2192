/*
 * Exports an application's model description to a file as one persistence step with weight 5.0.
 * Execute first announces the export, then creates or truncates the file exclusively, wraps the
 * application in an ApplicationDescription and passes it with the stream to
 * ModelDescriptionHandler.Export. XML errors are reported as export errors and other system
 * exceptions as file access failures; both are rethrown as PersistenceManagerException without the
 * inner exception.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.FileSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System;
  using System.IO;
  using System.Xml;

  using torneTec.Veos.Components.PersistenceManager.Exceptions;
  using torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Components.PersistenceManager.Properties;
  using torneTec.Veos.Libraries.DataModel;
  using torneTec.Veos.Libraries.VeosCore.MessageHandling;


  //------------------------------
  // declarations
  //------------------------------

  internal sealed class MisFileExportStep : FileStepBase<IExecutableApplication>
  {
    // members
    private readonly string filePath;


    public MisFileExportStep(IExecutableApplication obj, string filePath)
      : base(obj, Path.GetFileName(filePath))
    {
      this.StepWeightFactor = 5.0f;
      this.filePath = filePath;
    }


    public override void Execute()
    {
      try
      {
        // The announcement goes out before the file is opened, so it appears even when opening or
        // exporting then fails.
        MessageForwarderAdapter.Submit(new FileExportMessage(Resources.FileExportModelStructure, this.filePath));
        using (Stream writer = new FileStream(this.filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
        {
          var appDescription = new ApplicationDescription(this.Object);
          ModelDescriptionHandler.Export(appDescription, writer);
        }
      }
      catch (XmlException ex)
      {
        // XmlException derives from SystemException, so this handler must stay above the general
        // one below, or XML errors would be reported as file access failures.
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
        throw new PersistenceManagerException(Resources.ModelDescriptionExportError);
      }
      catch (SystemException ex)
      {
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(this.filePath));
        throw new PersistenceManagerException(Resources.ErrorFileAccess, this.filePath);
      }
    }
  }
}
