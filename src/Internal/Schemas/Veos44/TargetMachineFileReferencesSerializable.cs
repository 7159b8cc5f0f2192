namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/ATM")]
    public partial class TargetMachineFileReferencesSerializable : ImmutableObjectSerializable {
        
        private FileReferenceSerializable[] machineApplicationFilesField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0"), System.SerializableAttribute(), System.Diagnostics.DebuggerStepThroughAttribute(), System.ComponentModel.DesignerCategoryAttribute("code"), System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/ATM")]
    public partial class HypervisorConnectionSettingsSerializable : ImmutableObjectSerializable {
        
        private string macRangeField;
        
        private ConnectionTypeEnum connectionTypeField;
        
        public string MacRange {
            get {
                return this.macRangeField;
            }
            set {
                this.macRangeField = value;
            }
        }
        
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
