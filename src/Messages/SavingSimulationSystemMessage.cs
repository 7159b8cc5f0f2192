using System;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class SavingSimulationSystemMessage : VeosBaseMessage
    {
        public SavingSimulationSystemMessage(string simulationSystemName,
            Guid simulationSystemLink, string filePath) : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = 99;
            SubModuleNumber = 1800;
            ModuleName = "PersistenceManager";
            MessageCode = 2;
            AddParameter(simulationSystemName, simulationSystemLink);
            AddParameterFileLink(filePath);
        }
    }
}
