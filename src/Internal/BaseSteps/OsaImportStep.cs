using System;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps
{
    /// <summary>
    /// Executes the import the <see cref="IExecutableApplication"/> from the osa package.
    /// </summary>
    internal sealed class OsaImportStep : StepBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OsaImportStep"/> class.
        /// </summary>
        /// <param name="application">The application to which to import.</param>
        /// <param name="currentTransaction">The current ModelController transaction.</param>
        /// <param name="package">The VEOS application archive package.</param>
        /// <param name="modelController">Interface to model controller.</param>
        /// <param name="applicationCoreServices">Application core services.</param>
        /// <param name="persistenceOptions">The persistence options used to control the persistence behavior.</param>
        public OsaImportStep(IExecutableApplication application, Package package, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices, IPersistenceOptions persistenceOptions)
        {
            // Only the arguments are stored here; the package is not read until Execute runs.
            this.application = application;
            this.basePackage = package;
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            this.applicationCoreServices = applicationCoreServices;
            this.persistenceOptions = persistenceOptions;
        }

        /// <summary>
        /// Executes the import.
        /// </summary>
        public override void Execute()
        {
            // Parts are checked in package order. Only the first part with the SSD extension is
            // used. If there is no such part, nothing is imported and no error is raised.
            foreach (var part in this.basePackage.GetParts())
            {
                // string.Equals compares ordinally, so the extension has to match the resource
                // value exactly, including its case.
                if (string.Equals(Path.GetExtension(part.Uri.ToString()), Resources.FileExtensionSsd))
                {
                    // The identifier is the part's file name without its extension and with
                    // percent escapes decoded. For example, "/My%20App.ext" gives "My%20App",
                    // which becomes "My App".
                    var filename = Path.GetFileNameWithoutExtension(part.Uri.ToString());
                    this.currentTransaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices().SetFileSystemIdentifier(Uri.UnescapeDataString(filename));

                    // The XML import is not run here. It is queued as a post step with this step
                    // as its parent, so it runs after this step has finished.
                    var ssdFileStep = PackageXmlFileStepFactory.CreateImportStep(this.application, part, this.currentTransaction, this.modelController, this.applicationCoreServices, this.persistenceOptions);
                    ssdFileStep.Parent = this;
                    this.PostSteps.Add(ssdFileStep);

                    // Returning here means any later SSD parts are ignored.
                    return;
                }
            }
        }

        /// <summary>
        /// The application to which to import.
        /// </summary>
        private readonly IExecutableApplication application;

        /// <summary>
        /// The current ModelController transaction.
        /// </summary>
        private readonly ITransaction currentTransaction;

        /// <summary>
        /// The VEOS application archive package.
        /// </summary>
        private readonly Package basePackage;

        /// <summary>
        /// Access to model controller.
        /// </summary>
        private readonly IModelController modelController;

        /// <summary>
        /// Application core services.
        /// </summary>
        private readonly IApplicationCoreServices applicationCoreServices;

        /// <summary>
        /// Persistence options used to control persistence behavior.
        /// </summary>
        private readonly IPersistenceOptions persistenceOptions;
    }
}
