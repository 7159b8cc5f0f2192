namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.4/Base", IsNullable=true)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(InSignalSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusChannelSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusClusterSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineSerializable))]
    public class NamedSimulationEntitySerializable : SimulationEntitySerializable {
        
        private string nameField;
        
        private string foreignReferenceField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string ForeignReference {
            get {
                return this.foreignReferenceField;
            }
            set {
                this.foreignReferenceField = value;
            }
        }
    }
}
