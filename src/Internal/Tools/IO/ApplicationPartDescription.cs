/*
 * Takes a fixed copy of an application process's name, id, whether its DsDaq service has a value,
 * and the names of its variable-description files, for the exporters that write parts.
 */
using System;
using System.Linq;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO
{
    internal sealed class ApplicationPartDescription
    {
        public ApplicationPartDescription(IApplicationProcess applicationProcess)
        {
            Name = applicationProcess.Name;
            Id = applicationProcess.Id;
            HasDsDaq = applicationProcess.ExperimentConfiguration.DsDaqService.HasValue;
            // ToArray fixes the list at construction, so files added to the process later do not
            // appear.
            VariableDescriptionFiles = applicationProcess.FileReferences.VariableDescriptions.Select(file => file.Name).ToArray();
        }

        public string Name { get; private set; }
        public Guid Id { get; private set; }
        public bool HasDsDaq { get; private set; }
        public string[] VariableDescriptionFiles { get; private set; }
    }
}
