namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD"), System.Xml.Serialization.XmlRootAttribute("ExecutableApplication", Namespace="http://www.tornetec.de/VEOS4.4/SSD", IsNullable=false)]
    public partial class ExecutableApplicationSerializable : NamedSimulationEntitySerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class MetaDataInfoSerializable : ImmutableObjectSerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class ExecutableApplicationSerializableApplicationProcesses {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class CommunicationPackageSerializable : NamedSimulationEntitySerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class BusClusterSerializable : NamedSimulationEntitySerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class BusChannelSerializable : NamedSimulationEntitySerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class BusChannelSerializableConnectorReferences {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class RuntimeConfigurationSerializable : ImmutableObjectSerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class RuntimeConfigurationSerializableBusConnectedObjectReference {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public partial class ExecutableApplicationSerializableTargetMachines {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable)), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public partial class BusConnectorSettingsSerializable : ImmutableObjectSerializable {
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public partial class EthBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private string macAddressField;
        
        private bool enableOffloadChecksumIPv4Field;
        
        private bool enableOffloadChecksumICMPField;
        
        private bool enableOffloadChecksumTCPField;
        
        private bool enableOffloadChecksumUDPField;
        
        public string MacAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        public bool EnableOffloadChecksumIPv4 {
            get {
                return this.enableOffloadChecksumIPv4Field;
            }
            set {
                this.enableOffloadChecksumIPv4Field = value;
            }
        }
        
        public bool EnableOffloadChecksumICMP {
            get {
                return this.enableOffloadChecksumICMPField;
            }
            set {
                this.enableOffloadChecksumICMPField = value;
            }
        }
        
        public bool EnableOffloadChecksumTCP {
            get {
                return this.enableOffloadChecksumTCPField;
            }
            set {
                this.enableOffloadChecksumTCPField = value;
            }
        }
        
        public bool EnableOffloadChecksumUDP {
            get {
                return this.enableOffloadChecksumUDPField;
            }
            set {
                this.enableOffloadChecksumUDPField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public partial class IdealizedBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public partial class LinBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private LinBusOperationModeEnum operationModeField;
        
        public LinBusOperationModeEnum OperationMode {
            get {
                return this.operationModeField;
            }
            set {
                this.operationModeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base"), System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    public partial class CanBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private CanBusOperationModeEnum operationModeField;
        
        private ulong dataPhaseBaudRateField;
        
        private bool dataPhaseBaudRateFieldSpecified;
        
        public CanBusOperationModeEnum OperationMode {
            get {
                return this.operationModeField;
            }
            set {
                this.operationModeField = value;
            }
        }
        
        public ulong DataPhaseBaudRate {
            get {
                return this.dataPhaseBaudRateField;
            }
            set {
                this.dataPhaseBaudRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPhaseBaudRateSpecified {
            get {
                return this.dataPhaseBaudRateFieldSpecified;
            }
            set {
                this.dataPhaseBaudRateFieldSpecified = value;
            }
        }
    }
}
