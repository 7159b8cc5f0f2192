/*
 * Error message with code 9 that wraps one reason string under the persistence manager's module
 * identity.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class VariableDescriptionExportErrorMessage : VeosBaseMessage
    {
        public VariableDescriptionExportErrorMessage(string reason)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 9;
            // Has the same shape as the general error message, which uses code 29.
            AddParameter(reason);
        }
    }
}
