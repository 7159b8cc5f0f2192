/*
 * Error message with code 18 that carries one file path.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileAccessDeniedMessage : VeosBaseMessage
    {
        public FileAccessDeniedMessage(string filePath) : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 18;
            // The path is attached through AddParameterFileLink, the same call that the load and
            // save error messages use.
            AddParameterFileLink(filePath);
        }
    }
}
