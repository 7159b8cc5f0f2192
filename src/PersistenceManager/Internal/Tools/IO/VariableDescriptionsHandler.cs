using System;
using System.Globalization;
using System.Linq;
using torneTec.Veos.Components.ComponentFoundation;
using torneTec.Veos.Components.PersistenceManager.ExportPersistenceStrategies;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Components.PersistenceArtifacts;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO
{
    internal static class VariableDescriptionsHandler
    {
        /// <summary>
        /// Returns the existing variable descriptions of an application, grouped by name.
        /// Throws an exception if more than one variable description shares the same name.
        /// </summary>
        public static IGrouping<string, IFileReference> GetVariableDescriptions(IExecutableApplication application, DataArtifactStates states, ArtifactCategory artifactCategory, IPersistenceOptions persistenceOptions)
        {
            var allowedFileTypes = new[] { FileType.mis, FileType.mis_file_reference, FileType.sdf, FileType.sdf_file_reference, FileType.xml };
            var variableDescriptionReferences = application.ApplicationProcesses.SelectMany(v => v.FileReferences.VariableDescriptions).Where(f => f.Exists && allowedFileTypes.Contains(f.FileType));
            var groupedVariableDescriptionReferences = variableDescriptionReferences.GroupBy(f => f.Name);
            if (groupedVariableDescriptionReferences.Any(g => g.Count() > 1))
            {
                string errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.ExceptionExport_InconsistentVariableDescriptions, application.FileSystemIdentifier);
                throw new InvalidOperationException(errorMessage);
            }

            return groupedVariableDescriptionReferences.FirstOrDefault();
        }
    }
}
