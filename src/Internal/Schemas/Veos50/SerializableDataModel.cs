namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50
{
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class EthBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        
        private string macAddressField;
        
        private bool enableOffloadChecksumIPv4Field;
        
        private bool enableOffloadChecksumICMPField;
        
        private bool enableOffloadChecksumTCPField;
        
        private bool enableOffloadChecksumUDPField;
        
        public string MacAddress
        {
            get
            {
                return this.macAddressField;
            }
            set
            {
                this.macAddressField = value;
            }
        }
        
        public bool EnableOffloadChecksumIPv4
        {
            get
            {
                return this.enableOffloadChecksumIPv4Field;
            }
            set
            {
                this.enableOffloadChecksumIPv4Field = value;
            }
        }
        
        public bool EnableOffloadChecksumICMP
        {
            get
            {
                return this.enableOffloadChecksumICMPField;
            }
            set
            {
                this.enableOffloadChecksumICMPField = value;
            }
        }
        
        public bool EnableOffloadChecksumTCP
        {
            get
            {
                return this.enableOffloadChecksumTCPField;
            }
            set
            {
                this.enableOffloadChecksumTCPField = value;
            }
        }
        
        public bool EnableOffloadChecksumUDP
        {
            get
            {
                return this.enableOffloadChecksumUDPField;
            }
            set
            {
                this.enableOffloadChecksumUDPField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class IdealizedBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class LinBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        
        private LinBusOperationModeEnum operationModeField;
        
        public LinBusOperationModeEnum OperationMode
        {
            get
            {
                return this.operationModeField;
            }
            set
            {
                this.operationModeField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS5.0/Base", IsNullable=true)]
    public class CanBusConnectorSettingsSerializable : BusConnectorSettingsSerializable
    {
        
        private CanBusOperationModeEnum operationModeField;
        
        private ulong dataPhaseBaudRateField;
        
        private bool dataPhaseBaudRateFieldSpecified;
        
        public CanBusOperationModeEnum OperationMode
        {
            get
            {
                return this.operationModeField;
            }
            set
            {
                this.operationModeField = value;
            }
        }
        
        public ulong DataPhaseBaudRate
        {
            get
            {
                return this.dataPhaseBaudRateField;
            }
            set
            {
                this.dataPhaseBaudRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DataPhaseBaudRateSpecified
        {
            get
            {
                return this.dataPhaseBaudRateFieldSpecified;
            }
            set
            {
                this.dataPhaseBaudRateFieldSpecified = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/ATM")]
    public class TargetMachineFileReferencesSerializable : ImmutableObjectSerializable
    {
        
        private FileReferenceSerializable[] machineApplicationFilesField;
        
        [System.Xml.Serialization.XmlElementAttribute("MachineApplicationFiles")]
        public FileReferenceSerializable[] MachineApplicationFiles
        {
            get
            {
                return this.machineApplicationFilesField;
            }
            set
            {
                this.machineApplicationFilesField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS5.0/ATM")]
    public class HypervisorConnectionSettingsSerializable : ImmutableObjectSerializable
    {
        
        private string macRangeField;
        
        private ConnectionTypeEnum connectionTypeField;
        
        public string MacRange
        {
            get
            {
                return this.macRangeField;
            }
            set
            {
                this.macRangeField = value;
            }
        }
        
        public ConnectionTypeEnum ConnectionType
        {
            get
            {
                return this.connectionTypeField;
            }
            set
            {
                this.connectionTypeField = value;
            }
        }
    }
}
