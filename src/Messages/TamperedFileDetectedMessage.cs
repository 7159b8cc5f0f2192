/*
 * Parameterless Error message with code 22; every value it sets is a constant.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class TamperedFileDetectedMessage : VeosBaseMessage
    {
        public TamperedFileDetectedMessage()
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            // No parameters are attached, so instances differ in nothing set here.
            MessageCode = 22;
        }
    }
}
