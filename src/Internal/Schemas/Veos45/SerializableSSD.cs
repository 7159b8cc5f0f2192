namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class CommunicationPackageSerializable : NamedSimulationEntitySerializable {
        
        private CommunicationProtocolEnum protocolField;
        
        private CommunicationPackageTypeEnum packageTypeField;
        
        private SignalConnectionSerializable[] signalConnectionsField;

        /// <remarks/>
        public CommunicationProtocolEnum Protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }

        /// <remarks/>
        public CommunicationPackageTypeEnum PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class BusClusterSerializable : NamedSimulationEntitySerializable {
        
        private BusChannelSerializable[] channelsField;
        
        private BusProtocolEnum protocolField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Channels")]
        public BusChannelSerializable[] Channels {
            get {
                return this.channelsField;
            }
            set {
                this.channelsField = value;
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
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class BusChannelSerializable : NamedSimulationEntitySerializable {
        
        private BusChannelSerializableConnectorReferences[] connectorReferencesField;
        
        private BusProtocolEnum protocolField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ConnectorReferences")]
        public BusChannelSerializableConnectorReferences[] ConnectorReferences {
            get {
                return this.connectorReferencesField;
            }
            set {
                this.connectorReferencesField = value;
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
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class BusChannelSerializableConnectorReferences {
        
        private string apprefField;
        
        private string guidrefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref {
            get {
                return this.apprefField;
            }
            set {
                this.apprefField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class RuntimeConfigurationSerializable : ImmutableObjectSerializable {
        
        private double offsetField;

        private double driftField;

        private RuntimeConfigurationSerializableBusConnectedObjectReference busConnectedObjectReferenceField;

        /// <remarks/>
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }

        /// <remarks/>
        public double Drift {
            get {
                return this.driftField;
            }
            set {
                this.driftField = value;
            }
        }

        /// <remarks/>
        public RuntimeConfigurationSerializableBusConnectedObjectReference BusConnectedObjectReference {
            get {
                return this.busConnectedObjectReferenceField;
            }
            set {
                this.busConnectedObjectReferenceField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class RuntimeConfigurationSerializableBusConnectedObjectReference {
        
        private string apprefField;
        
        private string guidrefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref {
            get {
                return this.apprefField;
            }
            set {
                this.apprefField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class ExecutableApplicationSerializableTargetMachines {
        
        private string fileReferenceField;
        
        private string guidrefField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileReference {
            get {
                return this.fileReferenceField;
            }
            set {
                this.fileReferenceField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class BusConnectorSettingsSerializable : ImmutableObjectSerializable {
        
        private ulong defaultBaudRateField;
        
        private bool defaultBaudRateFieldSpecified;

        /// <remarks/>
        public ulong DefaultBaudRate {
            get {
                return this.defaultBaudRateField;
            }
            set {
                this.defaultBaudRateField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class EthBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private string macAddressField;
        
        private bool enableOffloadChecksumIPv4Field;
        
        private bool enableOffloadChecksumICMPField;
        
        private bool enableOffloadChecksumTCPField;
        
        private bool enableOffloadChecksumUDPField;

        /// <remarks/>
        public string MacAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }

        /// <remarks/>
        public bool EnableOffloadChecksumIPv4 {
            get {
                return this.enableOffloadChecksumIPv4Field;
            }
            set {
                this.enableOffloadChecksumIPv4Field = value;
            }
        }

        /// <remarks/>
        public bool EnableOffloadChecksumICMP {
            get {
                return this.enableOffloadChecksumICMPField;
            }
            set {
                this.enableOffloadChecksumICMPField = value;
            }
        }

        /// <remarks/>
        public bool EnableOffloadChecksumTCP {
            get {
                return this.enableOffloadChecksumTCPField;
            }
            set {
                this.enableOffloadChecksumTCPField = value;
            }
        }

        /// <remarks/>
        public bool EnableOffloadChecksumUDP {
            get {
                return this.enableOffloadChecksumUDPField;
            }
            set {
                this.enableOffloadChecksumUDPField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class IdealizedBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class LinBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private LinBusOperationModeEnum operationModeField;

        /// <remarks/>
        public LinBusOperationModeEnum OperationMode {
            get {
                return this.operationModeField;
            }
            set {
                this.operationModeField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class CanBusConnectorSettingsSerializable : BusConnectorSettingsSerializable {
        
        private CanBusOperationModeEnum operationModeField;
        
        private ulong dataPhaseBaudRateField;
        
        private bool dataPhaseBaudRateFieldSpecified;

        /// <remarks/>
        public CanBusOperationModeEnum OperationMode {
            get {
                return this.operationModeField;
            }
            set {
                this.operationModeField = value;
            }
        }

        /// <remarks/>
        public ulong DataPhaseBaudRate {
            get {
                return this.dataPhaseBaudRateField;
            }
            set {
                this.dataPhaseBaudRateField = value;
            }
        }

        /// <remarks/>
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

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/ATM")]
    public class TargetMachineFileReferencesSerializable : ImmutableObjectSerializable {
        
        private FileReferenceSerializable[] machineApplicationFilesField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MachineApplicationFiles")]
        public FileReferenceSerializable[] MachineApplicationFiles {
            get {
                return this.machineApplicationFilesField;
            }
            set {
                this.machineApplicationFilesField = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/ATM")]
    public class HypervisorConnectionSettingsSerializable : ImmutableObjectSerializable {
        
        private string macRangeField;
        
        private ConnectionTypeEnum connectionTypeField;

        /// <remarks/>
        public string MacRange {
            get {
                return this.macRangeField;
            }
            set {
                this.macRangeField = value;
            }
        }

        /// <remarks/>
        public ConnectionTypeEnum ConnectionType {
            get {
                return this.connectionTypeField;
            }
            set {
                this.connectionTypeField = value;
            }
        }
    }
}
