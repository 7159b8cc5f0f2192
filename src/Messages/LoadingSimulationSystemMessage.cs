using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class LoadingSimulationSystemMessage : VeosBaseMessage
    {
        public LoadingSimulationSystemMessage(string filePath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 1;
            AddParameterFileLink(filePath);
        }
    }
}
