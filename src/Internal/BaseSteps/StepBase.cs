using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using torneTec.Veos.Components.PersistenceManager.Properties;

namespace torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps
{
    /// <summary>
    /// Provides the base class for export and import steps that can be executed in background.
    /// </summary>
    internal abstract class StepBase : IStepBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StepBase"/> class.
        /// </summary>
        protected StepBase()
        {
            this.PostSteps = new Collection<IStepBase>();
            this.ParallelPostSteps = new Collection<IParallelStepBase>();
            // A factor of 1 gives the step an equal share with its siblings.
            this.StepWeightFactor = 1;
        }

        /// <summary>
        /// Gets a collection of steps that should run after execution of this step
        /// </summary>
        public ICollection<IStepBase> PostSteps { get; private set; }

        /// <summary>
        /// Gets the collection of steps that should be executed in parallel after execution of this step.
        /// </summary>
        public ICollection<IParallelStepBase> ParallelPostSteps { get; private set; }

        /// <summary>
        /// Gets or sets the parent step.
        /// </summary>
        public IStepBase Parent { get; set; }

        /// <summary>
        /// Gets the weight of the step.
        /// </summary>
        public float StepWeight
        {
            get
            {
                // The weight is computed once and cached, so it must not be read before PostSteps
                // is complete.
                if (stepWeight.HasValue)
                {
                    return stepWeight.Value;
                }

                // The step's own factor counts as one more share next to its post steps.
                var postWeightSum = PostSteps.Sum(s => s.StepWeightFactor) + StepWeightFactor;
                // A root step starts from 100. For example, a root of factor 1 with three post
                // steps of factor 1 gets 100 / 4 = 25. A child of it with no post steps then gets
                // 25 / 1 * 1 = 25.
                var preWeight = (Parent != null ? (Parent.StepWeight / Parent.StepWeightFactor) * StepWeightFactor : 100f) / postWeightSum;

                stepWeight = preWeight * StepWeightFactor;

                return stepWeight.Value;
            }
        }

        /// <summary>
        /// Gets or sets, how often a step has to be executed.
        /// </summary>
        public float StepWeightFactor { get; set; }

        /// <summary>
        /// Executes a step.
        /// </summary>
        /// <param name="step">Step that should be executed.</param>
        /// <param name="progressChangedHandler">Function for progress change reporting.</param>
        public static void Execute(IStepBase step, EventHandler<ProgressChangedEventArgs> progressChangedHandler)
        {
            // Progress starts at zero on every call, so each report carries only this step's own
            // weight, rounded to an integer.
            var currentProgress = 0f;
            step.Execute();

            // All parallel post steps are started before any is joined, and all are joined before
            // the sequential post steps run.
            foreach (var parallelStepBase in step.ParallelPostSteps)
            {
                Execute(parallelStepBase, progressChangedHandler);
            }

            foreach (var parallelStepBase in step.ParallelPostSteps)
            {
                parallelStepBase.Join();
            }

            foreach (var subStep in step.PostSteps)
            {
                Execute(subStep, progressChangedHandler);
            }

            // A step reports after all its post steps, so children report before their parent. A
            // null handler skips reporting.
            if (progressChangedHandler != null)
            {
                currentProgress += step.StepWeight;
                progressChangedHandler(step.ToString(), new ProgressChangedEventArgs(Convert.ToInt32(currentProgress), string.Format(Resources.ProgressReporting_Processing, step)));
            }
        }

        /// <summary>
        /// Executes the step (must be implemented by derived classes).
        /// </summary>
        public abstract void Execute();

        private float? stepWeight;
    }
}
