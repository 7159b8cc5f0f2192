using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class VariableDescriptionExportErrorMessage : VeosBaseMessage
    {
        public VariableDescriptionExportErrorMessage(string reason)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 9;
            AddParameter(reason);
        }
    }
}
