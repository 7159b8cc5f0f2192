#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Xml.Serialization;

#endregion

namespace torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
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
                return busConfigurationNameField;
            }

            set
            {
                busConfigurationNameField = value;
            }
        }

        public string BusConfigurationPart
        {
            get
            {
                return busConfigurationPartField;
            }

            set
            {
                busConfigurationPartField = value;
            }
        }

        public string CommunicationMatrixName
        {
            get
            {
                return communicationMatrixNameField;
            }

            set
            {
                communicationMatrixNameField = value;
            }
        }

        public string CommunicationMatrixContentHash
        {
            get
            {
                return communicationMatrixContentHashField;
            }

            set
            {
                communicationMatrixContentHashField = value;
            }
        }
    }

    [XmlIncludeAttribute(typeof(MemorySegmentSerializable))]

    [XmlIncludeAttribute(typeof(XcpServiceSerializable))]

    [XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]

    [XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]

    [XmlIncludeAttribute(typeof(MotionServiceSerializable))]

    [XmlIncludeAttribute(typeof(BypassServiceSerializable))]

    [XmlIncludeAttribute(typeof(RttServiceSerializable))]

    [XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]

    [XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]

    [XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]

    [XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]

    [XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]

    [XmlIncludeAttribute(typeof(ImportOptionsSerializable))]

    [XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]

    [XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]

    [XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]

    [XmlIncludeAttribute(typeof(SourceContainerSerializable))]

    [XmlIncludeAttribute(typeof(ChecksumSerializable))]

    [XmlIncludeAttribute(typeof(FileReferenceSerializable))]

    [XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]

    [XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class ImmutableObjectSerializable : SimulationObjectSerializable
    {
    }

    [XmlIncludeAttribute(typeof(SimulationEntitySerializable))]

    [XmlIncludeAttribute(typeof(SignalConnectionSerializable))]

    [XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]

    [XmlIncludeAttribute(typeof(PortContainerSerializable))]

    [XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]

    [XmlIncludeAttribute(typeof(PortGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalContainerSerializable))]

    [XmlIncludeAttribute(typeof(PortSerializable))]

    [XmlIncludeAttribute(typeof(SignalGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalSerializable))]

    [XmlIncludeAttribute(typeof(OutSignalSerializable))]

    [XmlIncludeAttribute(typeof(InSignalSerializable))]

    [XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]

    [XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]

    [XmlIncludeAttribute(typeof(BusChannelSerializable))]

    [XmlIncludeAttribute(typeof(BusClusterSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorSerializable))]

    [XmlIncludeAttribute(typeof(TargetMachineSerializable))]

    [XmlIncludeAttribute(typeof(ImmutableObjectSerializable))]

    [XmlIncludeAttribute(typeof(MemorySegmentSerializable))]

    [XmlIncludeAttribute(typeof(XcpServiceSerializable))]

    [XmlIncludeAttribute(typeof(BusAccessServiceSerializable))]

    [XmlIncludeAttribute(typeof(DsDaqServiceSerializable))]

    [XmlIncludeAttribute(typeof(MotionServiceSerializable))]

    [XmlIncludeAttribute(typeof(BypassServiceSerializable))]

    [XmlIncludeAttribute(typeof(RttServiceSerializable))]

    [XmlIncludeAttribute(typeof(ExperimentationConfigurationSerializable))]

    [XmlIncludeAttribute(typeof(TargetSoftwareSerializable))]

    [XmlIncludeAttribute(typeof(TargetSimulationFileSettingsSerializable))]

    [XmlIncludeAttribute(typeof(TargetSimulationModuleSerializable))]

    [XmlIncludeAttribute(typeof(ApplicationProcessFileReferencesSerializable))]

    [XmlIncludeAttribute(typeof(ImportOptionsSerializable))]

    [XmlIncludeAttribute(typeof(RuntimeConfigurationSerializable))]

    [XmlIncludeAttribute(typeof(MetaDataInfoSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(EthBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(IdealizedBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(LinBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(CanBusConnectorSettingsSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorMetaDataSerializable))]

    [XmlIncludeAttribute(typeof(ProcessMetaDataSerializable))]

    [XmlIncludeAttribute(typeof(SourceContainerSerializable))]

    [XmlIncludeAttribute(typeof(ChecksumSerializable))]

    [XmlIncludeAttribute(typeof(FileReferenceSerializable))]

    [XmlIncludeAttribute(typeof(TargetMachineFileReferencesSerializable))]

    [XmlIncludeAttribute(typeof(HypervisorConnectionSettingsSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class SimulationObjectSerializable
    {
    }

    [XmlIncludeAttribute(typeof(SignalConnectionSerializable))]

    [XmlIncludeAttribute(typeof(NamedSimulationEntitySerializable))]

    [XmlIncludeAttribute(typeof(PortContainerSerializable))]

    [XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]

    [XmlIncludeAttribute(typeof(PortGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalContainerSerializable))]

    [XmlIncludeAttribute(typeof(PortSerializable))]

    [XmlIncludeAttribute(typeof(SignalGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalSerializable))]

    [XmlIncludeAttribute(typeof(OutSignalSerializable))]

    [XmlIncludeAttribute(typeof(InSignalSerializable))]

    [XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]

    [XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]

    [XmlIncludeAttribute(typeof(BusChannelSerializable))]

    [XmlIncludeAttribute(typeof(BusClusterSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorSerializable))]

    [XmlIncludeAttribute(typeof(TargetMachineSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class SimulationEntitySerializable : SimulationObjectSerializable
    {
        private string idField;

        [XmlAttribute()]
        public string Id
        {
            get
            {
                return idField;
            }

            set
            {
                idField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/SSD")]
    public class SignalConnectionSerializable : SimulationEntitySerializable
    {
        private SignalConnectionSerializableInSignalReference inSignalReferenceField;

        private SignalConnectionSerializableOutSignalReference outSignalReferenceField;

        public SignalConnectionSerializableInSignalReference InSignalReference
        {
            get
            {
                return inSignalReferenceField;
            }

            set
            {
                inSignalReferenceField = value;
            }
        }

        public SignalConnectionSerializableOutSignalReference OutSignalReference
        {
            get
            {
                return outSignalReferenceField;
            }

            set
            {
                outSignalReferenceField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS5.0/SSD")]
    public class SignalConnectionSerializableInSignalReference
    {
        private string apprefField;

        private string guidrefField;

        [XmlAttribute()]
        public string appref
        {
            get
            {
                return apprefField;
            }

            set
            {
                apprefField = value;
            }
        }

        [XmlAttribute()]
        public string guidref
        {
            get
            {
                return guidrefField;
            }

            set
            {
                guidrefField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.tornetec.de/VEOS5.0/SSD")]
    public class SignalConnectionSerializableOutSignalReference
    {
        private string apprefField;

        private string guidrefField;

        [XmlAttribute()]
        public string appref
        {
            get
            {
                return apprefField;
            }

            set
            {
                apprefField = value;
            }
        }

        [XmlAttribute()]
        public string guidref
        {
            get
            {
                return guidrefField;
            }

            set
            {
                guidrefField = value;
            }
        }
    }

    [XmlIncludeAttribute(typeof(PortContainerSerializable))]

    [XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]

    [XmlIncludeAttribute(typeof(PortGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalContainerSerializable))]

    [XmlIncludeAttribute(typeof(PortSerializable))]

    [XmlIncludeAttribute(typeof(SignalGroupSerializable))]

    [XmlIncludeAttribute(typeof(SignalSerializable))]

    [XmlIncludeAttribute(typeof(OutSignalSerializable))]

    [XmlIncludeAttribute(typeof(InSignalSerializable))]

    [XmlIncludeAttribute(typeof(ExecutableApplicationSerializable))]

    [XmlIncludeAttribute(typeof(CommunicationPackageSerializable))]

    [XmlIncludeAttribute(typeof(BusChannelSerializable))]

    [XmlIncludeAttribute(typeof(BusClusterSerializable))]

    [XmlIncludeAttribute(typeof(BusConnectorSerializable))]

    [XmlIncludeAttribute(typeof(TargetMachineSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class NamedSimulationEntitySerializable : SimulationEntitySerializable
    {
        private string nameField;

        private string foreignReferenceField;

        public string Name
        {
            get
            {
                return nameField;
            }

            set
            {
                nameField = value;
            }
        }

        public string ForeignReference
        {
            get
            {
                return foreignReferenceField;
            }

            set
            {
                foreignReferenceField = value;
            }
        }
    }

    [XmlIncludeAttribute(typeof(ApplicationProcessSerializable))]

    [XmlIncludeAttribute(typeof(PortGroupSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class PortContainerSerializable : NamedSimulationEntitySerializable
    {
        private PortSerializable[] portsField;

        private PortGroupSerializable[] portGroupsField;

        [XmlElement("Ports")]
        public PortSerializable[] Ports
        {
            get
            {
                return portsField;
            }

            set
            {
                portsField = value;
            }
        }

        [XmlElement("PortGroups")]
        public PortGroupSerializable[] PortGroups
        {
            get
            {
                return portGroupsField;
            }

            set
            {
                portGroupsField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class PortSerializable : SignalContainerSerializable
    {
    }

    [XmlIncludeAttribute(typeof(PortSerializable))]

    [XmlIncludeAttribute(typeof(SignalGroupSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class SignalContainerSerializable : NamedSimulationEntitySerializable
    {
        private InSignalSerializable[] inSignalsField;

        private OutSignalSerializable[] outSignalsField;

        private SignalGroupSerializable[] signalGroupsField;

        [XmlElement("InSignals")]
        public InSignalSerializable[] InSignals
        {
            get
            {
                return inSignalsField;
            }

            set
            {
                inSignalsField = value;
            }
        }

        [XmlElement("OutSignals")]
        public OutSignalSerializable[] OutSignals
        {
            get
            {
                return outSignalsField;
            }

            set
            {
                outSignalsField = value;
            }
        }

        [XmlElement("SignalGroups")]
        public SignalGroupSerializable[] SignalGroups
        {
            get
            {
                return signalGroupsField;
            }

            set
            {
                signalGroupsField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class InSignalSerializable : SignalSerializable
    {
        private string initialValuesField;

        public string InitialValues
        {
            get
            {
                return initialValuesField;
            }

            set
            {
                initialValuesField = value;
            }
        }
    }

    [XmlIncludeAttribute(typeof(OutSignalSerializable))]

    [XmlIncludeAttribute(typeof(InSignalSerializable))]
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class SignalSerializable : NamedSimulationEntitySerializable
    {
        private string originField;

        private ApplicationPortTransmissionTypeEnum transmissionTypeField;

        private bool isVectorialField;

        private string descriptionField;

        private string unitField;

        private string functionModuleIdField;

        private uint numberOfElementsField;

        private uint accessIndexField;

        private SignalDataTypeEnum dataTypeField;

        private double samplingIntervalField;

        private bool samplingIntervalFieldSpecified;

        private PeriodicStateEnum periodicStateField;

        public string Origin
        {
            get
            {
                return originField;
            }

            set
            {
                originField = value;
            }
        }

        public ApplicationPortTransmissionTypeEnum TransmissionType
        {
            get
            {
                return transmissionTypeField;
            }

            set
            {
                transmissionTypeField = value;
            }
        }

        public bool IsVectorial
        {
            get
            {
                return isVectorialField;
            }

            set
            {
                isVectorialField = value;
            }
        }

        public string Description
        {
            get
            {
                return descriptionField;
            }

            set
            {
                descriptionField = value;
            }
        }

        public string Unit
        {
            get
            {
                return unitField;
            }

            set
            {
                unitField = value;
            }
        }

        public string FunctionModuleId
        {
            get
            {
                return functionModuleIdField;
            }

            set
            {
                functionModuleIdField = value;
            }
        }

        public uint NumberOfElements
        {
            get
            {
                return numberOfElementsField;
            }

            set
            {
                numberOfElementsField = value;
            }
        }

        public uint AccessIndex
        {
            get
            {
                return accessIndexField;
            }

            set
            {
                accessIndexField = value;
            }
        }

        public SignalDataTypeEnum DataType
        {
            get
            {
                return dataTypeField;
            }

            set
            {
                dataTypeField = value;
            }
        }

        public double SamplingInterval
        {
            get
            {
                return samplingIntervalField;
            }

            set
            {
                samplingIntervalField = value;
            }
        }

        [XmlIgnore()]
        public bool SamplingIntervalSpecified
        {
            get
            {
                return samplingIntervalFieldSpecified;
            }

            set
            {
                samplingIntervalFieldSpecified = value;
            }
        }

        public PeriodicStateEnum PeriodicState
        {
            get
            {
                return periodicStateField;
            }

            set
            {
                periodicStateField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class OutSignalSerializable : SignalSerializable
    {
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class SignalGroupSerializable : SignalContainerSerializable
    {
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    public class PortGroupSerializable : PortContainerSerializable
    {
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/VPU")]
    [XmlRoot("ApplicationProcess", Namespace = "http://www.tornetec.de/VEOS5.0/VPU", IsNullable = false)]
    public class ApplicationProcessSerializable : PortContainerSerializable
    {
        private BusConnectorSerializable[] busConnectorsField;

        private ProcessMetaDataSerializable metaDataField;

        private ApplicationProcessFileReferencesSerializable fileReferencesField;

        private ApplicationProcessKindEnum applicationProcessKindField;

        private ExperimentationConfigurationSerializable experimentConfigurationField;

        private uint modelConfigurationIdField;

        private SourceContainerSerializable sourceContainerField;

        private TargetSimulationModuleSerializable targetSimulationModuleField;

        private TargetSoftwareSerializable targetSoftwareField;

        private ImportOptionsSerializable importOptionsField;

        [XmlElement("BusConnectors")]
        public BusConnectorSerializable[] BusConnectors
        {
            get
            {
                return busConnectorsField;
            }

            set
            {
                busConnectorsField = value;
            }
        }

        public ProcessMetaDataSerializable MetaData
        {
            get
            {
                return metaDataField;
            }

            set
            {
                metaDataField = value;
            }
        }

        public ApplicationProcessFileReferencesSerializable FileReferences
        {
            get
            {
                return fileReferencesField;
            }

            set
            {
                fileReferencesField = value;
            }
        }

        public ApplicationProcessKindEnum ApplicationProcessKind
        {
            get
            {
                return applicationProcessKindField;
            }

            set
            {
                applicationProcessKindField = value;
            }
        }

        public ExperimentationConfigurationSerializable ExperimentConfiguration
        {
            get
            {
                return experimentConfigurationField;
            }

            set
            {
                experimentConfigurationField = value;
            }
        }

        public uint ModelConfigurationId
        {
            get
            {
                return modelConfigurationIdField;
            }

            set
            {
                modelConfigurationIdField = value;
            }
        }

        public SourceContainerSerializable SourceContainer
        {
            get
            {
                return sourceContainerField;
            }

            set
            {
                sourceContainerField = value;
            }
        }

        public TargetSimulationModuleSerializable TargetSimulationModule
        {
            get
            {
                return targetSimulationModuleField;
            }

            set
            {
                targetSimulationModuleField = value;
            }
        }

        public TargetSoftwareSerializable TargetSoftware
        {
            get
            {
                return targetSoftwareField;
            }

            set
            {
                targetSoftwareField = value;
            }
        }

        public ImportOptionsSerializable ImportOptions
        {
            get
            {
                return importOptionsField;
            }

            set
            {
                importOptionsField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("torneTec.Veos.DataModelGenerator", "1.0.0.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.tornetec.de/VEOS5.0/Base")]
    [XmlRoot(Namespace = "http://www.tornetec.de/VEOS5.0/Base", IsNullable = true)]
    public class ProcessMetaDataSerializable : ImmutableObjectSerializable
    {
        private string authorField;

        private System.DateTime creationDateTimeUtcField;

        private string descriptionField;

        private string[] contentInfoField;

        private string[] preCompilationInfoField;

        private string exportingToolField;

        private System.DateTime modelCreationDateTimeUtcField;

        private string sourceTypeField;

        private string sourceVersionField;

        public string Author
        {
            get
            {
                return authorField;
            }

            set
            {
                authorField = value;
            }
        }

        public System.DateTime CreationDateTimeUtc
        {
            get
            {
                return creationDateTimeUtcField;
            }

            set
            {
                creationDateTimeUtcField = value;
            }
        }

        public string Description
        {
            get
            {
                return descriptionField;
            }

            set
            {
                descriptionField = value;
            }
        }

        [XmlElement("ContentInfo")]
        public string[] ContentInfo
        {
            get
            {
                return contentInfoField;
            }

            set
            {
                contentInfoField = value;
            }
        }

        [XmlElement("PreCompilationInfo")]
        public string[] PreCompilationInfo
        {
            get
            {
                return preCompilationInfoField;
            }

            set
            {
                preCompilationInfoField = value;
            }
        }

        public string ExportingTool
        {
            get
            {
                return exportingToolField;
            }

            set
            {
                exportingToolField = value;
            }
        }

        public System.DateTime ModelCreationDateTimeUtc
        {
            get
            {
                return modelCreationDateTimeUtcField;
            }

            set
            {
                modelCreationDateTimeUtcField = value;
            }
        }

        public string SourceType
        {
            get
            {
                return sourceTypeField;
            }

            set
            {
                sourceTypeField = value;
            }
        }

        public string SourceVersion
        {
            get
            {
                return sourceVersionField;
            }

            set
            {
                sourceVersionField = value;
            }
        }
    }
}
