using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class CopyingVariableDescriptionsMessage : VeosBaseMessage
    {
        public CopyingVariableDescriptionsMessage(string directoryPath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 6;
            AddParameterFolderLink(directoryPath);
        }
    }
}
