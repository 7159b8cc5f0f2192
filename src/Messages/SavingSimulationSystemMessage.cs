/*
 * Info message with code 2 that carries a system name with its Guid, plus a file path.
 */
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
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 2;
            // Two parameters are added in order: the name paired with its Guid link, then the path
            // as a file link.
            AddParameter(simulationSystemName, simulationSystemLink);
            AddParameterFileLink(filePath);
        }
    }
}
