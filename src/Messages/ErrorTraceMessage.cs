/*
 * Has the same shape as the general error message, but uses Trace severity and code 10, and
 * carries one reason text.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ErrorTraceMessage : VeosBaseMessage
    {
        public ErrorTraceMessage(string reason)
            : base(Severity.Trace)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 10;
            // This single parameter is the only thing that varies between instances.
            AddParameter(reason);
        }
    }
}
