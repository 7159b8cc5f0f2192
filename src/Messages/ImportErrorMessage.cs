/*
 * Parameterless Error message with code 25; every value it sets is a constant.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ImportErrorMessage : VeosBaseMessage
    {
        public ImportErrorMessage()
            : base(Severity.Error)
        {
            ModuleName = PersistenceManagerComponent.ModuleName;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            MessageCode = 25;
            // No parameters follow, so all instances match in everything set here.
            DialogFormat = DialogFormat.AllButLogFile;
        }
    }
}
