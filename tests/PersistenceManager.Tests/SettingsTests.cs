/*
 * Checks the persistence settings object: what a new one defaults to, how ApplySettings replaces
 * or resets it, and how single flags change a save or a load. Each test builds a host, applies
 * chosen options and then looks at Settings, the files beside the archive or the recorded
 * messages.
 */
using System;
using System.IO;
using torneTec.Veos.Components;
using torneTec.Veos.Components.PersistenceManager.Messages;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class SettingsTests
    {
        /// <summary>
        /// These are the values the tests expect from a fresh settings object and after any reset.
        /// </summary>
        private static void AssertDefaults(IPersistenceOptions options)
        {
            Assert.True(options.PerformValidation);
            Assert.False(options.SuppressMessages);
            Assert.True(options.ResetOptionsAfterExecution);
            Assert.False(options.OpenSimulationApplicationExternally);
            Assert.True(options.UpdateVariableDescriptions);
        }

        [Fact]
        public void ApplySettings_ReplacesTheSettingsAndNullResetsThem()
        {
            using (var host = new TestHost())
            {
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                AssertDefaults(options);
                options.PerformValidation = false;

                // ApplySettings keeps the very instance passed in, so later changes to options are
                // visible through Settings.
                host.PersistenceManager.ApplySettings(options);
                Assert.Same(options, host.PersistenceManager.Settings);
                Assert.False(host.PersistenceManager.Settings.PerformValidation);

                // Passing null puts a settings object with the defaults in place.
                host.PersistenceManager.ApplySettings(null);
                AssertDefaults(host.PersistenceManager.Settings);
            }
        }

        [Fact]
        public void ResetOptionsAfterExecution_PutsTheDefaultsBackAfterASaveOrLoad()
        {
            using (var host = new TestHost())
            {
                var path = host.PathOf("Demo.osa");
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.PerformValidation = false;
                host.PersistenceManager.ApplySettings(options);

                // With ResetOptionsAfterExecution left at its default of true, the save itself
                // puts the defaults back once it finishes.
                host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo"));
                AssertDefaults(host.PersistenceManager.Settings);

                // Both flags are set again and the options are applied again, so the load runs
                // with resetting turned off.
                options.PerformValidation = false;
                options.ResetOptionsAfterExecution = false;
                host.PersistenceManager.ApplySettings(options);
                host.PersistenceManager.LoadArchive(path);
                // With resetting off, the non-default flag is still in place after the load.
                Assert.False(host.PersistenceManager.Settings.PerformValidation);
                // Restores the defaults at the end of the test.
                host.PersistenceManager.ApplySettings(null);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UpdateVariableDescriptions_DecidesWhetherTheyAreCopiedBesideTheArchive(bool update)
        {
            using (var host = new TestHost())
            {
                var application = SampleApplication.Build(host, "Demo");
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.UpdateVariableDescriptions = update;
                host.PersistenceManager.ApplySettings(options);

                host.PersistenceManager.SaveArchive(host.PathOf("out", "Demo.osa"), application);

                // With the flag true, Engine.sdf is copied beside the archive and a copying
                // message is recorded. With it false, neither happens.
                Assert.Equal(update, File.Exists(host.PathOf("out", "Engine.sdf")));
                Assert.Equal(update, host.LastMessage<CopyingVariableDescriptionsMessage>() != null);
            }
        }

        [Fact]
        public void SuppressMessages_SilencesTheMessagesThatGoThroughTheAdapter()
        {
            using (var host = new TestHost())
            {
                var application = SampleApplication.Build(host, "Demo");
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.SuppressMessages = true;
                host.PersistenceManager.ApplySettings(options);

                host.PersistenceManager.SaveArchive(host.PathOf("out", "Demo.osa"), application);

                // Suppression does not stop the work itself: the variable descriptions are still
                // copied.
                Assert.True(File.Exists(host.PathOf("out", "Engine.sdf")));
                Assert.Null(host.LastMessage<CopyingVariableDescriptionsMessage>());
                // The saved message still arrives, so SuppressMessages silences the copying
                // message but not every message.
                Assert.NotNull(host.LastMessage<SimulationSystemSavedMessage>());
            }
        }
    }
}
