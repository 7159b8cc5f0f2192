/*
 * Error message with code 17 that carries one validation text as a plain parameter.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class XmlValidationErrorMessage : VeosBaseMessage
    {
        public XmlValidationErrorMessage(string xmlValidationErrorMessage)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 17;
            // The warning variant (code 16) differs from this message only in severity and code.
            AddParameter(xmlValidationErrorMessage);
        }
    }
}
