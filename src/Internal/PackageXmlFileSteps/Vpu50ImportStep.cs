/*
 * Reads a schema 5.0 description of an application process from a package and writes it into the
 * process object through its persistence services. The constructor fetches the services for the
 * imported object, records the schema namespace as its version and sets read-only to false.
 * ExecuteParallel then calls Import and a fixed sequence of Read steps. Each step maps one section
 * of the deserialized Domain into immutable values from the model controller's ImmutableFactory,
 * or into entities from its EntityFactory that reuse the GUIDs written in the XML. Port groups,
 * ports, signal groups and signals are walked recursively, and each new entity is added to its
 * parent before its own services fill it. Referenced files are copied out of package parts into
 * temporary directories and checked against their stated hash, and on hosts other than Windows the
 * download files get an owner execute bit through chmod.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Xml.Serialization;

    using torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
    using torneTec.Veos.Components.ModelController.Services.BusServices;
    using torneTec.Veos.Components.ModelController.TransactionManagement;
    using torneTec.Veos.Components.PersistenceManager.Exceptions;
    using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
    using torneTec.Veos.Components.PersistenceManager.Messages;
    using torneTec.Veos.Components.PersistenceManager.Properties;
    using torneTec.Veos.Libraries.DataModel;
    using torneTec.Veos.Libraries.VeosCore.MessageHandling;

    using IApplicationCoreServices = Components.IApplicationCoreServices;
    using IModelController = Components.IModelController;

    /// <summary>
    /// Provides methods to import a schema version 5.0 package.
    /// </summary>
    internal class Vpu50ImportStep : ParallelizedPackageXmlFileImportStep<IApplicationProcess, ApplicationProcessSerializable>
    {
        /// <summary>
        /// Transaction whose PersistenceManagerServiceProvider supplies the services object for
        /// every entity this step creates, such as bus connectors, port groups, ports, signals and
        /// signal groups.
        /// </summary>
        private readonly ITransaction currentTransaction;
        /// <summary>
        /// ImmutableFactory builds the value objects (settings, metadata, services, file
        /// references), and EntityFactory builds the entities that are created with an explicit
        /// GUID parsed from the XML.
        /// </summary>
        private readonly IModelController modelController;
        /// <summary>
        /// Services of the imported application process, fetched once in the constructor. Every
        /// top-level setter in the Read steps writes through it, and the root port container uses
        /// it too.
        /// </summary>
        private readonly IPmApplicationProcessServices applicationServices;
        /// <summary>
        /// The only member read here is OpenSimulationApplicationExternally, and only
        /// ReadFileReferences uses it, to decide which variable description files are extracted.
        /// </summary>
        private readonly IPersistenceOptions persistenceOptions;

        /// <summary>
        /// Initializes a new instance of the<see cref="Vpu50ImportStep"/> class.
        /// </summary>
        /// <param name="importData">Import data which will be modified or created.</param>
        /// <param name="currentTransaction">The transaction of the <paramref name="importData"/>'s object.</param>
        /// <param name="modelController">Will be used to create new objects.</param>
        /// <param name="applicationCoreServices">Provides methods to deal with the package.</param>
        /// <param name="persistenceOptions">The persistence options of the current session.</param>
        public Vpu50ImportStep(ImportData<IApplicationProcess> importData, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices, IPersistenceOptions persistenceOptions)
            : base(importData, applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            // The services are looked up for importData.Object, the same object the base class
            // receives, so the setters below and the base class work on one process.
            this.applicationServices = currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(importData.Object);

            // The version and the read-only flag are set here, in the constructor, before
            // ExecuteParallel runs any of the Read steps.
            this.applicationServices.SetVersion(SchemaNamespace);
            this.applicationServices.SetIsReadOnly(false);

            this.persistenceOptions = persistenceOptions;
        }

        /// <summary>
        /// Runs the actual import.
        /// </summary>
        /// <remarks>
        /// Read the relevant fields of the <see cref="Package"/> and
        /// write these fields to the <see cref="ParallelizedPackageXmlFileStepBase{TDomain,TObject}.Object"/>.
        /// </remarks>
        protected override void ExecuteParallel()
        {
            // Import runs before every Read step, and all of those steps read their input from
            // Domain afterwards.
            Import();

            // The order of these steps matters in at least one place. ReadMetaData writes the name
            // and foreign reference only when MetaData is present, and ReadPortGroups later writes
            // the same two values again from Domain. Running ReadFileReferences before
            // ReadDescriptionFile also means a failed checksum stops the import before the
            // description file is copied.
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

        private void ReadImportOptions()
        {
            // Import options are optional. When the section is absent, the process's import
            // options are not set at all.
            if (Domain.ImportOptions == null)
            {
                return;
            }

            // The C and C++ compiler option values are passed unchanged to the factory.
            IImportOptions importOptions = this.modelController.ImmutableFactory.CreateImportOptions(Domain.ImportOptions.CCompilerOptions, Domain.ImportOptions.CppCompilerOptions);

            this.applicationServices.SetImportOptions(importOptions);
        }

        private void ReadSourceContainer()
        {
            if (Domain.SourceContainer == null)
            {
                return;
            }

            // All five source container fields, including the hash algorithm name and hash value,
            // are passed through as they are. No hash is checked in this method.
            ISourceContainer sourceContainer =
                this.modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart, Domain.SourceContainer.FilePath, Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName, Domain.SourceContainer.HashValue);

            this.applicationServices.SetSourceContainer(sourceContainer);
        }

        private void ReadExperimentationConfiguration()
        {
            // Unlike the optional sections above, the experimentation configuration is
            // dereferenced without a null check, so the package is expected to contain it.
            ExperimentationConfigurationSerializable xmlExp = Domain.ExperimentConfiguration;

            // The XCP service is built first because, unlike the other services, it needs its own
            // loop over memory segments.
            IXcpService xcpService = ReadXcpService(xmlExp);

            // Each optional service becomes either a factory-built object or null. For bus access
            // and motion, only the presence of the element matters, because their factory calls
            // take no arguments.
            IBusAccessService busAccessService = null;
            if (xmlExp.BusAccessService != null)
            {
                busAccessService = this.modelController.ImmutableFactory.CreateBusAccessService();
            }

            IMotionService motionService = null;
            if (xmlExp.MotionService != null)
            {
                motionService = this.modelController.ImmutableFactory.CreateMotionService();
            }

            IDsDaqService dsDaqService = null;
            if (xmlExp.DsDaqService != null)
            {
                dsDaqService = this.modelController.ImmutableFactory.CreateDsDaqService(xmlExp.DsDaqService.HasAddressInformationInTrc);
            }

            IBypassService bypassService = null;
            if (xmlExp.BypassService != null)
            {
                bypassService = this.modelController.ImmutableFactory.CreateBypassService(xmlExp.BypassService.BypassAddressExtension, xmlExp.BypassService.BypassServicePort);
            }

            IRttService rttService = null;
            if (xmlExp.RttService != null)
            {
                rttService = this.modelController.ImmutableFactory.CreateRttService(xmlExp.RttService.RttBaseStepSize);
            }

            // Services that are absent from the XML are passed as null. For example, a
            // configuration with only an RttService element yields null for the DsDaq, motion,
            // bypass, bus access and XCP arguments.
            IExperimentationConfiguration experimentationConfiguration =
                this.modelController.ImmutableFactory.CreateExperimentationConfiguration(dsDaqService, motionService, bypassService, busAccessService, rttService, xcpService);

            this.applicationServices.SetExperimentationConfiguration(experimentationConfiguration);
        }

        private IXcpService ReadXcpService(ExperimentationConfigurationSerializable xmlExp)
        {
            // The method returns null when the XML has no XcpService element. That null flows
            // straight into CreateExperimentationConfiguration.
            IXcpService xcpService = null;
            XcpServiceSerializable xmlXcp = xmlExp.XcpService;

            if (xmlXcp != null)
            {
                // The list starts empty, so an XCP service without a MemorySegments element gets
                // an empty collection rather than null.
                ICollection<IMemorySegment> memorySegments = new List<IMemorySegment>();

                if (xmlXcp.MemorySegments != null)
                {
                    foreach (MemorySegmentSerializable xmlXcpMemorySegment in xmlXcp.MemorySegments)
                    {
                        // Segments are added in document order, and each segment's name,
                        // continuous number, start address and size are copied without any checks.
                        memorySegments.Add(this.modelController.ImmutableFactory.CreateMemorySegment(
                                                xmlXcpMemorySegment.SegmentName,
                                                xmlXcpMemorySegment.ContinuousNumber,
                                                xmlXcpMemorySegment.StartAddress,
                                                xmlXcpMemorySegment.SizeInBytes));
                    }
                }

                xcpService = this.modelController.ImmutableFactory.CreateXcpService(xmlXcp.TcpPort, memorySegments);
            }

            return xcpService;
        }

        private void ReadVpuKind()
        {
            // Only four kinds are mapped. Any other enum value matches no case, so no kind is set
            // and the process keeps whatever kind it already had.
            switch (Domain.ApplicationProcessKind)
            {
                case ApplicationProcessKindEnum.VirtualEcu:
                    this.applicationServices.SetApplicationProcessKind(ApplicationProcessKind.VirtualEcu);
                    break;
                case ApplicationProcessKindEnum.FunctionalMockupVpu:
                    this.applicationServices.SetApplicationProcessKind(ApplicationProcessKind.FunctionalMockupVpu);
                    break;
                case ApplicationProcessKindEnum.ModelImplementationVpu:
                    this.applicationServices.SetApplicationProcessKind(ApplicationProcessKind.ModelImplementationVpu);
                    break;
                case ApplicationProcessKindEnum.BusBehaviorVpu:
                    this.applicationServices.SetApplicationProcessKind(ApplicationProcessKind.BusBehaviorVpu);
                    break;
            }
        }

        private void ReadMetaData()
        {
            // The model configuration id is written even when MetaData is missing, because this
            // call comes before the early return.
            this.applicationServices.SetModelConfigurationId(Domain.ModelConfigurationId);
            if (Domain.MetaData == null)
            {
                return;
            }

            // Missing content-info and pre-compilation-info arrays are replaced with empty arrays,
            // so the factory never receives null for them.
            string[] contentInfo = Domain.MetaData.ContentInfo ?? new string[0];
            string[] preCompilationInfo = Domain.MetaData.PreCompilationInfo ?? new string[0];
            IProcessMetaData modelMetaData = this.modelController.ImmutableFactory.CreateProcessMetaData(
                Domain.MetaData.CreationDateTimeUtc,
                Domain.MetaData.Author,
                Domain.MetaData.Description,
                Domain.MetaData.ExportingTool,
                Domain.MetaData.ModelCreationDateTimeUtc,
                Domain.MetaData.SourceType,
                Domain.MetaData.SourceVersion,
                contentInfo,
                preCompilationInfo);

            this.applicationServices.SetMetaData(modelMetaData);
            // These two values are written only when MetaData exists. ReadPortGroups, which runs
            // later, writes them again from the same Domain properties.
            this.applicationServices.SetName(Domain.Name);
            this.applicationServices.SetForeignReference(Domain.ForeignReference);
        }

        private void ReadBusConnectors()
        {
            if (Domain.BusConnectors == null)
            {
                return;
            }

            // Each connector is created with the GUID from its Id attribute. Guid.Parse throws a
            // FormatException on a malformed id, which ends the import.
            foreach (BusConnectorSerializable xmlConnector in Domain.BusConnectors)
            {
                IBusConnector busConnector = this.modelController.EntityFactory.CreateBusConnector(Guid.Parse(xmlConnector.Id));
                // The connector is added to the process before its services are requested, and
                // every later setter in this loop goes through those connector services.
                this.applicationServices.AddBusConnector(busConnector);
                IBusConnectorServices busConnectorServices = this.currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(busConnector);
                // Protocol and settings are set first, then origin, metadata, handle id, name and
                // foreign reference, all taken directly from the XML connector.
                CreateModelConnectorSettings(xmlConnector, busConnectorServices);
                busConnectorServices.SetOrigin(xmlConnector.Origin);
                // CreateBusMetaData dereferences the metadata it receives, so every connector
                // element is expected to carry a MetaData element.
                busConnectorServices.SetMetaData(CreateBusMetaData(xmlConnector.MetaData));
                busConnectorServices.SetHandleId(xmlConnector.HandleId);
                busConnectorServices.SetName(xmlConnector.Name);
                busConnectorServices.SetForeignReference(xmlConnector.ForeignReference);
            }
        }

        private void CreateModelConnectorSettings(BusConnectorSerializable xmlConnector, IBusConnectorServices connectorServices)
        {
            IBusConnectorSettings settings;
            // The overload is chosen by compile-time type. The as casts send Can, Lin and Ethernet
            // settings to their own overloads, and Idealized passes Item without a cast.
            switch (xmlConnector.Protocol)
            {
                case BusProtocolEnum.Can:
                    var xmlCanSettings = xmlConnector.Item as CanBusConnectorSettingsSerializable;

                    connectorServices.SetBusProtocol(BusProtocol.Can);

                    settings = this.CreateModelConnectorSettings(xmlCanSettings);
                    break;

                case BusProtocolEnum.Lin:
                    var xmlLinSettings = xmlConnector.Item as LinBusConnectorSettingsSerializable;

                    connectorServices.SetBusProtocol(BusProtocol.Lin);

                    settings = this.CreateModelConnectorSettings(xmlLinSettings);
                    break;

                case BusProtocolEnum.Idealized:
                    connectorServices.SetBusProtocol(BusProtocol.Idealized);

                    settings = this.CreateModelConnectorSettings(xmlConnector.Item);
                    break;

                case BusProtocolEnum.Ethernet:
                    var xmlEthSettings = xmlConnector.Item as EthBusConnectorSettingsSerializable;

                    connectorServices.SetBusProtocol(BusProtocol.Ethernet);
                    settings = this.CreateModelConnectorSettings(xmlEthSettings);
                    break;

                default:
                    // An unknown protocol throws at this point, after the connector has already
                    // been added to the process and before any protocol or settings are set on it.
                    throw new ArgumentOutOfRangeException();
            }

            // Exactly one settings object comes out of the switch, and it is stored after the
            // protocol has been set.
            connectorServices.SetBusConnectorSettings(settings);
        }

        private IBusConnectorSettings CreateModelConnectorSettings(EthBusConnectorSettingsSerializable busConnectorSettings)
        {
            var factory = this.modelController.ImmutableFactory;
            // The MAC address text is turned into bytes by the base class's Convert2ByteArray
            // helper.
            byte[] macAddress = this.Convert2ByteArray(busConnectorSettings.MacAddress);

            bool enableOffloadChecksumIcmp = busConnectorSettings.EnableOffloadChecksumICMP;
            bool enableOffloadChecksumIpv4 = busConnectorSettings.EnableOffloadChecksumIPv4;
            bool enableOffloadChecksumTcp = busConnectorSettings.EnableOffloadChecksumTCP;
            bool enableOffloadChecksumUdp = busConnectorSettings.EnableOffloadChecksumUDP;

            // This follows the XmlSerializer Specified convention: when DefaultBaudRateSpecified
            // is false, the result is null instead of the field's default. For example, Specified
            // false with DefaultBaudRate 0 gives null, while Specified true with 100000000 gives
            // 100000000.
            ulong? defaultBaudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;

            return factory.CreateEthBusConnectorSettings(
                macAddress,
                enableOffloadChecksumIcmp,
                enableOffloadChecksumIpv4,
                enableOffloadChecksumTcp,
                enableOffloadChecksumUdp,
                defaultBaudRate);
        }

        private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
        {
            // All four metadata fields, including the communication matrix content hash, are
            // copied without checks.
            return this.modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName, metaData.BusConfigurationPart, metaData.CommunicationMatrixName, metaData.CommunicationMatrixContentHash);
        }

        private IBusConnectorSettings CreateModelConnectorSettings(BusConnectorSettingsSerializable busConnectorSettings)
        {
            // Idealized settings carry only the optional default baud rate, which follows the same
            // Specified rule.
            ulong? defaultBaudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;
            return this.modelController.ImmutableFactory.CreateIdealizedBusConnectorSettings(defaultBaudRate);
        }

        private IBusConnectorSettings CreateModelConnectorSettings(LinBusConnectorSettingsSerializable busConnectorSettings)
        {
            // Only Master and Slave are accepted, and any other operation mode throws. In both
            // cases the default baud rate becomes null unless DefaultBaudRateSpecified is set.
            switch (busConnectorSettings.OperationMode)
            {
                case LinBusOperationModeEnum.Master:
                    return this.modelController.ImmutableFactory.CreateLinBusConnectorSettings(
                        LinBusOperationMode.Master,
                        busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null);

                case LinBusOperationModeEnum.Slave:
                    return this.modelController.ImmutableFactory.CreateLinBusConnectorSettings(
                        LinBusOperationMode.Slave,
                        busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private IBusConnectorSettings CreateModelConnectorSettings(CanBusConnectorSettingsSerializable busConnectorSettings)
        {
            CanBusOperationMode operationMode;
            // Unknown is a valid, mapped mode here and is not treated as an error. Only values
            // outside the three listed modes throw.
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

            // The data-phase and default baud rates are optional independently. Each one uses its
            // own Specified flag, so either can be null while the other has a value.
            return this.modelController.ImmutableFactory.CreateCanBusConnectorSettings(
                operationMode,
                busConnectorSettings.DataPhaseBaudRateSpecified ? (ulong?)busConnectorSettings.DataPhaseBaudRate : null,
                busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null);
        }

        private void ReadTargetSimulationModule()
        {
            // The target simulation module and its file settings are dereferenced without null
            // checks, so both must be present in the package.
            TargetSimulationModuleSerializable xmlTargetSimulationModule = Domain.TargetSimulationModule;

            ITargetSimulationFileSettings targetSimulationFileSettings =
                this.modelController.ImmutableFactory.CreateTargetSimulationFileSettings(
                    xmlTargetSimulationModule.TargetSimulationFileSettings.MapFileExtension, xmlTargetSimulationModule.TargetSimulationFileSettings.DebugFileExtension,
                    xmlTargetSimulationModule.TargetSimulationFileSettings.CustomDownloadFileExtension);

            InstructionSetArchitecture isa;
            // Only x64 and x86 are accepted, and any other value throws before the module is
            // created.
            switch (xmlTargetSimulationModule.InstructionSetArchitecture)
            {
                case InstructionSetArchitectureEnum.x64:
                    isa = InstructionSetArchitecture.x64;
                    break;
                case InstructionSetArchitectureEnum.x86:
                    isa = InstructionSetArchitecture.x86;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            OsType osType;
            // Only Windows and Linux are accepted as the OS type.
            switch (xmlTargetSimulationModule.OsType)
            {
                case OsTypeEnum.Windows:
                    osType = OsType.Windows;
                    break;
                case OsTypeEnum.Linux:
                    osType = OsType.Linux;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // In the factory call, the OS type comes before the file settings and the instruction
            // set architecture comes last, which differs from the order in which they are read
            // above.
            var targetSimulationModule = this.modelController.ImmutableFactory.CreateTargetSimulationModule(
                xmlTargetSimulationModule.Name, xmlTargetSimulationModule.CompilerName, xmlTargetSimulationModule.ModifiedAgainstInstallation, xmlTargetSimulationModule.TargetBoard,
                osType, targetSimulationFileSettings, isa);

            this.applicationServices.SetTargetSimulationModule(targetSimulationModule);
        }

        private void ReadTargetSoftware()
        {
            TargetSoftwareSerializable xmlTargetSoftware = Domain.TargetSoftware;

            // Target software carries only the base step size, and the TargetSoftware element is
            // dereferenced without a null check.
            ITargetSoftware targetSoftware = this.modelController.ImmutableFactory.CreateTargetSoftware(xmlTargetSoftware.BaseStepSize);

            this.applicationServices.SetTargetSoftware(targetSoftware);
        }

        /// <summary>
        /// Nine data types map one-to-one. Any other value throws, and the exception carries the
        /// offending value as its actual value.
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

        private void ReadPortGroups()
        {
            // Domain itself is the root container, so its Name and ForeignReference are written to
            // the process once more, and its top-level groups and ports become the process's
            // children.
            this.ReadPortContainer(this.Object, Domain);
        }

        private void ReadPortContainer(IPortContainer portContainer, PortContainerSerializable xmlPortGroup)
        {
            // Port groups get their own services. Any container that is not a port group falls
            // back to the process services, which is how the root call writes to the process.
            IPortContainerServices portContainerServices = (portContainer is IPortGroup parentPortGroup) ?
                (IPortContainerServices)this.currentTransaction.PersistenceManagerServiceProvider.GetPortGroupServices(parentPortGroup) : this.applicationServices;

            portContainerServices.SetName(xmlPortGroup.Name);
            portContainerServices.SetForeignReference(xmlPortGroup.ForeignReference);

            // Traversal is depth-first, with groups before ports. With nested groups A and B and a
            // port p at one level, A is read completely, including all its descendants, then B,
            // and only then p.
            if (xmlPortGroup.PortGroups != null)
            {
                foreach (PortGroupSerializable xmlNestedPortGroup in xmlPortGroup.PortGroups)
                {
                    Guid id = Guid.Parse(xmlNestedPortGroup.Id);
                    IPortGroup portGroup = this.modelController.EntityFactory.CreatePortGroup(id);

                    // The group is added to its parent before the recursive call, so the services
                    // requested inside that call belong to an entity that is already attached.
                    portContainerServices.AddPortGroup(portGroup);
                    this.ReadPortContainer(portGroup, xmlNestedPortGroup);
                }
            }

            if (xmlPortGroup.Ports != null)
            {
                foreach (PortSerializable xmlPort in xmlPortGroup.Ports)
                {
                    // Port ids, like every other entity id here, come from the XML through
                    // Guid.Parse, so the imported GUIDs are preserved.
                    Guid id = Guid.Parse(xmlPort.Id);
                    IPort port = this.modelController.EntityFactory.CreatePort(id);

                    portContainerServices.AddPort(port);
                    // A port is read as a signal container, which brings in its in-signals,
                    // out-signals and nested signal groups.
                    this.ReadSignalContainer(port, xmlPort);
                }
            }
        }

        private void ReadSignalContainer(ISignalContainer signalContainer, SignalContainerSerializable xmlSignalContainer)
        {
            // Anything that is not a port is cast to ISignalGroup. The callers in this class pass
            // only ports and signal groups.
            ISignalContainerServices signalContainerServices = signalContainer is IPort port ?
                (ISignalContainerServices)this.currentTransaction.PersistenceManagerServiceProvider.GetPortServices(port) :
                this.currentTransaction.PersistenceManagerServiceProvider.GetSignalGroupServices((ISignalGroup)signalContainer);

            signalContainerServices.SetName(xmlSignalContainer.Name);
            signalContainerServices.SetForeignReference(xmlSignalContainer.ForeignReference);

            // Within each container, in-signals are read first, then out-signals, then signal
            // groups. Each child is added to the container before it is filled.
            if (xmlSignalContainer.InSignals != null)
            {
                foreach (var xmlIn in xmlSignalContainer.InSignals)
                {
                    Guid id = Guid.Parse(xmlIn.Id);
                    IInSignal inSignal = this.modelController.EntityFactory.CreateInSignal(id);

                    signalContainerServices.AddInSignal(inSignal);
                    this.ReadInSignal(inSignal, xmlIn);
                }
            }

            if (xmlSignalContainer.OutSignals != null)
            {
                foreach (var xmlOut in xmlSignalContainer.OutSignals)
                {
                    Guid id = Guid.Parse(xmlOut.Id);
                    IOutSignal outSignal = this.modelController.EntityFactory.CreateOutSignal(id);

                    signalContainerServices.AddOutSignal(outSignal);
                    this.ReadOutSignal(outSignal, xmlOut);
                }
            }

            if (xmlSignalContainer.SignalGroups != null)
            {
                foreach (var xmlGroup in xmlSignalContainer.SignalGroups)
                {
                    Guid id = Guid.Parse(xmlGroup.Id);
                    ISignalGroup signalGroup = this.modelController.EntityFactory.CreateSignalGroup(id);

                    signalContainerServices.AddSignalGroup(signalGroup);
                    // Signal groups recurse with no depth limit, so the nesting depth is bounded
                    // only by the XML.
                    this.ReadSignalContainer(signalGroup, xmlGroup);
                }
            }
        }

        private void ReadOutSignal(IOutSignal outSignal, OutSignalSerializable xmlOutSignal)
        {
            IOutSignalServices outSignalServices = this.currentTransaction.PersistenceManagerServiceProvider.GetOutSignalServices(outSignal);

            // Out-signals receive only the fields that FillSignal sets.
            this.FillSignal(outSignalServices, xmlOutSignal);
        }

        private void ReadInSignal(IInSignal inSignal, InSignalSerializable xmlInSignal)
        {
            IInSignalServices inSignalServices = this.currentTransaction.PersistenceManagerServiceProvider.GetInSignalServices(inSignal);

            this.FillSignal(inSignalServices, xmlInSignal);

            // Initial values exist only on in-signals and are converted by the base class's
            // Convert2DoubleArray helper after the common fields are filled.
            inSignalServices.SetInitialValues(this.Convert2DoubleArray(xmlInSignal.InitialValues));
        }

        private void FillSignal(ISignalServices signalServices, SignalSerializable xmlSignal)
        {
            // Every common signal field is written, including null values, and three of them go
            // through the enum converters below, which throw on unknown values.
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

            // When no sampling interval is specified, ResetSamplingInterval is called, so the
            // signal ends up with no sampling interval instead of a default value.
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
        /// Five transmission types map one-to-one, and any other value throws with the value
        /// attached.
        /// </summary>
        private static ApplicationPortTransmissionType Convert2ModelApplicationPortTransmissionType(ApplicationPortTransmissionTypeEnum transmissionType)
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
        /// Periodic, NonPeriodic and Unknown map one-to-one, and any other value throws.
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

        private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
        {
            // The path segments are folded with Path.Combine starting from an empty string, then
            // the file name is appended. For example, segments ["bin", "x64"] with the name
            // "app.exe" give bin/x64/app.exe, using the platform separator. With no segments, the
            // result is just the name.
            string uriString = Path.Combine(xmlFileReference.PreferredRelativePath?.Aggregate(string.Empty, Path.Combine) ?? "", xmlFileReference.Name);
            Uri fileUri = new Uri(uriString, UriKind.Relative);
            // The relative URI is resolved against this step's own part, so file paths are
            // interpreted relative to the package folder of the XML description.
            var partUri = PackUriHelper.ResolvePartUri(this.PackagePart.Uri, fileUri);

            System.IO.Packaging.PackagePart packagePart = this.OpenPackagePart(partUri);

            // The escaped string is used to address the package part, while the unescaped form
            // supplies local names. For example, %20 becomes a space in the copied file's name.
            string unescapedPath = Uri.UnescapeDataString(uriString);
            string fileName = Path.GetFileName(unescapedPath);
            string path = Path.GetDirectoryName(unescapedPath) ?? string.Empty;
            // This split keeps the package folder structure for the file reference. A file at the
            // package root has an empty directory, so relativePath becomes an array holding one
            // empty string.
            string[] relativePath = path.Split(Path.DirectorySeparatorChar);
            // Each file is copied under a directory returned by CreateUniqueTemporaryDirectory,
            // and only the bare file name is kept there.
            string filePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            this.CopyFile(packagePart, filePath);
            // The checksum is verified against the copied local file, after the copy, so it covers
            // the bytes that were actually extracted.
            this.VerifyChecksum(xmlFileReference.Checksum, filePath);
            // This conversion runs after VerifyChecksum, which has already rejected any algorithm
            // other than SHA256, SHA384 or SHA512.
            ChecksumAlgorithm checksumAlgorithm = Convert2ModelChecksumAlgorithm(xmlFileReference.Checksum.Algorithm);
            IFileReference fileReference = this.modelController.ImmutableFactory.CreateFileReference(filePath, relativePath, xmlFileReference.Checksum.Value, checksumAlgorithm);
            return fileReference;
        }

        /// <summary>
        /// On Windows the method returns immediately. Everywhere else it runs chmod and converts
        /// every failure into a PersistenceManagerException.
        /// </summary>
        private static void SetExecutableFlag(IFileReference fileReference)
        {
            // On windows does not a flag exist. By default all files are executable.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows))
            {
                return;
            }

            try
            {
                // A missing file throws a FileNotFoundException here, which the catch below wraps
                // in the execute-permission exception.
                if (!File.Exists(fileReference.FullName))
                {
                    throw new FileNotFoundException("Could not find file at " + fileReference.FullName);
                }

                // Double quotes inside the path are prefixed with a backslash, and the whole path
                // is wrapped in quotes, so chmod receives it as a single argument to u+x, which
                // adds the owner's execute bit.
                var info = new System.Diagnostics.ProcessStartInfo("chmod", "u+x \"" + fileReference.FullName.Replace("\"", "\\\"") + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };

                // Output and error are redirected so that they can be attached to the exception
                // when chmod fails.
                using var process = new System.Diagnostics.Process { StartInfo = info };

                process.Start();

                // The process gets ten seconds, which is 10000 milliseconds. A timeout or any
                // nonzero exit code leads to Kill, and the combined output then becomes part of
                // the exception.
                if (!process.WaitForExit((int)TimeSpan.FromSeconds(10).TotalMilliseconds) || process.ExitCode != 0)
                {
                    process.Kill();
                    var output = process.StandardOutput.ReadToEnd() + Environment.NewLine + process.StandardError.ReadToEnd();

                    throw new PersistenceManagerException(Resources.SetExecutePermissionErrorExitCode, fileReference.FullName, output);
                }
            }
            catch (Exception e) when (!(e is PersistenceManagerException))
            {
                throw new PersistenceManagerException(Resources.SetExecutePermissionException, e, fileReference.FullName);
            }
        }

        private void VerifyChecksum(ChecksumSerializable xmlChecksum, string filePath)
        {
            // All three SHA variants share one path. The base class's VerificationServiceFor picks
            // the verifier, and a mismatch first sends an error trace message, then throws with
            // the file path.
            switch (xmlChecksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    if (!VerificationServiceFor(xmlChecksum.Algorithm).VerifyHashForFile(xmlChecksum.Value, filePath))
                    {
                        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(Resources.InvalidFileChecksum));
                        throw new PersistenceManagerException(Resources.InvalidFileChecksum, filePath);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// This method is only reached after VerifyChecksum has accepted the algorithm, so its
        /// default branch throws only for values that would already have failed there.
        /// </summary>
        private static ChecksumAlgorithm Convert2ModelChecksumAlgorithm(ChecksumAlgorithmEnum xmlChecksumAlgorithm)
        {
            switch (xmlChecksumAlgorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                    return ChecksumAlgorithm.SHA256;
                case ChecksumAlgorithmEnum.SHA384:
                    return ChecksumAlgorithm.SHA384;
                case ChecksumAlgorithmEnum.SHA512:
                    return ChecksumAlgorithm.SHA512;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The download file is required and is extracted unconditionally. Debug symbol and code
        /// coverage files are optional and become null when absent.
        /// </summary>
        private void ReadFileReferences()
        {
            var download = this.ExtractFileReference(Domain.FileReferences.DownloadFile);
            IFileReference debug = Domain.FileReferences.DebugSymbolFile == null ? null : this.ExtractFileReference(Domain.FileReferences.DebugSymbolFile);
            IFileReference codeCoverage = Domain.FileReferences.CodeCoverageFile == null ? null : this.ExtractFileReference(Domain.FileReferences.CodeCoverageFile);

            ICollection<IFileReference> customFiles = new List<IFileReference>();
            // Missing lists are replaced with empty arrays, so each list below ends up empty
            // rather than null.
            foreach (var xmlCustomFile in Domain.FileReferences.CustomFiles ?? new FileReferenceSerializable[0])
            {
                customFiles.Add(this.ExtractFileReference(xmlCustomFile));
            }

            var customDownload = new List<IFileReference>();
            foreach (var xmlCustomFileReference in Domain.FileReferences.CustomDownloadFiles ?? new FileReferenceSerializable[0])
            {
                customDownload.Add(this.ExtractFileReference(xmlCustomFileReference));
            }

            var experimentation = new List<IFileReference>();
            foreach (var experiment in Domain.FileReferences.ExperimentationFiles ?? new FileReferenceSerializable[0])
            {
                experimentation.Add(this.ExtractFileReference(experiment));
            }

            var variableDescription = new List<IFileReference>();
            foreach (var variableDescriptionFile in Domain.FileReferences.VariableDescriptions ?? new FileReferenceSerializable[0])
            {
                // A variable description file is extracted when
                // OpenSimulationApplicationExternally is true, or when its name ends with the
                // compressed-trace extension from Resources. With the option false, only files
                // with that extension are kept and all others are skipped.
                if (this.persistenceOptions.OpenSimulationApplicationExternally || variableDescriptionFile.Name.EndsWith(Resources.FileExtensionCompressedTrace))
                {
                    variableDescription.Add(this.ExtractFileReference(variableDescriptionFile));
                }
            }

            // The second argument is always passed as null. The order of the remaining arguments
            // must match the factory's parameters.
            var fileReferences = this.modelController.ImmutableFactory.CreateApplicationProcessFileReferences(
                download, null, debug, codeCoverage, customFiles, customDownload, experimentation, variableDescription);

            this.applicationServices.SetFileReferences(fileReferences);

            // The file references are stored first. Only the download file and the custom download
            // files are then marked executable, and the other file kinds are left unchanged.
            SetExecutableFlag(download);

            foreach (var customFile in customDownload)
            {
                SetExecutableFlag(customFile);
            }
        }

        private void ReadDescriptionFile()
        {
            // The step's own description part is addressed through its own URI, so resolving that
            // URI against itself leads back to the same part.
            string uriString = this.PackagePart.Uri.ToString();
            Uri fileUri = new Uri(uriString, UriKind.Relative);
            var partUri = PackUriHelper.ResolvePartUri(this.PackagePart.Uri, fileUri);

            System.IO.Packaging.PackagePart packagePart = this.OpenPackagePart(partUri);

            string unescapedPath = Uri.UnescapeDataString(uriString);
            string fileName = Path.GetFileName(unescapedPath);
            // The description file is copied into its own temporary directory under its original
            // file name.
            string filePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            this.CopyFile(packagePart, filePath);
            // The description file reference is created with an empty relative path and, unlike
            // the files above, without a checksum check.
            var descriptionFile = this.modelController.ImmutableFactory.CreateFileReference(filePath, new string[0]);
            this.applicationServices.SetDescriptionFile(descriptionFile);
        }
    }
}
