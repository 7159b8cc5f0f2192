/*
 * Writes a build-info file for an executable application to a path on disk as one persistence
 * step. Execute creates or truncates the file, holds it exclusively, and hands the stream to
 * FormattedFileExporter.ExportDsBuildInfoFile. I/O and access failures are reported as trace and
 * access-denied messages, and any other failure as an export error; both paths then throw
 * PersistenceManagerException.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.FileSteps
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

  internal sealed class DsBuildInfoFileExportStep : FileStepBase<IExecutableApplication>
  {
    private readonly string filePath;


    /// <summary>
    /// The base gets only the file name part of filePath as the step name, e.g. "C:\out\build.txt"
    /// gives "build.txt"; the full path is kept for writing.
    /// </summary>
    public DsBuildInfoFileExportStep(IExecutableApplication obj, string filePath)
      : base(obj, Path.GetFileName(filePath))
    {
      this.filePath = filePath;
    }


    public override void Execute()
    {
      try
      {
        // FileShare.None keeps other openers out while exporting, and the using block closes the
        // stream even when the exporter throws, so the handlers below run with the file released.
        using (Stream writer = new FileStream(this.filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
        {
          FormattedFileExporter.ExportDsBuildInfoFile(this.Object, writer);
        }
      }
      catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
      {
        // The filter catches I/O and access errors first, so the general handler below only sees
        // other failures; the original exception stays attached as the inner exception.
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(this.filePath));
        throw new PersistenceManagerException(Resources.ErrorFileAccess, ex, this.filePath);
      }
      catch (Exception ex)
      {
        // Failures that are not file access problems are reported as export errors, and the thrown
        // exception carries no file path.
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
        throw new PersistenceManagerException(Resources.FormattedFileExporter_FileExportError, ex);
      }
    }
  }
}
