/*
 * Maps the 5.0 target-machine document. TargetMachine is the root in the ATM namespace, and its
 * bus connectors, in the Base namespace, each hold one settings element whose name tells the
 * serializer which settings class to create. The connectors repeat as BusConnectors elements
 * directly under the root, with no enclosing list.
 */
using System;
using System.Xml.Serialization;

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50
{
    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/ATM")]
    [XmlRoot("TargetMachine", Namespace = "http://www.tornetec.de/VEOS5.0/ATM", IsNullable = false)]
    public class TargetMachineSerializable : NamedSimulationEntitySerializable
    {
        [XmlElement("BusConnectors")]
        public BusConnectorSerializable[] BusConnectors { get; set; }

        public ProcessMetaDataSerializable MetaData { get; set; }

        public uint MemorySize { get; set; }

        public ushort NumberOfCpuCores { get; set; }

        public HypervisorConnectionSettingsSerializable HypervisorConnectionSettings { get; set; }

        public TargetMachineFileReferencesSerializable FileReferences { get; set; }

        public SourceContainerSerializable SourceContainer { get; set; }

        public double StepSize { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class BusConnectorSerializable : NamedSimulationEntitySerializable
    {
        public BusConnectorMetaDataSerializable MetaData { get; set; }

        public string Origin { get; set; }

        public BusProtocolEnum Protocol { get; set; }

        public uint HandleId { get; set; }

        /// <summary>
        /// The element name chooses the class on read, and the class chooses the name on write; for
        /// example, a CanBusConnectorSettingsSerializable is written as CanBusConnectorSettings. An
        /// object of a type not listed in these four attributes cannot be written.
        /// </summary>
        [XmlElement("CanBusConnectorSettings", typeof(CanBusConnectorSettingsSerializable))]
        [XmlElement("EthBusConnectorSettings", typeof(EthBusConnectorSettingsSerializable))]
        [XmlElement("IdealizedBusConnectorSettings", typeof(IdealizedBusConnectorSettingsSerializable))]
        [XmlElement("LinBusConnectorSettings", typeof(LinBusConnectorSettingsSerializable))]
        public BusConnectorSettingsSerializable Item { get; set; }
    }
}
