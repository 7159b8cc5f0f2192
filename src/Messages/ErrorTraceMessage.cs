using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ErrorTraceMessage : VeosBaseMessage
    {
        public ErrorTraceMessage(string reason)
            : base(Severity.Trace)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 10;
            AddParameter(reason);
        }
    }
}
