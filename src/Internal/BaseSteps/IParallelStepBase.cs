namespace torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps
{
    /// <summary>
    /// Defines a workflow step that can be executed in parallel.
    /// </summary>
    internal interface IParallelStepBase : IStepBase
    {
        /// <summary>
        /// Blocks until the runnable completes.
        /// </summary>
        void Join();
    }
}
