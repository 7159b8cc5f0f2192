namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45
{
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/ATM")]
    [System.Xml.Serialization.XmlRootAttribute("TargetMachine", Namespace="http://www.tornetec.de/VEOS4.5/ATM", IsNullable=false)]
    public class TargetMachineSerializable : NamedSimulationEntitySerializable
    {
        
        private BusConnectorSerializable[] busConnectorsField;
        
        private ProcessMetaDataSerializable metaDataField;
        
        private uint memorySizeField;
        
        private ushort numberOfCpuCoresField;
        
        private HypervisorConnectionSettingsSerializable hypervisorConnectionSettingsField;
        
        private TargetMachineFileReferencesSerializable fileReferencesField;
        
        private SourceContainerSerializable sourceContainerField;
        
        private double stepSizeField;
        
        [System.Xml.Serialization.XmlElementAttribute("BusConnectors")]
        public BusConnectorSerializable[] BusConnectors
        {
            get
            {
                return this.busConnectorsField;
            }
            set
            {
                this.busConnectorsField = value;
            }
        }
        
        public ProcessMetaDataSerializable MetaData
        {
            get
            {
                return this.metaDataField;
            }
            set
            {
                this.metaDataField = value;
            }
        }
        
        public uint MemorySize
        {
            get
            {
                return this.memorySizeField;
            }
            set
            {
                this.memorySizeField = value;
            }
        }
        
        public ushort NumberOfCpuCores
        {
            get
            {
                return this.numberOfCpuCoresField;
            }
            set
            {
                this.numberOfCpuCoresField = value;
            }
        }
        
        public HypervisorConnectionSettingsSerializable HypervisorConnectionSettings
        {
            get
            {
                return this.hypervisorConnectionSettingsField;
            }
            set
            {
                this.hypervisorConnectionSettingsField = value;
            }
        }
        
        public TargetMachineFileReferencesSerializable FileReferences
        {
            get
            {
                return this.fileReferencesField;
            }
            set
            {
                this.fileReferencesField = value;
            }
        }
        
        public SourceContainerSerializable SourceContainer
        {
            get
            {
                return this.sourceContainerField;
            }
            set
            {
                this.sourceContainerField = value;
            }
        }
        
        public double StepSize
        {
            get
            {
                return this.stepSizeField;
            }
            set
            {
                this.stepSizeField = value;
            }
        }
    }
}
