namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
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
    public partial class ImmutableObjectSerializable : SimulationObjectSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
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
    public partial class SimulationObjectSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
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
    public partial class SimulationEntitySerializable : SimulationObjectSerializable {
        private string idField;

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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class SignalConnectionSerializable : SimulationEntitySerializable {

        private SignalConnectionSerializableInSignalReference inSignalReferenceField;

        private SignalConnectionSerializableOutSignalReference outSignalReferenceField;

        public SignalConnectionSerializableInSignalReference InSignalReference {
            get {
                return this.inSignalReferenceField;
            }
            set {
                this.inSignalReferenceField = value;
            }
        }

        public SignalConnectionSerializableOutSignalReference OutSignalReference {
            get {
                return this.outSignalReferenceField;
            }
            set {
                this.outSignalReferenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class SignalConnectionSerializableInSignalReference {
        private string apprefField;
        private string guidrefField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref {
            get {
                return this.apprefField;
            }
            set {
                this.apprefField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string guidref {
            get {
                return this.guidrefField;
            }
            set {
                this.guidrefField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class SignalConnectionSerializableOutSignalReference {
        private string apprefField;
        private string guidrefField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref {
            get {
                return this.apprefField;
            }
            set {
                this.apprefField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string guidref {
            get {
                return this.guidrefField;
            }
            set {
                this.guidrefField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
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
    public partial class NamedSimulationEntitySerializable : SimulationEntitySerializable {

        private string nameField;

        private string foreignReferenceField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string ForeignReference {
            get {
                return this.foreignReferenceField;
            }
            set {
                this.foreignReferenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    public partial class PortContainerSerializable : NamedSimulationEntitySerializable {

        private PortSerializable[] portsField;

        private PortGroupSerializable[] portGroupsField;

        [System.Xml.Serialization.XmlElementAttribute("Ports")]
        public PortSerializable[] Ports {
            get {
                return this.portsField;
            }
            set {
                this.portsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PortGroups")]
        public PortGroupSerializable[] PortGroups {
            get {
                return this.portGroupsField;
            }
            set {
                this.portGroupsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class PortSerializable : SignalContainerSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    public partial class SignalContainerSerializable : NamedSimulationEntitySerializable {

        private InSignalSerializable[] inSignalsField;

        private OutSignalSerializable[] outSignalsField;

        private SignalGroupSerializable[] signalGroupsField;

        [System.Xml.Serialization.XmlElementAttribute("InSignals")]
        public InSignalSerializable[] InSignals {
            get {
                return this.inSignalsField;
            }
            set {
                this.inSignalsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("OutSignals")]
        public OutSignalSerializable[] OutSignals {
            get {
                return this.outSignalsField;
            }
            set {
                this.outSignalsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("SignalGroups")]
        public SignalGroupSerializable[] SignalGroups {
            get {
                return this.signalGroupsField;
            }
            set {
                this.signalGroupsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class InSignalSerializable : SignalSerializable {
        private string initialValuesField;
        public string InitialValues {
            get {
                return this.initialValuesField;
            }
            set {
                this.initialValuesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    public partial class SignalSerializable : NamedSimulationEntitySerializable {

        private string originField;

        private ApplicationPortTransmissionTypeEnum transmissionTypeField;

        private bool isVectorialField;

        private string descriptionField;

        private string unitField;

        private string functionModuleIdField;

        private uint numberOfElementsField;

        private uint accessIndexField;

        private SignalDataTypeEnum dataTypeField;

        public string Origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
            }
        }

        public ApplicationPortTransmissionTypeEnum TransmissionType {
            get {
                return this.transmissionTypeField;
            }
            set {
                this.transmissionTypeField = value;
            }
        }

        public bool IsVectorial {
            get {
                return this.isVectorialField;
            }
            set {
                this.isVectorialField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }

        public string FunctionModuleId {
            get {
                return this.functionModuleIdField;
            }
            set {
                this.functionModuleIdField = value;
            }
        }

        public uint NumberOfElements {
            get {
                return this.numberOfElementsField;
            }
            set {
                this.numberOfElementsField = value;
            }
        }

        public uint AccessIndex {
            get {
                return this.accessIndexField;
            }
            set {
                this.accessIndexField = value;
            }
        }

        public SignalDataTypeEnum DataType {
            get {
                return this.dataTypeField;
            }
            set {
                this.dataTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class OutSignalSerializable : SignalSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class SignalGroupSerializable : SignalContainerSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class PortGroupSerializable : PortContainerSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    [System.Xml.Serialization.XmlRootAttribute("ApplicationProcess", Namespace="http://www.tornetec.de/VEOS4.3/VPU", IsNullable=false)]
    public partial class ApplicationProcessSerializable : PortContainerSerializable {

        private BusConnectorSerializable[] busConnectorsField;

        private ProcessMetaDataSerializable metaDataField;

        private ApplicationProcessFileReferencesSerializable fileReferencesField;

        private ApplicationProcessKindEnum applicationProcessKindField;

        private ExperimentationConfigurationSerializable experimentConfigurationField;

        private uint modelConfigurationIdField;

        private SourceContainerSerializable sourceContainerField;

        private TargetSimulationModuleSerializable targetSimulationModuleField;

        private TargetSoftwareSerializable targetSoftwareField;

        private ImportOptionsSerializable importOptionsField;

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

        public ApplicationProcessFileReferencesSerializable FileReferences {
            get {
                return this.fileReferencesField;
            }
            set {
                this.fileReferencesField = value;
            }
        }

        public ApplicationProcessKindEnum ApplicationProcessKind {
            get {
                return this.applicationProcessKindField;
            }
            set {
                this.applicationProcessKindField = value;
            }
        }

        public ExperimentationConfigurationSerializable ExperimentConfiguration {
            get {
                return this.experimentConfigurationField;
            }
            set {
                this.experimentConfigurationField = value;
            }
        }

        public uint ModelConfigurationId {
            get {
                return this.modelConfigurationIdField;
            }
            set {
                this.modelConfigurationIdField = value;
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

        public TargetSimulationModuleSerializable TargetSimulationModule {
            get {
                return this.targetSimulationModuleField;
            }
            set {
                this.targetSimulationModuleField = value;
            }
        }

        public TargetSoftwareSerializable TargetSoftware {
            get {
                return this.targetSoftwareField;
            }
            set {
                this.targetSoftwareField = value;
            }
        }

        public ImportOptionsSerializable ImportOptions {
            get {
                return this.importOptionsField;
            }
            set {
                this.importOptionsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
    public partial class ProcessMetaDataSerializable : ImmutableObjectSerializable {

        private string authorField;

        private System.DateTime creationDateTimeUtcField;

        private string descriptionField;

        private string[] contentInfoField;

        private string[] preCompilationInfoField;

        private string exportingToolField;

        private System.DateTime modelCreationDateTimeUtcField;

        private string sourceTypeField;

        private string sourceVersionField;

        public string Author {
            get {
                return this.authorField;
            }
            set {
                this.authorField = value;
            }
        }

        public System.DateTime CreationDateTimeUtc {
            get {
                return this.creationDateTimeUtcField;
            }
            set {
                this.creationDateTimeUtcField = value;
            }
        }

        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ContentInfo")]
        public string[] ContentInfo {
            get {
                return this.contentInfoField;
            }
            set {
                this.contentInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PreCompilationInfo")]
        public string[] PreCompilationInfo {
            get {
                return this.preCompilationInfoField;
            }
            set {
                this.preCompilationInfoField = value;
            }
        }

        public string ExportingTool {
            get {
                return this.exportingToolField;
            }
            set {
                this.exportingToolField = value;
            }
        }

        public System.DateTime ModelCreationDateTimeUtc {
            get {
                return this.modelCreationDateTimeUtcField;
            }
            set {
                this.modelCreationDateTimeUtcField = value;
            }
        }

        public string SourceType {
            get {
                return this.sourceTypeField;
            }
            set {
                this.sourceTypeField = value;
            }
        }

        public string SourceVersion {
            get {
                return this.sourceVersionField;
            }
            set {
                this.sourceVersionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class ApplicationProcessFileReferencesSerializable : ImmutableObjectSerializable {

        private FileReferenceSerializable downloadFileField;

        private FileReferenceSerializable symbolTableFileField;

        private FileReferenceSerializable codeCoverageFileField;

        private FileReferenceSerializable debugSymbolFileField;

        private FileReferenceSerializable[] variableDescriptionsField;

        private FileReferenceSerializable[] customFilesField;

        private FileReferenceSerializable[] experimentationFilesField;

        private FileReferenceSerializable[] customDownloadFilesField;

        public FileReferenceSerializable DownloadFile {
            get {
                return this.downloadFileField;
            }
            set {
                this.downloadFileField = value;
            }
        }

        public FileReferenceSerializable SymbolTableFile {
            get {
                return this.symbolTableFileField;
            }
            set {
                this.symbolTableFileField = value;
            }
        }

        public FileReferenceSerializable CodeCoverageFile {
            get {
                return this.codeCoverageFileField;
            }
            set {
                this.codeCoverageFileField = value;
            }
        }

        public FileReferenceSerializable DebugSymbolFile {
            get {
                return this.debugSymbolFileField;
            }
            set {
                this.debugSymbolFileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VariableDescriptions")]
        public FileReferenceSerializable[] VariableDescriptions {
            get {
                return this.variableDescriptionsField;
            }
            set {
                this.variableDescriptionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CustomFiles")]
        public FileReferenceSerializable[] CustomFiles {
            get {
                return this.customFilesField;
            }
            set {
                this.customFilesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ExperimentationFiles")]
        public FileReferenceSerializable[] ExperimentationFiles {
            get {
                return this.experimentationFilesField;
            }
            set {
                this.experimentationFilesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CustomDownloadFiles")]
        public FileReferenceSerializable[] CustomDownloadFiles {
            get {
                return this.customDownloadFilesField;
            }
            set {
                this.customDownloadFilesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.3/Base", IsNullable=true)]
    public partial class FileReferenceSerializable : ImmutableObjectSerializable {

        private string nameField;

        private string[] preferredRelativePathField;

        private ChecksumSerializable checksumField;

        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("PreferredRelativePath")]
        public string[] PreferredRelativePath {
            get {
                return this.preferredRelativePathField;
            }
            set {
                this.preferredRelativePathField = value;
            }
        }

        public ChecksumSerializable Checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
    }
}
