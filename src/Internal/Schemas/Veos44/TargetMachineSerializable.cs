namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/ATM")]
    [System.Xml.Serialization.XmlRootAttribute("TargetMachine", Namespace="http://www.tornetec.de/VEOS4.4/ATM", IsNullable=false)]
    public class TargetMachineSerializable : NamedSimulationEntitySerializable {
        
        private BusConnectorSerializable[] busConnectorsField;
        
        private ProcessMetaDataSerializable metaDataField;
        
        private uint memorySizeField;
        
        private ushort numberOfCpuCoresField;
        
        private HypervisorConnectionSettingsSerializable hypervisorConnectionSettingsField;
        
        private TargetMachineFileReferencesSerializable fileReferencesField;
        
        private SourceContainerSerializable sourceContainerField;
        
        private double stepSizeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BusConnectors")]
        public BusConnectorSerializable[] BusConnectors {
            get {
                return this.busConnectorsField;
            }
            set {
                this.busConnectorsField = value;
            }
        }

        /// <remarks/>
        public ProcessMetaDataSerializable MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
            }
        }

        /// <remarks/>
        public uint MemorySize {
            get {
                return this.memorySizeField;
            }
            set {
                this.memorySizeField = value;
            }
        }

        /// <remarks/>
        public ushort NumberOfCpuCores {
            get {
                return this.numberOfCpuCoresField;
            }
            set {
                this.numberOfCpuCoresField = value;
            }
        }

        /// <remarks/>
        public HypervisorConnectionSettingsSerializable HypervisorConnectionSettings {
            get {
                return this.hypervisorConnectionSettingsField;
            }
            set {
                this.hypervisorConnectionSettingsField = value;
            }
        }

        /// <remarks/>
        public TargetMachineFileReferencesSerializable FileReferences {
            get {
                return this.fileReferencesField;
            }
            set {
                this.fileReferencesField = value;
            }
        }

        /// <remarks/>
        public SourceContainerSerializable SourceContainer {
            get {
                return this.sourceContainerField;
            }
            set {
                this.sourceContainerField = value;
            }
        }

        /// <remarks/>
        public double StepSize {
            get {
                return this.stepSizeField;
            }
            set {
                this.stepSizeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class BusConnectorSerializable : NamedSimulationEntitySerializable {
        
        private BusConnectorMetaDataSerializable metaDataField;
        
        private string originField;
        
        private BusProtocolEnum protocolField;
        
        private uint handleIdField;
        
        private BusConnectorSettingsSerializable itemField;

        /// <remarks/>
        public BusConnectorMetaDataSerializable MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
            }
        }

        /// <remarks/>
        public string Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        /// <remarks/>
        public BusProtocolEnum Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }

        /// <remarks/>
        public uint HandleId {
            get {
                return this.handleIdField;
            }
            set {
                this.handleIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CanBusConnectorSettings", typeof(CanBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("EthBusConnectorSettings", typeof(EthBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("IdealizedBusConnectorSettings", typeof(IdealizedBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("LinBusConnectorSettings", typeof(LinBusConnectorSettingsSerializable))]
        public BusConnectorSettingsSerializable Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class BusConnectorMetaDataSerializable : ImmutableObjectSerializable {
        
        private string busConfigurationNameField;
        
        private string busConfigurationPartField;
        
        private string communicationMatrixNameField;
        
        private string communicationMatrixContentHashField;

        /// <remarks/>
        public string BusConfigurationName {
            get {
                return this.busConfigurationNameField;
            }
            set {
                this.busConfigurationNameField = value;
            }
        }

        /// <remarks/>
        public string BusConfigurationPart {
            get {
                return this.busConfigurationPartField;
            }
            set {
                this.busConfigurationPartField = value;
            }
        }

        /// <remarks/>
        public string CommunicationMatrixName {
            get {
                return this.communicationMatrixNameField;
            }
            set {
                this.communicationMatrixNameField = value;
            }
        }

        /// <remarks/>
        public string CommunicationMatrixContentHash {
            get {
                return this.communicationMatrixContentHashField;
            }
            set {
                this.communicationMatrixContentHashField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemorySegmentSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XcpServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MotionServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BypassServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RttServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportOptionsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChecksumSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileReferenceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    public class ImmutableObjectSerializable : SimulationObjectSerializable {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimulationEntitySerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalConnectionSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusChannelSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusClusterSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImmutableObjectSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemorySegmentSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XcpServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MotionServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BypassServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RttServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportOptionsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChecksumSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileReferenceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    public class SimulationObjectSerializable {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalConnectionSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusChannelSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusClusterSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineSerializable))]
    public class SimulationEntitySerializable : SimulationObjectSerializable {
        
        private string idField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
