/*
 * Exports an application process's referenced files into a package by giving each file reference
 * its own package part and queuing a FileReferenceExportStep for it in PostSteps. Execute only
 * runs PersistFileReferences, which walks the reference groups in a fixed order and picks a
 * content type for each. PersistFileReference builds the part path from the process's
 * FileSystemIdentifier, the reference's preferred relative path segments and its file name, with
 * an optional extension swap. The queued child steps get the new part and have this step as their
 * Parent.
 */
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
    /// Step to export a legacy VPU file.
    /// </summary>
    internal class LegacyVpuFileExportStep : PackageFileStepBase<IApplicationProcess>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyVpuFileExportStep"/> class.
        /// </summary>
        /// <param name="obj">
        /// The application process object.
        /// </param>
        /// <param name="packagePart">
        /// The portable package part.
        /// </param>
        public LegacyVpuFileExportStep(IApplicationProcess obj, PackagePart packagePart)
            : base(obj, packagePart)
        {
        }

        /// <summary>
        /// Execute the step.
        /// </summary>
        public override void Execute()
        {
            PersistFileReferences();
        }

        /// <summary>
        /// Persist file references to the package's PackageParts
        /// </summary>
        private void PersistFileReferences()
        {
            // Custom, custom download and experimentation files all use the default content type.
            foreach (var fileReference in Object.FileReferences.CustomFiles)
            {
                PersistFileReference(fileReference, Properties.Resources.ContentType_Default);
            }
            foreach (var fileReference in Object.FileReferences.CustomDownloadFiles)
            {
                PersistFileReference(fileReference, Properties.Resources.ContentType_Default);
            }
            foreach (var fileReference in Object.FileReferences.ExperimentationFiles)
            {
                PersistFileReference(fileReference, Properties.Resources.ContentType_Default);
            }
            // Variable descriptions get a content type chosen from their FileType; both Trace and
            // VeosTrace map to the trace type, and any other type falls back to the default.
            foreach (var fileReference in Object.FileReferences.VariableDescriptions)
            {
                string contentType;

                if (fileReference.FileType == FileType.Asap2)
                {
                    contentType = Properties.Resources.ContentType_Asap2;
                }
                else if (fileReference.FileType == FileType.Map)
                {
                    contentType = Properties.Resources.ContentType_MapFile;
                }
                else if (fileReference.FileType == FileType.Trace || fileReference.FileType == FileType.VeosTrace)
                {
                    contentType = Properties.Resources.ContentType_Trace;
                }
                else
                {
                    contentType = Properties.Resources.ContentType_Default;
                }

                PersistFileReference(fileReference, contentType);
            }
            // This is a substring match on the version string, so any version containing "4.1" or
            // "4.2" anywhere takes the ".dll" branch.
            if (Object.Version.Contains("4.1") || Object.Version.Contains("4.2"))
            {
                // The download file is persisted under its own base name with a ".dll" extension;
                // for example, "model.exe" becomes "model.dll".
                PersistFileReference(Object.FileReferences.DownloadFile, Properties.Resources.ContentType_VpuBinary, ".dll");
            }
            else
            {
                // The download file is written in every case, unlike the optional files below,
                // which are written only when HasValue is true.
                PersistFileReference(Object.FileReferences.DownloadFile, Properties.Resources.ContentType_VpuBinary);

            }
            if (Object.FileReferences.SymbolTableFile.HasValue)
            {
                PersistFileReference(Object.FileReferences.SymbolTableFile.Value, Properties.Resources.ContentType_SymbolTable);
            }
            if (Object.FileReferences.CodeCoverageFile.HasValue)
            {
                PersistFileReference(Object.FileReferences.CodeCoverageFile.Value, Properties.Resources.ContentType_Default);
            }
            if (Object.FileReferences.DebugSymbolFile.HasValue)
            {
                PersistFileReference(Object.FileReferences.DebugSymbolFile.Value, Properties.Resources.ContentType_Default);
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
        /// <param name="fileExtensionReplacement">String to replace extension of a file (.exe instead of .dll for example).</param>
        private void PersistFileReference(IFileReference fileReference, string contentMimeType,string fileExtensionReplacement = null)
        {
            string relativePath;
            // Folds the path segments into one path starting from an empty string; for example,
            // ["a", "b"] becomes "a" and then "a\b", and an empty sequence yields "", which takes
            // the first branch below.
            var preferredRelativePath = fileReference.PreferredRelativePath.Aggregate("", Path.Combine);

            // GetFileNameWithoutExtension strips only the last extension, so "x.tar.gz" with
            // ".dll" becomes "x.tar.dll".
            var fileName = fileExtensionReplacement == null ? fileReference.Name : Path.GetFileNameWithoutExtension(fileReference.Name) + fileExtensionReplacement;

            if (string.IsNullOrEmpty(preferredRelativePath))
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, fileName);
            }
            else
            {
                relativePath = Path.Combine(Object.FileSystemIdentifier, preferredRelativePath, fileName);
            }
            
            // The combined path is escaped before it becomes a relative URI, and CreatePartUri
            // then turns it into a package part URI rooted at "/".
            var relativeUri = new Uri(OsaExportStep.EscapeFilePathWithoutDirectorySeparator(relativePath), UriKind.Relative);
            var partUri = PackUriHelper.CreatePartUri(relativeUri);
            PackagePart portablePackagePart = CreateNewPackagePart(partUri, contentMimeType);
            var fileReferenceExport = new FileReferenceExportStep(fileReference, portablePackagePart) { Parent = this, };
            // Only a post step is queued here, so the file content is written by
            // FileReferenceExportStep when PostSteps run, not during Execute.
            PostSteps.Add(fileReferenceExport);
        }
    }
}
