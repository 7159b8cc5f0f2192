/*
 * Wraps a reason supplied by the caller in an Error-severity message with code 29, under the
 * persistence manager's module identity.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ErrorMessage : VeosBaseMessage
    {
        public ErrorMessage(string reason)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 29;
            // The reason is the message's only parameter.
            AddParameter(reason);
        }
    }
}
