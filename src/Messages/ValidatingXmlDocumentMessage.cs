/*
 * Trace message with code 15 that names a document kind and a URL; it is the only message here
 * that sets DialogFormat to AllButLogAndWindow instead of AllButLogFile.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ValidatingXmlDocumentMessage : VeosBaseMessage
    {
        public ValidatingXmlDocumentMessage(string xmlDocumentKind, string documentUrl)
            : base(Severity.Trace)
        {
            DialogFormat = DialogFormat.AllButLogAndWindow;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 15;
            // The kind is added first, then the URL, both as plain parameters.
            AddParameter(xmlDocumentKind);
            AddParameter(documentUrl);
        }
    }
}
