/*
 * Info message with code 26 that pairs a category name with a file path.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileExportMessage : VeosBaseMessage
    {
        public FileExportMessage(string fileCategoryName, string filePath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 26;
            // The category name comes first as a plain parameter, then the path as a file link.
            AddParameter(fileCategoryName);
            AddParameterFileLink(filePath);
        }
    }
}
