/*
 * Warning message with code 16 that carries one validation text as a plain parameter.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class XmlValidationWarningMessage : VeosBaseMessage
    {
        public XmlValidationWarningMessage(string xmlValidationWarningMessage)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 16;
            // Apart from severity and code, this matches the validation error message, which uses
            // code 17.
            AddParameter(xmlValidationWarningMessage);
        }
    }
}
