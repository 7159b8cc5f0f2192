namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45
{
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class BusConnectorSerializable : NamedSimulationEntitySerializable
    {
        
        private BusConnectorMetaDataSerializable metaDataField;
        
        private string originField;
        
        private BusProtocolEnum protocolField;
        
        private uint handleIdField;
        
        private BusConnectorSettingsSerializable itemField;
        
        public BusConnectorMetaDataSerializable MetaData
        {
            get
            {
                return this.metaDataField;
            }
            set
            {
                this.metaDataField = value;
            }
        }
        
        public string Origin
        {
            get
            {
                return this.originField;
            }
            set
            {
                this.originField = value;
            }
        }
        
        public BusProtocolEnum Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }
        
        public uint HandleId
        {
            get
            {
                return this.handleIdField;
            }
            set
            {
                this.handleIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CanBusConnectorSettings", typeof(CanBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("EthBusConnectorSettings", typeof(EthBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("IdealizedBusConnectorSettings", typeof(IdealizedBusConnectorSettingsSerializable))]
        [System.Xml.Serialization.XmlElementAttribute("LinBusConnectorSettings", typeof(LinBusConnectorSettingsSerializable))]
        public BusConnectorSettingsSerializable Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class BusConnectorMetaDataSerializable : ImmutableObjectSerializable
    {
        
        private string busConfigurationNameField;
        
        private string busConfigurationPartField;
        
        private string communicationMatrixNameField;
        
        private string communicationMatrixContentHashField;
        
        public string BusConfigurationName
        {
            get
            {
                return this.busConfigurationNameField;
            }
            set
            {
                this.busConfigurationNameField = value;
            }
        }
        
        public string BusConfigurationPart
        {
            get
            {
                return this.busConfigurationPartField;
            }
            set
            {
                this.busConfigurationPartField = value;
            }
        }
        
        public string CommunicationMatrixName
        {
            get
            {
                return this.communicationMatrixNameField;
            }
            set
            {
                this.communicationMatrixNameField = value;
            }
        }
        
        public string CommunicationMatrixContentHash
        {
            get
            {
                return this.communicationMatrixContentHashField;
            }
            set
            {
                this.communicationMatrixContentHashField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemorySegmentSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XcpServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MotionServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BypassServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RttServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportOptionsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChecksumSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileReferenceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class ImmutableObjectSerializable : SimulationObjectSerializable
    {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SimulationEntitySerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalConnectionSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImmutableObjectSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MemorySegmentSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XcpServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MotionServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BypassServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RttServiceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportOptionsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SourceContainerSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChecksumSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileReferenceSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class SimulationObjectSerializable
    {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalConnectionSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]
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
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class SimulationEntitySerializable : SimulationObjectSerializable
    {
        
        private string idField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class SignalConnectionSerializable : SimulationEntitySerializable
    {
        
        private SignalConnectionSerializableInSignalReference inSignalReferenceField;
        
        private SignalConnectionSerializableOutSignalReference outSignalReferenceField;
        
        public SignalConnectionSerializableInSignalReference InSignalReference
        {
            get
            {
                return this.inSignalReferenceField;
            }
            set
            {
                this.inSignalReferenceField = value;
            }
        }
        
        public SignalConnectionSerializableOutSignalReference OutSignalReference
        {
            get
            {
                return this.outSignalReferenceField;
            }
            set
            {
                this.outSignalReferenceField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class SignalConnectionSerializableInSignalReference
    {
        
        private string apprefField;
        
        private string guidrefField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref
        {
            get
            {
                return this.apprefField;
            }
            set
            {
                this.apprefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string guidref
        {
            get
            {
                return this.guidrefField;
            }
            set
            {
                this.guidrefField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tornetec.de/VEOS4.5/SSD")]
    public class SignalConnectionSerializableOutSignalReference
    {
        
        private string apprefField;
        
        private string guidrefField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string appref
        {
            get
            {
                return this.apprefField;
            }
            set
            {
                this.apprefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string guidref
        {
            get
            {
                return this.guidrefField;
            }
            set
            {
                this.guidrefField = value;
            }
        }
    }
    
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
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.tornetec.de/VEOS4.5/Base", IsNullable=true)]
    public class NamedSimulationEntitySerializable : SimulationEntitySerializable
    {
        
        private string nameField;
        
        private string foreignReferenceField;
        
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        public string ForeignReference
        {
            get
            {
                return this.foreignReferenceField;
            }
            set
            {
                this.foreignReferenceField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupSerializable))]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/VPU")]
    public class PortContainerSerializable : NamedSimulationEntitySerializable
    {
        
        private PortSerializable[] portsField;
        
        private PortGroupSerializable[] portGroupsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Ports")]
        public PortSerializable[] Ports
        {
            get
            {
                return this.portsField;
            }
            set
            {
                this.portsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PortGroups")]
        public PortGroupSerializable[] PortGroups
        {
            get
            {
                return this.portGroupsField;
            }
            set
            {
                this.portGroupsField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/VPU")]
    public class PortSerializable : SignalContainerSerializable
    {
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortSerializable))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/VPU")]
    public class SignalContainerSerializable : NamedSimulationEntitySerializable
    {
        
        private InSignalSerializable[] inSignalsField;
        
        private OutSignalSerializable[] outSignalsField;
        
        private SignalGroupSerializable[] signalGroupsField;
        
        [System.Xml.Serialization.XmlElementAttribute("InSignals")]
        public InSignalSerializable[] InSignals
        {
            get
            {
                return this.inSignalsField;
            }
            set
            {
                this.inSignalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OutSignals")]
        public OutSignalSerializable[] OutSignals
        {
            get
            {
                return this.outSignalsField;
            }
            set
            {
                this.outSignalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SignalGroups")]
        public SignalGroupSerializable[] SignalGroups
        {
            get
            {
                return this.signalGroupsField;
            }
            set
            {
                this.signalGroupsField = value;
            }
        }
    }
    
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tornetec.de/VEOS4.5/VPU")]
    public class InSignalSerializable : SignalSerializable
    {
        
        private string initialValuesField;
        
        public string InitialValues
        {
            get
            {
                return this.initialValuesField;
            }
            set
            {
                this.initialValuesField = value;
            }
        }
    }
}
