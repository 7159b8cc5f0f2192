/*
 * Builds an Info-severity message with code 6 that carries one directory path; every other value
 * set here is a fixed component identity.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class CopyingVariableDescriptionsMessage : VeosBaseMessage
    {
        public CopyingVariableDescriptionsMessage(string directoryPath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 6;
            // The path goes through AddParameterFolderLink rather than plain AddParameter.
            AddParameterFolderLink(directoryPath);
        }
    }
}
