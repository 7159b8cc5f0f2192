/*
 * Error message with code 7 that carries the path of one file as a file link.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileLoadErrorMessage : VeosBaseMessage
    {
        public FileLoadErrorMessage(string filePath)
            : base(Severity.Error)
        {
            ModuleName = PersistenceManagerComponent.ModuleName;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            MessageCode = 7;
            DialogFormat = DialogFormat.AllButLogFile;
            // Built the same way as the save error message; only the code differs (7 here, 8
            // there).
            AddParameterFileLink(filePath);
        }
    }
}
