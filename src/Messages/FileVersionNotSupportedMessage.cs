/*
 * Error message with code 27 that reports a version string and a file type.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileVersionNotSupportedMessage : VeosBaseMessage
    {
        public FileVersionNotSupportedMessage(string version, string fileType)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 27;
            // The version is added before the file type, and both go in as plain parameters rather
            // than links.
            AddParameter(version);
            AddParameter(fileType);
        }
    }
}
