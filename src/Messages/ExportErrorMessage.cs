using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class ExportErrorMessage : VeosBaseMessage
    {
        public ExportErrorMessage()
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 14;
        }
    }
}
