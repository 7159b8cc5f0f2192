/*
 * Parameterless Info message with code 3; every field it sets is a constant, so all instances
 * carry the same content.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ExecutingSdfExportMessage : VeosBaseMessage
    {
        public ExecutingSdfExportMessage()
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            // No parameters are added, so the code and module numbers alone identify the event.
            MessageCode = 3;
        }
    }
}
