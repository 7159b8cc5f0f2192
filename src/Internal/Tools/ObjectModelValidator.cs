/*
 * Runs the validation controller on an application for a given phase and reports the outcome as
 * messages. It throws PersistenceManagerException when the overall level is above Warning. The two
 * public entry points only choose the phase (Saving, Loading or LoadingExternalApplication) and
 * share one private routine. That routine sends a summary message, then walks the result tree
 * recursively to report each failing property and each non-successful child. A single shared
 * instance is created lazily and reached through Default.
 */
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Components.ValidationController.Enums;
using torneTec.Veos.Components.ValidationController.Interfaces;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using System;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Tools
{
    /// <summary>
    /// Helper class for validation of object system.
    /// </summary>
    internal class ObjectModelValidator
    {
        /// <summary>
        /// Created at most once, on the first access to Default.
        /// </summary>
        private static ObjectModelValidator validatorInstance;

        private static readonly object syncroot = new object();

        /// <summary>
        /// Gets the default instance.
        /// </summary>
        /// <value>
        /// The default.
        /// </value>
        public static ObjectModelValidator Default
        {
            get
            {
                lock (syncroot)
                {
                    // The null check and the assignment happen under one lock, so concurrent first
                    // callers all receive the same instance.
                    return validatorInstance ?? (validatorInstance = new ObjectModelValidator());
                }
            }
        }

        /// <summary>
        /// Validates the given <paramref name="system"/> in Saving phase.
        /// </summary>
        /// <param name="system">The simulation application to be validated.</param>
        /// <param name="validationController">The validation controller.</param>
        /// <exception cref="PersistenceManagerException">The validation of the system did not succeed.</exception>
        public void ValidateSimulationSystemBeforeSaving(IExecutableApplication system, IValidationController validationController)
        {
            ValidateSimulationSystem(system, ValidationPhasesEnum.Saving, validationController);
        }

        /// <summary>
        /// Validates the given <paramref name="system"/> in Loading phase.
        /// </summary>
        /// <param name="system">The simulation application to be validated.</param>
        /// <param name="validationController">The validation controller.</param>
        /// <param name="useFromExternalApplication">Whether the application is opened externally.</param>
        /// <exception cref="PersistenceManagerException">The validation of the system did not succeed.</exception>
        public void ValidateSimulationSystemAfterLoading(IExecutableApplication system, IValidationController validationController, bool useFromExternalApplication = false)
        {
            // The flag defaults to false, so a two-argument call validates in the plain Loading
            // phase.
            ValidateSimulationSystem(system, useFromExternalApplication ? ValidationPhasesEnum.LoadingExternalApplication : ValidationPhasesEnum.Loading, validationController);
        }


        private void ValidateSimulationSystem(IExecutableApplication system, ValidationPhasesEnum phase, IValidationController validationController)
        {
            // A null system is reported before the controller is ever called. It surfaces as a
            // PersistenceManagerException with an inner ArgumentNullException, the same type that
            // LoadArchive catches to destroy the half-loaded application before rethrowing.
            if (system == null)
            {
                VeosMessageForwarder.Default.Submit(
                    new ErrorTraceMessage(
                        Resources.ObjectModelValidator_UnknownValidationError));

                throw new PersistenceManagerException(Resources.ObjectModelValidator_UnknownValidationError, new ArgumentNullException("system"));
            }

            IObjectValidationResult result = validationController.StartValidation(system, phase);

            // Success returns at once, so no detail messages are sent. Warning and both failure
            // levels send a summary naming the validated object, then fall through to the detail
            // messages. Any other level throws ArgumentOutOfRangeException before any details are
            // reported.
            switch (result.GlobalLevel)
            {
                case ValidationResultLevelsEnum.Success:
                    return;
                case ValidationResultLevelsEnum.Warning:
                    VeosMessageForwarder.Default.Submit(new WarningMessage(string.Format(Resources.ValidatingSystemWarning, result.ValidatedObjectUiName)), VeosMessageType.Information);
                    break;
                case ValidationResultLevelsEnum.RecoverableFailure:
                case ValidationResultLevelsEnum.Failure:
                    VeosMessageForwarder.Default.Submit(new ErrorMessage(string.Format(Resources.ValidatingSystemError, result.ValidatedObjectUiName)), VeosMessageType.Information);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            SubmitWarningErrorMessages(result);

            // This compares enum values, so whether a level aborts depends on its numeric order
            // relative to Warning. Warning itself only reports and lets the load or save continue.
            if (result.GlobalLevel > ValidationResultLevelsEnum.Warning)
            {
                throw new PersistenceManagerException(Resources.ObjectModelValidator_SystemValidationFailed);
            }
        }

        /// <summary>
        /// Walks the tree depth-first. The property results of this node are reported first. Then
        /// each child that is not Success gets a header message, followed by its own recursive
        /// details.
        /// </summary>
        private void SubmitWarningErrorMessages(IObjectValidationResult result)
        {
            foreach (IValidationResult propertyResult in result.PropertyResults)
            {
                switch (propertyResult.Level)
                {
                    case ValidationResultLevelsEnum.Warning:
                        VeosMessageForwarder.Default.Submit(new WarningMessage(propertyResult.Reason));
                        break;
                    case ValidationResultLevelsEnum.RecoverableFailure:
                    case ValidationResultLevelsEnum.Failure:
                        VeosMessageForwarder.Default.Submit(new ErrorMessage(propertyResult.Reason));
                        break;
                    // Successful properties produce no message.
                    case ValidationResultLevelsEnum.Success:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            foreach (IObjectValidationResult objectResult in result.ChildrenResults)
            {
                switch (objectResult.GlobalLevel)
                {
                    case ValidationResultLevelsEnum.Warning:
                        VeosMessageForwarder.Default.Submit(new WarningMessage("Validated object: " + objectResult.ValidatedObjectUiName),
                                                            VeosMessageType.Information);
                        break;
                    case ValidationResultLevelsEnum.RecoverableFailure:
                    case ValidationResultLevelsEnum.Failure:
                        VeosMessageForwarder.Default.Submit(new ErrorMessage("Validated object: " + objectResult.ValidatedObjectUiName),
                                                            VeosMessageType.Information);
                        break;
                    case ValidationResultLevelsEnum.Success:
                        // Skips the recursion, so the subtree of a child whose global level is
                        // Success is never visited.
                        continue;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                SubmitWarningErrorMessages(objectResult);
            }

            // Runs at the end of every call, including each recursive one, so it happens once per
            // visited node. It is not reached if an unknown level throws earlier.
            VeosMessageForwarder.Default.RemoveContext();
        }
    }
}
