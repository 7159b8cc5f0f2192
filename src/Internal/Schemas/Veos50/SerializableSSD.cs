namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class ApplicationProcessFileReferencesSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class FileReferenceSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class ChecksumSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class ExperimentationConfigurationSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class RttServiceSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class BypassServiceSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class MotionServiceSerializable : ImmutableObjectSerializable
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class DsDaqServiceSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class BusAccessServiceSerializable : ImmutableObjectSerializable
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class XcpServiceSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class MemorySegmentSerializable : ImmutableObjectSerializable
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class SourceContainerSerializable : ImmutableObjectSerializable
    {
        
        private string uriPartField;
        
        private string filePathField;
        
        private System.DateTime timeStampField;
        
        private string hashAlgorithmNameField;

        private string hashValueField;

        public string UriPart
        {
            get
            {
                return this.uriPartField;
            }
            set
            {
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

        public string HashValue
        {
            get
            {
                return this.hashValueField;
            }
            set
            {
                this.hashValueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class TargetSimulationModuleSerializable : ImmutableObjectSerializable
    {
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class TargetSimulationFileSettingsSerializable : ImmutableObjectSerializable
    {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class TargetSoftwareSerializable : ImmutableObjectSerializable
    {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/VPU")]
    public class ImportOptionsSerializable : ImmutableObjectSerializable
    {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    [System.Xml.Serialization.XmlRootAttribute("ExecutableApplication", Namespace="http://www.tornetec.de/VEOS5.0/SSD", IsNullable=false)]
    public class ExecutableApplicationSerializable : NamedSimulationEntitySerializable
    {
        
        private MetaDataInfoSerializable metaDataField;
        
        private SourceContainerSerializable sourceContainerField;
        
        private ExecutableApplicationSerializableApplicationProcesses[] applicationProcessesField;
        
        private CommunicationPackageSerializable[] communicationPackagesField;
        
        private BusClusterSerializable[] busClustersField;
        
        private RuntimeConfigurationSerializable[] runtimeConfigurationsField;

        private ExecutableApplicationSerializableTargetMachines[] targetMachinesField;

        public MetaDataInfoSerializable MetaData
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class MetaDataInfoSerializable : ImmutableObjectSerializable
    {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class ExecutableApplicationSerializableApplicationProcesses
    {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class CommunicationPackageSerializable : NamedSimulationEntitySerializable
    {
        
        private CommunicationProtocolEnum protocolField;
        
        private CommunicationPackageTypeEnum packageTypeField;
        
        private SignalConnectionSerializable[] signalConnectionsField;
        
        public CommunicationProtocolEnum Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        public CommunicationPackageTypeEnum PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SignalConnections")]
        public SignalConnectionSerializable[] SignalConnections {
            get {
                return this.signalConnectionsField;
            }
            set {
                this.signalConnectionsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class BusClusterSerializable : NamedSimulationEntitySerializable
    {
        private BusChannelSerializable[] channelsField;
        private BusProtocolEnum protocolField;

        [System.Xml.Serialization.XmlElementAttribute("Channels")]
        public BusChannelSerializable[] Channels {
            get {
                return this.channelsField;
            }
            set {
                this.channelsField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class BusChannelSerializable : NamedSimulationEntitySerializable
    {
        private BusChannelSerializableConnectorReferences[] connectorReferencesField;
        private BusProtocolEnum protocolField;

        [System.Xml.Serialization.XmlElementAttribute("ConnectorReferences")]
        public BusChannelSerializableConnectorReferences[] ConnectorReferences {
            get {
                return this.connectorReferencesField;
            }
            set {
                this.connectorReferencesField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class BusChannelSerializableConnectorReferences
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class RuntimeConfigurationSerializable : ImmutableObjectSerializable
    {
        
        private double offsetField;
        
        private double driftField;
        
        private RuntimeConfigurationSerializableBusConnectedObjectReference busConnectedObjectReferenceField;
        
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        public double Drift {
            get {
                return this.driftField;
            }
            set {
                this.driftField = value;
            }
        }
        
        public RuntimeConfigurationSerializableBusConnectedObjectReference BusConnectedObjectReference {
            get {
                return this.busConnectedObjectReferenceField;
            }
            set {
                this.busConnectedObjectReferenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class RuntimeConfigurationSerializableBusConnectedObjectReference
    {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS5.0/SSD")]
    public class ExecutableApplicationSerializableTargetMachines
    {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    public class BusConnectorSettingsSerializable : ImmutableObjectSerializable
    {
        private ulong defaultBaudRateField;
        
        
        private bool defaultBaudRateFieldSpecified;
        
        public ulong DefaultBaudRate {
            get {
                return this.defaultBaudRateField;
            }
            set {
                this.defaultBaudRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultBaudRateSpecified {
            get {
                return this.defaultBaudRateFieldSpecified;
            }
            set {
                this.defaultBaudRateFieldSpecified = value;
            }
        }
    }
}
