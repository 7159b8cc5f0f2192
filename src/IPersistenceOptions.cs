namespace torneTec.Veos.Components
{
    /// <summary>
    /// The settings of the persistence manager for loading and saving a simulation application.
    /// </summary>
    public interface IPersistenceOptions
    {
        bool PerformValidation { get; set; }

        bool SuppressMessages { get; set; }

        bool ResetOptionsAfterExecution { get; set; }

        bool OpenSimulationApplicationExternally { get; set; }

        bool UpdateVariableDescriptions { get; set; }

        void Reset();
    }
}
