/*
 * Gathers the existing variable description files of all processes of an application and copies
 * any that lie outside the archive's folder into that folder. Both methods rely on one rule: two
 * existing descriptions must not share a file name, because copies into one folder would overwrite
 * each other. When this rule is broken, Export reports which two processes clash and then wraps
 * the failure in a PersistenceManagerException.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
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
        public static IGrouping<string, IFileReference>[] GetVariableDescriptions(IExecutableApplication application, DataArtifactStates states, ArtifactCategory artifactCategory, IPersistenceOptions persistenceOptions)
        {
            // Only references that exist on disk and have one of these five types are considered.
            var allowedFileTypes = new[] { FileType.mis, FileType.mis_file_reference, FileType.sdf, FileType.sdf_file_reference, FileType.xml };
            var variableDescriptionReferences = application.ApplicationProcesses.SelectMany(v => v.FileReferences.VariableDescriptions).Where(f => f.Exists && allowedFileTypes.Contains(f.FileType));
            var groupedVariableDescriptionReferences = variableDescriptionReferences.GroupBy(f => f.Name);
            // Names are compared with default string equality, so names that differ only in case
            // form separate groups.
            if (groupedVariableDescriptionReferences.Any(g => g.Count() > 1))
            {
                string errorMessage = string.Format(CultureInfo.CurrentCulture, Resources.ExceptionExport_InconsistentVariableDescriptions, application.FileSystemIdentifier);
                throw new InvalidOperationException(errorMessage);
            }

            // After the duplicate check, each returned group holds exactly one reference.
            return groupedVariableDescriptionReferences.ToArray();
        }

        /// <summary>
        /// Copies the existing variable descriptions of an application that lie elsewhere into the folder of the archive.
        /// </summary>
        public static void Export(IExecutableApplication application, string osaFilePath)
        {
            string folder = Path.GetDirectoryName(osaFilePath);
            try
            {
                // Only files whose directory differs from the archive's folder are copied, so
                // files already beside the archive are left untouched.
                var files = GetVariableDescriptions(application, default, default, null).SelectMany(group => group)
                    .Where(file => Path.GetDirectoryName(file.FullName) != folder).ToArray();
                if (files.Length > 0) MessageForwarderAdapter.Submit(new CopyingVariableDescriptionsMessage(folder));
                // The overwrite flag replaces an existing file of the same name in the archive's
                // folder.
                foreach (var file in files) File.Copy(file.FullName, Path.Combine(folder, file.Name), true);
            }
            catch (Exception exception)
            {
                if (exception is InvalidOperationException)
                {
                    // Pairs each existing variable description with its process and takes the
                    // first name that occurs more than once; the first two entries of that group
                    // give the file and the two processes for the message.
                    var duplicate = application.ApplicationProcesses
                        .SelectMany(process => process.FileReferences.VariableDescriptions.Where(file => file.Exists), (process, file) => new { process, file })
                        .GroupBy(entry => entry.file.Name).First(group => group.Count() > 1).ToArray();
                    MessageForwarderAdapter.Submit(new DuplicatedVariableDescriptionFoundMessage(duplicate[1].file.Name, duplicate[1].file.FullName,
                        duplicate[0].process.Name, duplicate[0].process.Id, duplicate[1].process.Name, duplicate[1].process.Id));
                }
                // Sent for every failure, after the duplicate message when there is one; the
                // original exception becomes the inner exception of the one thrown.
                MessageForwarderAdapter.Submit(new VariableDescriptionExportErrorMessage(exception.Message));
                throw new PersistenceManagerException(Resources.VariableDescriptionExportError, exception);
            }
        }
    }
}
