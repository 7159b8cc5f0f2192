namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    public class PortContainerSerializable : NamedSimulationEntitySerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    public class SignalContainerSerializable : NamedSimulationEntitySerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class InSignalSerializable : SignalSerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    public class SignalSerializable : NamedSimulationEntitySerializable {
        
        private string originField;
        
        private ApplicationPortTransmissionTypeEnum transmissionTypeField;
        
        private bool isVectorialField;
        
        private string descriptionField;
        
        private string unitField;
        
        private string functionModuleIdField;
        
        private uint numberOfElementsField;
        
        private uint accessIndexField;
        
        private SignalDataTypeEnum dataTypeField;
        
        private double samplingIntervalField;
        
        private bool samplingIntervalFieldSpecified;
        
        private PeriodicStateEnum periodicStateField;
        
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
        
        public double SamplingInterval {
            get {
                return this.samplingIntervalField;
            }
            set {
                this.samplingIntervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SamplingIntervalSpecified {
            get {
                return this.samplingIntervalFieldSpecified;
            }
            set {
                this.samplingIntervalFieldSpecified = value;
            }
        }
        
        public PeriodicStateEnum PeriodicState {
            get {
                return this.periodicStateField;
            }
            set {
                this.periodicStateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    [System.Xml.Serialization.XmlRootAttribute("ApplicationProcess", Namespace="http://www.tornetec.de/VEOS4.4/VPU", IsNullable=false)]
    public class ApplicationProcessSerializable : PortContainerSerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class ProcessMetaDataSerializable : ImmutableObjectSerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class ApplicationProcessFileReferencesSerializable : ImmutableObjectSerializable {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class FileReferenceSerializable : ImmutableObjectSerializable {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class ChecksumSerializable : ImmutableObjectSerializable {
        
        private string valueField;
        
        private ChecksumAlgorithmEnum algorithmField;
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public ChecksumAlgorithmEnum Algorithm {
            get {
                return this.algorithmField;
            }
            set {
                this.algorithmField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class ExperimentationConfigurationSerializable : ImmutableObjectSerializable {
        
        private RttServiceSerializable rttServiceField;
        
        private BypassServiceSerializable bypassServiceField;
        
        private MotionServiceSerializable motionServiceField;
        
        private DsDaqServiceSerializable dsDaqServiceField;
        
        private BusAccessServiceSerializable busAccessServiceField;
        
        private XcpServiceSerializable xcpServiceField;
        
        public RttServiceSerializable RttService {
            get {
                return this.rttServiceField;
            }
            set {
                this.rttServiceField = value;
            }
        }
        
        public BypassServiceSerializable BypassService {
            get {
                return this.bypassServiceField;
            }
            set {
                this.bypassServiceField = value;
            }
        }
        
        public MotionServiceSerializable MotionService {
            get {
                return this.motionServiceField;
            }
            set {
                this.motionServiceField = value;
            }
        }
        
        public DsDaqServiceSerializable DsDaqService {
            get {
                return this.dsDaqServiceField;
            }
            set {
                this.dsDaqServiceField = value;
            }
        }
        
        public BusAccessServiceSerializable BusAccessService {
            get {
                return this.busAccessServiceField;
            }
            set {
                this.busAccessServiceField = value;
            }
        }
        
        public XcpServiceSerializable XcpService {
            get {
                return this.xcpServiceField;
            }
            set {
                this.xcpServiceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class RttServiceSerializable : ImmutableObjectSerializable {
        
        private double rttBaseStepSizeField;
        
        public double RttBaseStepSize {
            get {
                return this.rttBaseStepSizeField;
            }
            set {
                this.rttBaseStepSizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class BypassServiceSerializable : ImmutableObjectSerializable {
        
        private ushort bypassServicePortField;
        
        private byte bypassAddressExtensionField;
        
        public ushort BypassServicePort {
            get {
                return this.bypassServicePortField;
            }
            set {
                this.bypassServicePortField = value;
            }
        }
        
        public byte BypassAddressExtension {
            get {
                return this.bypassAddressExtensionField;
            }
            set {
                this.bypassAddressExtensionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class DsDaqServiceSerializable : ImmutableObjectSerializable {
        
        private bool hasAddressInformationInTrcField;
        
        public bool HasAddressInformationInTrc {
            get {
                return this.hasAddressInformationInTrcField;
            }
            set {
                this.hasAddressInformationInTrcField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class XcpServiceSerializable : ImmutableObjectSerializable {
        
        private ushort tcpPortField;
        
        private MemorySegmentSerializable[] memorySegmentsField;
        
        public ushort TcpPort {
            get {
                return this.tcpPortField;
            }
            set {
                this.tcpPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MemorySegments")]
        public MemorySegmentSerializable[] MemorySegments {
            get {
                return this.memorySegmentsField;
            }
            set {
                this.memorySegmentsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/VPU")]
    public class MemorySegmentSerializable : ImmutableObjectSerializable {
        
        private string segmentNameField;
        
        private byte continuousNumberField;
        
        private uint startAddressField;
        
        private uint sizeInBytesField;
        
        public string SegmentName {
            get {
                return this.segmentNameField;
            }
            set {
                this.segmentNameField = value;
            }
        }
        
        public byte ContinuousNumber {
            get {
                return this.continuousNumberField;
            }
            set {
                this.continuousNumberField = value;
            }
        }
        
        public uint StartAddress {
            get {
                return this.startAddressField;
            }
            set {
                this.startAddressField = value;
            }
        }
        
        public uint SizeInBytes {
            get {
                return this.sizeInBytesField;
            }
            set {
                this.sizeInBytesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public class SourceContainerSerializable : ImmutableObjectSerializable {
        
        private string uriPartField;
        
        private string filePathField;
        
        private System.DateTime timeStampField;
        
        private string hashAlgorithmNameField;
        
        private string hashValueField;
        
        public string UriPart {
            get {
                return this.uriPartField;
            }
            set {
                this.uriPartField = value;
            }
        }
        
        public string FilePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        public System.DateTime TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        public string HashAlgorithmName {
            get {
                return this.hashAlgorithmNameField;
            }
            set {
                this.hashAlgorithmNameField = value;
            }
        }
        
        public string HashValue {
            get {
                return this.hashValueField;
            }
            set {
                this.hashValueField = value;
            }
        }
    }
}
