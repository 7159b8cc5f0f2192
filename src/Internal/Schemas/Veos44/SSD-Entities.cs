namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public class SignalConnectionSerializable : SimulationEntitySerializable {
        
        private SignalConnectionSerializableInSignalReference inSignalReferenceField;
        
        private SignalConnectionSerializableOutSignalReference outSignalReferenceField;
        
        public SignalConnectionSerializableInSignalReference InSignalReference {
            get {
                return this.inSignalReferenceField;
            }
            set {
                this.inSignalReferenceField = value;
            }
        }
        
        public SignalConnectionSerializableOutSignalReference OutSignalReference {
            get {
                return this.outSignalReferenceField;
            }
            set {
                this.outSignalReferenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public class SignalConnectionSerializableInSignalReference {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.4/SSD")]
    public class SignalConnectionSerializableOutSignalReference {
        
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
}
