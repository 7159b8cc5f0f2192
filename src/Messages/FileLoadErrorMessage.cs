using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileLoadErrorMessage : VeosBaseMessage
    {
        public FileLoadErrorMessage(string filePath)
            : base(Severity.Error)
        {
            ModuleName = "PersistenceManager";
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            MessageCode = 7;
            DialogFormat = DialogFormat.AllButLogFile;
            AddParameterFileLink(filePath);
        }
    }
}
