using System;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.FileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Tools;
using torneTec.Veos.Components.PersistenceManager.Internal.Tools.IO;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;


namespace torneTec.Veos.Components.PersistenceManager.Internal
{
    /// <summary>
    ///     Provider class for the persisting of the object system.
    /// </summary>
    internal sealed class PersistenceManagerPart : IPersistenceManager
    {
        /// <summary>
        /// The lock object used for package accesses.
        /// </summary>
        public static readonly object packageSynchronizer = new object();

        /// <summary>
        /// This field is never null after construction. ApplySettings replaces it with a non-null
        /// argument and resets it in place with a null one.
        /// </summary>
        private IPersistenceOptions settings;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PersistenceManagerPart"/> class.
        /// </summary>
        public PersistenceManagerPart()
        {
            settings = new PersistenceOptions();
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>
        /// The settings.
        /// </value>
        public IPersistenceOptions Settings { 
            // The class never creates ServiceLock, so it must be assigned before this is read. The
            // owning thread can re-enter the mutex, so SaveArchive can read this property while it
            // holds the lock. Each WaitOne is paired with its own ReleaseMutex.
            get {
                try
                {
                    ServiceLock.WaitOne();
                    return settings;
                }
                finally
                {
                    ServiceLock.ReleaseMutex();
                }                
            } 
        }

        /// <summary>
        /// Gets or sets the service lock.
        /// </summary>
        /// <value>
        /// The service lock.
        /// </value>
        public System.Threading.Mutex ServiceLock { get; set; }

        /// <summary>
        /// Gets or sets the validation controller.
        /// </summary>
        /// <value>
        /// The validation controller.
        /// </value>
        public IValidationController ValidationController { get; set; }

        /// <summary>
        /// Gets or sets the model controller.
        /// </summary>
        /// <value>
        /// The model controller.
        /// </value>
        public IModelController ModelController { get; set; }

        /// <summary>
        /// Gets or sets the application core services.
        /// </summary>
        /// <value>
        /// The application core services.
        /// </value>
        public IApplicationCoreServices ApplicationCoreServices { get; set; }

        /// <summary>
        /// Creates the new persistence settings.
        /// </summary>
        /// <returns></returns>
        public IPersistenceOptions CreateNewPersistenceSettings()
        {
            // The new options are not applied. They take effect only when passed to ApplySettings.
            return new PersistenceOptions();
        }

        /// <summary>
        /// Creates an empty object system.
        /// </summary>
        /// <returns>The empty object system.</returns>
        public IExecutableApplication CreateNewSimulationApplication()
        {
            return CreateNewSimulationApplication(Guid.NewGuid());
        }

        /// <summary>
        /// Creates an empty object system.
        /// </summary>
        /// <param name="id">Id for the system.</param>
        /// <returns>
        /// The empty object system.
        /// </returns>
        public IExecutableApplication CreateNewSimulationApplication(Guid id)
        {
            return ModelController.EntityFactory.CreateExecutableApplication(id);
        }

        /// <summary>
        ///     Loads a file set to a new simulation application.
        /// </summary>
        /// <param name="osaFilePath">File path to the loaded file (*.osa file).</param>
        /// <returns>The loaded <see cref="IExecutableApplication"/>.</returns>
        public IExecutableApplication LoadArchive(string osaFilePath)
        {
            return LoadArchive(osaFilePath, null);
        }

        /// <summary>
        /// Loads a file set to a new simulation application using the given
        /// <see cref="IPersistenceOptions"/>.
        /// </summary>
        /// <param name="osaFilePath">File path to the loaded file (*.osa file).</param>
        /// <param name="onProgressChanged">Event handler for load progress.</param>
        /// <returns>
        /// The loaded executable application.
        /// </returns>
        public IExecutableApplication LoadArchive(
            string osaFilePath,
            EventHandler<ProgressChangedEventArgs> onProgressChanged)
        {
            if (string.IsNullOrEmpty(osaFilePath))
            {
                throw new ArgumentNullException("osaFilePath");
            }

            IExecutableApplication application = null;
            
            // The path is normalized before the lock and outside the try. An invalid path
            // therefore throws straight from GetFullPath, with no error messages and without
            // touching the lock.
            var normalizedPath = Path.GetFullPath(osaFilePath);

            // The mutex is acquired before the try, so the finally only releases a mutex this
            // thread owns.
            ServiceLock.WaitOne();
            try
            {
                // notify client that the content loading starts
                VeosMessageForwarder.Default.Submit(
                    new LoadingSimulationSystemMessage(normalizedPath), VeosMessageType.Information);

                // open osa file as package
                using (Package package = Package.Open(normalizedPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // determine the system id.
                    var guid = Guid.NewGuid();
                    // The id comes from the first part, in package order, whose extension equals
                    // the SSD extension in an ordinal, case-sensitive comparison. Without such a
                    // part, the application keeps the fresh id generated above.
                    foreach (var packagePart in package.GetParts())
                    {
                        if (string.Equals(
                            Path.GetExtension(packagePart.Uri.OriginalString),
                            Resources.FileExtensionSsd))
                        {
                            var info = Tools.PreloadInfo.Read(packagePart);
                            guid = info.Id;
                            break;
                        }
                    }

                    // From here on, every catch block destroys this application, so a failed load
                    // leaves no half-built application behind.
                    application = CreateNewSimulationApplication(guid);

                    using (var transaction = ModelController.ServiceFactory.GetTransaction(application, false, "Loading OSA file: " + normalizedPath, false))
                    {
                        var osaImportStep = new BaseSteps.OsaImportStep(
                            application,
                            package,
                            transaction,
                            ModelController,
                            ApplicationCoreServices,
                            settings);
                        
                        // Commit runs only after the import step returns. If the step throws, the
                        // transaction is disposed without a commit.
                        StepBase.Execute(osaImportStep, onProgressChanged);

                        transaction.Commit();
                    }

                    // Validation runs after the commit, outside the transaction. An exception from
                    // it still reaches the catch blocks below, which destroy the committed
                    // application.
                    if (settings.PerformValidation)
                    {
                        ObjectModelValidator.Default.ValidateSimulationSystemAfterLoading(
                            application,
                            ValidationController,
                            settings.OpenSimulationApplicationExternally);
                    }

                    VeosMessageForwarder.Default.Submit(
                        new SimulationSystemLoadedMessage(application.Name, application.Id));

                    return application;
                }
            }
            catch (PersistenceManagerException)
            {
                if (application != null) ModelController.EntityFactory.DestroyExecutableApplication(application);

                throw;
            }
            catch (PersistVersionNotSupportedException)
            {
                if (application != null) ModelController.EntityFactory.DestroyExecutableApplication(application);

                throw;
            }
            catch (Exception exception)
            {
                // Any other exception is reported through the message forwarder and replaced by a
                // PersistenceManagerException carrying the resource text and the path. The
                // original exception object is not passed on.
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(exception.Message));
                VeosMessageForwarder.Default.Submit(new FileLoadErrorMessage(normalizedPath));

                if (application != null) ModelController.EntityFactory.DestroyExecutableApplication(application);

                throw new PersistenceManagerException(
                    Resources.PersistenceManagerPart_LoadError,
                    normalizedPath);
            }
            finally
            {
                // The nested try releases the mutex even when resetting the options, clearing the
                // temp directory or removing the context throws.
                try
                {
                    // This runs after success and failure alike. ApplySettings takes ServiceLock
                    // again, which works because this thread already owns it.
                    if (settings.ResetOptionsAfterExecution) ApplySettings(null);

                    PersistenceManagerComponent.ClearTempDirectory();

                    VeosMessageForwarder.Default.RemoveContext();
                }
                finally
                {
                    ServiceLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        ///     Saves the content of the specified simulation application into the given file set.
        /// </summary>
        /// <param name="osaFilePath">File path to the saved archive (*.osa file).</param>
        /// <param name="application">The saved simulation application.</param>
        public void SaveArchive(string osaFilePath, IExecutableApplication application)
        {
            SaveArchive(osaFilePath, application, null);
        }

        /// <summary>
        ///     Saves the content of the specified simulation application into the given file set using the given
        ///     <see cref="IPersistenceOptions"/>.
        /// </summary>
        /// <param name="osaFilePath">File path to the saved archive (*.osa file).</param>
        /// <param name="application">The saved simulation application.</param>
        /// <param name="onProgressChanged">Event handler to trace the save progress.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     The executable application is null -or- The osaFilePath is null.
        /// </exception>
        public void SaveArchive(
            string osaFilePath,
            IExecutableApplication application,
            EventHandler<ProgressChangedEventArgs> onProgressChanged)
        {
            if (application == null) throw new ArgumentNullException("application");
            if (string.IsNullOrEmpty(osaFilePath)) throw new ArgumentNullException("osaFilePath");

            var normalizedPath = Path.GetFullPath(osaFilePath);

            ServiceLock.WaitOne();
            try
            {
                // This check is inside the try, so whatever it throws goes through the catch
                // blocks below.
                PersistenceManagerComponent.CheckFilePathLength(normalizedPath);

                // notify thr client that the content saving starts.
                VeosMessageForwarder.Default.Submit(
                    new SavingSimulationSystemMessage(
                        application.Name,
                        application.Id,
                        normalizedPath), VeosMessageType.Information);

                // Validation runs before the directory is created and the package is opened, so a
                // failing validation leaves an existing archive at this path untouched.
                if (settings.PerformValidation)
                {
                    ObjectModelValidator.Default.ValidateSimulationSystemBeforeSaving(application, ValidationController);
                }

                string targetPath = Path.GetDirectoryName(normalizedPath);
                // GetDirectoryName returns null for a root path, hence the guard. CreateDirectory
                // also creates every missing parent.
                if (!string.IsNullOrEmpty(targetPath) && !Directory.Exists(targetPath))
                {
                    //create all directories
                    Directory.CreateDirectory(targetPath);
                }

                // write the objects to the package file
                using (var package = Package.Open(
                    normalizedPath,
                    FileMode.Create,
                    FileAccess.ReadWrite,
                    FileShare.None))
                {
                    // The package was opened with FileMode.Create and FileShare.None. An existing
                    // archive is truncated, and no other process can open the file until the
                    // package is closed.
                    var osaExportStep = new OsaExportStep(application, ApplicationCoreServices, package, normalizedPath);

                    StepBase.Execute(osaExportStep, onProgressChanged);

                    package.Flush();
                    package.Close();
                }
                
                // create additional .dsbuild info file
                var dsBuildOutputFile = Path.ChangeExtension(normalizedPath, Resources.FileExtensionDsBuild);
                // The build info file sits next to the archive with only the extension changed, so
                // C:\Sim\App.osa gives C:\Sim\App with the DsBuild extension. It is written only
                // after the package is closed, as a standalone step with no progress handler.
                var buildInfoFileStep = new DsBuildInfoFileExportStep(application, dsBuildOutputFile);
                buildInfoFileStep.Parent = null;
                buildInfoFileStep.Execute();
                

                if (Settings.UpdateVariableDescriptions)
                {
                    // copy external vd- into osa-folder
                    VariableDescriptionsHandler.Export(application, normalizedPath);
                }

                VeosMessageForwarder.Default.Submit(
                    new SimulationSystemSavedMessage(
                        application.Name,
                        application.Id));
            }
            catch (PersistenceManagerException)
            {
                throw;
            }
            catch (UnauthorizedAccessException exception)
            {
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(exception.Message));
                VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(normalizedPath));

                throw new PersistenceManagerException(Resources.PersistenceManagerPart_SaveError, exception);
            }
            catch (PathTooLongException exception)
            {
                // This handler must stay above the IOException handler. PathTooLongException
                // derives from IOException, and the compiler rejects a catch of a base type placed
                // before a catch of a derived type.
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(exception.Message));
                VeosMessageForwarder.Default.Submit(new FileSaveErrorMessage(normalizedPath));

                throw new PersistenceManagerException(Resources.PersistenceManagerPart_SaveError, exception);
            }
            catch (IOException exception)
            {
                // Any other IOException is reported to the client as access denied, the same
                // message that UnauthorizedAccessException produces.
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(exception.Message));
                VeosMessageForwarder.Default.Submit(new FileAccessDeniedMessage(normalizedPath));

                throw new PersistenceManagerException(Resources.PersistenceManagerPart_SaveError, exception);
            }
            catch (Exception exception)
            {
                VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(exception.Message));
                VeosMessageForwarder.Default.Submit(new FileSaveErrorMessage(normalizedPath));

                throw new PersistenceManagerException(Resources.PersistenceManagerPart_SaveError, exception);
            }
            finally
            {
                try
                {
                    VeosMessageForwarder.Default.RemoveContext();

                    if (settings.ResetOptionsAfterExecution) ApplySettings(null);
                }
                finally
                {
                    ServiceLock.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Applies the given settings to the <see cref="IPersistenceManager"/>.
        /// </summary>
        /// <param name="options">Options used when performing persistence-operations.</param>
        public void ApplySettings(IPersistenceOptions options)
        {
            try
            {
                ServiceLock.WaitOne();

                // Null resets the current options object in place, so references handed out by
                // Settings see the reset values. A non-null argument replaces the object, and this
                // class no longer uses the old one.
                if (options == null)
                {
                    if (settings == null) return;

                    settings.Reset();

                    MessageForwarderAdapter.ApplySettings(settings);
                    return;
                }

                // The caller's object is stored, not copied, so later changes to it affect the
                // following operations.
                settings = options;
                MessageForwarderAdapter.ApplySettings(settings);
            }
            finally
            {
                ServiceLock.ReleaseMutex();
            }
        }

        /// <summary>
        /// Destroys the given <paramref name="executableApplication"/> and it's containing entities.
        /// </summary>
        /// <param name="executableApplication">The executable application, which shall be destroyed.</param>
        public void DestroyExecutableApplication(IExecutableApplication executableApplication)
        {
            // Unlike load and save, this does not take ServiceLock.
            ModelController.EntityFactory.DestroyExecutableApplication(executableApplication);
        }

        /// <summary>
        /// Creates the executable application with given data.
        /// </summary>
        /// <param name="id">The id of the new application.</param>
        /// <param name="fileSystemIdentifier">The file system identifier of the application.</param>
        /// <returns>
        ///     Created executable application.
        /// </returns>
        public IExecutableApplication CreateExecutableApplication(
            Guid id,
            string fileSystemIdentifier)
        {
            var application = ModelController.EntityFactory.CreateExecutableApplication(id);

            // set the FileSystemId and application name
            using (var transaction = ModelController.ServiceFactory.GetTransaction(application, false, "setting the file system identifier and name of the executable application.", false))
            {
                // The identifier becomes both the file system identifier and the name.
                transaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices().SetFileSystemIdentifier(fileSystemIdentifier);
                transaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices().SetName(fileSystemIdentifier);
                transaction.Commit();
            }

            return application;
        }
    }
}
