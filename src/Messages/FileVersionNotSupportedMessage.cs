using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileVersionNotSupportedMessage : VeosBaseMessage
    {
        public FileVersionNotSupportedMessage(string version, string fileType)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 27;
            AddParameter(version);
            AddParameter(fileType);
        }
    }
}
