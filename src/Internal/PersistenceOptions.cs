using torneTec.Veos.Components.PersistenceManager.Properties;

namespace torneTec.Veos.Components.PersistenceManager.Internal
{
    /// <summary>
    /// Implementation for the used settings of the persistence manager.
    /// </summary>
    internal class PersistenceOptions : IPersistenceOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PersistenceOptions"/> class.
        /// </summary>
        public PersistenceOptions()
        {
            // Defaults are set only in Reset, so a new instance and a reset one always start from
            // the same values.
            Reset();
        }

        /// <summary>
        /// Gets or sets a value indicating whether a validation shall be performed after/before loading/saving a SimulationApplication.
        /// </summary>
        /// <value>
        ///   <c>true</c> if validation should be performed; otherwise, <c>false</c>.
        /// </value>
        public bool PerformValidation { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether messages shall be suppressed while loading or saving a SimulationApplication.
        /// </summary>
        /// <value>
        ///   <c>true</c> if messages shall be suppressed; otherwise, <c>false</c>.
        /// </value>
        public bool SuppressMessages { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether options shall be automatically resetted after file load / save performances.
        /// </summary>
        /// <value>
        ///   <c>true</c> if settings shall be resetted; otherwise, <c>false</c>.
        /// </value>
        public bool ResetOptionsAfterExecution { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the simulation application is opened externally.
        /// </summary>
        /// <value>
        /// <c>true</c> if [simulation application is opened externally]; otherwise, <c>false</c>.
        /// </value>
        public bool OpenSimulationApplicationExternally { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether variable descriptions shall be updated or not.
        /// </summary>
        /// <value>
        /// <c>true</c> if [update variable descriptions]; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateVariableDescriptions { get; set; }

        /// <summary>
        /// Resets this instance (sets all options to default).
        /// </summary>
        public void Reset()
        {
            // Defaults: validation and variable description updates are on, options reset after
            // each load or save, messages are shown, and the application is not opened externally.
            // A change here affects both construction and every reset.
            OpenSimulationApplicationExternally = false;
            PerformValidation = true;
            SuppressMessages = false;
            ResetOptionsAfterExecution = true;
            UpdateVariableDescriptions = true;
        }
    }
}
