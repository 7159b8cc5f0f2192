using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Step to export the file references of a target machine.
    /// </summary>
    internal class LegacyAtmFileExportStep : PackageFileStepBase<ITargetMachine>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyAtmFileExportStep"/> class.
        /// </summary>
        /// <param name="obj">
        /// The target machine serialized on export.
        /// </param>
        /// <param name="packagePart">
        /// The package part where to export the data.
        /// </param>
        public LegacyAtmFileExportStep(ITargetMachine obj, PackagePart packagePart)
            : base(obj, packagePart)
        {
        }

        /// <summary>
        /// Execute this step.
        /// </summary>
        public override void Execute()
        {
            PersistFileReferences();
        }

        /// <summary>
        /// Persist all file references to the package's PackageParts
        /// </summary>
        private void PersistFileReferences()
        {
            foreach (var fileReference in Object.FileReferences.MachineApplicationFiles)
            {
                PersistFileReference(fileReference, Properties.Resources.ContentType_Default);
            }
            if (Object.FileReferences.DescriptionFile.HasValue)
            {
                PersistFileReference(Object.FileReferences.DescriptionFile.Value, Properties.Resources.ContentType_VpuDescription);
            }
        }

        /// <summary>
        /// Persist a given file reference to a package part with a given content mime type.
        /// </summary>
        /// <param name="fileReference">File reference.</param>
        /// <param name="contentMimeType">Content type.</param>
        private void PersistFileReference(IFileReference fileReference, string contentMimeType)
        {
            string relativePath;
            var preferredRelativePath = fileReference.PreferredRelativePath.Aggregate("", Path.Combine);
            if (string.IsNullOrEmpty(preferredRelativePath))
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, fileReference.Name);
            }
            else
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, preferredRelativePath, fileReference.Name);
            }

            var relativeUri = new Uri(OsaExportStep.EscapeFilePathWithoutDirectorySeparator(relativePath), UriKind.Relative);
            var partUri = PackUriHelper.CreatePartUri(relativeUri);
            PackagePart portablePackagePart = CreateNewPackagePart(partUri, contentMimeType);
            var fileReferenceExport = new FileReferenceExportStep(fileReference, portablePackagePart) {Parent = this };
            PostSteps.Add(fileReferenceExport);
        }
    }
}
