/*
 * Hosts the persistence manager part in the component container, connects it to the model
 * controller, the validation controller and the application core services, and provides static
 * helpers for checking path length and for a shared temporary folder. Setup runs in three steps:
 * CreateParts builds the part, ConnectRequiredInternal fetches the consumed services, and
 * StartupCompletedImpl reads application data and creates a named mutex. The temporary folder
 * helpers depend on a static value set in that last step and throw a PersistenceManagerException
 * if they are called before it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using torneTec.Veos.Components.ApplicationCoreServices.Environment;
using torneTec.Veos.Components.ComponentFoundation.Attributes;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.VeosCore.FileSystem;

namespace torneTec.Veos.Components
{
    /// <summary>
    /// The implementation of the VEOS PersistenceManager component.
    /// </summary>
    [MultiPortProvider(typeof (IPersistenceManager))]
    [MultiPortConsumer(typeof (IModelController))]
    [MultiPortConsumer(typeof (IValidationController))]
    [MultiPortConsumer(typeof (IApplicationCoreServices))]
    public class PersistenceManagerComponent : ComponentBase
    {
        #region Constants

        /// <summary>
        /// Every message class in the Messages namespace copies these three values into its own
        /// identity fields.
        /// </summary>
        internal const string ModuleName = "PersistenceManager";
        internal const int MainModuleNumber = 99;
        internal const int SubModuleNumber = 1800;

        #endregion

        #region Fields

        /// <summary>
        /// These are filled in ConnectRequiredInternal, and a value that is already set before then
        /// is kept.
        /// </summary>
        internal IValidationController RpValidationController;
        internal IModelController RpModelController;

        /// <summary>
        /// This field is static, so the last instance to finish startup sets it for all instances;
        /// while it is still null, the temporary folder helpers throw.
        /// </summary>
        private static ITemporaryDirectoryAccess temporaryDirectoryAccess;

        #endregion

        #region Properties

        ///<summary>Returns the provided ApplicationCoreServices component</summary>
        public IApplicationCoreServices RpApplicationCoreServices { get; private set; }

        internal static Version ApplicationVersion { get; private set; }
        internal static string ApplicationName { get; private set; }
        internal PersistenceManagerPart PersistenceManager { get; private set; }
        private static string ProductVersionString { get; set; }

        #endregion

        #region Overridables

        /// <summary>
        /// Connect consumer required ports.
        /// </summary>
        protected override void ConnectRequiredInternal()
        {
            // Each port is fetched from the container only while it is still null, so a value
            // supplied earlier is not replaced.
            if (RpApplicationCoreServices == null)
                RpApplicationCoreServices = Container.GetProvidedComponentPart<IApplicationCoreServices>();

            if (RpValidationController == null)
                RpValidationController = Container.GetProvidedComponentPart<IValidationController>();

            if (RpModelController == null)
                RpModelController = Container.GetProvidedComponentPart<IModelController>();

            // PersistenceManager must already exist from CreateParts; if it were null, these
            // assignments would throw a NullReferenceException.
            PersistenceManager.ValidationController = RpValidationController;
            PersistenceManager.ModelController = RpModelController;
        }

        /// <summary>
        /// Instantiate component parts.
        /// </summary>
        protected override void CreateParts()
        {
            PersistenceManager = CreateIncludedComponentPart<PersistenceManagerPart>();
        }

        /// <summary>
        /// Called when StartupCompletedInternal has been called on all components and the component has
        /// been successfully incorporated into the service container. All required and dynamic ports
        /// have been connected.
        /// </summary>
        protected override void StartupCompletedImpl()
        {
            base.StartupCompletedImpl();

            // These static values are overwritten on each startup, and every line here depends on
            // RpApplicationCoreServices having been set in ConnectRequiredInternal.
            temporaryDirectoryAccess = RpApplicationCoreServices.ApplicationEnvironment.TemporaryDirectory;
            ApplicationVersion = RpApplicationCoreServices.ApplicationInformation.ApplicationVersion;
            ProductVersionString = RpApplicationCoreServices.ApplicationEnvironment.ProductVersion.ToString();
            // The name is formatted with the invariant culture as "name version", so the result
            // does not change with the current culture.
            ApplicationName = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
                RpApplicationCoreServices.ApplicationEnvironment.GetApplicationName(),
                RpApplicationCoreServices.ApplicationEnvironment.GetApplicationVersion());

            PersistenceManager.ApplicationCoreServices = RpApplicationCoreServices;
            // Creates a named mutex that starts unowned; its name joins ApplicationName,
            // "PersistenceManager" and the product version string with no separators (for example
            // "App 1.0PersistenceManager2.0"), so any code that opens the same name shares this
            // lock.
            PersistenceManager.ServiceLock = new Mutex(false, ApplicationName + ModuleName + ProductVersionString);
        }

        #endregion

        #region Content path length validation

        /// <summary>
        /// Paths of 248 characters or more throw a PathTooLongException whose text comes from the
        /// FilePathTooLong resource: a path of 247 characters passes, and one of 248 throws.
        /// </summary>
        internal static void CheckFilePathLength(string filePath)
        {
            if (filePath.Length >= 248)
            {
                string error = string.Format(Resources.FilePathTooLong, filePath);
                throw new PathTooLongException(error);
            }
        }

        #endregion

        #region Temporary Directory Management

        /// <summary>
        /// Returns a new folder built from FullPath, then the PersistenceManagerName resource, then
        /// a fresh Guid string; because the Guid is new on each call, every caller gets a different
        /// folder, and a missing parent folder is created along with it.
        /// </summary>
        internal static string CreateUniqueTemporaryDirectory()
        {
            if (temporaryDirectoryAccess == null)
                throw new PersistenceManagerException(Resources.ComponentInitializationError);

            string dataFilesDirectoryPath = Path.Combine(((IFileSystemAccess) temporaryDirectoryAccess).FullPath,
                Resources.PersistenceManagerName, Guid.NewGuid().ToString());

            if (!Directory.Exists(dataFilesDirectoryPath))
                Directory.CreateDirectory(dataFilesDirectoryPath);

            return dataFilesDirectoryPath;
        }

        internal static void ClearTempDirectory()
        {
            if (temporaryDirectoryAccess == null)
                throw new PersistenceManagerException(Resources.ComponentInitializationError);

            // The target is the shared parent folder, so every folder handed out by
            // CreateUniqueTemporaryDirectory is removed at once.
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(((IFileSystemAccess) temporaryDirectoryAccess).FullPath,
                Resources.PersistenceManagerName));

            // Refresh reloads the folder's state so that Exists reflects the disk at this moment.
            dir.Refresh();

            if (dir.Exists)
            {
                // Attributes are reset first because a recursive delete fails on read-only files.
                SetAttributesNormal(dir);
                dir.Delete(recursive: true);
            }
        }

        /// <summary>
        /// The method recurses into subfolders before it handles the current folder's files and
        /// sets each file to Normal; the attributes of the folders themselves are left as they are.
        /// </summary>
        private static void SetAttributesNormal(DirectoryInfo dir)
        {
            foreach (DirectoryInfo subDir in dir.GetDirectories())
                SetAttributesNormal(subDir);
            foreach (FileInfo file in dir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
            }
        }

        #endregion
    }
}
