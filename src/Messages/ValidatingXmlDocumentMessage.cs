using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ValidatingXmlDocumentMessage : VeosBaseMessage
    {
        public ValidatingXmlDocumentMessage(string xmlDocumentKind, string documentUrl)
            : base(Severity.Trace)
        {
            DialogFormat = DialogFormat.AllButLogAndWindow;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 15;
            AddParameter(xmlDocumentKind);
            AddParameter(documentUrl);
        }
    }
}
