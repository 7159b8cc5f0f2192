/*
 * Rebuilds an application process in the model from a deserialized XML description held in a
 * package, and extracts the binary files that description references. The constructor binds one
 * application-process services object to the target object, marks it read-only and records the
 * schema version. ExecuteParallel then runs the Read steps in a fixed order. Each step turns part
 * of the serialized form in Domain into model values made by the model controller's immutable or
 * entity factories and passes them to that services object or to per-entity services from the
 * current transaction. Referenced files are copied from package parts into temporary directories
 * and checked against their stored hashes before they are referenced.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Linq;

    using torneTec.Veos.Components.ModelController.Factories;
    using torneTec.Veos.Components.ModelController.Services.BaseServices;
    using torneTec.Veos.Components.ModelController.Services.BusServices;
    using torneTec.Veos.Components.ModelController.TransactionManagement;
    using torneTec.Veos.Components.PersistenceManager.Exceptions;
    using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45;
    using torneTec.Veos.Components.PersistenceManager.Messages;
    using torneTec.Veos.Components.PersistenceManager.Properties;
    using torneTec.Veos.Libraries.DataModel;
    using torneTec.Veos.Libraries.VeosCore.MessageHandling;

    using ApplicationProcessKind = torneTec.Veos.Libraries.DataModel.ApplicationProcessKind;
    using ApplicationProcessKindEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.ApplicationProcessKindEnum;
    using ApplicationProcessServices = torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
    using ApplicationPortTransmissionType = torneTec.Veos.Libraries.DataModel.ApplicationPortTransmissionType;
    using ApplicationPortTransmissionTypeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.ApplicationPortTransmissionTypeEnum;
    using BusProtocol = torneTec.Veos.Libraries.DataModel.BusProtocol;
    using BusProtocolEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.BusProtocolEnum;
    using CanBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.CanBusConnectorSettingsSerializable;
    using CanBusOperationMode = torneTec.Veos.Libraries.DataModel.CanBusOperationMode;
    using CanBusOperationModeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.CanBusOperationModeEnum;
    using ChecksumAlgorithm = torneTec.Veos.Libraries.DataModel.ChecksumAlgorithm;
    using ChecksumAlgorithmEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.ChecksumAlgorithmEnum;
    using ChecksumSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.ChecksumSerializable;
    using EthBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.EthBusConnectorSettingsSerializable;
    using FileReferenceSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.FileReferenceSerializable;
    using InstructionSetArchitecture = torneTec.Veos.Libraries.DataModel.InstructionSetArchitecture;
    using InstructionSetArchitectureEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.InstructionSetArchitectureEnum;
    using LinBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.LinBusConnectorSettingsSerializable;
    using LinBusOperationMode = torneTec.Veos.Libraries.DataModel.LinBusOperationMode;
    using LinBusOperationModeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.LinBusOperationModeEnum;
    using OsType = torneTec.Veos.Libraries.DataModel.OsType;
    using OsTypeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.OsTypeEnum;
    using PeriodicState = torneTec.Veos.Libraries.DataModel.PeriodicState;
    using PeriodicStateEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.PeriodicStateEnum;
    using PortContainerSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.PortContainerSerializable;
    using PortGroupSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.PortGroupSerializable;
    using PortSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.PortSerializable;
    using Resources = torneTec.Veos.Components.PersistenceManager.Properties.Resources;
    using SignalContainerSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.SignalContainerSerializable;
    using SignalDataType = torneTec.Veos.Libraries.DataModel.SignalDataType;
    using SignalDataTypeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45.SignalDataTypeEnum;

    /// <summary>
    /// Import step for the Veos45 schema. It maps ApplicationProcessSerializable onto an
    /// IApplicationProcess, using the base class's Domain, Object and PackagePart members.
    /// </summary>
    internal class Vpu45ImportStep
        : ParallelizedPackageXmlFileImportStep<IApplicationProcess, ApplicationProcessSerializable>
    {
        /// <summary>
        /// Supplies, through its PersistenceManagerServiceProvider, the services for each bus
        /// connector, port group, port, signal group and signal that is created during the import.
        /// </summary>
        private readonly ITransaction currentTransaction;
        /// <summary>
        /// Source of the immutable factory for value objects and the entity factory for
        /// Guid-identified entities.
        /// </summary>
        private readonly IModelController modelController;
        /// <summary>
        /// Services for the imported application process itself. They are fetched once in the
        /// constructor and used by every Read step that sets process-level data.
        /// </summary>
        private readonly ApplicationProcessServices.IPmApplicationProcessServices applicationServices;

        public Vpu45ImportStep(
            ImportData<IApplicationProcess> importData,
            ITransaction currentTransaction,
            IModelController modelController,
            IApplicationCoreServices applicationCoreServices)
            : base(importData, applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            // The services are obtained for importData.Object, so every later call through
            // applicationServices changes that same object.
            this.applicationServices =
                currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(importData.Object);

            // Version and read-only flag are set before any content is read, so they already apply
            // when ExecuteParallel starts filling the object.
            this.applicationServices.SetVersion(SchemaNamespace);
            this.applicationServices.SetIsReadOnly(true);
        }

        protected override void ExecuteParallel()
        {
            // Import runs before any Read step. Each Read step below reads this.Domain and writes
            // into the process.
            this.Import();

            // Kind, metadata, import options and source container are process-level scalars. Bus
            // connectors, modules, configuration, ports and files follow. ReadFileReferences and
            // ReadDescriptionFile come last and are the only steps here that copy package content
            // to disk.
            this.ReadVpuKind();
            this.ReadMetaData();
            this.ReadImportOptions();
            this.ReadSourceContainer();

            this.ReadBusConnectors();
            this.ReadTargetSimulationModule();
            this.ReadTargetSoftware();
            this.ReadExperimentationConfiguration();
            // ReadPortGroups passes Domain as the root port container. Because this.Object is not
            // an IPortGroup, the root uses applicationServices and sets Name and ForeignReference
            // again, even when ReadMetaData returned early.
            this.ReadPortGroups();
            this.ReadFileReferences();
            this.ReadDescriptionFile();
        }

        private void ReadImportOptions()
        {
            // Import options are optional. When the element is absent, nothing is set and the
            // process keeps whatever import options it already had.
            if (this.Domain.ImportOptions == null)
            {
                return;
            }

            IImportOptions importOptions = this.modelController.ImmutableFactory.CreateImportOptions(
                this.Domain.ImportOptions.CCompilerOptions,
                this.Domain.ImportOptions.CppCompilerOptions);

            this.applicationServices.SetImportOptions(importOptions);
        }

        private void ReadSourceContainer()
        {
            // An absent source container is skipped the same way, with no call to
            // SetSourceContainer.
            if (this.Domain.SourceContainer == null)
            {
                return;
            }

            // UriPart, FilePath, TimeStamp and both hash fields are passed through unchanged.
            // Nothing here checks that the hash matches any file.
            ISourceContainer sourceContainer = this.modelController.ImmutableFactory.CreateSourceContainer(
                this.Domain.SourceContainer.UriPart,
                this.Domain.SourceContainer.FilePath,
                this.Domain.SourceContainer.TimeStamp,
                this.Domain.SourceContainer.HashAlgorithmName,
                this.Domain.SourceContainer.HashValue);

            this.applicationServices.SetSourceContainer(sourceContainer);
        }

        private void ReadExperimentationConfiguration()
        {
            // ExperimentConfiguration is dereferenced without a null check, so this element must
            // be present in every imported description. Each of its services is optional.
            ExperimentationConfigurationSerializable xmlExp = this.Domain.ExperimentConfiguration;

            IXcpService xcpConfiguration = this.ReadXcpService(xmlExp);

            // Bus access and motion services carry no settings. Only the presence of their element
            // decides whether one is created; otherwise null is passed on.
            IBusAccessService busAccess = null;
            if (xmlExp.BusAccessService != null)
            {
                busAccess = this.modelController.ImmutableFactory.CreateBusAccessService();
            }

            IMotionService motionService = null;
            if (xmlExp.MotionService != null)
            {
                motionService = this.modelController.ImmutableFactory.CreateMotionService();
            }

            IDsDaqService dsDaqConfiguration = null;
            if (xmlExp.DsDaqService != null)
            {
                dsDaqConfiguration = this.modelController.ImmutableFactory.CreateDsDaqService(
                    xmlExp.DsDaqService.HasAddressInformationInTrc);
            }

            IBypassService bypassService = null;
            if (xmlExp.BypassService != null)
            {
                bypassService = this.modelController.ImmutableFactory.CreateBypassService(
                    xmlExp.BypassService.BypassAddressExtension,
                    xmlExp.BypassService.BypassServicePort);
            }

            IRttService rttService = null;
            if (xmlExp.RttService != null)
            {
                rttService = this.modelController.ImmutableFactory.CreateRttService(
                    xmlExp.RttService.RttBaseStepSize);
            }

            // Every absent service reaches the factory as null. An empty configuration element
            // therefore yields a configuration whose six services are all null.
            IExperimentationConfiguration experimentationConfiguration =
                this.modelController.ImmutableFactory.CreateExperimentationConfiguration(
                    dsDaqConfiguration,
                    motionService,
                    bypassService,
                    busAccess,
                    rttService,
                    xcpConfiguration);

            this.applicationServices.SetExperimentationConfiguration(experimentationConfiguration);
        }
    
        private IXcpService ReadXcpService(ExperimentationConfigurationSerializable xmlExp)
        {
            // Returns null when there is no XcpService element. The factory call then receives a
            // null XCP service, just like the other optional services.
            IXcpService result = null;
            XcpServiceSerializable xmlXcpConfiguration = xmlExp.XcpService;
            if (xmlXcpConfiguration != null)
            {
                // When the element is present but lists no memory segments, the XCP service is
                // still created, with an empty segment collection instead of null.
                ICollection<IMemorySegment> memorySegments = new List<IMemorySegment>();

                if (xmlXcpConfiguration.MemorySegments != null)
                {
                    // Segments are added in document order, each keeping its name, continuous
                    // number, start address and size exactly as serialized.
                    foreach (MemorySegmentSerializable segment in xmlXcpConfiguration.MemorySegments)
                    {
                        memorySegments.Add(
                            this.modelController.ImmutableFactory.CreateMemorySegment(
                                segment.SegmentName,
                                segment.ContinuousNumber,
                                segment.StartAddress,
                                segment.SizeInBytes));
                    }
                }

                result = this.modelController.ImmutableFactory.CreateXcpService(
                    xmlXcpConfiguration.TcpPort, memorySegments);
            }

            return result;
        }

        private void ReadVpuKind()
        {
            // There is no default branch. An enumeration value not listed here leaves the process
            // kind unchanged instead of throwing, unlike the other mappings in this class.
            switch (this.Domain.ApplicationProcessKind)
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
            // The model configuration id is set before the null check, so it is applied even when
            // the description has no MetaData element.
            this.applicationServices.SetModelConfigurationId(this.Domain.ModelConfigurationId);
            // Without MetaData, the metadata object, Name and ForeignReference are all left
            // untouched here. Name and ForeignReference are still set later by ReadPortContainer.
            if (this.Domain.MetaData == null)
            {
                return;
            }

            // Null content and pre-compilation info arrays become empty arrays, so the factory
            // never receives null for these two lists.
            var contentInfoFromDomain = this.Domain.MetaData.ContentInfo ?? new string[] { };
            var preCompilationInfoFromDomain = this.Domain.MetaData.PreCompilationInfo ?? new string[] { };
            var metaData = this.modelController.ImmutableFactory.CreateProcessMetaData(
                this.Domain.MetaData.CreationDateTimeUtc,
                this.Domain.MetaData.Author,
                this.Domain.MetaData.Description,
                this.Domain.MetaData.ExportingTool,
                this.Domain.MetaData.ModelCreationDateTimeUtc,
                this.Domain.MetaData.SourceType,
                this.Domain.MetaData.SourceVersion,
                contentInfoFromDomain,
                preCompilationInfoFromDomain);

            this.applicationServices.SetMetaData(metaData);

            this.applicationServices.SetName(this.Domain.Name);
            this.applicationServices.SetForeignReference(this.Domain.ForeignReference);
        }

        private void ReadBusConnectors()
        {
            if (this.Domain.BusConnectors == null)
            {
                return;
            }

            // Connectors are processed in document order, and each one is fully configured before
            // the next is created.
            foreach (var xmlConnector in this.Domain.BusConnectors)
            {
                // Guid.Parse throws FormatException for an Id that is not a valid GUID, which ends
                // the import step at this connector.
                IBusConnector connector = this.modelController.EntityFactory.CreateBusConnector(Guid.Parse(xmlConnector.Id));
                // The connector is attached to the process before its own services are fetched and
                // filled. Connectors added earlier in the loop stay attached if a later connector
                // fails.
                this.applicationServices.AddBusConnector(connector);
                var connectorServices = this.currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(connector);

                this.CreateModelConnectorSettings(xmlConnector, connectorServices);

                connectorServices.SetOrigin(xmlConnector.Origin);
                // MetaData is passed straight to CreateBusMetaData, which dereferences it, so
                // every connector element needs a MetaData child.
                connectorServices.SetMetaData(this.CreateBusMetaData(xmlConnector.MetaData));
                connectorServices.SetHandleId(xmlConnector.HandleId);
                connectorServices.SetName(xmlConnector.Name);
                connectorServices.SetForeignReference(xmlConnector.ForeignReference);
            }
        }

        private void CreateModelConnectorSettings(
            BusConnectorSerializable xmlConnector,
            IBusConnectorServices connectorServices)
        {
            IBusConnectorSettings settings;
            // The protocol is set on the connector first and the settings are built afterwards.
            // The overload that builds them is picked at compile time from the static type of the
            // argument.
            switch (xmlConnector.Protocol)
            {
                case BusProtocolEnum.Can:
                    // The 'as' cast yields null when Item has another type than the protocol
                    // implies. The CAN overload then fails on its first member access, as do the
                    // LIN and Ethernet overloads on the same mismatch.
                    var canConnectorSettings = xmlConnector.Item as CanBusConnectorSettingsSerializable;
                    connectorServices.SetBusProtocol(BusProtocol.Can);
                    settings = this.CreateModelConnectorSettings(canConnectorSettings);
                    break;
                case BusProtocolEnum.Lin:
                    var linConnectorSettings = xmlConnector.Item as LinBusConnectorSettingsSerializable;
                    connectorServices.SetBusProtocol(BusProtocol.Lin);
                    settings = this.CreateModelConnectorSettings(linConnectorSettings);
                    break;
                case BusProtocolEnum.Idealized:
                    connectorServices.SetBusProtocol(BusProtocol.Idealized);
                    // Item is passed uncast, so the overload taking the base settings type runs
                    // and builds idealized settings from the default baud rate alone.
                    settings = this.CreateModelConnectorSettings(xmlConnector.Item);
                    break;
                case BusProtocolEnum.Ethernet:
                    var ethernetConnectorSettings = xmlConnector.Item as EthBusConnectorSettingsSerializable;
                    connectorServices.SetBusProtocol(BusProtocol.Ethernet);
                    settings = this.CreateModelConnectorSettings(ethernetConnectorSettings);
                    break;
                default:
                    // A protocol value outside the four handled ones throws here, before any
                    // settings are stored on the connector.
                    throw new ArgumentOutOfRangeException();
            }

            connectorServices.SetBusConnectorSettings(settings);
        }

        private IBusConnectorSettings CreateModelConnectorSettings(
            EthBusConnectorSettingsSerializable busConnectorSettings)
        {
            IImmutableFactory immutableFactory = this.modelController.ImmutableFactory;
            // The MAC address is converted by Convert2ByteArray. The four checksum-offload flags
            // are copied unchanged.
            var macAddress = this.Convert2ByteArray(busConnectorSettings.MacAddress);

            bool enableOffloadChecksumIcmp = busConnectorSettings.EnableOffloadChecksumICMP;
            bool enableOffloadChecksumIPv4 = busConnectorSettings.EnableOffloadChecksumIPv4;
            bool enableOffloadChecksumTcp = busConnectorSettings.EnableOffloadChecksumTCP;
            bool enableOffloadChecksumUdp = busConnectorSettings.EnableOffloadChecksumUDP;

            // Follows the XmlSerializer "Specified" convention. When DefaultBaudRateSpecified is
            // false, the baud rate becomes null even if DefaultBaudRate holds a value such as
            // 500000, so "not given" can be told apart from any real rate.
            ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;

            return immutableFactory.CreateEthBusConnectorSettings(
                macAddress,
                enableOffloadChecksumIcmp,
                enableOffloadChecksumIPv4,
                enableOffloadChecksumTcp,
                enableOffloadChecksumUdp,
                baudRate);
        }

        private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
        {
            // The four bus configuration and communication matrix fields are copied without any
            // checks.
            var modelMetaData = this.modelController.ImmutableFactory.CreateBusConnectorMetaData(
                metaData.BusConfigurationName,
                metaData.BusConfigurationPart,
                metaData.CommunicationMatrixName,
                metaData.CommunicationMatrixContentHash);

            return modelMetaData;
        }

        private IBusConnectorSettings CreateModelConnectorSettings(
            BusConnectorSettingsSerializable busConnectorSettings
            )
        {
            IImmutableFactory immutableFactory = this.modelController.ImmutableFactory;
            // Idealized settings carry only the optional default baud rate, resolved with the same
            // Specified rule as the other protocols.
            ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;
            return immutableFactory.CreateIdealizedBusConnectorSettings(baudRate);
        }

        private IBusConnectorSettings CreateModelConnectorSettings(LinBusConnectorSettingsSerializable busConnectorSettings)
        {
            // Master and Slave build identical settings apart from the operation mode. Any other
            // mode value throws ArgumentOutOfRangeException, so no connector is left without
            // settings.
            switch (busConnectorSettings.OperationMode)
            {
                case LinBusOperationModeEnum.Master:
                    {
                        IImmutableFactory immutableFactory = this.modelController.ImmutableFactory;
                        LinBusOperationMode operationMode = LinBusOperationMode.Master;
                        ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;
                        
                        return immutableFactory.CreateLinBusConnectorSettings(operationMode, baudRate);
                    }
                case LinBusOperationModeEnum.Slave:
                    {
                        IImmutableFactory immutableFactory = this.modelController.ImmutableFactory;
                        LinBusOperationMode operationMode = LinBusOperationMode.Slave;
                        ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;

                        return immutableFactory.CreateLinBusConnectorSettings(operationMode, baudRate);
                    }
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private IBusConnectorSettings CreateModelConnectorSettings(CanBusConnectorSettingsSerializable busConnectorSettings)
        {
            CanBusOperationMode operationMode;
            // Unknown is an accepted mode and maps to the model's Unknown. Only values outside the
            // three listed throw.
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

            IImmutableFactory immutableFactory = this.modelController.ImmutableFactory;
            // The data-phase rate is resolved on its own Specified flag. A connector can therefore
            // end up with a default baud rate, a data-phase rate, both or neither.
            ulong? dataPhaseBaudRate = busConnectorSettings.DataPhaseBaudRateSpecified ? (ulong?)busConnectorSettings.DataPhaseBaudRate : null;
            ulong? baudRate = busConnectorSettings.DefaultBaudRateSpecified ? (ulong?)busConnectorSettings.DefaultBaudRate : null;

            return immutableFactory.CreateCanBusConnectorSettings(
                operationMode,
                dataPhaseBaudRate,
                baudRate);
        }

        private void ReadTargetSimulationModule()
        {
            // TargetSimulationModule and its TargetSimulationFileSettings are both dereferenced
            // without checks, so both elements are required.
            TargetSimulationModuleSerializable xmlTargetSimulationModule = this.Domain.TargetSimulationModule;

            // The map, debug and custom download file extensions are copied as strings. Nothing
            // here checks them against the files extracted later.
            ITargetSimulationFileSettings targetSimulationFileSettings = this.modelController.ImmutableFactory.CreateTargetSimulationFileSettings(xmlTargetSimulationModule.TargetSimulationFileSettings.MapFileExtension, xmlTargetSimulationModule.TargetSimulationFileSettings.DebugFileExtension, xmlTargetSimulationModule.TargetSimulationFileSettings.CustomDownloadFileExtension);

            // Only x64 and x86 are accepted. Any other value throws before the module is created,
            // so SetTargetSimulationModule is then never called.
            InstructionSetArchitecture instructionSetArchitecture = xmlTargetSimulationModule.InstructionSetArchitecture switch
            {
                InstructionSetArchitectureEnum.x64 => InstructionSetArchitecture.x64,
                InstructionSetArchitectureEnum.x86 => InstructionSetArchitecture.x86,
                _ => throw new ArgumentOutOfRangeException()
            };

            // Only Windows and Linux are accepted, with the same throwing behaviour as the
            // architecture mapping above.
            OsType osType = xmlTargetSimulationModule.OsType switch
            {
                OsTypeEnum.Windows => OsType.Windows,
                OsTypeEnum.Linux => OsType.Linux,
                _ => throw new ArgumentOutOfRangeException()
            };

            ITargetSimulationModule targetSimulationModule = this.modelController.ImmutableFactory.CreateTargetSimulationModule(xmlTargetSimulationModule.Name, xmlTargetSimulationModule.CompilerName, xmlTargetSimulationModule.ModifiedAgainstInstallation, xmlTargetSimulationModule.TargetBoard, osType, targetSimulationFileSettings, instructionSetArchitecture);

            this.applicationServices.SetTargetSimulationModule(targetSimulationModule);
        }

        private void ReadTargetSoftware()
        {
            // TargetSoftware must be present. Only its base step size is taken over into the
            // model.
            var xmlTargetSoftware = this.Domain.TargetSoftware;
            var targetSoftware = this.modelController.ImmutableFactory.CreateTargetSoftware(xmlTargetSoftware.BaseStepSize);

            this.applicationServices.SetTargetSoftware(targetSoftware);
        }

        /// <summary>
        /// Maps the nine serialized data types one-to-one. Any other value throws with the
        /// parameter name and the offending value, so that signal's import fails instead of getting
        /// a default type.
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
            // The process is itself the root port container, and Domain is passed as the
            // serialized root, since ApplicationProcessSerializable is usable as a
            // PortContainerSerializable.
            this.ReadPortContainer(this.Object, this.Domain);
        }

        private void ReadPortContainer(IPortContainer portContainer, PortContainerSerializable xmlPortGroup)
        {
            // A container that is not an IPortGroup is the process root and is served by
            // applicationServices. Each nested group gets its own port group services from the
            // transaction.
            IPortGroup portGroup = portContainer as IPortGroup;

            ApplicationProcessServices.IPortContainerServices portContainerServices = portGroup == null ? this.applicationServices : this.currentTransaction.PersistenceManagerServiceProvider.GetPortGroupServices(portGroup);
            
            portContainerServices.SetName(xmlPortGroup.Name);
            portContainerServices.SetForeignReference(xmlPortGroup.ForeignReference);

            // Child groups are handled before the ports of this level, depth first. A whole
            // subtree is read before its next sibling group is created.
            if (xmlPortGroup.PortGroups != null)
            {
                foreach (PortGroupSerializable xmlChildPortGroup in xmlPortGroup.PortGroups)
                {
                    var id = Guid.Parse(xmlChildPortGroup.Id);
                    // Each child group is added to its parent before the recursive call fetches
                    // its services and fills it. The parent link therefore exists while the
                    // child's name, ports and signals are set.
                    IPortGroup childPortGroup = this.modelController.EntityFactory.CreatePortGroup(id);

                    portContainerServices.AddPortGroup(childPortGroup);
                    this.ReadPortContainer(childPortGroup, xmlChildPortGroup);
                }
            }

            if (xmlPortGroup.Ports != null)
            {
                foreach (PortSerializable xmlPort in xmlPortGroup.Ports)
                {
                    // As with groups, a malformed Id makes Guid.Parse throw, and entities created
                    // earlier in this step stay attached to their containers.
                    var id = Guid.Parse(xmlPort.Id);
                    var port = this.modelController.EntityFactory.CreatePort(id);

                    portContainerServices.AddPort(port);
                    // A port is a signal container, so its name, foreign reference and signals are
                    // read by the same routine that handles signal groups.
                    this.ReadSignalContainer(port, xmlPort);
                }
            }
        }

        private void ReadSignalContainer(ISignalContainer signalContainer, SignalContainerSerializable xmlSignalContainer)
        {
            // Anything that is not an IPort is cast to ISignalGroup. This routine is only called
            // with ports or with signal groups created just below.
            ApplicationProcessServices.ISignalContainerServices services = signalContainer is IPort
                ? this.currentTransaction.PersistenceManagerServiceProvider.GetPortServices((IPort)signalContainer)
                : this.currentTransaction.PersistenceManagerServiceProvider
                    .GetSignalGroupServices((ISignalGroup)signalContainer);

            services.SetName(xmlSignalContainer.Name);
            services.SetForeignReference(xmlSignalContainer.ForeignReference);

            // Each of the three child lists may be absent. In signals, out signals and nested
            // groups are read in that order.
            if (xmlSignalContainer.InSignals != null)
            {
                foreach (InSignalSerializable xmlInSignal in xmlSignalContainer.InSignals)
                {
                    var id = Guid.Parse(xmlInSignal.Id);
                    var inSignal = this.modelController.EntityFactory.CreateInSignal(id);

                    services.AddInSignal(inSignal);
                    this.ReadInSignal(inSignal, xmlInSignal);
                }
            }

            if (xmlSignalContainer.OutSignals != null)
            {
                foreach (OutSignalSerializable xmlOutSignal in xmlSignalContainer.OutSignals)
                {
                    var id = Guid.Parse(xmlOutSignal.Id);
                    var outSignal = this.modelController.EntityFactory.CreateOutSignal(id);

                    services.AddOutSignal(outSignal);
                    this.ReadOutSignal(outSignal, xmlOutSignal);
                }
            }

            if (xmlSignalContainer.SignalGroups != null)
            {
                foreach (SignalGroupSerializable xmlSignalGroup in xmlSignalContainer.SignalGroups)
                {
                    var id = Guid.Parse(xmlSignalGroup.Id);
                    // Signal groups nest without a depth limit, because each group is read by this
                    // same method recursively.
                    var signalGroup = this.modelController.EntityFactory.CreateSignalGroup(id);

                    services.AddSignalGroup(signalGroup);
                    this.ReadSignalContainer(signalGroup, xmlSignalGroup);
                }
            }
        }

        private void ReadOutSignal(IOutSignal outSignal, OutSignalSerializable xmlOutSignal)
        {
            ApplicationProcessServices.IOutSignalServices services = this.currentTransaction.PersistenceManagerServiceProvider.GetOutSignalServices(outSignal);

            // Out signals carry only the fields common to every signal.
            this.FillSignal(services, xmlOutSignal);
        }

        private void ReadInSignal(IInSignal inSignal, InSignalSerializable xmlInSignal)
        {
            ApplicationProcessServices.IInSignalServices services = this.currentTransaction.PersistenceManagerServiceProvider.GetInSignalServices(inSignal);

            this.FillSignal(services, xmlInSignal);

            // In signals also receive initial values, converted from the serialized form by
            // Convert2DoubleArray after the common fields are set.
            services.SetInitialValues(this.Convert2DoubleArray(xmlInSignal.InitialValues));
        }

        private void FillSignal(ApplicationProcessServices.ISignalServices signalServices, SignalSerializable xmlSignal)
        {
            // Fields are copied one-to-one except transmission type, data type and periodic state.
            // These go through mapping methods that throw on unknown values and leave the signal
            // partly filled.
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
            // With the Specified flag the interval is set; without it, ResetSamplingInterval
            // clears it, so an absent interval never keeps an earlier value.
            if (xmlSignal.SamplingIntervalSpecified)
            {
                signalServices.SetSamplingInterval(xmlSignal.SamplingInterval);
            }
            else
            {
                signalServices.ResetSamplingInterval();
            }
        }

        private static ApplicationPortTransmissionType Convert2ModelApplicationPortTransmissionType(ApplicationPortTransmissionTypeEnum transmissionType)
        {
            // Five transmission types map one-to-one. Anything else throws with the offending
            // value.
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

        private static PeriodicState Convert2ModelPeriodicState(PeriodicStateEnum periodicState)
        {
            switch (periodicState)
            {
                case PeriodicStateEnum.Periodic:
                    return PeriodicState.Periodic;
                case PeriodicStateEnum.NonPeriodic:
                    return PeriodicState.NonPeriodic;
                // The serialized Unknown does not map to an "unknown" model value. It becomes
                // NoBusSignalPeriodicSetByBusConnector.
                case PeriodicStateEnum.Unknown:
                    return PeriodicState.NoBusSignalPeriodicSetByBusConnector;
                default:
                    throw new ArgumentOutOfRangeException(nameof(periodicState), periodicState, null);
            }
        }

        private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
        {
            // Joins the path elements into one relative directory. Example: ["lib","x64"] gives
            // Path.Combine("", "lib") = "lib", then Path.Combine("lib","x64") = "lib\x64" on
            // Windows. A null path gives an empty directory, so the file is looked up by Name
            // alone.
            var preferredRelativeDir = xmlFileReference.PreferredRelativePath?.Aggregate(string.Empty, Path.Combine) ?? string.Empty;
            var filePathInPackage = Path.Combine(preferredRelativeDir, xmlFileReference.Name);
            var preferredRelativePathUri = new Uri(filePathInPackage, UriKind.Relative);
            // The relative path is resolved against the URI of the part being imported, so
            // referenced files are located relative to this description's position in the package.
            var sourcefileInPackageUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, preferredRelativePathUri);
            var partFile = this.OpenPackagePart(sourcefileInPackageUri);
            // The unescaped path is split again into file name and directory. For
            // "lib\x64\app.dll" the name is "app.dll" and the preferred path elements are
            // ["lib","x64"]. A file without a directory yields a single empty element.
            var originalFileName = Uri.UnescapeDataString(filePathInPackage);
            var fileName = Path.GetFileName(originalFileName);
            var preferredRelativeDirectory = Path.GetDirectoryName(originalFileName) ?? string.Empty;
            var preferredRelativePathElements = preferredRelativeDirectory.Split(Path.DirectorySeparatorChar);

            // Each file is copied into its own directory from CreateUniqueTemporaryDirectory under
            // its plain file name. Files with equal names from different package directories
            // therefore get separate temporary paths.
            var extractedFilePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            this.CopyFile(partFile, extractedFilePath);

            // The hash is checked on the extracted copy before any model reference is created. A
            // mismatch throws, and the file reference is then never built.
            this.VerifyChecksum(xmlFileReference.Checksum, extractedFilePath);

            // Checksum must be present, because both the verification and this conversion read its
            // Algorithm and Value.
            var hashAlgorithm = Convert2ModelChecksumAlgorithm(xmlFileReference.Checksum.Algorithm);
            var modelFileReference = this.modelController.ImmutableFactory.CreateFileReference(
                extractedFilePath,
                preferredRelativePathElements,
                xmlFileReference.Checksum.Value,
                hashAlgorithm);

            return modelFileReference;
        }

        private void VerifyChecksum(ChecksumSerializable xmlChecksum, string filePath)
        {
            // SHA256, SHA384 and SHA512 are verified with the service returned by
            // VerificationServiceFor for that algorithm. Any other algorithm throws
            // ArgumentOutOfRangeException without checking the file.
            switch (xmlChecksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    {
                        bool fileHashValid = VerificationServiceFor(xmlChecksum.Algorithm).VerifyHashForFile(xmlChecksum.Value, filePath);
                        if (!fileHashValid)
                        {
                            // The failure is first reported as an error trace message and then
                            // thrown as a PersistenceManagerException carrying the file path,
                            // which stops the import step.
                            VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(Resources.InvalidFileChecksum));
                            throw new PersistenceManagerException(Resources.InvalidFileChecksum, filePath);
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static ChecksumAlgorithm Convert2ModelChecksumAlgorithm(ChecksumAlgorithmEnum xmlChecksumAlgorithm)
        {
            // Only reached after VerifyChecksum has accepted the same algorithm, so the default
            // branch matches the one there.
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

        private void ReadFileReferences()
        {
            // The download file and the symbol table file are required and extracted
            // unconditionally. A null entry for either fails inside ExtractFileReference.
            IFileReference download = this.ExtractFileReference(this.Domain.FileReferences.DownloadFile);
            IFileReference symbolTableFile = this.ExtractFileReference(this.Domain.FileReferences.SymbolTableFile);
            // Debug symbol and code coverage files are optional and become null references when
            // absent.
            IFileReference debugSymbolFile = null;
            if (this.Domain.FileReferences.DebugSymbolFile != null)
            {
                debugSymbolFile = this.ExtractFileReference(this.Domain.FileReferences.DebugSymbolFile);
            }

            IFileReference codeCoverageFile = null;
            if (this.Domain.FileReferences.CodeCoverageFile != null)
            {
                codeCoverageFile = this.ExtractFileReference(this.Domain.FileReferences.CodeCoverageFile);
            }

            ICollection<IFileReference> customDownloadFiles = new List<IFileReference>();
            ICollection<IFileReference> customFiles = new List<IFileReference>();
            // Each optional list defaults to an empty array. Every reference-bearing collection is
            // therefore non-null, possibly empty, when handed to the factory.
            FileReferenceSerializable[] xmlFileReferences = this.Domain.FileReferences.CustomFiles ?? new FileReferenceSerializable[] { };

            // Custom files are extracted before custom download files, even though their
            // collections are declared in the opposite order. One bad checksum in any list ends
            // the whole step.
            foreach (FileReferenceSerializable xmlFileReference in xmlFileReferences)
            {
                customFiles.Add(this.ExtractFileReference(xmlFileReference));
            }

            xmlFileReferences = this.Domain.FileReferences.CustomDownloadFiles ?? new FileReferenceSerializable[] { };

            foreach (FileReferenceSerializable xmlFileReference in xmlFileReferences)
            {
                customDownloadFiles.Add(this.ExtractFileReference(xmlFileReference));
            }

            // Experimentation files and variable descriptions are extracted last, each list in
            // document order.
            var experimentationFiles = new List<IFileReference>();
            xmlFileReferences = this.Domain.FileReferences.ExperimentationFiles ?? new FileReferenceSerializable[] { };
            foreach (FileReferenceSerializable xmlFileReference in xmlFileReferences)
            {
                experimentationFiles.Add(this.ExtractFileReference(xmlFileReference));
            }

            var variableDescriptions = new List<IFileReference>();
            xmlFileReferences = this.Domain.FileReferences.VariableDescriptions ?? new FileReferenceSerializable[] { };
            foreach (FileReferenceSerializable xmlFileReference in xmlFileReferences)
            {
                variableDescriptions.Add(this.ExtractFileReference(xmlFileReference));
            }

            // The argument order differs from the extraction order: custom files come before
            // custom download files here as well.
            IApplicationProcessFileReferences fileReferences =
                this.modelController.ImmutableFactory.CreateApplicationProcessFileReferences(
                    download,
                    symbolTableFile,
                    debugSymbolFile,
                    codeCoverageFile,
                    customFiles,
                    customDownloadFiles,
                    experimentationFiles,
                    variableDescriptions);

            this.applicationServices.SetFileReferences(fileReferences);
        }

        private void ReadDescriptionFile()
        {
            // The path used is the URI of the description part itself, so the relative URI
            // resolves to that same part and its own content is copied out.
            var descriptionFilePath = this.PackagePart.Uri.ToString();
            var preferredRelativePathUri = new Uri(descriptionFilePath, UriKind.Relative);
            var sourcefileInPackageUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, preferredRelativePathUri);
            var partFile = this.OpenPackagePart(sourcefileInPackageUri);
            var originalFileName = Uri.UnescapeDataString(descriptionFilePath);
            var fileName = Path.GetFileName(originalFileName);

            // Like referenced files, the description is copied under its plain name into its own
            // directory from CreateUniqueTemporaryDirectory.
            var extractedFilePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            this.CopyFile(partFile, extractedFilePath);
            // The description file gets an empty preferred relative path and, unlike the other
            // extracted files, no checksum is checked or stored.
            var modelFileReference = this.modelController.ImmutableFactory.CreateFileReference(
                extractedFilePath,
                new string[] {});
            this.applicationServices.SetDescriptionFile(modelFileReference);
        }
    }
}
