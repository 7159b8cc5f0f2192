using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ReferenceNotFoundMessage : VeosBaseMessage
    {
        public ReferenceNotFoundMessage(string reference)
            : base(Severity.Error)
        {
            ModuleName = "PersistenceManager";
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            MessageCode = 24;
            DialogFormat = DialogFormat.AllButLogFile;
            AddParameter(reference);
        }
    }
}
