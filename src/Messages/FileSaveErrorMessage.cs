/*
 * Error message with code 8 that carries one file path as a file link.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class FileSaveErrorMessage : VeosBaseMessage
    {
        public FileSaveErrorMessage(string filePath)
            : base(Severity.Error)
        {
            ModuleName = PersistenceManagerComponent.ModuleName;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            MessageCode = 8;
            DialogFormat = DialogFormat.AllButLogFile;
            // The path is the only parameter, and the layout matches the load error message apart
            // from the code.
            AddParameterFileLink(filePath);
        }
    }
}
