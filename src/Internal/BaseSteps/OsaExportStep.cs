/*
 * Adds no content itself: Execute only creates child export steps for the osa package and its side
 * files, adds them to PostSteps in a fixed order, and sets their Parent. StepBase.Execute runs
 * them after this method returns, one after another in the order they were added, and reports
 * progress for each. The package and the archive path given to the constructor are shared by every
 * child step created here. Companion files are placed next to the osa file and share its base
 * name.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Serialization;
using torneTec.Veos.Components.PersistenceManager.Internal.FileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageFileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps
{
    /// <summary>
    /// Executes the export the <see cref="IExecutableApplication"/> into the osa package.
    /// </summary>
    internal sealed class OsaExportStep : StepBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OsaExportStep"/> class.
        /// </summary>
        /// <param name="application">The application to be exported.</param>
        /// <param name="applicationCoreServices">Interface to application core services.</param>
        /// <param name="package">The VEOS application archive package.</param>
        /// <param name="fileName">File name and path</param>
        public OsaExportStep(IExecutableApplication application, IApplicationCoreServices applicationCoreServices, Package package, string fileName)
        {
            this.application = application;
            this.applicationCoreServices = applicationCoreServices;
            this.package = package;
            this.osaFile = new FileInfo(fileName);
        }

        /// <summary>
        /// Executes the export into a VEOS application archive.
        /// </summary>
        public override void Execute()
        {
            // The identifier is escaped with Uri.EscapeDataString so that characters such as
            // spaces are valid inside a relative pack URI; OsaImportStep reverses this with
            // Uri.UnescapeDataString when it reads the identifier back from the part name.
            var partUriSsd = PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(application.FileSystemIdentifier + Resources.FileExtensionSsd), UriKind.Relative));
            var partSsd = PackageFileStepBase<IExecutableApplication>.CreateNewPackagePart(this.package, partUriSsd, Resources.ContentType_SsDescription);
            var ssdFileStep = PackageXmlFileStepFactory.CreateExportStep(this.application, partSsd, this.applicationCoreServices);
            // Parent must be set before progress is reported, because a child's StepWeight is
            // derived from its parent's StepWeight.
            ssdFileStep.Parent = this;

            this.PostSteps.Add(ssdFileStep);

            var partUriApplication = PackUriHelper.CreatePartUri(new Uri(Uri.EscapeDataString(application.FileSystemIdentifier + Resources.FileExtensionApplication), UriKind.Relative));
            var partApplication = PackageFileStepBase<IExecutableApplication>.CreateNewPackagePart(this.package, partUriApplication, Resources.ContentType_ApplicationFile);
            var applicationFileStep = new ApplicationFileExportStep(this.application, partApplication) { Parent = this };

            this.PostSteps.Add(applicationFileStep);
            // The SDF step is added once, and only if some process has a variable description of
            // type sdf or xml; its file is the osa path with the extension replaced by
            // Resources.FileExtensionSdf.
            if (this.application.ApplicationProcesses.Any(
                  v => v.FileReferences.VariableDescriptions.Any(item => item.FileType == FileType.sdf || item.FileType == FileType.xml)))
            {
                var sdfFileName = Path.ChangeExtension(this.osaFile.FullName, Resources.FileExtensionSdf);
                var sdfFileStep = new SdfFileExportStep(this.application, sdfFileName, this.osaFile.Name) { Parent = this };

                this.PostSteps.Add(sdfFileStep);
            }

            // Stays null until the first mis_file_reference is seen, so at most one MIS step is
            // added however many processes refer to an MIS file.
            MisFileExportStep misFileStep = null;
            foreach (var fileReference in this.application.ApplicationProcesses.SelectMany(v => v.FileReferences.ExperimentationFiles))
            {
                // Each file reference is written into the osa file's directory under its own name;
                // DirectoryName is null for a root path, and then no such step is added.
                if (fileReference.FileType == FileType.file_file_reference && this.osaFile.DirectoryName != null)
                {
                    var filePath = Path.Combine(this.osaFile.DirectoryName, fileReference.Name);
                    // Path length is checked here, before the step is queued, so an over-long
                    // target path fails while steps are still being built rather than midway
                    // through the export.
                    PersistenceManagerComponent.CheckFilePathLength(filePath);
                    var fileStep = new FileExportStep(fileReference, filePath) { Parent = this, FileCategory = Resources.FileExportExpSwCfg };

                    this.PostSteps.Add(fileStep);
                }

                if (fileReference.FileType == FileType.mis_file_reference && misFileStep == null)
                {
                    var misFileName = Path.ChangeExtension(this.osaFile.FullName, Resources.FileExtensionXml);

                    misFileStep = new MisFileExportStep(this.application, misFileName) { Parent = this };

                    this.PostSteps.Add(misFileStep);
                }
            }
        }

        /// <summary>
        /// Escapes each path segment separately and joins the segments again with Path.Combine, so
        /// directory separators are kept; for example, "my dir\a b.txt" becomes
        /// "my%20dir\a%20b.txt" on Windows.
        /// </summary>
        internal static string EscapeFilePathWithoutDirectorySeparator(string filePath)
        {
            var splitPath = filePath.Split(new[] { Path.DirectorySeparatorChar });
            var escapedPath = "";
            foreach (var splitPathPart in splitPath)
            {
                escapedPath = Path.Combine(escapedPath, Uri.EscapeDataString(splitPathPart));
            }

            return escapedPath;
        }

        private readonly IExecutableApplication application;

        private readonly IApplicationCoreServices applicationCoreServices;

        private readonly Package package;

        private readonly FileInfo osaFile;
    }
}
