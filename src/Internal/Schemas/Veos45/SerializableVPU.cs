namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45 {
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class OutSignalSerializable : SignalSerializable {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class SignalGroupSerializable : SignalContainerSerializable {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class PortGroupSerializable : PortContainerSerializable {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    [System.Xml.Serialization.XmlRootAttribute("ApplicationProcess", Namespace= "http://www.tornetec.de/VEOS4.5/VPU", IsNullable=false)]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class MotionServiceSerializable : ImmutableObjectSerializable {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class BusAccessServiceSerializable : ImmutableObjectSerializable {
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class TargetSimulationModuleSerializable : ImmutableObjectSerializable {
        
        private string nameField;
        
        private string compilerNameField;
        
        private bool modifiedAgainstInstallationField;
        
        private string targetBoardField;
        
        private TargetSimulationFileSettingsSerializable targetSimulationFileSettingsField;
        
        private InstructionSetArchitectureEnum instructionSetArchitectureField;
        
        private OsTypeEnum osTypeField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string CompilerName {
            get {
                return this.compilerNameField;
            }
            set {
                this.compilerNameField = value;
            }
        }
        
        public bool ModifiedAgainstInstallation {
            get {
                return this.modifiedAgainstInstallationField;
            }
            set {
                this.modifiedAgainstInstallationField = value;
            }
        }
        
        public string TargetBoard {
            get {
                return this.targetBoardField;
            }
            set {
                this.targetBoardField = value;
            }
        }
        
        public TargetSimulationFileSettingsSerializable TargetSimulationFileSettings {
            get {
                return this.targetSimulationFileSettingsField;
            }
            set {
                this.targetSimulationFileSettingsField = value;
            }
        }
        
        public InstructionSetArchitectureEnum InstructionSetArchitecture {
            get {
                return this.instructionSetArchitectureField;
            }
            set {
                this.instructionSetArchitectureField = value;
            }
        }
        
        public OsTypeEnum OsType {
            get {
                return this.osTypeField;
            }
            set {
                this.osTypeField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class TargetSimulationFileSettingsSerializable : ImmutableObjectSerializable {
        
        private string mapFileExtensionField;
        
        private string debugFileExtensionField;
        
        private string customDownloadFileExtensionField;
        
        public string MapFileExtension {
            get {
                return this.mapFileExtensionField;
            }
            set {
                this.mapFileExtensionField = value;
            }
        }
        
        public string DebugFileExtension {
            get {
                return this.debugFileExtensionField;
            }
            set {
                this.debugFileExtensionField = value;
            }
        }
        
        public string CustomDownloadFileExtension {
            get {
                return this.customDownloadFileExtensionField;
            }
            set {
                this.customDownloadFileExtensionField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class TargetSoftwareSerializable : ImmutableObjectSerializable {
        
        private double baseStepSizeField;
        
        public double BaseStepSize {
            get {
                return this.baseStepSizeField;
            }
            set {
                this.baseStepSizeField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/VPU")]
    public class ImportOptionsSerializable : ImmutableObjectSerializable {
        
        private string cCompilerOptionsField;
        
        private string cppCompilerOptionsField;
        
        public string CCompilerOptions {
            get {
                return this.cCompilerOptionsField;
            }
            set {
                this.cCompilerOptionsField = value;
            }
        }
        
        public string CppCompilerOptions {
            get {
                return this.cppCompilerOptionsField;
            }
            set {
                this.cppCompilerOptionsField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/SSD")]
    [System.Xml.Serialization.XmlRootAttribute("ExecutableApplication", Namespace= "http://www.tornetec.de/VEOS4.5/SSD", IsNullable=false)]
    public class ExecutableApplicationSerializable : NamedSimulationEntitySerializable {
        
        private MetaDataInfoSerializable metaDataField;
        
        private SourceContainerSerializable sourceContainerField;
        
        private ExecutableApplicationSerializableApplicationProcesses[] applicationProcessesField;
        
        private CommunicationPackageSerializable[] communicationPackagesField;
        
        private BusClusterSerializable[] busClustersField;
        
        private RuntimeConfigurationSerializable[] runtimeConfigurationsField;
        
        private ExecutableApplicationSerializableTargetMachines[] targetMachinesField;
        
        public MetaDataInfoSerializable MetaData {
            get {
                return this.metaDataField;
            }
            set {
                this.metaDataField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("ApplicationProcesses")]
        public ExecutableApplicationSerializableApplicationProcesses[] ApplicationProcesses {
            get {
                return this.applicationProcessesField;
            }
            set {
                this.applicationProcessesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CommunicationPackages")]
        public CommunicationPackageSerializable[] CommunicationPackages {
            get {
                return this.communicationPackagesField;
            }
            set {
                this.communicationPackagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BusClusters")]
        public BusClusterSerializable[] BusClusters {
            get {
                return this.busClustersField;
            }
            set {
                this.busClustersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RuntimeConfigurations")]
        public RuntimeConfigurationSerializable[] RuntimeConfigurations {
            get {
                return this.runtimeConfigurationsField;
            }
            set {
                this.runtimeConfigurationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TargetMachines")]
        public ExecutableApplicationSerializableTargetMachines[] TargetMachines {
            get {
                return this.targetMachinesField;
            }
            set {
                this.targetMachinesField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace= "http://www.tornetec.de/VEOS4.5/SSD")]
    public class MetaDataInfoSerializable : ImmutableObjectSerializable {
        
        private string authorField;
        
        private System.DateTime creationDateTimeUtcField;
        
        private string descriptionField;
        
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
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace= "http://www.tornetec.de/VEOS4.5/SSD")]
    public class ExecutableApplicationSerializableApplicationProcesses {
        
        private string fileReferenceField;
        
        private string guidrefField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileReference {
            get {
                return this.fileReferenceField;
            }
            set {
                this.fileReferenceField = value;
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
}
