/*
 * Declares the enumerations of the 5.0 schema, each bound to its Base, SSD, ATM or VPU namespace.
 * XmlSerializer writes an enum field as its member name, so the numbers matter only in code and
 * casts. Renaming a member changes the text written and stops files that hold the old name from
 * loading. No enumeration here has a member for 0, so a field left at its default value has no
 * name to write.
 */
using System;
using System.Xml.Serialization;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50
{
    /// <summary>
    /// Only the four Base-namespace enumerations also carry XmlRoot, which lets one of them be
    /// serialized as a document of its own.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = false)]
    public enum BusProtocolEnum
    {
        Can = 1,
        Lin = 2,
        Idealized = 3,
        Ethernet = 4,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = false)]
    public enum LinBusOperationModeEnum
    {
        Master = 1,
        Slave = 2,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = false)]
    public enum CanBusOperationModeEnum
    {
        FixedDataRate = 1,
        FlexibleDataRate = 2,
        Unknown = 3,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = false)]
    public enum ChecksumAlgorithmEnum
    {
        SHA256 = 1,
        SHA384 = 2,
        SHA512 = 3,
    }

    /// <summary>
    /// There is no member 2, so casting 2 to this type gives a value with no defined name.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/SSD")]
    public enum CommunicationPackageTypeEnum
    {
        StandardCommunicationPackage = 1,
        UserCommunicationPackage = 3,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/SSD")]
    public enum CommunicationProtocolEnum
    {
        BlockingCommunication = 1,
        NonBlockingCommunication = 2,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/ATM")]
    public enum ConnectionTypeEnum
    {
        Unconnected = 1,
        HostOnly = 2,
        Bridged = 3,
        Nat = 4,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum ApplicationPortTransmissionTypeEnum
    {
        Raw = 1,
        Io = 2,
        Testing = 3,
        DataExchange = 4,
        ModelPort = 5,
    }

    /// <summary>
    /// Members start at 2, so 1, like 0, is not a defined value here.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum ApplicationProcessKindEnum
    {
        VirtualEcu = 2,
        FunctionalMockupVpu = 3,
        ModelImplementationVpu = 4,
        BusBehaviorVpu = 5,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum InstructionSetArchitectureEnum
    {
        /// <summary>
        /// These lower-case names are exactly what appears in the file, so changing their case
        /// changes the XML text.
        /// </summary>
        x64 = 1,
        x86 = 2,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum OsTypeEnum
    {
        Windows = 1,
        Linux = 2,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum PeriodicStateEnum
    {
        Periodic = 1,
        NonPeriodic = 2,
        Unknown = 3,
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public enum SignalDataTypeEnum
    {
        Bool = 1,
        Int8 = 2,
        Int16 = 3,
        Int32 = 4,
        UInt8 = 5,
        UInt16 = 6,
        UInt32 = 7,
        Float32 = 8,
        Float64 = 9,
    }
}
