/*
 * Info message with code 1 that carries one file path as a file link.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class LoadingSimulationSystemMessage : VeosBaseMessage
    {
        public LoadingSimulationSystemMessage(string filePath)
            : base(Severity.Info)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 1;
            // The loaded message (code 12) is built differently: it carries a system name and Guid
            // instead of a path.
            AddParameterFileLink(filePath);
        }
    }
}
