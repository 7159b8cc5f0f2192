/*
 * Starts a component container with core services, the model controller, a validation controller
 * and the persistence manager, then exposes the parts the tests call. Each host also creates its
 * own temporary folder and removes it on Dispose. The constructor clears the shared
 * VeosMessageForwarder.Default, and Messages and LastMessage read from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Veos.Components;
using torneTec.Veos.Components.ApplicationCoreServices;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.ValidationController;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using Xunit;

namespace PersistenceManager.Tests
{
    /// <summary>The stand-in host with the component started in it, as the example builds it; one per test.</summary>
    public sealed class TestHost : IDisposable
    {
        /// <summary>
        /// Passing a validation component replaces the default ValidationControllerComponent, so a
        /// test can control what validation returns.
        /// </summary>
        public TestHost(ComponentBase validationController = null)
        {
            Container = new ComponentContainer()
                .Add(new ApplicationCoreServicesComponent())
                .Add(new ModelControllerComponent())
                .Add(validationController ?? new ValidationControllerComponent())
                .Add(new PersistenceManagerComponent());
            Container.Start();
            PersistenceManager = Container.GetProvidedComponentPart<IPersistenceManager>();
            ModelController = Container.GetProvidedComponentPart<IModelController>();
            Directory = System.IO.Directory.CreateTempSubdirectory("PersistenceManagerTests").FullName;
            // Clearing after Start drops any messages from startup or from earlier tests. The
            // message checks then see only this test's own messages.
            VeosMessageForwarder.Default.Clear();
        }

        public ComponentContainer Container { get; }

        public IPersistenceManager PersistenceManager { get; }

        public IModelController ModelController { get; }

        /// <summary>A folder of this test's own for archives and files.</summary>
        public string Directory { get; }

        /// <summary>
        /// Joins the folder with the given parts: PathOf("out", "Sample.osa") gives
        /// &lt;Directory&gt;/out/Sample.osa.
        /// </summary>
        public string PathOf(params string[] parts) => Path.Combine(new[] { Directory }.Concat(parts).ToArray());

        /// <summary>
        /// Writes the text into the host's folder and returns the full path.
        /// </summary>
        public string WriteFile(string name, string content)
        {
            var path = PathOf(name);
            File.WriteAllText(path, content);
            return path;
        }

        public IEnumerable<T> Messages<T>() => VeosMessageForwarder.Default.Messages.OfType<T>();

        /// <summary>
        /// Returns null for reference types when no message of that type was recorded.
        /// </summary>
        public T LastMessage<T>() => Messages<T>().LastOrDefault();

        /// <summary>
        /// Deletes the folder recursively, including every archive and side file the test wrote.
        /// </summary>
        public void Dispose() => System.IO.Directory.Delete(Directory, true);
    }

    /// <summary>
    /// Tests that use the host run one after another, because they share the static message
    /// forwarder and clear it.
    /// </summary>
    [CollectionDefinition("Host", DisableParallelization = true)]
    public sealed class HostCollection
    {
    }
}
