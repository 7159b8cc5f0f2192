#pragma warning disable 1591

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.3/ATM")]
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

#pragma warning restore 1591
