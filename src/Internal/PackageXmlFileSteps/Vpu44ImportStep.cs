/*
 * Reads a deserialized Veos44-schema description of an application process from a package part and
 * writes its contents into the model object through persistence-manager service interfaces. The
 * constructor gets the process's services from the current transaction, records the schema
 * namespace as its version and marks it read-only. ExecuteParallel then runs Import and a fixed
 * series of Read methods; each takes one section of Domain, builds immutable values or entities
 * through the model controller's factories, and hands them to those services. Port groups, ports
 * and signals are walked recursively, and each new entity is added to its parent before its own
 * services are fetched and filled. Referenced files are copied out of the package into fresh
 * temporary directories and their SHA checksums are checked before file references are built.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.ModelController.Factories;
using torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Components.ValidationController;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Import step for one application process. Object is the model process being filled, and
    /// Domain is its deserialized ApplicationProcessSerializable counterpart.
    /// </summary>
    internal class Vpu44ImportStep :
            ParallelizedPackageXmlFileImportStep<IApplicationProcess, ApplicationProcessSerializable>
    {
        /// <summary>
        /// Transaction whose PersistenceManagerServiceProvider supplies the service objects for
        /// every entity created during this import.
        /// </summary>
        private readonly ITransaction currentTransaction;
        /// <summary>
        /// Source of both factories used here: ImmutableFactory for value objects such as settings
        /// and metadata, and EntityFactory for identified entities such as ports, signals and
        /// connectors.
        /// </summary>
        private readonly IModelController modelController;
        /// <summary>
        /// Services of the process being imported, fetched once in the constructor and shared by
        /// all Read methods. ReadPortContainer also uses it as the container services for the root.
        /// </summary>
        private readonly IPmApplicationProcessServices applicationServices;

        public Vpu44ImportStep(ImportData<IApplicationProcess> importData, ITransaction currentTransaction,
                                      IModelController modelController, IApplicationCoreServices applicationCoreServices)
            : base(importData, applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;

            // The services are bound to importData.Object, so every setter called on
            // applicationServices acts on the process this step creates.
            applicationServices = currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(importData.Object);
            // Stores the schema namespace of the file being read as the process's version.
            applicationServices.SetVersion(SchemaNamespace);
            // The imported process is flagged read-only before any of its contents are read.
            applicationServices.SetIsReadOnly(true);
        }

        /// <summary>
        /// Runs the whole import for this part. Import from the base step runs first, and then each
        /// section is read in the order listed. Exceptions from any step, such as a bad enum value,
        /// a malformed Guid or a failed checksum, propagate out of this method.
        /// </summary>
        protected override void ExecuteParallel()
        {
            Import();
            ReadVpuKind();
            ReadMetaData();
            ReadImportOptions();
            ReadSourceContainer();
            ReadBusConnectors();
            ReadTargetSimulationModule();
            ReadTargetSoftware();
            ReadExperimentationConfiguration();
            ReadPortGroups();
            ReadFileReferences();
            ReadDescriptionFile();
        }

        #region ImportStep implementation

        /// <summary>
        /// Import options are optional in the schema. When the element is missing, nothing is set
        /// on the process.
        /// </summary>
        private void ReadImportOptions()
        {
            if (Domain.ImportOptions is null)
            {
                return;
            }

            var importOptions = modelController.ImmutableFactory.CreateImportOptions(
                Domain.ImportOptions.CCompilerOptions, Domain.ImportOptions.CCompilerOptions);

            applicationServices.SetImportOptions(importOptions);
        }

        /// <summary>
        /// Builds the source container from its URI part, file path, time stamp and hash data. When
        /// the element is missing, the method returns without setting anything.
        /// </summary>
        private void ReadSourceContainer()
        {
            if (Domain.SourceContainer is null)
            {
                return;
            }

            var sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart,
                Domain.SourceContainer.FilePath, Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName,
                Domain.SourceContainer.HashValue);

            applicationServices.SetSourceContainer(sourceContainer);
        }

        /// <summary>
        /// Builds the experimentation configuration from the optional service elements. Each
        /// service exists in the model only when its element is present in the XML; otherwise null
        /// is passed to the factory.
        /// </summary>
        private void ReadExperimentationConfiguration()
        {
            var xmlExp = Domain.ExperimentConfiguration;

            // The XCP service is built in its own method because it also carries a list of memory
            // segments.
            var xcpService = ReadXcpService(xmlExp);

            IBusAccessService busAccessService = null;

            // Bus access and motion services carry no settings; only the presence of their element
            // matters.
            if (xmlExp.BusAccessService is not null)
            {
                busAccessService = modelController.ImmutableFactory.CreateBusAccessService();
            }

            IMotionService motionService = null;
            if (xmlExp.MotionService is not null)
            {
                motionService = modelController.ImmutableFactory.CreateMotionService();
            }

            IDsDaqService daqService = null;
            if (xmlExp.DsDaqService is not null)
            {
                // The DAQ service keeps a single flag telling whether address information is held
                // in the TRC.
                daqService = modelController.ImmutableFactory.CreateDsDaqService(xmlExp.DsDaqService.HasAddressInformationInTrc);
            }

            IBypassService bypassService = null;
            if (xmlExp.BypassService is not null)
            {
                bypassService = modelController.ImmutableFactory.CreateBypassService(
                    xmlExp.BypassService.BypassAddressExtension, xmlExp.BypassService.BypassServicePort);
            }

            IRttService rttService = null;
            if (xmlExp.RttService is not null)
            {
                rttService = modelController.ImmutableFactory.CreateRttService(xmlExp.RttService.RttBaseStepSize);
            }

            // All six services are passed together, and any of them may be null. Example: with
            // only an RTT element, the configuration gets an RTT service with its base step size
            // and null for the other five.
            var experimentationConfiguration = modelController.ImmutableFactory.CreateExperimentationConfiguration(daqService,
                motionService, bypassService, busAccessService, rttService, xcpService);

            applicationServices.SetExperimentationConfiguration(experimentationConfiguration);
        }

        /// <summary>
        /// Returns null when the configuration has no XCP element. Otherwise it returns a service
        /// with the TCP port and one memory segment per XML segment, in document order. A missing
        /// segment list gives an empty collection, not null.
        /// </summary>
        private IXcpService ReadXcpService(ExperimentationConfigurationSerializable xmlExp)
        {
            IXcpService xcpService = null;

            var xmlXcpService = xmlExp.XcpService;
            if (xmlXcpService is not null)
            {
                ICollection<IMemorySegment> memorySegments = new List<IMemorySegment>();
                if (xmlXcpService.MemorySegments is not null)
                {
                    foreach (var xmlMemorySegment in xmlXcpService.MemorySegments)
                    {
                        memorySegments.Add(modelController.ImmutableFactory.CreateMemorySegment(xmlMemorySegment.SegmentName,
                            xmlMemorySegment.ContinuousNumber, xmlMemorySegment.StartAddress, xmlMemorySegment.SizeInBytes));
                    }
                }

                xcpService = modelController.ImmutableFactory.CreateXcpService(xmlXcpService.TcpPort, memorySegments);
            }

            return xcpService;
        }

        /// <summary>
        /// Maps the schema's process kind onto the model enum one to one. There is no default
        /// branch, so a value outside the four listed cases leaves the kind unset instead of
        /// throwing.
        /// </summary>
        private void ReadVpuKind()
        {
            switch (Domain.ApplicationProcessKind)
            {
                case ApplicationProcessKindEnum.VirtualEcu:
                    {
                        applicationServices.SetApplicationProcessKind(ApplicationProcessKind.VirtualEcu);
                        break;
                    }
                case ApplicationProcessKindEnum.FunctionalMockupVpu:
                    {
                        applicationServices.SetApplicationProcessKind(ApplicationProcessKind.FunctionalMockupVpu);
                        break;
                    }
                case ApplicationProcessKindEnum.ModelImplementationVpu:
                    {
                        applicationServices.SetApplicationProcessKind(ApplicationProcessKind.ModelImplementationVpu);
                        break;
                    }
                case ApplicationProcessKindEnum.BusBehaviorVpu:
                    {
                        applicationServices.SetApplicationProcessKind(ApplicationProcessKind.BusBehaviorVpu);
                        break;
                    }
            }
        }

        /// <summary>
        /// The model configuration id is set whether or not metadata is present. Metadata, name and
        /// foreign reference are set only when the MetaData element exists. ReadPortGroups later
        /// sets name and foreign reference again through the same services.
        /// </summary>
        private void ReadMetaData()
        {
            applicationServices.SetModelConfigurationId(Domain.ModelConfigurationId);
            if (Domain.MetaData is null)
            {
                return;
            }

            // Missing content or pre-compilation info arrays become empty arrays, so the factory
            // always receives non-null collections.
            var contentInfo = Domain.MetaData.ContentInfo ?? new string[0];
            var preCompilationInfo = Domain.MetaData.PreCompilationInfo ?? new string[0];

            var processMetaData = modelController.ImmutableFactory.CreateProcessMetaData(
                Domain.MetaData.CreationDateTimeUtc, Domain.MetaData.Author, Domain.MetaData.Description,
                Domain.MetaData.ExportingTool, Domain.MetaData.ModelCreationDateTimeUtc, Domain.MetaData.SourceType,
                Domain.MetaData.SourceVersion, contentInfo, preCompilationInfo);

            applicationServices.SetMetaData(processMetaData);
            applicationServices.SetName(Domain.Name);
            applicationServices.SetForeignReference(Domain.ForeignReference);
        }

        /// <summary>
        /// Creates one bus connector entity per XML connector, keyed by its parsed Id. Guid.Parse
        /// throws FormatException for a malformed id. The connector is added to the process before
        /// its own services are fetched and filled.
        /// </summary>
        private void ReadBusConnectors()
        {
            if (Domain.BusConnectors is null)
            {
                return;
            }

            foreach (var xmlConnector in Domain.BusConnectors)
            {
                var connector = modelController.EntityFactory.CreateBusConnector(Guid.Parse(xmlConnector.Id));
                applicationServices.AddBusConnector(connector);

                // Connector properties are set through the connector's own services from the
                // transaction, not through the process's services.
                var connectorServices = currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(connector);

                // Sets the protocol and its protocol-specific settings first; origin, metadata,
                // handle id, name and foreign reference follow.
                CreateModelConnectorSettings(xmlConnector, connectorServices);

                connectorServices.SetOrigin(xmlConnector.Origin);

                connectorServices.SetMetaData(CreateBusMetaData(xmlConnector.MetaData));
                connectorServices.SetHandleId(xmlConnector.HandleId);

                connectorServices.SetName(xmlConnector.Name);
                connectorServices.SetForeignReference(xmlConnector.ForeignReference);
            }
        }

        /// <summary>
        /// Chooses the protocol from the XML enum, records it on the connector, and builds matching
        /// settings from the connector's Item through the overload for that settings type. A
        /// protocol outside Can, Lin, Idealized and Ethernet throws ArgumentOutOfRangeException
        /// before anything is set.
        /// </summary>
        private void CreateModelConnectorSettings(BusConnectorSerializable xmlConnector,
                                                                               IBusConnectorServices connectorServices)
        {
            IBusConnectorSettings modelBusConnectorSettings;

            switch (xmlConnector.Protocol)
            {
                case BusProtocolEnum.Can:
                    var canSettings = xmlConnector.Item as CanBusConnectorSettingsSerializable;
                    connectorServices.SetBusProtocol(BusProtocol.Can);
                    modelBusConnectorSettings = CreateModelConnectorSettings(canSettings);
                    break;

                case BusProtocolEnum.Lin:
                    var linSettings = xmlConnector.Item as LinBusConnectorSettingsSerializable;
                    connectorServices.SetBusProtocol(BusProtocol.Lin);
                    modelBusConnectorSettings = CreateModelConnectorSettings(linSettings);
                    break;

                case BusProtocolEnum.Idealized:
                    {
                        connectorServices.SetBusProtocol(BusProtocol.Idealized);
                        // For idealized buses the Item is passed without a cast, so the overload
                        // is chosen by Item's declared type.
                        modelBusConnectorSettings = CreateModelConnectorSettings(xmlConnector.Item);

                        break;
                    }
                case BusProtocolEnum.Ethernet:
                    {
                        var ethSettings = xmlConnector.Item as EthBusConnectorSettingsSerializable;
                        connectorServices.SetBusProtocol(BusProtocol.Ethernet);
                        modelBusConnectorSettings = CreateModelConnectorSettings(ethSettings);
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Reached only after a known protocol has produced settings, so the connector never
            // gets a protocol without settings.
            connectorServices.SetBusConnectorSettings(modelBusConnectorSettings);
        }

        /// <summary>
        /// Builds Ethernet settings from the MAC address converted to bytes, the four
        /// checksum-offload flags and an optional default baud rate.
        /// </summary>
        private IBusConnectorSettings CreateModelConnectorSettings(
                                                                        EthBusConnectorSettingsSerializable busConnectorSettings)
        {
            var immutableFactory = modelController.ImmutableFactory;

            var address = Convert2ByteArray(busConnectorSettings.MacAddress);
            var checkSumICMP = busConnectorSettings.EnableOffloadChecksumICMP;
            var checkSumIPv4 = busConnectorSettings.EnableOffloadChecksumIPv4;
            var checkSumTCP = busConnectorSettings.EnableOffloadChecksumTCP;
            var checkSumUDP = busConnectorSettings.EnableOffloadChecksumUDP;
            // The Specified flag tells whether the optional baud rate appeared in the XML.
            // Example: with DefaultBaudRateSpecified false, null is passed even if DefaultBaudRate
            // holds 0.
            var baudRate = busConnectorSettings.DefaultBaudRateSpecified
                                                                            ? busConnectorSettings.DefaultBaudRate
                                                                            : (ulong?)null;
            return immutableFactory.CreateEthBusConnectorSettings(address, checkSumICMP, checkSumIPv4, checkSumTCP,
                checkSumUDP, baudRate);
        }

        /// <summary>
        /// Copies the four bus configuration and communication matrix fields of the XML metadata
        /// into an immutable connector metadata value.
        /// </summary>
        private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
        {
            return modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName,
                metaData.BusConfigurationPart, metaData.CommunicationMatrixName, metaData.CommunicationMatrixContentHash);
        }

        /// <summary>
        /// Idealized settings hold only the optional default baud rate, which is null when its
        /// Specified flag is false.
        /// </summary>
        private IBusConnectorSettings CreateModelConnectorSettings(
                                                      BusConnectorSettingsSerializable busConnectorSettings)
        {
            var immutableFactory = modelController.ImmutableFactory;

            ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified
                                                                        ? busConnectorSettings.DefaultBaudRate
                                                                        : (ulong?)null;
            var modelBusConnectorSettings = immutableFactory.CreateIdealizedBusConnectorSettings(baudRate);
            return modelBusConnectorSettings;
        }

        /// <summary>
        /// LIN settings differ between the two branches only in the operation mode passed to the
        /// factory; the baud rate is read the same way in both. Any mode other than Master or Slave
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private IBusConnectorSettings CreateModelConnectorSettings(
                                                                  LinBusConnectorSettingsSerializable busConnectorSettings)
        {
            var immutableFactory = modelController.ImmutableFactory;

            switch (busConnectorSettings.OperationMode)
            {
                case Schemas.Veos44.LinBusOperationModeEnum.Master:
                    {
                        ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified
                                                                                            ? busConnectorSettings.DefaultBaudRate
                                                                                            : (ulong?)null;
                        var modelBusConnectorSettings = immutableFactory.CreateLinBusConnectorSettings(LinBusOperationMode.Master,
                            baudRate);
                        return modelBusConnectorSettings;
                    }
                case Schemas.Veos44.LinBusOperationModeEnum.Slave:
                    {
                        ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified
                                                                                          ? busConnectorSettings.DefaultBaudRate
                                                                                          : (ulong?)null;
                        var modelBusConnectorSettings = immutableFactory.CreateLinBusConnectorSettings(LinBusOperationMode.Slave,
                            baudRate);
                        return modelBusConnectorSettings;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException();
                    }
            }
        }

        /// <summary>
        /// Maps the CAN operation mode first, so an unknown mode throws before any rates are read.
        /// Both the data-phase rate and the default rate are optional, and each becomes null when
        /// its Specified flag is false.
        /// </summary>
        private IBusConnectorSettings CreateModelConnectorSettings(
                                                                       CanBusConnectorSettingsSerializable busConnectorSettings)
        {
            CanBusOperationMode operationMode;

            switch (busConnectorSettings.OperationMode)
            {
                case CanBusOperationModeEnum.FixedDataRate:
                    operationMode = CanBusOperationMode.FixedDataRate;
                    break;

                case CanBusOperationModeEnum.FlexibleDataRate:
                    operationMode = CanBusOperationMode.FlexibleDataRate;
                    break;

                case CanBusOperationModeEnum.Unknown:
                    operationMode = CanBusOperationMode.Unknown;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            var immutableFactory = modelController.ImmutableFactory;

            ulong? dataPhaseBaudRate = busConnectorSettings.DataPhaseBaudRateSpecified
                                                                                        ? busConnectorSettings.DataPhaseBaudRate
                                                                                        : (ulong?)null;

            ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified
                                                                            ? busConnectorSettings.DefaultBaudRate
                                                                            : (ulong?)null;

            var modelBusConnectorSettings = immutableFactory.CreateCanBusConnectorSettings(operationMode,
                dataPhaseBaudRate, baudRate);

            return modelBusConnectorSettings;
        }

        /// <summary>
        /// Builds the target simulation module. The module's file extension is fixed to .dll and
        /// the OS type to Windows whatever the XML holds; only the map and debug file extensions
        /// come from the file settings element.
        /// </summary>
        private void ReadTargetSimulationModule()
        {
            var xmlTargetSimulationModule = Domain.TargetSimulationModule;

            var fileSettings = modelController.ImmutableFactory.CreateTargetSimulationFileSettings(
                xmlTargetSimulationModule.TargetSimulationFileSettings.MapFileExtension,
                xmlTargetSimulationModule.TargetSimulationFileSettings.DebugFileExtension, ".dll");

            InstructionSetArchitecture instructionSetArchitecture;

            // Only x64 and x86 are accepted; any other architecture value throws
            // ArgumentOutOfRangeException.
            switch (xmlTargetSimulationModule.InstructionSetArchitecture)
            {
                case InstructionSetArchitectureEnum.x64:
                    instructionSetArchitecture = InstructionSetArchitecture.x64;
                    break;

                case InstructionSetArchitectureEnum.x86:
                    instructionSetArchitecture = InstructionSetArchitecture.x86;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            var targetSimulationModule = modelController.ImmutableFactory.CreateTargetSimulationModule(
                xmlTargetSimulationModule.Name, xmlTargetSimulationModule.CompilerName,
                xmlTargetSimulationModule.ModifiedAgainstInstallation, xmlTargetSimulationModule.TargetBoard, OsType.Windows,
                fileSettings, instructionSetArchitecture);

            applicationServices.SetTargetSimulationModule(targetSimulationModule);
        }

        /// <summary>
        /// The target software holds only the base step size from the XML.
        /// </summary>
        private void ReadTargetSoftware()
        {
            var xmlTargetSoftware = Domain.TargetSoftware;

            var targetSoftware = modelController.ImmutableFactory.CreateTargetSoftware(xmlTargetSoftware.BaseStepSize);
            applicationServices.SetTargetSoftware(targetSoftware);
        }

        /// <summary>
        /// Maps each schema signal data type onto the model type of the same name. Any other value
        /// throws ArgumentOutOfRangeException carrying the parameter name and the rejected value.
        /// </summary>
        private static SignalDataType Convert2ModelPortDataType(SignalDataTypeEnum portDataType)
        {
            switch (portDataType)
            {
                case SignalDataTypeEnum.Bool:
                    return SignalDataType.Bool;

                case SignalDataTypeEnum.Int8:
                    return SignalDataType.Int8;

                case SignalDataTypeEnum.Int16:
                    return SignalDataType.Int16;

                case SignalDataTypeEnum.Int32:
                    return SignalDataType.Int32;

                case SignalDataTypeEnum.UInt8:
                    return SignalDataType.UInt8;

                case SignalDataTypeEnum.UInt16:
                    return SignalDataType.UInt16;

                case SignalDataTypeEnum.UInt32:
                    return SignalDataType.UInt32;

                case SignalDataTypeEnum.Float32:
                    return SignalDataType.Float32;
                case SignalDataTypeEnum.Float64:
                    return SignalDataType.Float64;
                default:
                    throw new ArgumentOutOfRangeException(nameof(portDataType), portDataType, null);
            }
        }

        /// <summary>
        /// Starts the recursive port walk at the process itself, using Domain as the root XML port
        /// container.
        /// </summary>
        private void ReadPortGroups()
        {
            ReadPortContainer(Object, Domain);
        }

        /// <summary>
        /// Fills one port container and recurses depth first into its sub port groups, then reads
        /// its ports. The root process is not an IPortGroup, so the process's own services are used
        /// for it. Every nested group gets services fetched from the transaction.
        /// </summary>
        private void ReadPortContainer(IPortContainer portContainer, PortContainerSerializable xmlPortGroup)
        {
            var modelPortGroup = portContainer as IPortGroup;
            IPortContainerServices containerServices = modelPortGroup is null
                                                                                ? applicationServices
                                                                                : currentTransaction.PersistenceManagerServiceProvider.GetPortGroupServices(
                                                                                                                                                                                                                            modelPortGroup);

            // For the root, this sets the process's name and foreign reference from Domain.
            containerServices.SetName(xmlPortGroup.Name);
            containerServices.SetForeignReference(xmlPortGroup.ForeignReference);
            if (xmlPortGroup.PortGroups is not null)
            {
                foreach (var xmlSubPortGroup in xmlPortGroup.PortGroups)
                {
                    var portGroupId = Guid.Parse(xmlSubPortGroup.Id);
                    var modelSubPortGroup = modelController.EntityFactory.CreatePortGroup(portGroupId);
                    // Each sub group is added to its parent before recursion, so its services are
                    // fetched for an entity that already has a parent.
                    containerServices.AddPortGroup(modelSubPortGroup);
                    ReadPortContainer(modelSubPortGroup, xmlSubPortGroup);
                }
            }

            if (xmlPortGroup.Ports is not null)
            {
                foreach (var xmlPort in xmlPortGroup.Ports)
                {
                    var portId = Guid.Parse(xmlPort.Id);
                    var modelPort = modelController.EntityFactory.CreatePort(portId);
                    // Each port is added to its container before its signals are read.
                    containerServices.AddPort(modelPort);
                    ReadSignalContainer(modelPort, xmlPort);
                }
            }
        }

        /// <summary>
        /// Fills a port or a signal group with in signals, out signals and nested signal groups, in
        /// that order, and recurses into the groups. A container that is not an IPort is cast to
        /// ISignalGroup, so any other type throws InvalidCastException.
        /// </summary>
        private void ReadSignalContainer(ISignalContainer signalContainer,
                                                                   SignalContainerSerializable xmlSignalContainer)
        {
            ISignalContainerServices containerServices = signalContainer is IPort modelPort
                                                                                     ? currentTransaction.PersistenceManagerServiceProvider.GetPortServices(modelPort)
                                                                                     : currentTransaction.PersistenceManagerServiceProvider.GetSignalGroupServices((ISignalGroup)signalContainer);

            containerServices.SetName(xmlSignalContainer.Name);
            containerServices.SetForeignReference(xmlSignalContainer.ForeignReference);

            if (xmlSignalContainer.InSignals is not null)
            {
                foreach (var xmlInSignal in xmlSignalContainer.InSignals)
                {
                    var inSignalId = Guid.Parse(xmlInSignal.Id);
                    var modelInSignal = modelController.EntityFactory.CreateInSignal(inSignalId);
                    // The signal is added to the container before ReadInSignal fetches its
                    // services and fills its properties.
                    containerServices.AddInSignal(modelInSignal);
                    ReadInSignal(modelInSignal, xmlInSignal);
                }
            }

            if (xmlSignalContainer.OutSignals is not null)
            {
                foreach (var xmlOutSignal in xmlSignalContainer.OutSignals)
                {
                    var outSignalId = Guid.Parse(xmlOutSignal.Id);
                    var modelOutSignal = modelController.EntityFactory.CreateOutSignal(outSignalId);
                    containerServices.AddOutSignal(modelOutSignal);
                    ReadOutSignal(modelOutSignal, xmlOutSignal);
                }
            }

            if (xmlSignalContainer.SignalGroups is not null)
            {
                foreach (var xmlSubSignalGroup in xmlSignalContainer.SignalGroups)
                {
                    var subSignalGroupId = Guid.Parse(xmlSubSignalGroup.Id);
                    var modelSubSignalGroup = modelController.EntityFactory.CreateSignalGroup(subSignalGroupId);
                    containerServices.AddSignalGroup(modelSubSignalGroup);
                    // Nested signal groups go through the same method, so groups can be nested to
                    // any depth the XML holds.
                    ReadSignalContainer(modelSubSignalGroup, xmlSubSignalGroup);
                }
            }
        }

        /// <summary>
        /// Out signals receive only the shared signal properties from FillSignal.
        /// </summary>
        private void ReadOutSignal(IOutSignal outSignal, OutSignalSerializable xmlOutSignal)
        {
            var outSignalServices = currentTransaction.PersistenceManagerServiceProvider.GetOutSignalServices(outSignal);
            FillSignal(outSignalServices, xmlOutSignal);
        }

        /// <summary>
        /// In signals get the shared properties plus their initial values, converted from the XML
        /// representation to a double array.
        /// </summary>
        private void ReadInSignal(IInSignal inSignal, InSignalSerializable xmlInSignal)
        {
            var inSignalServices = currentTransaction.PersistenceManagerServiceProvider.GetInSignalServices(inSignal);
            FillSignal(inSignalServices, xmlInSignal);
            inSignalServices.SetInitialValues(Convert2DoubleArray(xmlInSignal.InitialValues));
        }

        /// <summary>
        /// Copies the properties common to in and out signals onto their services. The three enum
        /// fields go through the static converters, which throw ArgumentOutOfRangeException on
        /// unmapped values.
        /// </summary>
        private void FillSignal(ISignalServices signalServices, SignalSerializable xmlSignal)
        {
            signalServices.SetAccessIndex(xmlSignal.AccessIndex);
            signalServices.SetDescription(xmlSignal.Description);
            signalServices.SetIsVectorial(xmlSignal.IsVectorial);
            signalServices.SetName(xmlSignal.Name);
            signalServices.SetForeignReference(xmlSignal.ForeignReference);
            signalServices.SetOrigin(xmlSignal.Origin);
            signalServices.SetUnit(xmlSignal.Unit);
            signalServices.SetTransmissionType(Convert2ModelApplicationPortTransmissionType(xmlSignal.TransmissionType));
            signalServices.SetFunctionModuleId(xmlSignal.FunctionModuleId);
            signalServices.SetNumberOfElements(xmlSignal.NumberOfElements);
            signalServices.SetDataType(Convert2ModelPortDataType(xmlSignal.DataType));
            signalServices.SetPeriodicState(Convert2ModelPeriodicState(xmlSignal.PeriodicState));

            // The sampling interval is optional. When its Specified flag is false, the interval is
            // reset explicitly, so no earlier value remains on the signal.
            if (xmlSignal.SamplingIntervalSpecified)
            {
                signalServices.SetSamplingInterval(xmlSignal.SamplingInterval);
            }
            else
            {
                signalServices.ResetSamplingInterval();
            }
        }

        /// <summary>
        /// Maps each of the five schema transmission types onto the model type of the same name,
        /// and throws with the parameter name and value for anything else.
        /// </summary>
        private static ApplicationPortTransmissionType Convert2ModelApplicationPortTransmissionType(
                                                                                          ApplicationPortTransmissionTypeEnum transmissionType)
        {
            switch (transmissionType)
            {
                case ApplicationPortTransmissionTypeEnum.Raw:
                    return ApplicationPortTransmissionType.Raw;

                case ApplicationPortTransmissionTypeEnum.Io:
                    return ApplicationPortTransmissionType.Io;

                case ApplicationPortTransmissionTypeEnum.Testing:
                    return ApplicationPortTransmissionType.Testing;

                case ApplicationPortTransmissionTypeEnum.DataExchange:
                    return ApplicationPortTransmissionType.DataExchange;

                case ApplicationPortTransmissionTypeEnum.ModelPort:
                    return ApplicationPortTransmissionType.ModelPort;

                default:
                    throw new ArgumentOutOfRangeException(nameof(transmissionType), transmissionType, null);
            }
        }

        /// <summary>
        /// Maps Periodic, NonPeriodic and Unknown one to one; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static PeriodicState Convert2ModelPeriodicState(PeriodicStateEnum periodicState)
        {
            switch (periodicState)
            {
                case PeriodicStateEnum.Periodic:
                    return PeriodicState.Periodic;

                case PeriodicStateEnum.NonPeriodic:
                    return PeriodicState.NonPeriodic;

                case PeriodicStateEnum.Unknown:
                    return PeriodicState.Unknown;

                default:
                    throw new ArgumentOutOfRangeException(nameof(periodicState), periodicState, null);
            }
        }

        /// <summary>
        /// Turns one XML file reference into a model file reference. It copies the referenced
        /// package part to a new temporary file, verifies the checksum against that copy, and
        /// builds the reference from the copy's path, the folder names of the relative path, and
        /// the checksum value and algorithm.
        /// </summary>
        private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
        {
            // Joins the preferred path segments by folding them with Path.Combine from an empty
            // start. Example: segments a and b give a then a\b on Windows. A missing segment list
            // gives an empty path.
            var relativePath = xmlFileReference.PreferredRelativePath
                                                                                    ?.Aggregate(string.Empty, Path.Combine) ?? string.Empty;
            // Example: relative path a\b and name x.dll give a\b\x.dll.
            var filePartRelativePath = Path.Combine(relativePath, xmlFileReference.Name);

            var uri = new Uri(filePartRelativePath, UriKind.Relative);
            // The relative file path is resolved against the URI of the part being imported, so
            // the file is located relative to this description part inside the package.
            var partUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, uri);
            var partFile = OpenPackagePart(partUri);

            // Percent escapes are decoded before the file name and folders are taken. Example:
            // a%20b.dll becomes a b.dll.
            var unescapedPath = Uri.UnescapeDataString(filePartRelativePath);
            var fileName = Path.GetFileName(unescapedPath);
            var pathPart = Path.GetDirectoryName(unescapedPath) ?? string.Empty;
            // The folder part is split on the platform separator. Example: a\b\x.dll gives the
            // folder names a and b for the reference.
            var pathParts = pathPart.Split(Path.DirectorySeparatorChar);

            // Each file goes into its own newly created temporary directory, so two references
            // with the same file name from different folders land in different places.
            var fullFilePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            CopyFile(partFile, fullFilePath);

            // The checksum is verified on the copied file after it is written, and before the
            // reference is built.
            VerifyChecksum(xmlFileReference.Checksum, fullFilePath);

            var algorithm = Convert2ModelChecksumAlgorithm(xmlFileReference.Checksum.Algorithm);
            var fileReference = modelController.ImmutableFactory.CreateFileReference(fullFilePath, pathParts,
                xmlFileReference.Checksum.Value, algorithm);

            return fileReference;
        }

        /// <summary>
        /// Accepts only SHA256, SHA384 and SHA512 and checks the file's hash against the expected
        /// value with the verification service for that algorithm. On a mismatch it submits an
        /// error trace message and then throws a PersistenceManagerException naming the file path.
        /// Any other algorithm throws ArgumentOutOfRangeException.
        /// </summary>
        private void VerifyChecksum(ChecksumSerializable xmlChecksum, string filePath)
        {
            switch (xmlChecksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    {
                        if (!VerificationServiceFor(xmlChecksum.Algorithm).VerifyHashForFile(xmlChecksum.Value, filePath))
                        {
                            VeosMessageForwarder.Default.Submit(
                                        new ErrorTraceMessage(Resources.InvalidFileChecksum));

                            throw new Exceptions.PersistenceManagerException(Resources.InvalidFileChecksum,
                                filePath);
                        }

                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps the three supported SHA algorithms onto the model enum; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static ChecksumAlgorithm Convert2ModelChecksumAlgorithm(ChecksumAlgorithmEnum xmlChecksumAlgorithm)
        {
            switch (xmlChecksumAlgorithm)
            {
                case Schemas.Veos44.ChecksumAlgorithmEnum.SHA256:
                    return ChecksumAlgorithm.SHA256;
                case Schemas.Veos44.ChecksumAlgorithmEnum.SHA384:
                    return ChecksumAlgorithm.SHA384;
                case Schemas.Veos44.ChecksumAlgorithmEnum.SHA512:
                    return ChecksumAlgorithm.SHA512;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Extracts every file the process refers to. The download and symbol table files are
        /// always extracted. Debug and code coverage files are extracted only when present and are
        /// otherwise passed as null. The four list kinds are extracted in turn, and a missing list
        /// becomes an empty collection.
        /// </summary>
        private void ReadFileReferences()
        {
            var downloadFile = ExtractFileReference(Domain.FileReferences.DownloadFile);
            var symbolTableFile = ExtractFileReference(Domain.FileReferences.SymbolTableFile);
            IFileReference debugFile = null;
            if (Domain.FileReferences.DebugSymbolFile is not null)
            {
                debugFile = ExtractFileReference(Domain.FileReferences.DebugSymbolFile);
            }

            IFileReference codeCoverageFile = null;
            if (Domain.FileReferences.CodeCoverageFile is not null)
            {
                codeCoverageFile = ExtractFileReference(Domain.FileReferences.CodeCoverageFile);
            }

            ICollection<IFileReference> customDownloadFiles = new List<IFileReference>();
            ICollection<IFileReference> customFiles = new List<IFileReference>();
            // A missing custom file list is treated as an empty array, so the loop simply does not
            // run.
            var customXmlFiles = Domain.FileReferences.CustomFiles ??
                                           new FileReferenceSerializable[0];
            foreach (var xmlCustomFile in customXmlFiles)
            {
                customFiles.Add(ExtractFileReference(xmlCustomFile));
            }

            var customXmlDownloadFiles = Domain.FileReferences.CustomDownloadFiles ??
                                                       new FileReferenceSerializable[0];
            foreach (var xmlCustomDownloadFile in customXmlDownloadFiles)
            {
                customDownloadFiles.Add(ExtractFileReference(xmlCustomDownloadFile));
            }

            ICollection<IFileReference> experimentationFiles = new List<IFileReference>();
            var experimentationXmlFiles = Domain.FileReferences.ExperimentationFiles ??
                                                       new FileReferenceSerializable[0];
            foreach (var experimentationXmlFile in experimentationXmlFiles)
            {
                experimentationFiles.Add(ExtractFileReference(experimentationXmlFile));
            }

            ICollection<IFileReference> variableDescriptions = new List<IFileReference>();
            var variableDescriptionXmlFiles = Domain.FileReferences.VariableDescriptions ??
                                           new FileReferenceSerializable[0];
            foreach (var variableDescriptionXmlFile in variableDescriptionXmlFiles)
            {
                variableDescriptions.Add(ExtractFileReference(variableDescriptionXmlFile));
            }

            // Every file has been copied and checksum-verified before the combined references are
            // created and set on the process.
            var fileReferences = modelController.ImmutableFactory.CreateApplicationProcessFileReferences(downloadFile,
                symbolTableFile, debugFile, codeCoverageFile, customFiles, customDownloadFiles, experimentationFiles,
                variableDescriptions);

            applicationServices.SetFileReferences(fileReferences);
        }

        /// <summary>
        /// Copies the package part this step reads into a new temporary directory and records the
        /// copy as the process's description file, with no folder names.
        /// </summary>
        private void ReadDescriptionFile()
        {
            // The part URI is absolute within the package, so resolving it against itself gives
            // back the same part.
            var relativePath = PackagePart.Uri.ToString();

            var uri = new Uri(relativePath, UriKind.Relative);
            var partUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, uri);
            var partFile = OpenPackagePart(partUri);

            var unescapedPath = Uri.UnescapeDataString(relativePath);
            var fileName = Path.GetFileName(unescapedPath);

            var fullFilePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            CopyFile(partFile, fullFilePath);

            // An empty folder array is passed, and no checksum is given, unlike the references
            // built by ExtractFileReference.
            var fileReference = modelController.ImmutableFactory.CreateFileReference(fullFilePath, new string[0]);
            applicationServices.SetDescriptionFile(fileReference);
        }

        #endregion ImportStep implementation
    }
}
