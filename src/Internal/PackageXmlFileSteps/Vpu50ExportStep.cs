/*
 * Copies an application process model into the serializable types of the Veos50 schema, one
 * section at a time, and then calls the base class's Export. Execute is the entry point. It sets
 * identity fields on Domain, then runs the private Write methods in a fixed sequence, each reading
 * from Object and assigning a freshly built subtree to Domain. Model enums are translated by
 * explicit switches that throw ArgumentOutOfRangeException on any unmapped value, which stops the
 * export partway. Port groups and signal groups are walked recursively, and every file reference
 * goes through PersistFileReference with a content type chosen by file kind.
 */
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Packaging;
using System.Linq;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Object is read as the IApplicationProcess being exported and Domain is written as the
    /// ApplicationProcessSerializable being built. Domain is also passed where a
    /// PortContainerSerializable is expected, so the process is the root of the port tree.
    /// </summary>
    internal class Vpu50ExportStep  : PackageXmlFileExportStep<IApplicationProcess, ApplicationProcessSerializable>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Vpu50ExportStep"/> class.
        /// </summary>
        /// <param name="obj">the application process to export</param>
        /// <param name="packagePart">The package part.</param>
        /// <param name="applicationCoreServices">The application core services.</param>
        public Vpu50ExportStep(IApplicationProcess obj, PackagePart packagePart, IApplicationCoreServices applicationCoreServices)
            : base(obj, packagePart, applicationCoreServices)
        {
        }

        #region IExportStep Members

        /// <summary>
        /// Executes this export step.
        /// </summary>
        public override void Execute()
        {
            // The model Id is stored as its ToString text. Bus connectors, port containers, signal
            // containers and signals use the same conversion.
            Domain.Id = Object.Id.ToString();
            Domain.Name = Object.Name;
            Domain.ForeignReference = Object.ForeignReference;
            // Each Write step assigns its own Domain properties, so the order matters mainly when
            // a step throws. Enum switches, Enum.Parse calls and interface casts inside these
            // steps can raise exceptions, and then the later steps and Export never run.
            WriteMetaData();
            WriteImportOptions();
            WriteSourceContainer();
            WriteBusConnectors();
            WriteTargetSimulationModule();
            WriteTargetSoftware();
            WriteExperimentationConfiguration();
            WritePortGroups();
            WriteVpuKind();
            WriteFileReferences();
             
            // Runs after every Write step, so Export sees Domain with all sections filled rather
            // than a partly built object.
            Export();
        }

        private void WriteImportOptions()
        {
            // ImportOptions is a nullable value. When it is absent the method returns without
            // assigning, so Domain.ImportOptions keeps whatever value it already had.
            if (!(Object.ImportOptions.HasValue))
                return;
            this.Domain.ImportOptions = new ImportOptionsSerializable() { 
                CCompilerOptions=this.Object.ImportOptions.Value.CCompilerOptions,
                CppCompilerOptions =this.Object.ImportOptions.Value.CppCompilerOptions
            };
        }
        /// <summary>
        /// Follows the same nullable rule as WriteImportOptions: when the model has no source
        /// container, Domain.SourceContainer is left unassigned.
        /// </summary>
        private void WriteSourceContainer()
        {
            if (!(Object.SourceContainer.HasValue))
                return;
            // The path, timestamp, hash algorithm name and hash value are copied as given. Nothing
            // here computes the hash or checks it against a file.
            this.Domain.SourceContainer = new SourceContainerSerializable() { 
                UriPart = Object.SourceContainer.Value.UriPart,
                FilePath = Object.SourceContainer.Value.FilePath,
                TimeStamp=Object.SourceContainer.Value.TimeStamp,
                HashAlgorithmName = Object.SourceContainer.Value.HashAlgorithmName,
                HashValue = Object.SourceContainer.Value.HashValue
            };
        }

        /// <summary>
        /// Builds the experiment configuration from the optional services on the model. Each
        /// service that is present becomes a new serializable object, and each one that is absent
        /// becomes null.
        /// </summary>
        private void WriteExperimentationConfiguration()
        {
            // The bypass service copies its address extension and port only when the nullable
            // service has a value. Otherwise the variable is null and is passed on as null.
            var bypassService = Object.ExperimentConfiguration.BypassService.HasValue ? new BypassServiceSerializable() { BypassAddressExtension = Object.ExperimentConfiguration.BypassService.Value.BypassAddressExtension, BypassServicePort = Object.ExperimentConfiguration.BypassService.Value.BypassServicePort } : null;
            XcpServiceSerializable xcpServiceSerializable = null;
            var xcpService = Object.ExperimentConfiguration.XcpService;
            if (xcpService.HasValue)
            {
                // Segments are copied in the order the model enumerates them. An XCP service with
                // no segments yields an empty MemorySegments array, not null.
                var memorySegmentCollection = new List<MemorySegmentSerializable>();
                foreach (var memorySegment in xcpService.Value.MemorySegments)
                {
                    memorySegmentCollection.Add(new MemorySegmentSerializable()
                    {
                        SizeInBytes = memorySegment.SizeInBytes,
                        StartAddress = memorySegment.StartAddress,
                        ContinuousNumber = memorySegment.ContinuousNumber,
                        SegmentName = memorySegment.SegmentName
                    });
                }

                // This object is created only when the XCP service is present. Otherwise
                // xcpServiceSerializable keeps its initial null.
                xcpServiceSerializable = new XcpServiceSerializable()
                {
                    TcpPort = xcpService.Value.TcpPort,
                    MemorySegments = memorySegmentCollection.ToArray()
                };
            }
            var rttService = Object.ExperimentConfiguration.RttService.HasValue ? new RttServiceSerializable() { RttBaseStepSize = Object.ExperimentConfiguration.RttService.Value.RttBaseStepSize } : null;
            // The bus access and motion services copy no fields. Their presence is recorded only
            // by a non-null, empty object, and their absence by null.
            var busAccessService = Object.ExperimentConfiguration.BusAccessService.HasValue ? new BusAccessServiceSerializable() { } : null;
            var motionService = Object.ExperimentConfiguration.MotionService.HasValue ? new MotionServiceSerializable() { } : null;
            // Only the HasAddressInformationInTrc flag is carried over for the DsDaq service.
            var dsDaqService = Object.ExperimentConfiguration.DsDaqService.HasValue ? new DsDaqServiceSerializable() { HasAddressInformationInTrc = Object.ExperimentConfiguration.DsDaqService.Value.HasAddressInformationInTrc } : null;
            // The configuration wrapper is always created, even when all six services are null.
            // Domain.ExperimentConfiguration is therefore never left unassigned by this method.
            this.Domain.ExperimentConfiguration = new ExperimentationConfigurationSerializable() { RttService = rttService, BusAccessService = busAccessService, MotionService = motionService, DsDaqService = dsDaqService ,BypassService = bypassService, XcpService = xcpServiceSerializable };
        }

        private void WriteMetaData()
        {
            // Creates a new metadata object each time and copies the nine fields one to one, with
            // no conversion of the timestamps or other values.
            this.Domain.MetaData = new ProcessMetaDataSerializable()
            {
                Author=Object.MetaData.Author,
                ContentInfo=Object.MetaData.ContentInfo,
                Description= Object.MetaData.Description,
                CreationDateTimeUtc = Object.MetaData.CreationDateTimeUtc,
                ExportingTool=Object.MetaData.ExportingTool,
                ModelCreationDateTimeUtc=Object.MetaData.ModelCreationDateTimeUtc,
                PreCompilationInfo =Object.MetaData.PreCompilationInfo,
                SourceType=Object.MetaData.SourceType,
                SourceVersion=Object.MetaData.SourceVersion                
            };
            // ModelConfigurationId sits directly on Domain rather than inside MetaData, but it is
            // written here together with the metadata.
            this.Domain.ModelConfigurationId = Object.ModelConfigurationId;
        }

        private void WriteTargetSimulationModule()
        {
            // A new module object replaces any earlier one before its fields are set, so nothing
            // from a previous Domain value survives.
            this.Domain.TargetSimulationModule = new TargetSimulationModuleSerializable();
            this.Domain.TargetSimulationModule.Name = Object.TargetSimulationModule.Name;
            this.Domain.TargetSimulationModule.CompilerName = Object.TargetSimulationModule.CompilerName;
            this.Domain.TargetSimulationModule.ModifiedAgainstInstallation = Object.TargetSimulationModule.ModifiedAgainstInstallation;
            this.Domain.TargetSimulationModule.TargetBoard = Object.TargetSimulationModule.TargetBoard;

            // The map, debug and custom download extensions are copied as plain values into a new
            // settings object attached to the module.
            TargetSimulationFileSettingsSerializable xmlTargetSimulationFileSettings = new TargetSimulationFileSettingsSerializable()
            {
                MapFileExtension = Object.TargetSimulationModule.TargetSimulationFileSettings.MapFileExtension,
                DebugFileExtension = Object.TargetSimulationModule.TargetSimulationFileSettings.DebugFileExtension,
                CustomDownloadFileExtension = Object.TargetSimulationModule.TargetSimulationFileSettings.CustomDownloadFileExtension
            };
            Domain.TargetSimulationModule.TargetSimulationFileSettings=xmlTargetSimulationFileSettings;
            InstructionSetArchitectureEnum xmlInstructionSetArchitecture;
            OsTypeEnum xmlOsType;
            // The architecture is mapped case by case rather than by a numeric cast, so the
            // numeric values of the two enums do not need to match. Any value other than x64 or
            // x86 throws, and by then the name, compiler, board and file settings are already on
            // Domain.
            switch (Object.TargetSimulationModule.InstructionSetArchitecture)
            {
                case InstructionSetArchitecture.x64:
                    xmlInstructionSetArchitecture = InstructionSetArchitectureEnum.x64;
                    break;
                case InstructionSetArchitecture.x86:
                    xmlInstructionSetArchitecture = InstructionSetArchitectureEnum.x86;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            this.Domain.TargetSimulationModule.InstructionSetArchitecture = xmlInstructionSetArchitecture;
            // Mapped only after the architecture is assigned. An unknown OsType therefore throws
            // with InstructionSetArchitecture already written, while OsType is still unset.
            switch (Object.TargetSimulationModule.OsType)
            {
                case OsType.Windows:
                    xmlOsType = OsTypeEnum.Windows;
                    break;
                case OsType.Linux:
                    xmlOsType = OsTypeEnum.Linux;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            this.Domain.TargetSimulationModule.OsType = xmlOsType;

        }
        private void WriteTargetSoftware()
        {
            // Only the base step size is carried over, into a new TargetSoftware object.
            this.Domain.TargetSoftware = new TargetSoftwareSerializable()
            {
                BaseStepSize = Object.TargetSoftware.BaseStepSize
            };
        }
        private void WriteVpuKind()
        {
            ApplicationProcessKindEnum xmlApplicationProcessKind;
            // Four process kinds are supported. Any other ApplicationProcessKind throws before
            // Domain.ApplicationProcessKind is assigned, so the earlier sections stay written and
            // the later steps are skipped.
            switch(Object.ApplicationProcessKind)
            {
                case ApplicationProcessKind.VirtualEcu:
                    xmlApplicationProcessKind = ApplicationProcessKindEnum.VirtualEcu;
                    break;
                case ApplicationProcessKind.FunctionalMockupVpu:
                    xmlApplicationProcessKind = ApplicationProcessKindEnum.FunctionalMockupVpu;
                    break;
                case ApplicationProcessKind.ModelImplementationVpu:
                    xmlApplicationProcessKind = ApplicationProcessKindEnum.ModelImplementationVpu;
                    break;
                case ApplicationProcessKind.BusBehaviorVpu:
                    xmlApplicationProcessKind = ApplicationProcessKindEnum.BusBehaviorVpu;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            Domain.ApplicationProcessKind = xmlApplicationProcessKind;
        }

        private void WriteBusConnectors()
        {
            // Builds one serializable connector for each model connector, in enumeration order. An
            // empty BusConnectors sequence gives an empty array.
            Collection<BusConnectorSerializable> xmlBusConnectors = new Collection<BusConnectorSerializable>();
            foreach (IBusConnector busConnector in Object.BusConnectors)
            {
                BusConnectorSerializable xmlBusConnector = new BusConnectorSerializable()
                {
                    HandleId = busConnector.HandleId,
                    Id = busConnector.Id.ToString(),
                    Name = busConnector.Name,
                    ForeignReference = busConnector.ForeignReference,
                    Origin = busConnector.Origin
                };
                xmlBusConnector.MetaData = new BusConnectorMetaDataSerializable()
                {
                    BusConfigurationName = busConnector.MetaData.BusConfigurationName,
                    BusConfigurationPart = busConnector.MetaData.BusConfigurationPart,
                    CommunicationMatrixContentHash = busConnector.MetaData.CommunicationMatrixContentHash,
                    CommunicationMatrixName = busConnector.MetaData.CommunicationMatrixName,
                };
                // The connector is added before its Protocol and Item are filled. This works
                // because the same instance is completed afterwards, and the array is built only
                // after the loop.
                xmlBusConnectors.Add(xmlBusConnector);

                // All four settings objects are created on every pass. Only the one matching the
                // protocol is attached as Item, and the others are dropped.
                var canSettings = new CanBusConnectorSettingsSerializable();
                var linSettings = new LinBusConnectorSettingsSerializable();
                var idealizedSettings = new IdealizedBusConnectorSettingsSerializable();
                var ethSettings = new EthBusConnectorSettingsSerializable();

                switch (busConnector.Protocol)
                {
                    case BusProtocol.Can:
                        xmlBusConnector.Protocol = BusProtocolEnum.Can;
                        // The settings object is cast to the CAN interface based on the Protocol
                        // value alone. Settings of another type would raise InvalidCastException
                        // here.
                        var modelCanSettings = (ICanBusConnectorSettings)busConnector.BusConnectorSettings;
                        // The mode is converted by member name, not by number: a model mode whose
                        // ToString is X becomes the CanBusOperationModeEnum member named X. If no
                        // member has that name, Enum.Parse throws ArgumentException.
                        canSettings.OperationMode = (CanBusOperationModeEnum)Enum.Parse(typeof(CanBusOperationModeEnum), modelCanSettings.OperationMode.ToString());
                        // DataPhaseBaudRate is nullable. The Specified flag records whether it was
                        // present, and when it is false the value field is left at its default.
                        if (modelCanSettings.DataPhaseBaudRate != null)
                        {
                            canSettings.DataPhaseBaudRateSpecified = true;
                            canSettings.DataPhaseBaudRate = modelCanSettings.DataPhaseBaudRate.Value;
                        }
                        else
                        {
                            canSettings.DataPhaseBaudRateSpecified = false;
                        }

                        xmlBusConnector.Item = canSettings;
                        break;
                    case BusProtocol.Lin:
                        xmlBusConnector.Protocol = BusProtocolEnum.Lin;
                        var modelLinSettings = (ILinBusConnectorSettings)busConnector.BusConnectorSettings;
                        // The LIN mode uses the same name-based Enum.Parse as the CAN mode, and it
                        // fails in the same way when the names do not match.
                        linSettings.OperationMode = (LinBusOperationModeEnum)Enum.Parse(typeof(LinBusOperationModeEnum), modelLinSettings.OperationMode.ToString());
                        xmlBusConnector.Item = linSettings;
                        break;
                    case BusProtocol.Idealized:
                        xmlBusConnector.Protocol = BusProtocolEnum.Idealized;
                        // Idealized connectors have no protocol-specific fields. They still get an
                        // empty settings object, so Item is non-null for the default baud rate
                        // step below.
                        xmlBusConnector.Item = idealizedSettings;
                        break;
                    case BusProtocol.Ethernet:
                        xmlBusConnector.Protocol = BusProtocolEnum.Ethernet;
                        // The MAC address bytes go through ConvertBytes2String. The four checksum
                        // offload flags are copied as they are, each through its own cast of the
                        // same settings object.
                        ethSettings.MacAddress = ConvertBytes2String(((IEthBusConnectorSettings)busConnector.BusConnectorSettings).MacAddress);
                        ethSettings.EnableOffloadChecksumICMP = ((IEthBusConnectorSettings)busConnector.BusConnectorSettings).EnableOffloadChecksumICMP;
                        ethSettings.EnableOffloadChecksumIPv4 = ((IEthBusConnectorSettings)busConnector.BusConnectorSettings).EnableOffloadChecksumIPv4;
                        ethSettings.EnableOffloadChecksumTCP = ((IEthBusConnectorSettings)busConnector.BusConnectorSettings).EnableOffloadChecksumTCP;
                        ethSettings.EnableOffloadChecksumUDP = ((IEthBusConnectorSettings)busConnector.BusConnectorSettings).EnableOffloadChecksumUDP;
                        xmlBusConnector.Item = ethSettings;
                        break;
                    default:
                        // An unknown protocol throws after the connector was already added to the
                        // local collection. Domain.BusConnectors is never assigned in that case,
                        // because the exception leaves the method.
                        throw new ArgumentOutOfRangeException();
                }

                // Placed after the switch because it writes through Item, which every branch that
                // does not throw has just set. DefaultBaudRate is read from the common settings,
                // so it applies to all four protocols.
                if (busConnector.BusConnectorSettings.DefaultBaudRate != null)
                {
                    xmlBusConnector.Item.DefaultBaudRateSpecified = true;
                    xmlBusConnector.Item.DefaultBaudRate = busConnector.BusConnectorSettings.DefaultBaudRate.Value;
                }
                else
                {
                    xmlBusConnector.Item.DefaultBaudRateSpecified = false;
                }
            }
            // Domain receives a snapshot array of the connectors, built only after every connector
            // has been fully filled.
            Domain.BusConnectors = xmlBusConnectors.ToArray();
        }

        private void WriteFileReferences()
        {
            // Custom files, custom download files and experimentation files are all persisted with
            // the default content type, each keeping the order of its source collection.
            ICollection<FileReferenceSerializable> xmlCustomFiles = new Collection<FileReferenceSerializable>();
            foreach (var fileReference in Object.FileReferences.CustomFiles)
            {
                FileReferenceSerializable xmlFileReference = PersistFileReference(fileReference, Resources.ContentType_Default);

                xmlCustomFiles.Add(xmlFileReference);
            }
            ICollection<FileReferenceSerializable> xmlCustomDownloadFiles = new Collection<FileReferenceSerializable>();
            foreach (var fileReference in Object.FileReferences.CustomDownloadFiles)
            {
                FileReferenceSerializable xmlFileReference = PersistFileReference(fileReference, Resources.ContentType_Default);

                xmlCustomDownloadFiles.Add(xmlFileReference);
            }
            ICollection<FileReferenceSerializable> xmlExperimentationFiles = new Collection<FileReferenceSerializable>();
            foreach (var fileReference in Object.FileReferences.ExperimentationFiles)
            {
                FileReferenceSerializable xmlFileReference = PersistFileReference(fileReference, Resources.ContentType_Default);
                xmlExperimentationFiles.Add(xmlFileReference);
            }
            ICollection<FileReferenceSerializable> xmlVariableDescriptions = new Collection<FileReferenceSerializable>();
            foreach (var fileReference in Object.FileReferences.VariableDescriptions)
            {
                string contentType;
                // Variable description files get a content type based on FileType. For example, an
                // Asap2 file gets ContentType_Asap2, a Map file gets ContentType_MapFile, both
                // DsTraceImport and DsTraceMat share ContentType_Trace, and any other type falls
                // back to the default.
                if (fileReference.FileType == FileType.Asap2)
                {
                    contentType = Resources.ContentType_Asap2;
                }
                else if (fileReference.FileType == FileType.Map)
                {
                    contentType = Resources.ContentType_MapFile;
                }
                else if (fileReference.FileType == FileType.DsTraceImport || fileReference.FileType == FileType.DsTraceMat)
                {
                    contentType = Resources.ContentType_Trace;
                }
                else
                {
                    contentType = Resources.ContentType_Default;
                }
                FileReferenceSerializable xmlFileReference = PersistFileReference(fileReference, contentType);

                xmlVariableDescriptions.Add(xmlFileReference);
            }
            // The download file is persisted with no presence check, using the VPU binary content
            // type. It is persisted after the four list collections, and it is the only reference
            // set in the initializer of the new FileReferences object.
            var xmlDownloadFile = PersistFileReference(Object.FileReferences.DownloadFile, Resources.ContentType_VpuBinary);
            Domain.FileReferences = new ApplicationProcessFileReferencesSerializable() { DownloadFile = xmlDownloadFile };
            Domain.FileReferences.CustomFiles = xmlCustomFiles.ToArray();
            Domain.FileReferences.CustomDownloadFiles = xmlCustomDownloadFiles.ToArray();
            Domain.FileReferences.ExperimentationFiles = xmlExperimentationFiles.ToArray();
            Domain.FileReferences.VariableDescriptions = xmlVariableDescriptions.ToArray();
            // The code coverage and debug symbol files are optional nullable values. When absent,
            // their property is set explicitly to null. When present, the file is persisted with
            // the default content type.
            if (!Object.FileReferences.CodeCoverageFile.HasValue)
            {
                Domain.FileReferences.CodeCoverageFile = null;
            }
            else
            {
                Domain.FileReferences.CodeCoverageFile = PersistFileReference(Object.FileReferences.CodeCoverageFile.Value, Resources.ContentType_Default);
            }
            if (!Object.FileReferences.DebugSymbolFile.HasValue)
            {
                Domain.FileReferences.DebugSymbolFile = null;
            }
            else
            {
                Domain.FileReferences.DebugSymbolFile = PersistFileReference(Object.FileReferences.DebugSymbolFile.Value, Resources.ContentType_Default);
            }
        }

        private void WritePortGroups()
        {
            // Starts the recursion with the process itself as the root port container and Domain
            // as its serializable counterpart.
            WritePortContainer(Object, Domain);
        }

        /// <summary>
        /// Fills xmlPortContainer from portContainer. Nested port groups are handled first, then
        /// ports, then the container's own name, reference and id.
        /// </summary>
        private void WritePortContainer(IPortContainer portContainer,PortContainerSerializable xmlPortContainer)
        {
            Collection<PortGroupSerializable> xmlPortGroups = new Collection<PortGroupSerializable>();

            foreach (IPortGroup portGroup in portContainer.PortGroups)
            {
                PortGroupSerializable xmlPortGroup = new PortGroupSerializable();
                // The recursive call goes depth first, so each subgroup is complete before it is
                // added. The depth of nesting is limited only by the call stack.
                WritePortContainer(portGroup, xmlPortGroup);
                xmlPortGroups.Add(xmlPortGroup);
            }
            Collection<PortSerializable> xmlPorts = new Collection<PortSerializable>();

            foreach (IPort port in portContainer.Ports)
            {
                PortSerializable xmlPort = new PortSerializable();
                // Each port is handled as a signal container, so its signal groups and signals are
                // written by WriteSignalContainer.
                WriteSignalContainer(port, xmlPort);
                xmlPorts.Add(xmlPort);
            }
            // The arrays are assigned only after all children are done. An empty PortGroups or
            // Ports sequence gives an empty array, not null.
            xmlPortContainer.PortGroups = xmlPortGroups.ToArray();
            xmlPortContainer.Ports = xmlPorts.ToArray();
            xmlPortContainer.Name = portContainer.Name;
            xmlPortContainer.ForeignReference = portContainer.ForeignReference;
            xmlPortContainer.Id = portContainer.Id.ToString();            
        }

        /// <summary>
        /// Mirrors WritePortContainer one level down. Signal groups recurse depth first, and then
        /// in signals and out signals are converted, each kept in its own array and in enumeration
        /// order.
        /// </summary>
        private void WriteSignalContainer(ISignalContainer signalContainer, SignalContainerSerializable xmlSignalContainer)
        {
            Collection<SignalGroupSerializable> xmlSignalGroups = new Collection<SignalGroupSerializable>();
            foreach (ISignalGroup signalGroup in signalContainer.SignalGroups)
            {
                SignalGroupSerializable xmlSignalGroup = new SignalGroupSerializable();
                WriteSignalContainer(signalGroup, xmlSignalGroup);
                xmlSignalGroups.Add(xmlSignalGroup);
            }
            Collection<InSignalSerializable> xmlInSignals = new Collection<InSignalSerializable>();
            foreach (IInSignal inSignal in signalContainer.InSignals)
            {
                InSignalSerializable xmlInSignal = new InSignalSerializable();
                WriteInSignal(inSignal, xmlInSignal);
                xmlInSignals.Add(xmlInSignal);
            }
            Collection<OutSignalSerializable> xmlOutSignals = new Collection<OutSignalSerializable>();
            foreach (IOutSignal outSignal in signalContainer.OutSignals)
            {
                OutSignalSerializable xmlOutSignal = new OutSignalSerializable();
                WriteOutSignal(outSignal, xmlOutSignal);
                xmlOutSignals.Add(xmlOutSignal);
            }
            xmlSignalContainer.SignalGroups = xmlSignalGroups.ToArray();
            xmlSignalContainer.InSignals = xmlInSignals.ToArray();
            xmlSignalContainer.OutSignals = xmlOutSignals.ToArray();
            xmlSignalContainer.Name = signalContainer.Name;
            xmlSignalContainer.ForeignReference = signalContainer.ForeignReference;
            xmlSignalContainer.Id = signalContainer.Id.ToString();
        }

        /// <summary>
        /// Holds the fields shared by in signals and out signals. Enum fields go through the
        /// Convert2Xml helpers, which throw on unmapped values.
        /// </summary>
        private void WriteSignal(ISignal signal, SignalSerializable xmlSignal)
        {
            xmlSignal.AccessIndex = signal.AccessIndex;
            xmlSignal.Description = signal.Description;
            xmlSignal.Unit = signal.Unit;
            xmlSignal.FunctionModuleId = signal.FunctionModuleId;
            xmlSignal.Name = signal.Name;
            xmlSignal.ForeignReference = signal.ForeignReference;
            xmlSignal.NumberOfElements = signal.NumberOfElements;
            xmlSignal.IsVectorial = signal.IsVectorial;
            xmlSignal.TransmissionType = Convert2XmlTransmissionType(signal.TransmissionType);
            xmlSignal.Origin = signal.Origin;
            xmlSignal.Id = signal.Id.ToString();
            xmlSignal.DataType = Convert2XmlPortDataType(signal.DataType);
            xmlSignal.PeriodicState = Convert2XmlPeriodicState(signal.PeriodicState);
            // SamplingInterval is nullable. SamplingIntervalSpecified records its presence, and
            // the value field is written only when it is present.
            if (signal.SamplingInterval != null)
            {
                xmlSignal.SamplingIntervalSpecified = true;
                xmlSignal.SamplingInterval = signal.SamplingInterval.Value;
            }
            else
            {
                xmlSignal.SamplingIntervalSpecified = false;
            }
        }

        /// <summary>
        /// Maps the three periodic states by case. Any other value throws with the parameter name
        /// and the offending value.
        /// </summary>
        private static PeriodicStateEnum Convert2XmlPeriodicState(PeriodicState signalPeriodicState)
        {
            switch (signalPeriodicState)
            {
                case PeriodicState.Periodic:
                    return PeriodicStateEnum.Periodic;
                case PeriodicState.NonPeriodic:
                    return PeriodicStateEnum.NonPeriodic;
                case PeriodicState.Unknown:
                    return PeriodicStateEnum.Unknown;

                default:
                    throw new ArgumentOutOfRangeException("signalPeriodicState", signalPeriodicState, null);
            }
        }

        /// <summary>
        /// Out signals carry nothing beyond the shared signal fields.
        /// </summary>
        private void WriteOutSignal(IOutSignal outSignal, OutSignalSerializable xmlOutSignal)
        {
            WriteSignal(outSignal, xmlOutSignal);
        }

        private void WriteInSignal(IInSignal inSignal, InSignalSerializable xmlInSignal)
        {
            WriteSignal(inSignal, xmlInSignal);
            // Only in signals carry initial values. The sequence of doubles is turned into one
            // string by ConvertDoubles2String.
            xmlInSignal.InitialValues = ConvertDoubles2String(inSignal.InitialValues);
        }

        /// <summary>
        /// Maps the five transmission types by case, so the numeric values of the two enums do not
        /// need to match. Any other value throws ArgumentOutOfRangeException naming
        /// transmissionType.
        /// </summary>
        private ApplicationPortTransmissionTypeEnum Convert2XmlTransmissionType(ApplicationPortTransmissionType transmissionType)
        {
            switch (transmissionType)
            {
                case ApplicationPortTransmissionType.Raw:
                    return ApplicationPortTransmissionTypeEnum.Raw;
                case ApplicationPortTransmissionType.Io:
                    return ApplicationPortTransmissionTypeEnum.Io;
                case ApplicationPortTransmissionType.Testing:
                    return ApplicationPortTransmissionTypeEnum.Testing;
                case ApplicationPortTransmissionType.DataExchange:
                    return ApplicationPortTransmissionTypeEnum.DataExchange;
                case ApplicationPortTransmissionType.ModelPort:
                    return ApplicationPortTransmissionTypeEnum.ModelPort;
                default:
                    throw new ArgumentOutOfRangeException("transmissionType", transmissionType, null);
            }
        }

        /// <summary>
        /// Maps the nine supported data types by case. Any SignalDataType member not listed here
        /// makes the signal, and so the whole export, throw.
        /// </summary>
        private static SignalDataTypeEnum Convert2XmlPortDataType(SignalDataType portDataType)
        {
            switch (portDataType)
            {
                case SignalDataType.Bool:
                    return SignalDataTypeEnum.Bool;
                case SignalDataType.Int8:
                    return SignalDataTypeEnum.Int8;
                case SignalDataType.Int16:
                    return SignalDataTypeEnum.Int16;
                case SignalDataType.Int32:
                    return SignalDataTypeEnum.Int32;
                case SignalDataType.UInt8:
                    return SignalDataTypeEnum.UInt8;
                case SignalDataType.UInt16:
                    return SignalDataTypeEnum.UInt16;
                case SignalDataType.UInt32:
                    return SignalDataTypeEnum.UInt32;
                case SignalDataType.Float32:
                    return SignalDataTypeEnum.Float32;
                case SignalDataType.Float64:
                    return SignalDataTypeEnum.Float64;

                default:
                    throw new ArgumentOutOfRangeException("portDataType", portDataType, null);
            }
        }
        #endregion
    }
}
