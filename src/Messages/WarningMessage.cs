using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class WarningMessage : VeosBaseMessage
    {
        public WarningMessage(string reason)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 28;
            AddParameter(reason);
        }
    }
}
