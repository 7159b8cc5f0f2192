/*
 * Builds a summary of an executable application: its name, one part description per non-null
 * process, a flag for whether more than one process references V or V6 variable description files,
 * and a mode of 1 when any process references a DAQ file. FilterNonRealtimeParts then drops the
 * parts whose HasDsDaq is false. ContainedParts returns a fresh array, so callers cannot change
 * the internal list through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.Veos.Libraries.DataModel;


namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO
{
    internal sealed class ApplicationDescription
    {
        private readonly List<ApplicationPartDescription> applicationParts;



        public ApplicationDescription(IExecutableApplication simulationSystem)
        {
            if(simulationSystem == null) throw new ArgumentNullException("simulationSystem");

            applicationParts = new List<ApplicationPartDescription>();
            Name = simulationSystem.Name;

            // Worked example: three processes, two of them with a V6 reference, give
            // multiProcessorCount 2 and IsMultiProcessorSystem true. A single such process gives
            // false.
            int multiProcessorCount = 0;
            int modeCount = 0;

            foreach (var applicationProcess in simulationSystem.ApplicationProcesses)
            {
                if (applicationProcess == null) continue;

                // A process is counted at most once, however many matching references it has,
                // because Any stops at the first match.
                if (applicationProcess.FileReferences.VariableDescriptions.Any(
                    fileReference => fileReference.FileType == FileType.V || fileReference.FileType == FileType.V6)) multiProcessorCount++;

                if (applicationProcess.FileReferences.VariableDescriptions.Any(
                    fileReference => fileReference.FileType == FileType.DAQ)) modeCount++;

                applicationParts.Add(new ApplicationPartDescription(applicationProcess));
            }

            IsMultiProcessorSystem = multiProcessorCount > 1;
            // ApplicationMode only ever takes 0 or 1, since every count above zero maps to 1.
            ApplicationMode = (modeCount > 0 ? 1 : 0);
        }

        public void FilterNonRealtimeParts()
        {
            // Iterates over a copy because removing items from the list while enumerating it
            // directly would throw.
            foreach (var part in applicationParts.ToArray())
            {
                if (!part.HasDsDaq) applicationParts.Remove(part);
            }
        }


        public string Name { get; private set; }
        public ApplicationPartDescription[] ContainedParts { get { return applicationParts.ToArray(); } }
        public bool IsMultiProcessorSystem { get; private set; }
        public int ApplicationMode { get; private set; }
        public string ApplicationFileName { get; set; }
    }
}
