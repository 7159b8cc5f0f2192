using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileSaveErrorMessage : VeosBaseMessage
    {
        public FileSaveErrorMessage(string filePath)
            : base(Severity.Error)
        {
            ModuleName = "PersistenceManager";
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            MessageCode = 8;
            DialogFormat = DialogFormat.AllButLogFile;
            AddParameterFileLink(filePath);
        }
    }
}
