/*
 * Declares the XmlSerializer classes for the 4.3 schema across four namespaces: SSD for the
 * executable application and its packages, bus clusters and runtime configurations; Base for
 * bus-connector settings, the source container and checksums; VPU for experimentation services and
 * target-simulation settings; ATM for target-machine file references. The root
 * ExecutableApplication does not embed its processes or target machines and names them only
 * through FileReference and guidref attributes. A property without an attribute becomes a child
 * element named after the property. An array tagged XmlElement is written as repeated sibling
 * elements with no enclosing list element.
 */
using System;
using System.Xml.Serialization;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43
{
    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD"), XmlRoot("ExecutableApplication", Namespace = "http://www.tornetec.de/VEOS4.3/SSD", IsNullable = false)]
    public partial class ExecutableApplicationSerializable : NamedSimulationEntitySerializable
    {
        /// <summary>
        /// A null reference-type property such as this one is left out of the written XML, and when
        /// its element is absent on read the property stays null.
        /// </summary>
        public MetaDataInfoSerializable MetaData { get; set; }

        public SourceContainerSerializable SourceContainer { get; set; }

        /// <summary>
        /// Each process is its own ApplicationProcesses element directly under the root, carrying
        /// only the two attributes below and no content.
        /// </summary>
        [XmlElement("ApplicationProcesses")]
        public ExecutableApplicationSerializableApplicationProcesses[] ApplicationProcesses { get; set; }

        [XmlElement("CommunicationPackages")]
        public CommunicationPackageSerializable[] CommunicationPackages { get; set; }

        [XmlElement("BusClusters")]
        public BusClusterSerializable[] BusClusters { get; set; }

        [XmlElement("RuntimeConfigurations")]
        public RuntimeConfigurationSerializable[] RuntimeConfigurations { get; set; }

        [XmlElement("TargetMachines")]
        public ExecutableApplicationSerializableTargetMachines[] TargetMachines { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class MetaDataInfoSerializable : ImmutableObjectSerializable
    {
        public string Author { get; set; }

        /// <summary>
        /// XmlSerializer writes a DateTime as an xsd:dateTime, and the value's Kind decides whether
        /// a time-zone marker follows, so the name alone does not make the value UTC.
        /// </summary>
        public DateTime CreationDateTimeUtc { get; set; }

        public string Description { get; set; }
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class ExecutableApplicationSerializableApplicationProcesses
    {
        [XmlAttribute]
        public string FileReference { get; set; }

        /// <summary>
        /// Kept as a plain string, so nothing in this class parses the value or checks that it is a
        /// Guid.
        /// </summary>
        [XmlAttribute]
        public string guidref { get; set; }
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class ExecutableApplicationSerializableTargetMachines
    {
        [XmlAttribute]
        public string FileReference { get; set; }

        [XmlAttribute]
        public string guidref { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class CommunicationPackageSerializable : NamedSimulationEntitySerializable
    {
        /// <summary>
        /// An enum is written as its member name, so renaming a member changes the XML text.
        /// </summary>
        public CommunicationProtocolEnum Protocol { get; set; }

        public CommunicationPackageTypeEnum PackageType { get; set; }

        [XmlElement("SignalConnections")]
        public SignalConnectionSerializable[] SignalConnections { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class BusClusterSerializable : NamedSimulationEntitySerializable
    {
        /// <summary>
        /// The channels repeat as Channels elements inside the cluster element, and each channel
        /// carries its own Protocol.
        /// </summary>
        [XmlElement("Channels")]
        public BusChannelSerializable[] Channels { get; set; }

        public BusProtocolEnum Protocol { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class BusChannelSerializable : NamedSimulationEntitySerializable
    {
        [XmlElement("ConnectorReferences")]
        public BusChannelSerializableConnectorReferences[] ConnectorReferences { get; set; }

        public BusProtocolEnum Protocol { get; set; }
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class BusChannelSerializableConnectorReferences
    {
        /// <summary>
        /// The pair appref and guidref names a connector by attributes rather than nesting it.
        /// </summary>
        [XmlAttribute]
        public string appref { get; set; }

        [XmlAttribute]
        public string guidref { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class RuntimeConfigurationSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// A double is written in the culture-independent XML number format. Like every value-type
        /// property here without a Specified partner, it is always written, as 0 when never set,
        /// and an absent element leaves it 0 on read.
        /// </summary>
        public double Offset { get; set; }

        public double Drift { get; set; }

        public RuntimeConfigurationSerializableBusConnectedObjectReference BusConnectedObjectReference { get; set; }
    }

    [Serializable, XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS4.3/SSD")]
    public partial class RuntimeConfigurationSerializableBusConnectedObjectReference
    {
        [XmlAttribute]
        public string appref { get; set; }

        [XmlAttribute]
        public string guidref { get; set; }
    }

    /// <remarks>In 4.3 the default baud rate is on <see cref="BusConnectorSerializable"/>.</remarks>
    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class BusConnectorSettingsSerializable : ImmutableObjectSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class EthBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        /// <summary>
        /// The MAC address is an unchecked string, so any text passes through this class.
        /// </summary>
        public string MacAddress { get; set; }

        /// <summary>
        /// Each offload flag is always written, as true or false.
        /// </summary>
        public bool EnableOffloadChecksumIPv4 { get; set; }

        public bool EnableOffloadChecksumICMP { get; set; }

        public bool EnableOffloadChecksumTCP { get; set; }

        public bool EnableOffloadChecksumUDP { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class IdealizedBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class LinBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        public LinBusOperationModeEnum OperationMode { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class CanBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        public CanBusOperationModeEnum OperationMode { get; set; }

        /// <summary>
        /// With the DataPhaseBaudRateSpecified flag below, XmlSerializer writes this element only
        /// when the flag is true, and sets the flag on read when the element is present. A value of
        /// 0 is still written if the flag is set.
        /// </summary>
        public ulong DataPhaseBaudRate { get; set; }

        /// <summary>
        /// XmlIgnore keeps the flag itself from becoming an element; only the naming pattern links
        /// it to DataPhaseBaudRate.
        /// </summary>
        [XmlIgnore]
        public bool DataPhaseBaudRateSpecified { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class SourceContainerSerializable : ImmutableObjectSerializable
    {
        public string UriPart { get; set; }

        public string FilePath { get; set; }

        public DateTime TimeStamp { get; set; }

        /// <summary>
        /// The algorithm name and the hash value are plain strings. Nothing in this class computes
        /// or checks the hash.
        /// </summary>
        public string HashAlgorithmName { get; set; }

        public string HashValue { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/Base"), XmlRoot(Namespace = "http://www.tornetec.de/VEOS4.3/Base", IsNullable = true)]
    public partial class ChecksumSerializable : ImmutableObjectSerializable
    {
        public string Value { get; set; }

        /// <summary>
        /// Unlike the source container's string name, the checksum algorithm is an enum, so only
        /// its declared member names load.
        /// </summary>
        public ChecksumAlgorithmEnum Algorithm { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class ExperimentationConfigurationSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// Each service is optional: a null service is left out, and an empty class such as
        /// MotionServiceSerializable records only that its service is present.
        /// </summary>
        public RttServiceSerializable RttService { get; set; }

        public BypassServiceSerializable BypassService { get; set; }

        public MotionServiceSerializable MotionService { get; set; }

        public DsDaqServiceSerializable DsDaqService { get; set; }

        public BusAccessServiceSerializable BusAccessService { get; set; }

        public XcpServiceSerializable XcpService { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class RttServiceSerializable : ImmutableObjectSerializable
    {
        public double RttBaseStepSize { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class BypassServiceSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// A ushort holds 0 to 65535, so a larger port number in a file makes deserialization fail.
        /// </summary>
        public ushort BypassServicePort { get; set; }

        /// <summary>
        /// A byte holds 0 to 255, and the same overflow rule applies.
        /// </summary>
        public byte BypassAddressExtension { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class MotionServiceSerializable : ImmutableObjectSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class DsDaqServiceSerializable : ImmutableObjectSerializable
    {
        public bool HasAddressInformationInTrc { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class BusAccessServiceSerializable : ImmutableObjectSerializable
    {
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class XcpServiceSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// The XmlElement name equals the property name, so it changes nothing about the element
        /// written.
        /// </summary>
        [XmlElement("TcpPort")]
        public ushort TcpPort { get; set; }

        /// <summary>
        /// The segments repeat as MemorySegments elements directly inside the XcpService element.
        /// </summary>
        [XmlElement("MemorySegments")]
        public MemorySegmentSerializable[] MemorySegments { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class MemorySegmentSerializable : ImmutableObjectSerializable
    {
        public string SegmentName { get; set; }

        /// <summary>
        /// A byte, so at most 256 distinct values fit.
        /// </summary>
        public byte ContinuousNumber { get; set; }

        /// <summary>
        /// The start address and size are each 32-bit unsigned values, and this class does not
        /// relate them to each other.
        /// </summary>
        public uint StartAddress { get; set; }

        public uint SizeInBytes { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class TargetSimulationModuleSerializable : ImmutableObjectSerializable
    {
        public string Name { get; set; }

        public string CompilerName { get; set; }

        public bool ModifiedAgainstInstallation { get; set; }

        public string TargetBoard { get; set; }

        /// <summary>
        /// The nested settings element is omitted when null, like the other reference-type
        /// properties.
        /// </summary>
        public TargetSimulationFileSettingsSerializable TargetSimulationFileSettings { get; set; }

        public InstructionSetArchitectureEnum InstructionSetArchitecture { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class TargetSimulationFileSettingsSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// Extensions are stored as text, with no check on their form.
        /// </summary>
        public string MapFileExtension { get; set; }

        public string DebugFileExtension { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class TargetSoftwareSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// Always written, as 0 when unset.
        /// </summary>
        public double BaseStepSize { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/VPU")]
    public partial class ImportOptionsSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// All C compiler options are one string, so this class does not split them.
        /// </summary>
        public string CCompilerOptions { get; set; }
    }

    [Serializable, XmlType(Namespace = "http://www.tornetec.de/VEOS4.3/ATM")]
    public partial class TargetMachineFileReferencesSerializable : ImmutableObjectSerializable
    {
        /// <summary>
        /// Each file reference is its own MachineApplicationFiles element inside the
        /// file-references element.
        /// </summary>
        [XmlElement("MachineApplicationFiles")]
        public FileReferenceSerializable[] MachineApplicationFiles { get; set; }
    }
}
