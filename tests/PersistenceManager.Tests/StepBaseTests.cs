/*
 * Runs a small tree of recording steps through StepBase.Execute to pin the order of execute and
 * join calls and the progress it reports.
 */
using System.Collections.Generic;
using System.ComponentModel;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using Xunit;

namespace PersistenceManager.Tests
{
    public class StepBaseTests
    {
        /// <summary>
        /// Each call to Execute or Join appends an entry to the shared log, so the log shows the
        /// order in which StepBase drives the steps.
        /// </summary>
        private sealed class RecordingStep : StepBase, IParallelStepBase
        {
            private readonly string name;
            private readonly List<string> log;

            public RecordingStep(string name, List<string> log)
            {
                this.name = name;
                this.log = log;
            }

            public override void Execute() => log.Add(name);

            public void Join() => log.Add("join " + name);

            /// <summary>
            /// The name shows up in the expected progress text "Processing root".
            /// </summary>
            public override string ToString() => name;
        }

        [Fact]
        public void Execute_RunsStepThenJoinsParallelStepsThenPostStepsAndReportsProgress()
        {
            var log = new List<string>();
            var root = new RecordingStep("root", log);
            // Both children point back to root as their Parent before they are attached to root's
            // lists.
            var parallel = new RecordingStep("parallel", log) { Parent = root };
            var post = new RecordingStep("post", log) { Parent = root };
            root.ParallelPostSteps.Add(parallel);
            root.PostSteps.Add(post);
            var reports = new List<ProgressChangedEventArgs>();

            StepBase.Execute(root, (sender, e) => reports.Add(e));

            // Expected order: root, then the parallel post step, then its join, then the plain
            // post step.
            Assert.Equal(new[] { "root", "parallel", "join parallel", "post" }, log);
            // Three reports are expected, and the third carries root's name at 50 percent.
            Assert.Equal(3, reports.Count);
            Assert.Equal("Processing root", reports[2].UserState);
            Assert.Equal(50, reports[2].ProgressPercentage);
        }
    }
}
