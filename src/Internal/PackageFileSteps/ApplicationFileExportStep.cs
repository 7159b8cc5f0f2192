/*
 * Writes the application file of an executable application into a package part. Execute wraps the
 * application in an ApplicationDescription and passes it, together with the part's stream opened
 * for writing with FileMode.Create, to FormattedFileExporter.ExportApplicationFile. A system
 * exception is reported as trace and export-error messages and rethrown as
 * PersistenceManagerException with its own message and the original as the inner exception.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System;
  using System.IO;

  using torneTec.Veos.Components.PersistenceManager.Exceptions;
  using torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Components.PersistenceManager.Properties;
  using torneTec.Veos.Libraries.DataModel;
  using torneTec.Veos.Libraries.VeosCore.MessageHandling;


  //------------------------------
  // declarations
  //------------------------------

  internal sealed class ApplicationFileExportStep : PackageFileStepBase<IExecutableApplication>
  {
    public ApplicationFileExportStep(IExecutableApplication obj, System.IO.Packaging.PackagePart packagePart)
    : base(obj, packagePart)
    {
    }

    public override void Execute()
    {
      try
      {
        // The description is built before the part stream is opened, so a failure while building
        // it leaves the part's content untouched.
        ApplicationDescription appDescription = new ApplicationDescription(this.Object);
        using (Stream stream = this.PackagePart.GetStream(FileMode.Create, FileAccess.Write))
        {
          FormattedFileExporter.ExportApplicationFile(appDescription, stream);
        }
      }
      catch (SystemException ex)
      {
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
        throw new PersistenceManagerException(ex.Message, ex);
      }
    }
  }
}
