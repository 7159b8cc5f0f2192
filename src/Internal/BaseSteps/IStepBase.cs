using System.Collections.Generic;

namespace torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps
{
    /// <summary>
    /// Defines the base for a workflow step.
    /// </summary>
    internal interface IStepBase
    {
        /// <summary>
        /// Gets a collection of steps that should run after execution of this step.
        /// </summary>
        ICollection<IStepBase> PostSteps { get; }

        /// <summary>
        /// Gets the collection of steps that should be executed in parallel after execution of this step.
        /// </summary>
        ICollection<IParallelStepBase> ParallelPostSteps { get; }

        /// <summary>
        /// Gets the weight of the step.
        /// </summary>
        float StepWeight { get; }

        /// <summary>
        /// Gets or sets the parent step.
        /// </summary>
        IStepBase Parent { get; set; }

        /// <summary>
        /// Gets the relative weight of this step.
        /// </summary>
        /// <remarks>
        /// The weight factor can be used if step will use more/less time than other steps.
        /// </remarks>
        float StepWeightFactor { get; }

        /// <summary>
        /// Called to execute this step.
        /// </summary>
        void Execute();
    }
}
