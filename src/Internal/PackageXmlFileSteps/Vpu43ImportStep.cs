/*
 * Builds an application process (a VPU) in the model from its deserialized package XML
 * description, following schema 4.3. The constructor gets the process's persistence services from
 * the current transaction, stamps the schema version and makes the process read-only.
 * ExecuteParallel then runs a fixed sequence of Read steps. Each step takes one section of
 * `Domain` and turns it into model objects, through `ImmutableFactory` for value objects and
 * `EntityFactory` for Guid-identified entities. It then stores them through the matching services
 * object. File references and the description file are copied out of the package into temporary
 * directories, and each checksum is checked before the reference is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
using torneTec.Veos.Components.ModelController.Services.BaseServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using ApplicationProcessKindEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.ApplicationProcessKindEnum;
using ApplicationPortTransmissionType = torneTec.Veos.Libraries.DataModel.ApplicationPortTransmissionType;
using ApplicationPortTransmissionTypeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.ApplicationPortTransmissionTypeEnum;
using BusProtocol = torneTec.Veos.Libraries.DataModel.BusProtocol;
using BusProtocolEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.BusProtocolEnum;
using CanBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.CanBusConnectorSettingsSerializable;
using CanBusOperationMode = torneTec.Veos.Libraries.DataModel.CanBusOperationMode;
using CanBusOperationModeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.CanBusOperationModeEnum;
using ChecksumAlgorithmEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.ChecksumAlgorithmEnum;
using EthBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.EthBusConnectorSettingsSerializable;
using FileReferenceSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.FileReferenceSerializable;
using InSignalSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.InSignalSerializable;
using InstructionSetArchitecture = torneTec.Veos.Libraries.DataModel.InstructionSetArchitecture;
using InstructionSetArchitectureEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.InstructionSetArchitectureEnum;
using IPort = torneTec.Veos.Libraries.DataModel.IPort;
using IPortGroup = torneTec.Veos.Libraries.DataModel.IPortGroup;
using LinBusConnectorSettingsSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.LinBusConnectorSettingsSerializable;
using LinBusOperationMode = torneTec.Veos.Libraries.DataModel.LinBusOperationMode;
using LinBusOperationModeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.LinBusOperationModeEnum;
using OsType = torneTec.Veos.Libraries.DataModel.OsType;
using PortContainerSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.PortContainerSerializable;
using PortGroupSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.PortGroupSerializable;
using PortSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.PortSerializable;
using SignalDataTypeEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.SignalDataTypeEnum;
using SignalGroupSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.SignalGroupSerializable;
using OutSignalSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.OutSignalSerializable;
using SignalSerializable = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43.SignalSerializable;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
   /// <summary>
   /// Typed on the model interface IApplicationProcess and the XML class
   /// ApplicationProcessSerializable. Inside the class, `Object` is the target process and `Domain`
   /// is its XML root.
   /// </summary>
   internal class Vpu43ImportStep : ParallelizedPackageXmlFileImportStep<IApplicationProcess, ApplicationProcessSerializable>
   {
      /// <summary>
      /// Transaction whose PersistenceManagerServiceProvider hands out a services object for each
      /// entity created here: bus connectors, port groups, ports, signal groups and signals.
      /// </summary>
      private readonly ITransaction currentTransaction;
      /// <summary>
      /// Source of both factories. EntityFactory creates entities from a parsed Guid, and
      /// ImmutableFactory creates settings, metadata and file-reference values.
      /// </summary>
      private readonly IModelController modelController;
      /// <summary>
      /// Services for the imported process itself. They are resolved once in the constructor and
      /// used by every Read step and for the top level of the port tree.
      /// </summary>
      private readonly IPmApplicationProcessServices applicationServices;

      /// <summary>
      /// The services must be resolved from importData.Object before anything else, because the
      /// version and read-only flag are set through them right away.
      /// </summary>
      public Vpu43ImportStep(ImportData<IApplicationProcess> importData, ITransaction currentTransaction,
         IModelController modelController, IApplicationCoreServices applicationCoreServices) : base(importData,
         applicationCoreServices)
      {
         this.currentTransaction = currentTransaction;
         this.modelController = modelController;
         applicationServices = currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(importData.Object);

         // Records the 4.3 schema namespace as the process's version, so the process keeps the
         // format it came from.
         applicationServices.SetVersion(SchemaNamespace);
         // The imported process is marked read-only before any content is filled in.
         applicationServices.SetIsReadOnly(true);
      }

      /// <summary>
      /// The steps run one after another in this order. A step that throws (unknown enum value, bad
      /// Guid, checksum mismatch) stops every step after it.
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

      /// <summary>
      /// Optional section. When the XML has no ImportOptions, nothing is set and the process keeps
      /// whatever import options it already had.
      /// </summary>
      private void ReadImportOptions()
      {
         var importOptionsSerializable = Domain.ImportOptions;

         if (importOptionsSerializable == null)
         {
            return;
         }

         var importOptions = modelController.ImmutableFactory.CreateImportOptions(
            importOptionsSerializable.CCompilerOptions, importOptionsSerializable.CCompilerOptions);
         applicationServices.SetImportOptions(importOptions);
      }

      /// <summary>
      /// Optional section. A null SourceContainer leaves the process's source container untouched.
      /// Otherwise all five values go to the factory unchanged.
      /// </summary>
      private void ReadSourceContainer()
      {
         var sourceContainerSerializable = Domain.SourceContainer;
         if (sourceContainerSerializable == null)
         {
            return;
         }

         var sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(
            sourceContainerSerializable.UriPart, sourceContainerSerializable.FilePath,
            sourceContainerSerializable.TimeStamp, sourceContainerSerializable.HashAlgorithmName,
            sourceContainerSerializable.HashValue);
         applicationServices.SetSourceContainer(sourceContainer);
      }

      /// <summary>
      /// Each service element in the experimentation configuration is optional. An absent element
      /// becomes a null argument to CreateExperimentationConfiguration, so the resulting
      /// configuration shows which services the package declared. The configuration element itself
      /// is dereferenced without a check.
      /// </summary>
      private void ReadExperimentationConfiguration()
      {
         var experimentationConfigurationSerializable = Domain.ExperimentConfiguration;

         IXcpService xcpService = null;
         XcpServiceSerializable xcpServiceSerializable = experimentationConfigurationSerializable.XcpService;
         if (xcpServiceSerializable != null)
         {
            // Starts empty, so an XCP service with no MemorySegments element still gets an empty
            // collection rather than null.
            ICollection<IMemorySegment> memorySegments = new List<IMemorySegment>();
            if (xcpServiceSerializable.MemorySegments != null)
            {
               foreach (var memorySegment in xcpServiceSerializable.MemorySegments)
               {
                  // Each segment keeps its name, continuous number, start address and size as
                  // read. The segments are not sorted or checked for overlap here.
                  memorySegments.Add(modelController.ImmutableFactory.CreateMemorySegment(memorySegment.SegmentName,
                     memorySegment.ContinuousNumber,
                     memorySegment.StartAddress, memorySegment.SizeInBytes));
               }
            }

            xcpService = modelController.ImmutableFactory.CreateXcpService(xcpServiceSerializable.TcpPort,
               memorySegments);
         }

         // Bus access and motion services carry no settings in this schema. Only the presence of
         // their elements matters, and the factory is called without arguments.
         IBusAccessService busAccessService = null;

         if (experimentationConfigurationSerializable.BusAccessService != null)
         {
            busAccessService = modelController.ImmutableFactory.CreateBusAccessService();
         }

         IMotionService motionService = null;

         if (experimentationConfigurationSerializable.MotionService != null)
         {
            motionService = modelController.ImmutableFactory.CreateMotionService();
         }

         // Only the HasAddressInformationInTrc flag is carried over from the DS DAQ element.
         IDsDaqService dsDaqService = null;

         if (experimentationConfigurationSerializable.DsDaqService != null)
         {
            dsDaqService =
               modelController.ImmutableFactory.CreateDsDaqService(
                  experimentationConfigurationSerializable.DsDaqService.HasAddressInformationInTrc);
         }

         IBypassService bypassService = null;

         // The bypass service is built from its address extension and port. The RTT service below
         // needs only its base step size.
         if (experimentationConfigurationSerializable.BypassService != null)
         {
            bypassService = modelController.ImmutableFactory.CreateBypassService
            (experimentationConfigurationSerializable.BypassService.BypassAddressExtension,
               experimentationConfigurationSerializable.BypassService.BypassServicePort);
         }

         IRttService rttService = null;

         if (experimentationConfigurationSerializable.RttService != null)
         {
            rttService =
               modelController.ImmutableFactory.CreateRttService(
                  experimentationConfigurationSerializable.RttService.RttBaseStepSize);
         }

         // The argument order here follows the factory's parameter order, not the order in which
         // the services were read above.
         var experimentationConfiguration = modelController.ImmutableFactory.CreateExperimentationConfiguration(
            dsDaqService,
            motionService,
            bypassService,
            busAccessService,
            rttService,
            xcpService);

         applicationServices.SetExperimentationConfiguration(experimentationConfiguration);
      }

      /// <summary>
      /// Maps the schema's four process kinds one to one onto the model enum. Any other value
      /// matches no case, so no kind is set and no exception is thrown.
      /// </summary>
      private void ReadVpuKind()
      {
         switch (Domain.ApplicationProcessKind)
         {
            case ApplicationProcessKindEnum.VirtualEcu:
               applicationServices.SetApplicationProcessKind(Libraries.DataModel.ApplicationProcessKind.VirtualEcu);
               break;
            case ApplicationProcessKindEnum.FunctionalMockupVpu:
               applicationServices.SetApplicationProcessKind(Libraries.DataModel.ApplicationProcessKind
                  .FunctionalMockupVpu);
               break;
            case ApplicationProcessKindEnum.ModelImplementationVpu:
               applicationServices.SetApplicationProcessKind(Libraries.DataModel.ApplicationProcessKind
                  .ModelImplementationVpu);
               break;
            case ApplicationProcessKindEnum.BusBehaviorVpu:
               applicationServices.SetApplicationProcessKind(Libraries.DataModel.ApplicationProcessKind
                  .BusBehaviorVpu);
               break;
         }
      }

      /// <summary>
      /// ModelConfigurationId is set before the null check, so it is stored even when the MetaData
      /// element is absent. The name and foreign reference below are set only when MetaData is
      /// present.
      /// </summary>
      private void ReadMetaData()
      {
         var xmlMetaData = Domain.MetaData;

         applicationServices.SetModelConfigurationId(Domain.ModelConfigurationId);
         if (xmlMetaData == null)
         {
            return;
         }

         // Missing ContentInfo or PreCompilationInfo arrays are replaced with empty arrays, so the
         // factory always receives arrays.
         string[] contentInfo = xmlMetaData.ContentInfo ?? new string[0];
         string[] preCompilationInfo = xmlMetaData.PreCompilationInfo ?? new string[0];
         var metaData = modelController.ImmutableFactory.CreateProcessMetaData(xmlMetaData.CreationDateTimeUtc,
            xmlMetaData.Author,
            xmlMetaData.Description, xmlMetaData.ExportingTool, xmlMetaData.ModelCreationDateTimeUtc, xmlMetaData.SourceType,
            xmlMetaData.SourceVersion, contentInfo, preCompilationInfo);

         applicationServices.SetMetaData(metaData);
         // The process name and foreign reference are set again from the same Domain in
         // ReadPortContainer, which treats the process as the root port container.
         applicationServices.SetName(Domain.Name);
         applicationServices.SetForeignReference(Domain.ForeignReference);
      }

      /// <summary>
      /// For each connector, a Guid-identified bus connector is created and added to the process.
      /// Its protocol and settings are then chosen from the Protocol value. The CAN, LIN and
      /// Ethernet settings come from the connector's Item, cast to the matching settings class. An
      /// unknown protocol throws and ends the import.
      /// </summary>
      private void ReadBusConnectors()
      {
         var xmlBusConnectors = Domain.BusConnectors;

         if (xmlBusConnectors == null)
         {
            return;
         }

         foreach (var connectorSerializable in xmlBusConnectors)
         {
            // Guid.Parse throws FormatException for an Id that is not a valid Guid string, so one
            // malformed connector stops the whole step.
            var busConnector = modelController.EntityFactory.CreateBusConnector(Guid.Parse(connectorSerializable.Id));

            // The connector is attached to the process first. Its own services are then fetched
            // from the transaction and used to fill in its properties.
            applicationServices.AddBusConnector(busConnector);
            var busConnectorServices = currentTransaction.PersistenceManagerServiceProvider
               .GetBusConnectorServices(busConnector);

            IBusConnectorSettings busConnectorSettings;

            // Each case picks the CreateModelConnectorSettings overload from the static type of
            // its argument. Idealized buses have no settings element and use only DefaultBaudRate.
            switch (connectorSerializable.Protocol)
            {
               case BusProtocolEnum.Can:
                  var canSettingsSerializable =
                     connectorSerializable.Item as CanBusConnectorSettingsSerializable;
                  busConnectorServices.SetBusProtocol(BusProtocol.Can);
                  busConnectorSettings = CreateModelConnectorSettings(canSettingsSerializable,
                     connectorSerializable.DefaultBaudRate);
                  break;

               case BusProtocolEnum.Lin:
                  var linBusSettingsSerializable =
                     connectorSerializable.Item as LinBusConnectorSettingsSerializable;
                  busConnectorServices.SetBusProtocol(BusProtocol.Lin);
                  busConnectorSettings =
                     CreateModelConnectorSettings(linBusSettingsSerializable, connectorSerializable.DefaultBaudRate);
                  break;

               case BusProtocolEnum.Idealized:
                  busConnectorServices.SetBusProtocol(BusProtocol.Idealized);
                  busConnectorSettings = CreateModelConnectorSettings(connectorSerializable.DefaultBaudRate);
                  break;

               case BusProtocolEnum.Ethernet:
                  var ethSettingsSerializable =
                     connectorSerializable.Item as EthBusConnectorSettingsSerializable;
                  busConnectorServices.SetBusProtocol(BusProtocol.Ethernet);
                  busConnectorSettings =
                     CreateModelConnectorSettings(ethSettingsSerializable, connectorSerializable.DefaultBaudRate);
                  break;

               default:
                  throw new ArgumentOutOfRangeException();
            }

            // These setters run only after a protocol case has succeeded, so a connector with an
            // unknown protocol is left added but unfilled when the exception propagates.
            busConnectorServices.SetOrigin(connectorSerializable.Origin);
            busConnectorServices.SetBusConnectorSettings(busConnectorSettings);
            busConnectorServices.SetMetaData(CreateBusMetaData(connectorSerializable.MetaData));
            busConnectorServices.SetHandleId(connectorSerializable.HandleId);
            busConnectorServices.SetName(connectorSerializable.Name);
            busConnectorServices.SetForeignReference(connectorSerializable.ForeignReference);
         }
      }

      /// <summary>
      /// The MAC address text is turned into bytes by Convert2ByteArray. The four checksum-offload
      /// flags and the default baud rate are passed through as read.
      /// </summary>
      private IBusConnectorSettings CreateModelConnectorSettings(
         EthBusConnectorSettingsSerializable ethBusConnectorSettings, ulong defaultBaudRate)
      {
         return modelController.ImmutableFactory.CreateEthBusConnectorSettings(
            Convert2ByteArray(ethBusConnectorSettings.MacAddress),
            ethBusConnectorSettings.EnableOffloadChecksumICMP, ethBusConnectorSettings.EnableOffloadChecksumIPv4,
            ethBusConnectorSettings.EnableOffloadChecksumTCP, ethBusConnectorSettings.EnableOffloadChecksumUDP,
            defaultBaudRate);
      }

      /// <summary>
      /// Copies the four bus configuration and communication matrix fields into an immutable
      /// metadata value.
      /// </summary>
      private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
      {
         return modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName,
            metaData.BusConfigurationPart, metaData.CommunicationMatrixName,
            metaData.CommunicationMatrixContentHash);
      }

      /// <summary>
      /// Idealized buses carry only the default baud rate.
      /// </summary>
      private IBusConnectorSettings CreateModelConnectorSettings(ulong defaultBaudRate)
      {
         return modelController.ImmutableFactory.CreateIdealizedBusConnectorSettings(defaultBaudRate);
      }

      /// <summary>
      /// LIN settings allow only Master or Slave. Any other operation mode throws
      /// ArgumentOutOfRangeException, which ends the connector loop.
      /// </summary>
      private IBusConnectorSettings CreateModelConnectorSettings(
         LinBusConnectorSettingsSerializable busConnectorSettingsSerializable, ulong defaultBaudRate)
      {
         switch (busConnectorSettingsSerializable.OperationMode)
         {
            case LinBusOperationModeEnum.Master:
               return modelController.ImmutableFactory.CreateLinBusConnectorSettings(
                  LinBusOperationMode.Master, defaultBaudRate);
            case LinBusOperationModeEnum.Slave:
               return modelController.ImmutableFactory.CreateLinBusConnectorSettings(
                  LinBusOperationMode.Slave, defaultBaudRate);
            default:
               throw new ArgumentOutOfRangeException();
         }
      }

      /// <summary>
      /// Maps the CAN operation mode, then decides whether the data-phase baud rate is passed. For
      /// example, FlexibleDataRate with DataPhaseBaudRate 2000000 and DataPhaseBaudRateSpecified
      /// true passes 2000000. The same values with the flag false pass null, whatever
      /// DataPhaseBaudRate holds.
      /// </summary>
      private IBusConnectorSettings CreateModelConnectorSettings(
         CanBusConnectorSettingsSerializable busConnectorSettingsSerializable, ulong defaultBaudRate)
      {
         CanBusOperationMode canBusOperationMode;

         switch (busConnectorSettingsSerializable.OperationMode)
         {
            case CanBusOperationModeEnum.FixedDataRate:
               canBusOperationMode = CanBusOperationMode.FixedDataRate;
               break;
            case CanBusOperationModeEnum.FlexibleDataRate:
               canBusOperationMode = CanBusOperationMode.FlexibleDataRate;
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }

         // DataPhaseBaudRateSpecified follows the XML serializer's Specified pattern. It tells an
         // absent element apart from a default numeric value.
         if (busConnectorSettingsSerializable.DataPhaseBaudRateSpecified)
         {
            return modelController.ImmutableFactory.CreateCanBusConnectorSettings(canBusOperationMode,
               busConnectorSettingsSerializable.DataPhaseBaudRate,
               defaultBaudRate);
         }

         // No data-phase rate was given, so null is passed and the settings have none.
         return modelController.ImmutableFactory.CreateCanBusConnectorSettings(canBusOperationMode, null,
            defaultBaudRate);
      }

      /// <summary>
      /// The TargetSimulationModule element is required here: it and its file settings are
      /// dereferenced without checks. The map and debug file extensions come from the XML, while
      /// the module extension is fixed to ".dll".
      /// </summary>
      private void ReadTargetSimulationModule()
      {
         var xmlTargetSimulationModule = Domain.TargetSimulationModule;
         var targetSimulationSettings = modelController.ImmutableFactory.CreateTargetSimulationFileSettings(
            xmlTargetSimulationModule.TargetSimulationFileSettings.MapFileExtension,
            xmlTargetSimulationModule.TargetSimulationFileSettings.DebugFileExtension, ".dll");

         InstructionSetArchitecture instructionSetArchitecture;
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

         // The operating system is always Windows, whatever the XML contains. Only x64 and x86
         // pass the switch above; any other architecture throws.
         var targetSimulationModule = modelController.ImmutableFactory.CreateTargetSimulationModule(
            xmlTargetSimulationModule.Name, xmlTargetSimulationModule.CompilerName,
            xmlTargetSimulationModule.ModifiedAgainstInstallation,
            xmlTargetSimulationModule.TargetBoard,
            OsType.Windows, targetSimulationSettings, instructionSetArchitecture);
         applicationServices.SetTargetSimulationModule(targetSimulationModule);
      }

      /// <summary>
      /// Only BaseStepSize is taken from TargetSoftware. The element is dereferenced without a null
      /// check.
      /// </summary>
      private void ReadTargetSoftware()
      {
         var targetSoftware = Domain.TargetSoftware;
         var modelTargetSoftware = modelController.ImmutableFactory.CreateTargetSoftware(targetSoftware.BaseStepSize);

         applicationServices.SetTargetSoftware(modelTargetSoftware);
      }

      /// <summary>
      /// Converts one to one for the nine supported types. Any other value throws, naming the
      /// parameter and including the value, which aborts the signal being read.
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
      /// The process itself is the root of the port tree. Its XML root is passed as the port
      /// container element.
      /// </summary>
      private void ReadPortGroups()
      {
         ReadPortContainer(Object, Domain);
      }

      /// <summary>
      /// Walks the port tree depth first. At each level the child port groups are created, attached
      /// and recursed into before the ports of that level are read. For example, a root holding
      /// group G, which holds port P, plus a root port R gives the order G, P and its signals, then
      /// R.
      /// </summary>
      private void ReadPortContainer(IPortContainer portContainer, PortContainerSerializable xmlPortGroup)
      {
         // Only the root (the process) is not an IPortGroup. It uses the process's own services,
         // while nested groups get their services from the transaction.
         var portGroup = portContainer as IPortGroup;
         var portContainerServices = portGroup == null
            ? (IPortContainerServices)applicationServices
            : currentTransaction.PersistenceManagerServiceProvider.GetPortGroupServices(portGroup);

         portContainerServices.SetName(xmlPortGroup.Name);
         portContainerServices.SetForeignReference(xmlPortGroup.ForeignReference);

         // port groups
         if (xmlPortGroup.PortGroups != null)
         {
            // Each child group gets its Guid from the XML and is attached to its parent before
            // recursion, so its services are resolved for an entity that is already in the tree.
            foreach (var xmlPortGroupChild in xmlPortGroup.PortGroups)
            {
               var id = Guid.Parse(xmlPortGroupChild.Id);
               IPortGroup modelPortGroup = modelController.EntityFactory.CreatePortGroup(id);
               portContainerServices.AddPortGroup(modelPortGroup);

               // The recursion ends when an XML group has neither PortGroups nor Ports.
               ReadPortContainer(modelPortGroup, xmlPortGroupChild);
            }
         }

         // ports
         if (xmlPortGroup.Ports != null)
         {
            // Ports are leaves of the port tree, but each port is itself a signal container and is
            // filled by ReadSignalContainer.
            foreach (var xmlPort in xmlPortGroup.Ports)
            {
               var id = Guid.Parse(xmlPort.Id);
               IPort modelPort = modelController.EntityFactory.CreatePort(id);
               portContainerServices.AddPort(modelPort);

               ReadSignalContainer(modelPort, xmlPort);
            }
         }
      }

      /// <summary>
      /// Fills a port or signal group, then its in-signals, its out-signals, and finally its nested
      /// signal groups, recursing into each group. A missing list is skipped. Each signal and group
      /// is attached to its container before its own properties are read.
      /// </summary>
      private void ReadSignalContainer(ISignalContainer signalContainer, SignalContainerSerializable xmlSignalContainer)
      {
         // Any container that is not an IPort is cast to ISignalGroup. Callers pass only ports and
         // signal groups, and any other type would raise InvalidCastException.
         var signalContainerServices = signalContainer is IPort port
            ? (ISignalContainerServices)currentTransaction.PersistenceManagerServiceProvider.GetPortServices(port)
            : currentTransaction.PersistenceManagerServiceProvider
               .GetSignalGroupServices((ISignalGroup)signalContainer);

         signalContainerServices.SetName(xmlSignalContainer.Name);
         signalContainerServices.SetForeignReference(xmlSignalContainer.ForeignReference);

         // signals
         if (xmlSignalContainer.InSignals != null)
         {
            // In-signals need their own services because they also carry initial values, which
            // ReadInSignal sets after the shared fields.
            foreach (var xmlInSignal in xmlSignalContainer.InSignals)
            {
               var id = Guid.Parse(xmlInSignal.Id);
               var modelInSignal = modelController.EntityFactory.CreateInSignal(id);
               signalContainerServices.AddInSignal(modelInSignal);

               ReadInSignal(modelInSignal, xmlInSignal);
            }
         }

         if (xmlSignalContainer.OutSignals != null)
         {
            foreach (var xmlOutSignal in xmlSignalContainer.OutSignals)
            {
               var id = Guid.Parse(xmlOutSignal.Id);
               var modelOutSignal = modelController.EntityFactory.CreateOutSignal(id);
               signalContainerServices.AddOutSignal(modelOutSignal);

               ReadOutSignal(modelOutSignal, xmlOutSignal);
            }
         }


         // signal groups
         if (xmlSignalContainer.SignalGroups != null)
         {
            // Signal groups nest without a depth limit. Each level goes through the same
            // in/out/group sequence.
            foreach (var xmlSignalGroup in xmlSignalContainer.SignalGroups)
            {
               var id = Guid.Parse(xmlSignalGroup.Id);
               var modelSignalGroup = modelController.EntityFactory.CreateSignalGroup(id);
               signalContainerServices.AddSignalGroup(modelSignalGroup);
               ReadSignalContainer(modelSignalGroup, xmlSignalGroup);
            }
         }
      }

      /// <summary>
      /// Out-signals have no properties beyond the shared ones filled by FillSignal.
      /// </summary>
      private void ReadOutSignal(IOutSignal outSignal, OutSignalSerializable xmlOutSignal)
      {
         var outSignalServices = currentTransaction.PersistenceManagerServiceProvider.GetOutSignalServices(outSignal);
         FillSignal(outSignalServices, xmlOutSignal);
      }

      /// <summary>
      /// Fills the shared signal fields first, then the initial values. Convert2DoubleArray turns
      /// the XML InitialValues into doubles.
      /// </summary>
      private void ReadInSignal(IInSignal inSignal, InSignalSerializable xmlInSignal)
      {
         var inSignalServices = currentTransaction.PersistenceManagerServiceProvider.GetInSignalServices(inSignal);
         FillSignal(inSignalServices, xmlInSignal);

         // InSignal specific properties:
         inSignalServices.SetInitialValues(Convert2DoubleArray(xmlInSignal.InitialValues));
      }

      /// <summary>
      /// Fills the fields shared by in- and out-signals. Five transmission types are mapped one to
      /// one, and any other value throws ArgumentOutOfRangeException. The periodic state and
      /// sampling interval are not read from the XML: every imported signal starts with periodic
      /// sampling disabled and its interval reset.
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
         switch (xmlSignal.TransmissionType)
         {
            case ApplicationPortTransmissionTypeEnum.Raw:
               signalServices.SetTransmissionType(ApplicationPortTransmissionType.Raw);
               break;
            case ApplicationPortTransmissionTypeEnum.Io:
               signalServices.SetTransmissionType(ApplicationPortTransmissionType.Io);
               break;
            case ApplicationPortTransmissionTypeEnum.Testing:
               signalServices.SetTransmissionType(ApplicationPortTransmissionType.Testing);
               break;
            case ApplicationPortTransmissionTypeEnum.DataExchange:
               signalServices.SetTransmissionType(ApplicationPortTransmissionType.DataExchange);
               break;
            case ApplicationPortTransmissionTypeEnum.ModelPort:
               signalServices.SetTransmissionType(ApplicationPortTransmissionType.ModelPort);
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }

         // FunctionModuleId is set after the transmission type, so a signal with an unknown
         // transmission type never gets it.
         signalServices.SetFunctionModuleId(xmlSignal.FunctionModuleId);

         // Vpu specific properties:
         signalServices.SetNumberOfElements(xmlSignal.NumberOfElements);
         signalServices.SetDataType(Convert2ModelPortDataType(xmlSignal.DataType));
         // These two calls are the same for every signal, whatever the package contains.
         signalServices.SetPeriodicState(PeriodicState.Disabled);
         signalServices.ResetSamplingInterval();
      }

      /// <summary>
      /// Locates a referenced file inside the package, copies it to a new temporary directory and
      /// verifies its checksum. It then builds a model file reference that keeps the file's
      /// relative directory parts. An algorithm other than SHA-256, SHA-384 or SHA-512 throws after
      /// the copy, and so does a checksum mismatch.
      /// </summary>
      private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
      {
         // Joins the preferred path segments, then the file name. For example,
         // PreferredRelativePath {"bin","x64"} and Name "app.dll" give "bin", then bin\x64, then
         // bin\x64\app.dll on Windows. A null PreferredRelativePath leaves just the name.
         string relativePath = Path.Combine((xmlFileReference.PreferredRelativePath?.Aggregate("", Path.Combine) ?? ""), xmlFileReference.Name);
         var partUri = new Uri(relativePath, UriKind.Relative);
         var uri =
            PackUriHelper.ResolvePartUri(PackagePart.Uri, partUri);

         // The relative path is resolved against this XML part's own URI, so it is relative to
         // where the description sits in the package.
         var sourcePart = OpenPackagePart(uri);

         var filePath = Uri.UnescapeDataString(relativePath);
         var fileName = Path.GetFileName(filePath);

         // Splits on the platform separator, the one Path.Combine inserted. In the example the
         // directory parts are {"bin","x64"}, and they are stored with the reference.
         var directoryPath = Path.GetDirectoryName(filePath) ?? string.Empty;
         var directories = directoryPath.Split(Path.DirectorySeparatorChar);

         // CreateUniqueTemporaryDirectory is called once per file, so every extracted file gets
         // its own directory. Two references with the same file name then do not overwrite each
         // other.
         var destinationFilePath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);

         CopyFile(sourcePart, destinationFilePath);

         // The hash is checked on the copied file, not on the package part. On a mismatch an error
         // trace is submitted and a PersistenceManagerException carrying the temporary path is
         // thrown.
         switch (xmlFileReference.Checksum.Algorithm)
         {
            case ChecksumAlgorithmEnum.SHA256:
            case ChecksumAlgorithmEnum.SHA384:
            case ChecksumAlgorithmEnum.SHA512:
               if (!VerificationServiceFor(xmlFileReference.Checksum.Algorithm).VerifyHashForFile(xmlFileReference.Checksum.Value, destinationFilePath))
               {
                  VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(Properties.Resources.InvalidFileChecksum));
                  throw new PersistenceManagerException(
                     Properties.Resources.InvalidFileChecksum, destinationFilePath);
               }

               break;
            default:
               throw new ArgumentOutOfRangeException();
         }

         // Maps the checked schema algorithm to the model enum. After the switch above, only these
         // three cases can be reached.
         ChecksumAlgorithm checkSumAlgorithm;
         switch (xmlFileReference.Checksum.Algorithm)
         {
            case ChecksumAlgorithmEnum.SHA256:
               checkSumAlgorithm = ChecksumAlgorithm.SHA256;
               break;
            case ChecksumAlgorithmEnum.SHA384:
               checkSumAlgorithm = ChecksumAlgorithm.SHA384;
               break;
            case ChecksumAlgorithmEnum.SHA512:
               checkSumAlgorithm = ChecksumAlgorithm.SHA512;
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }

         // The reference points to the temporary copy and keeps the expected checksum with its
         // algorithm.
         var fileReference = modelController.ImmutableFactory.CreateFileReference(destinationFilePath, directories,
            xmlFileReference.Checksum.Value, checkSumAlgorithm);
         return fileReference;
      }

      /// <summary>
      /// The download and symbol table files are required and are extracted without null checks.
      /// Debug symbol and code coverage files are optional and stay null when absent. Each list
      /// defaults to an empty collection when its XML array is missing. Each file is extracted and
      /// verified in the order read, so a bad checksum stops at the first failing file.
      /// </summary>
      private void ReadFileReferences()
      {
         var downloadFileReference = ExtractFileReference(Domain.FileReferences.DownloadFile);
         var symbolTableFile = ExtractFileReference(Domain.FileReferences.SymbolTableFile);

         IFileReference debugSymbolFile = null;

         if (Domain.FileReferences.DebugSymbolFile != null)
         {
            debugSymbolFile = ExtractFileReference(Domain.FileReferences.DebugSymbolFile);
         }

         IFileReference codeCoverageFile = null;
         if (Domain.FileReferences.CodeCoverageFile != null)
         {
            codeCoverageFile = ExtractFileReference(Domain.FileReferences.CodeCoverageFile);
         }

         ICollection<IFileReference> customDownloadFiles = new List<IFileReference>();
         ICollection<IFileReference> customFiles = new List<IFileReference>();

         // A null array becomes an empty one, so the loop runs zero times and an empty list
         // reaches the factory.
         FileReferenceSerializable[] customFilesSerialized = Domain.FileReferences.CustomFiles ?? new FileReferenceSerializable[0];
         foreach (var customFile in customFilesSerialized)
         {
            customFiles.Add(ExtractFileReference(customFile));
         }

         var customDownloadFilesSerialized = Domain.FileReferences.CustomDownloadFiles ?? new FileReferenceSerializable[0];
         foreach (var customDownloadFile in customDownloadFilesSerialized)
         {
            customDownloadFiles.Add(ExtractFileReference(customDownloadFile));
         }

         ICollection<IFileReference> experimentationFiles = new List<IFileReference>();
         var experimentationFilesSerialized = Domain.FileReferences.ExperimentationFiles ?? new FileReferenceSerializable[0];
         foreach (var experimentationFile in experimentationFilesSerialized)
         {
            experimentationFiles.Add(ExtractFileReference(experimentationFile));
         }

         ICollection<IFileReference> variableDescriptions = new List<IFileReference>();
         var variableDescriptionsSerialized = Domain.FileReferences.VariableDescriptions ?? new FileReferenceSerializable[0];
         foreach (var variableDescription in variableDescriptionsSerialized)
         {
            variableDescriptions.Add(ExtractFileReference(variableDescription));
         }

         // Custom files come before custom download files here, the reverse of the order in which
         // they were extracted.
         var fileReferences = modelController.ImmutableFactory.CreateApplicationProcessFileReferences(
            downloadFileReference, symbolTableFile, debugSymbolFile, codeCoverageFile,
            customFiles, customDownloadFiles, experimentationFiles, variableDescriptions);
         applicationServices.SetFileReferences(fileReferences);
      }

      /// <summary>
      /// Stores a copy of the XML part being imported as the process's description file. The part's
      /// own URI serves as both the base and the relative path, and its file name is kept in a new
      /// temporary directory.
      /// </summary>
      private void ReadDescriptionFile()
      {
         var relativePath = PackagePart.Uri.ToString();
         var partUri = new Uri(relativePath, UriKind.Relative);
         var uri =
            PackUriHelper.ResolvePartUri(PackagePart.Uri, partUri);

         var sourcePart = OpenPackagePart(uri);

         var filePath = Uri.UnescapeDataString(relativePath);
         var fileName = Path.GetFileName(filePath);


         var destinationFilePath =
            Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);

         CopyFile(sourcePart, destinationFilePath);

         // No directory parts are recorded and no checksum is given, unlike the references built
         // by ExtractFileReference.
         var fileReference = modelController.ImmutableFactory.CreateFileReference(destinationFilePath, new string[0]);
         applicationServices.SetDescriptionFile(fileReference);
      }
   }
}
