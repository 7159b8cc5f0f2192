using System.IO;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO
{
    /// <summary>
    /// Writes the model structure of an application (the .xml file beside the archive).
    /// </summary>
    internal static class ModelDescriptionHandler
    {
        /// <summary>
        /// Writes the same part list as the application file but without the mode attributes. After
        /// FilterNonRealtimeParts only the remaining parts appear.
        /// </summary>
        public static void Export(ApplicationDescription application, Stream stream)
        {
            FormattedFileExporter.Write(stream, null, "ModelDescription", application.Name,
                writer => FormattedFileExporter.WriteParts(writer, "ApplicationPart", application.ContainedParts));
        }
    }
}
