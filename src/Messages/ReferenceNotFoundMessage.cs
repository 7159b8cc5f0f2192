/*
 * Error message with code 24 whose only parameter is one reference string.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ReferenceNotFoundMessage : VeosBaseMessage
    {
        public ReferenceNotFoundMessage(string reference)
            : base(Severity.Error)
        {
            ModuleName = PersistenceManagerComponent.ModuleName;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            MessageCode = 24;
            DialogFormat = DialogFormat.AllButLogFile;
            // The reference is added as plain text, not as a file link or a folder link.
            AddParameter(reference);
        }
    }
}
