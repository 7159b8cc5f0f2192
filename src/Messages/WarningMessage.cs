/*
 * Warning-severity message with code 28 that carries one reason string.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class WarningMessage : VeosBaseMessage
    {
        public WarningMessage(string reason)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 28;
            // The reason is the only parameter; the error and trace variants take the same single
            // argument, with codes 29 and 10.
            AddParameter(reason);
        }
    }
}
