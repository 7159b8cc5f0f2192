using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class XmlValidationWarningMessage : VeosBaseMessage
    {
        public XmlValidationWarningMessage(string xmlValidationWarningMessage)
            : base(Severity.Warning)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 16;
            AddParameter(xmlValidationWarningMessage);
        }
    }
}
