/*
 * Builds an Error message with code 19 that reports one file together with two VPU name and Guid
 * pairs; every other value set here is fixed.
 */
using System;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    public class DuplicatedVariableDescriptionFoundMessage : VeosBaseMessage
    {
        public DuplicatedVariableDescriptionFoundMessage(string fileName, string filePath, string firstVpuName,
            Guid firstVpuLink,
            string secondVpuName, Guid secondVpuLink)
            : base(Severity.Error)
        {
            DialogFormat = DialogFormat.AllButLogFile;
            MainModuleNumber = PersistenceManagerComponent.MainModuleNumber;
            SubModuleNumber = PersistenceManagerComponent.SubModuleNumber;
            ModuleName = PersistenceManagerComponent.ModuleName;
            MessageCode = 19;
            // Three parameters are added in a fixed order: the file name with its path, then the
            // first VPU, then the second, each as a name plus a link value.
            AddParameter(fileName, filePath);
            AddParameter(firstVpuName, firstVpuLink);
            AddParameter(secondVpuName, secondVpuLink);
        }
    }
}
