namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/ATM"), System.Xml.Serialization.XmlRootAttribute("TargetMachine", Namespace="http://www.tornetec.de/VEOS4.3/ATM", IsNullable=false)]
    public partial class TargetMachineSerializable : NamedSimulationEntitySerializable {
        
        private BusConnectorSerializable[] busConnectorsField;
        
        private ProcessMetaDataSerializable metaDataField;
        
        private uint memorySizeField;
        
        private ushort numberOfCpuCoresField;
        
        private HypervisorConnectionSettingsSerializable hypervisorConnectionSettingsField;
        
        private TargetMachineFileReferencesSerializable fileReferencesField;
        
        private SourceContainerSerializable sourceContainerField;
        
        private double stepSizeField;
        
        [System.Xml.Serialization.XmlElementAttribute("BusConnectors")]
        public BusConnectorSerializable[] BusConnectors {
            get {
                return this.busConnectorsField;
            }
            set {
                this.busConnectorsField = value;
            }
        }
        
        public ProcessMetaDataSerializable MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
            }
        }
        
        public uint MemorySize {
            get {
                return this.memorySizeField;
            }
            set {
                this.memorySizeField = value;
            }
        }
        
        public ushort NumberOfCpuCores {
            get {
                return this.numberOfCpuCoresField;
            }
            set {
                this.numberOfCpuCoresField = value;
            }
        }
        
        public HypervisorConnectionSettingsSerializable HypervisorConnectionSettings {
            get {
                return this.hypervisorConnectionSettingsField;
            }
            set {
                this.hypervisorConnectionSettingsField = value;
            }
        }
        
        public TargetMachineFileReferencesSerializable FileReferences {
            get {
                return this.fileReferencesField;
            }
            set {
                this.fileReferencesField = value;
            }
        }
        
        public SourceContainerSerializable SourceContainer {
            get {
                return this.sourceContainerField;
            }
            set {
                this.sourceContainerField = value;
            }
        }
        
        public double StepSize {
            get {
                return this.stepSizeField;
            }
            set {
                this.stepSizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
    public partial class BusConnectorSerializable : NamedSimulationEntitySerializable {
        
        private BusConnectorMetaDataSerializable metaDataField;
        
        private string originField;
        
        private BusProtocolEnum protocolField;
        
        private uint handleIdField;
        
        private ulong defaultBaudRateField;
        
        private BusConnectorSettingsSerializable itemField;
        
        public BusConnectorMetaDataSerializable MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
            }
        }
        
        public string Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }
        
        public BusProtocolEnum Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        public uint HandleId {
            get {
                return this.handleIdField;
            }
            set {
                this.handleIdField = value;
            }
        }
        
        public ulong DefaultBaudRate {
            get {
                return this.defaultBaudRateField;
            }
            set {
                this.defaultBaudRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CanBusConnectorSettings", typeof(CanBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlElementAttribute("EthBusConnectorSettings", typeof(EthBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlElementAttribute("IdealizedBusConnectorSettings", typeof(IdealizedBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlElementAttribute("LinBusConnectorSettings", typeof(LinBusConnectorSettingsSerializable))]
        public BusConnectorSettingsSerializable Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
    public partial class BusConnectorMetaDataSerializable : ImmutableObjectSerializable {
        
        private string busConfigurationNameField;
        
        private string busConfigurationPartField;
        
        private string communicationMatrixNameField;
        
        private string communicationMatrixContentHashField;
        
        public string BusConfigurationName {
            get {
                return this.busConfigurationNameField;
            }
            set {
                this.busConfigurationNameField = value;
            }
        }
        
        public string BusConfigurationPart {
            get {
                return this.busConfigurationPartField;
            }
            set {
                this.busConfigurationPartField = value;
            }
        }
        
        public string CommunicationMatrixName {
            get {
                return this.communicationMatrixNameField;
            }
            set {
                this.communicationMatrixNameField = value;
            }
        }
        
        public string CommunicationMatrixContentHash {
            get {
                return this.communicationMatrixContentHashField;
            }
            set {
                this.communicationMatrixContentHashField = value;
            }
        }
    }
}
