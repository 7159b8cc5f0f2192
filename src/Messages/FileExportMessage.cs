using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileExportMessage : VeosBaseMessage
    {
        public FileExportMessage(string fileCategoryName, string filePath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 26;
            AddParameter(fileCategoryName);
            AddParameterFileLink(filePath);
        }
    }
}
