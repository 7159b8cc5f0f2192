/*
 * Writes an SDF file for an executable application as one persistence step. Execute announces the
 * export, builds an ApplicationDescription that carries the given application file name, strips
 * the non-realtime parts, and streams the result through FormattedFileExporter.ExportSdfFile into
 * a file that is created or truncated and held exclusively. System exceptions are raised with the
 * file access text and the path, and any others as general export errors; both keep the original
 * as the inner exception.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.FileSteps
{
  using System;
  using System.IO;

  using torneTec.Veos.Components.PersistenceManager.Exceptions;
  using torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Components.PersistenceManager.Properties;
  using torneTec.Veos.Libraries.DataModel;
  using torneTec.Veos.Libraries.VeosCore.MessageHandling;

  internal sealed class SdfFileExportStep : FileStepBase<IExecutableApplication>
  {
    private readonly string filePath;
    /// <summary>
    /// Copied into the description's ApplicationFileName before the export runs.
    /// </summary>
    private readonly string applicationFileName;

    public SdfFileExportStep(IExecutableApplication obj, string filePath,
      string applicationFileName)
      : base(obj, Path.GetFileName(filePath))
    {
      this.filePath = filePath;
      this.applicationFileName = applicationFileName;
    }

    public override void Execute()
    {
      try
      {
        MessageForwarderAdapter.Submit(new ExecutingSdfExportMessage());
        var appDescription = new ApplicationDescription(Object)
        {
          ApplicationFileName = applicationFileName
        };
        // The filter runs on the description before the file is opened, so only realtime parts
        // reach the exported content.
        appDescription.FilterNonRealtimeParts();
        using (Stream writer = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
        {
          FormattedFileExporter.ExportSdfFile(appDescription, writer);
        }
      }
      catch (SystemException ex)
      {
        // System exceptions, I/O ones included, end here with the ErrorFileAccess text and the
        // path, while the submitted message is still an export error.
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
        throw new PersistenceManagerException(Resources.ErrorFileAccess, ex, this.filePath);
      }
      catch (Exception ex)
      {
        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(ex.Message));
        VeosMessageForwarder.Default.Submit(new ExportErrorMessage());
        throw new PersistenceManagerException(Resources.FormattedFileExporter_FileExportError, ex);
      }
    }
  }
}
