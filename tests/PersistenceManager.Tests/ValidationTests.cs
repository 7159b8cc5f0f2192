/*
 * Drives save and load against either the real validation controller or a fake one, and checks the
 * validation phase requested, the warning and error messages, and whether the operation goes on.
 * The fake returns a fixed level and records every call, so tests can assert how often validation
 * ran, in which phase, and on which application. Reasons reads back the text of each message of a
 * given type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Veos.Components;
using torneTec.Veos.Components.ComponentFoundation.Attributes;
using torneTec.Veos.Components.ComponentFoundation.Base;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.ValidationController;
using torneTec.Veos.Components.ValidationController.Enums;
using torneTec.Veos.Components.ValidationController.Interfaces;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class ValidationTests
    {
        /// <summary>A validation controller that answers every validation with a chosen level and records what it was asked.</summary>
        [MultiPortProvider(typeof(IValidationController))]
        private sealed class FixedValidationControllerComponent : ComponentBase
        {
            public ValidationResultLevelsEnum Level { get; set; }

            /// <summary>
            /// Each call adds one entry with the application and phase it was asked to validate, in
            /// call order.
            /// </summary>
            public List<(IExecutableApplication Application, ValidationPhasesEnum Phase)> Calls { get; } = new();

            /// <summary>
            /// The back link lets the part read Level and add to Calls on its owner.
            /// </summary>
            protected override void CreateParts() => CreateIncludedComponentPart<Part>().Owner = this;

            protected override void ConnectRequiredInternal()
            {
            }

            private sealed class Part : IValidationController
            {
                public FixedValidationControllerComponent Owner { get; set; }

                public IObjectValidationResult StartValidation(IExecutableApplication application, ValidationPhasesEnum phase)
                {
                    Owner.Calls.Add((application, phase));
                    // The result is always named "Checked" and holds one entry at the chosen level
                    // with the reason text, plus no child results.
                    return new ObjectValidationResult("Checked", new[] { new ValidationResult(Owner.Level, "the reason") },
                        Enumerable.Empty<IObjectValidationResult>());
                }
            }
        }

        /// <summary>
        /// Single throws if a message of type T carries anything other than exactly one parameter.
        /// </summary>
        private static string[] Reasons<T>() where T : IVeosBaseMessage =>
            VeosMessageForwarder.Default.Messages.OfType<T>().Select(m => m.Parameters.Single()).ToArray();

        [Fact]
        public void Warning_IsReportedAndSaveAndLoadGoOn()
        {
            var validation = new FixedValidationControllerComponent { Level = ValidationResultLevelsEnum.Warning };
            using (var host = new TestHost(validation))
            {
                var path = host.PathOf("Demo.osa");

                host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo"));
                var loaded = host.PersistenceManager.LoadArchive(path);

                // Validation runs once per operation: Saving for the save and Loading for the
                // load.
                Assert.Equal(new[] { ValidationPhasesEnum.Saving, ValidationPhasesEnum.Loading }, validation.Calls.Select(c => c.Phase));
                // The load validates the very application it then returns.
                Assert.Same(loaded, validation.Calls[1].Application);
                var warnings = new[] { "The validation of 'Checked' reported warnings.", "the reason" };
                // Each warning yields two messages, a header naming "Checked" and the reason. A
                // save plus a load therefore gives the pair twice.
                Assert.Equal(warnings.Concat(warnings), Reasons<WarningMessage>());
                Assert.NotNull(host.LastMessage<SimulationSystemLoadedMessage>());
            }
        }

        [Fact]
        public void Failure_OnSave_IsReportedWithObjectAndReasonsAndStopsTheSave()
        {
            using (var host = new TestHost())
            {
                // This test uses the real validation controller. A new simulation application has
                // no name, which that controller reports as a failure.
                var application = host.PersistenceManager.CreateNewSimulationApplication();
                var path = host.PathOf("Demo.osa");

                var exception = Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.SaveArchive(path, application));

                Assert.Equal("The validation of the simulation application failed.", exception.Message);
                Assert.Equal(new[] { "The validation of 'Application " + application.Id + "' failed.", "Application " + application.Id + " has no name." },
                    Reasons<ErrorMessage>());
                // The failed validation stops the save before any archive is written.
                Assert.False(File.Exists(path));
            }
        }

        [Fact]
        public void Failure_OnLoad_StopsTheLoadAndDestroysTheLoadedApplication()
        {
            var validation = new FixedValidationControllerComponent { Level = ValidationResultLevelsEnum.Failure };
            using (var host = new TestHost(validation))
            {
                var path = host.PathOf("Demo.osa");
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.PerformValidation = false;
                host.PersistenceManager.ApplySettings(options);
                // Validation is off for this save, so the Failure level does not block it. The
                // default reset then turns validation back on for the load.
                host.PersistenceManager.SaveArchive(path, SampleApplication.Build(host, "Demo"));
                // Messages from the save are dropped, so only the load's messages are checked.
                VeosMessageForwarder.Default.Clear();

                Assert.Throws<PersistenceManagerException>(() => host.PersistenceManager.LoadArchive(path));

                // Exactly one call was made, the one from the load, because the save skipped
                // validation.
                var loaded = validation.Calls.Single().Application;
                // After the failure, the application handed to validation no longer has any
                // processes.
                Assert.Empty(loaded.ApplicationProcesses);
                Assert.Equal(new[] { "The validation of 'Checked' failed.", "the reason" }, Reasons<ErrorMessage>());
                Assert.Null(host.LastMessage<SimulationSystemLoadedMessage>());
            }
        }

        [Fact]
        public void OpenSimulationApplicationExternally_SelectsTheExternalLoadingPhase()
        {
            var validation = new FixedValidationControllerComponent { Level = ValidationResultLevelsEnum.Success };
            using (var host = new TestHost(validation))
            {
                var path = host.PathOf("Demo.osa");
                host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo"));
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.OpenSimulationApplicationExternally = true;
                host.PersistenceManager.ApplySettings(options);

                host.PersistenceManager.LoadArchive(path);

                // Last is used because the save was also validated, with the Loading-type phase
                // coming only from the load.
                Assert.Equal(ValidationPhasesEnum.LoadingExternalApplication, validation.Calls.Last().Phase);
            }
        }

        [Fact]
        public void PerformValidationOff_SkipsTheValidation()
        {
            var validation = new FixedValidationControllerComponent { Level = ValidationResultLevelsEnum.Failure };
            using (var host = new TestHost(validation))
            {
                var path = host.PathOf("Demo.osa");
                var options = host.PersistenceManager.CreateNewPersistenceSettings();
                options.PerformValidation = false;
                // Turning reset off keeps validation disabled for the load as well as the save.
                options.ResetOptionsAfterExecution = false;
                host.PersistenceManager.ApplySettings(options);

                host.PersistenceManager.SaveArchive(path, host.PersistenceManager.CreateExecutableApplication(Guid.NewGuid(), "Demo"));
                host.PersistenceManager.LoadArchive(path);

                // With validation off, the controller is never called, so even its Failure level
                // stops nothing.
                Assert.Empty(validation.Calls);
                // Puts the defaults back, since reset was turned off.
                host.PersistenceManager.ApplySettings(null);
            }
        }
    }
}
