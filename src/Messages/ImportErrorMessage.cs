using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ImportErrorMessage : VeosBaseMessage
    {
        public ImportErrorMessage()
            : base(Severity.Error)
        {
            ModuleName = "PersistenceManager";
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            MessageCode = 25;
            DialogFormat = DialogFormat.AllButLogFile;
        }
    }
}
