/*
 * Declares the operations a host uses to create, load, save and discard executable applications,
 * and to read or replace the persistence settings. The example host resolves this interface from
 * its started container, then either creates an application and saves it, or loads an archive and
 * optionally saves it again.
 */
using System;
using System.ComponentModel;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components
{
    /// <summary>
    /// The port of the PersistenceManager component: loads and saves simulation applications as OSA archives.
    /// </summary>
    public interface IPersistenceManager
    {
        IPersistenceOptions Settings { get; }

        IPersistenceOptions CreateNewPersistenceSettings();

        IExecutableApplication CreateNewSimulationApplication();

        IExecutableApplication CreateNewSimulationApplication(Guid id);

        IExecutableApplication LoadArchive(string osaFilePath);

        /// <summary>
        /// The example host passes a handler here that prints each report's ProgressPercentage and
        /// UserState.
        /// </summary>
        IExecutableApplication LoadArchive(string osaFilePath, EventHandler<ProgressChangedEventArgs> onProgressChanged);

        void SaveArchive(string osaFilePath, IExecutableApplication application);

        void SaveArchive(string osaFilePath, IExecutableApplication application, EventHandler<ProgressChangedEventArgs> onProgressChanged);

        void ApplySettings(IPersistenceOptions options);

        void DestroyExecutableApplication(IExecutableApplication executableApplication);

        /// <summary>
        /// The example host passes its NAME argument as fileSystemIdentifier together with a
        /// freshly generated Guid.
        /// </summary>
        IExecutableApplication CreateExecutableApplication(Guid id, string fileSystemIdentifier);
    }
}
