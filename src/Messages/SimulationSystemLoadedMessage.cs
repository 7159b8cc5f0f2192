/*
 * Info message with code 12 that carries a system name and its Guid.
 */
using System;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class SimulationSystemLoadedMessage : VeosBaseMessage
    {
        public SimulationSystemLoadedMessage(string systemName, Guid systemLink)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 12;
            // The name and Guid go in as one paired parameter; the saved message (code 13) is
            // built the same way.
            AddParameter(systemName, systemLink);
        }
    }
}
