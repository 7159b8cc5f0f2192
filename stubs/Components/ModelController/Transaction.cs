// Stand-in for the VEOS host program: the model controller's transaction and the services it hands out.
using System;
using torneTec.Veos.Components.ModelController.Services;
using torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
using torneTec.Veos.Components.ModelController.Services.BaseServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
using torneTec.Veos.Components.ModelController.Services.TargetMachineServices;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.ModelController.TransactionManagement
{
    /// <summary>
    /// A transaction on one application. Its services change the model at once (there is no undo), each change under
    /// the application's lock, so that the parallel import steps can share the transaction.
    /// </summary>
    internal sealed class Transaction : ITransaction, IPersistenceManagerServiceProvider
    {
        private readonly ExecutableApplication application;

        public Transaction(ExecutableApplication application)
        {
            this.application = application;
        }

        public IPersistenceManagerServiceProvider PersistenceManagerServiceProvider => this;

        public void Commit()
        {
        }

        public void Dispose()
        {
        }

        public IExecutableApplicationServices GetExecutableApplicationServices() => new ExecutableApplicationServices(application, application);
        public IPmApplicationProcessServices GetApplicationProcessServices(IApplicationProcess applicationProcess) => new ApplicationProcessServices((ApplicationProcess)applicationProcess, application);
        public IPmTargetMachineServices GetTargetMachineServices(ITargetMachine targetMachine) => new TargetMachineServices((TargetMachine)targetMachine, application);
        public IPortGroupServices GetPortGroupServices(IPortGroup portGroup) => new PortGroupServices((PortGroup)portGroup, application);
        public IPortServices GetPortServices(IPort port) => new SignalContainerServices((SignalContainer)port, application);
        public ISignalGroupServices GetSignalGroupServices(ISignalGroup signalGroup) => new SignalContainerServices((SignalContainer)signalGroup, application);
        public IInSignalServices GetInSignalServices(IInSignal inSignal) => new SignalServices((Signal)inSignal, application);
        public IOutSignalServices GetOutSignalServices(IOutSignal outSignal) => new SignalServices((Signal)outSignal, application);
        public IBusClusterServices GetBusClusterServices(IBusCluster busCluster) => new BusClusterServices((BusCluster)busCluster, application);
        public IBusChannelServices GetBusChannelServices(IBusChannel busChannel) => new BusChannelServices((BusChannel)busChannel, application);
        public IBusConnectorServices GetBusConnectorServices(IBusConnector busConnector) => new BusConnectorServices((BusConnector)busConnector, application);

        public IBusConnectorChannelServices GetBusConnectorChannelServices(IBusConnector busConnector, IBusChannel busChannel) =>
            new BusChannelServices((BusChannel)busChannel, application) { Connector = busConnector };

        public IPmCommunicationPackageServices GetCommunicationPackageServices(ICommunicationPackage communicationPackage) =>
            new CommunicationPackageServices((CommunicationPackage)communicationPackage, application);
    }

    /// <summary>The services of one entity: each change runs under the lock of the entity's application.</summary>
    internal abstract class EntityServices<T> where T : Entity
    {
        private readonly object applicationLock;

        protected EntityServices(T target, object applicationLock)
        {
            Target = target;
            this.applicationLock = applicationLock;
        }

        protected T Target { get; }

        public void SetName(string name) => Change(t => t.Name = name);

        public void SetForeignReference(string foreignReference) => Change(t => t.ForeignReference = foreignReference);

        protected void Change(Action<T> change)
        {
            lock (applicationLock)
            {
                change(Target);
            }
        }

        protected void Add(object child) => Change(t => t.Add((Entity)child));
    }

    internal abstract class FileSystemEntityServices<T> : EntityServices<T>, IFileSystemObjectServices where T : FileSystemEntity
    {
        protected FileSystemEntityServices(T target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetFileSystemIdentifier(string fileSystemIdentifier) => Change(t => t.FileSystemIdentifier = fileSystemIdentifier);

        public void SetSourceContainer(ISourceContainer sourceContainer) => Change(t => t.SourceContainer = new(sourceContainer));
    }

    internal abstract class BusConnectedObjectServices<T> : FileSystemEntityServices<T> where T : BusConnectedObject
    {
        protected BusConnectedObjectServices(T target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetIsReadOnly(bool isReadOnly) => Change(t => t.IsReadOnly = isReadOnly);

        public void SetMetaData(IProcessMetaData metaData) => Change(t => t.MetaData = metaData);

        public void AddBusConnector(IBusConnector busConnector) => Add(busConnector);
    }

    internal sealed class ExecutableApplicationServices : FileSystemEntityServices<ExecutableApplication>, IExecutableApplicationServices
    {
        public ExecutableApplicationServices(ExecutableApplication target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetMetaData(IMetaDataInfo metaData) => Change(t => t.MetaData = metaData);
        public void AddApplicationProcess(IApplicationProcess applicationProcess) => Add(applicationProcess);
        public void AddTargetMachine(ITargetMachine targetMachine) => Add(targetMachine);
        public void AddBusCluster(IBusCluster busCluster) => Add(busCluster);
        public void AddCommunicationPackage(ICommunicationPackage communicationPackage) => Add(communicationPackage);
        public void SetRuntimeConfiguration(IApplicationProcess applicationProcess, IRuntimeConfiguration runtimeConfiguration) => SetRuntimeConfiguration((IBusConnectedObject)applicationProcess, runtimeConfiguration);
        public void SetRuntimeConfiguration(ITargetMachine targetMachine, IRuntimeConfiguration runtimeConfiguration) => SetRuntimeConfiguration((IBusConnectedObject)targetMachine, runtimeConfiguration);

        /// <summary>Keeps one runtime configuration per bus-connected object.</summary>
        private void SetRuntimeConfiguration(IBusConnectedObject busConnectedObject, IRuntimeConfiguration runtimeConfiguration) => Change(t =>
        {
            t.RuntimeConfigurationList.RemoveAll(c => c.BusConnectedObjectReference.Value == busConnectedObject);
            t.RuntimeConfigurationList.Add((RuntimeConfiguration)runtimeConfiguration with { BusConnectedObjectReference = new(busConnectedObject) });
        });
    }

    internal sealed class ApplicationProcessServices : BusConnectedObjectServices<ApplicationProcess>, IPmApplicationProcessServices
    {
        public ApplicationProcessServices(ApplicationProcess target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void AddPort(IPort port) => Add(port);
        public void AddPortGroup(IPortGroup portGroup) => Add(portGroup);
        public void SetApplicationProcessKind(ApplicationProcessKind kind) => Change(t => t.ApplicationProcessKind = kind);
        public void SetVersion(string version) => Change(t => t.Version = version);
        public void SetModelConfigurationId(uint modelConfigurationId) => Change(t => t.ModelConfigurationId = modelConfigurationId);
        public void SetImportOptions(IImportOptions importOptions) => Change(t => t.ImportOptions = new(importOptions));
        public void SetExperimentationConfiguration(IExperimentationConfiguration configuration) => Change(t => t.ExperimentConfiguration = configuration);
        public void SetTargetSimulationModule(ITargetSimulationModule targetSimulationModule) => Change(t => t.TargetSimulationModule = targetSimulationModule);
        public void SetTargetSoftware(ITargetSoftware targetSoftware) => Change(t => t.TargetSoftware = targetSoftware);
        public void SetFileReferences(IApplicationProcessFileReferences fileReferences) => Change(t => t.FileReferences = fileReferences);

        public void SetDescriptionFile(IFileReference descriptionFile) =>
            Change(t => t.FileReferences = (ApplicationProcessFileReferences)t.FileReferences with { DescriptionFile = new(descriptionFile) });
    }

    internal sealed class TargetMachineServices : BusConnectedObjectServices<TargetMachine>, IPmTargetMachineServices
    {
        public TargetMachineServices(TargetMachine target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetMemorySize(uint memorySize) => Change(t => t.MemorySize = memorySize);
        public void SetNumberOfCpuCores(ushort numberOfCpuCores) => Change(t => t.NumberOfCpuCores = numberOfCpuCores);
        public void SetStepSize(double stepSize) => Change(t => t.StepSize = stepSize);
        public void SetHypervisorConnectionSettings(IHypervisorConnectionSettings settings) => Change(t => t.HypervisorConnectionSettings = settings);
        public void SetTargetMachineFileReferences(ITargetMachineFileReferences fileReferences) => Change(t => t.FileReferences = fileReferences);

        public void SetDescriptionFile(IFileReference descriptionFile) =>
            Change(t => t.FileReferences = (TargetMachineFileReferences)t.FileReferences with { DescriptionFile = new(descriptionFile) });
    }

    internal sealed class PortGroupServices : EntityServices<PortGroup>, IPortGroupServices
    {
        public PortGroupServices(PortGroup target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void AddPort(IPort port) => Add(port);
        public void AddPortGroup(IPortGroup portGroup) => Add(portGroup);
    }

    internal sealed class SignalContainerServices : EntityServices<SignalContainer>, IPortServices, ISignalGroupServices
    {
        public SignalContainerServices(SignalContainer target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void AddInSignal(IInSignal inSignal) => Add(inSignal);
        public void AddOutSignal(IOutSignal outSignal) => Add(outSignal);
        public void AddSignalGroup(ISignalGroup signalGroup) => Add(signalGroup);
    }

    internal sealed class SignalServices : EntityServices<Signal>, IInSignalServices, IOutSignalServices
    {
        public SignalServices(Signal target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetAccessIndex(uint accessIndex) => Change(t => t.AccessIndex = accessIndex);
        public void SetDataType(SignalDataType dataType) => Change(t => t.DataType = dataType);
        public void SetDescription(string description) => Change(t => t.Description = description);
        public void SetFunctionModuleId(string functionModuleId) => Change(t => t.FunctionModuleId = functionModuleId);
        public void SetIsVectorial(bool isVectorial) => Change(t => t.IsVectorial = isVectorial);
        public void SetNumberOfElements(uint numberOfElements) => Change(t => t.NumberOfElements = numberOfElements);
        public void SetOrigin(string origin) => Change(t => t.Origin = origin);
        public void SetPeriodicState(PeriodicState periodicState) => Change(t => t.PeriodicState = periodicState);
        public void SetSamplingInterval(double samplingInterval) => Change(t => t.SamplingInterval = samplingInterval);
        public void ResetSamplingInterval() => Change(t => t.SamplingInterval = null);
        public void SetTransmissionType(ApplicationPortTransmissionType transmissionType) => Change(t => t.TransmissionType = transmissionType);
        public void SetUnit(string unit) => Change(t => t.Unit = unit);
        public void SetInitialValues(double[] initialValues) => Change(t => ((InSignal)t).InitialValues = initialValues);
    }

    internal sealed class BusClusterServices : EntityServices<BusCluster>, IBusClusterServices
    {
        public BusClusterServices(BusCluster target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetBusProtocol(BusProtocol busProtocol) => Change(t => t.Protocol = busProtocol);
        public void AddBusChannel(IBusChannel busChannel) => Add(busChannel);
    }

    internal sealed class BusChannelServices : EntityServices<BusChannel>, IBusChannelServices, IBusConnectorChannelServices
    {
        public BusChannelServices(BusChannel target, object applicationLock) : base(target, applicationLock)
        {
        }

        public IBusConnector Connector { get; init; }

        public void SetBusProtocol(BusProtocol busProtocol) => Change(t => t.Protocol = busProtocol);

        public void Connect() => Change(t => t.Connectors.Add(Connector));
    }

    internal sealed class BusConnectorServices : EntityServices<BusConnector>, IBusConnectorServices
    {
        public BusConnectorServices(BusConnector target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetBusProtocol(BusProtocol busProtocol) => Change(t => t.Protocol = busProtocol);
        public void SetBusConnectorSettings(IBusConnectorSettings settings) => Change(t => t.BusConnectorSettings = settings);
        public void SetHandleId(uint handleId) => Change(t => t.HandleId = handleId);
        public void SetMetaData(IBusConnectorMetaData metaData) => Change(t => t.MetaData = metaData);
        public void SetOrigin(string origin) => Change(t => t.Origin = origin);
    }

    internal sealed class CommunicationPackageServices : EntityServices<CommunicationPackage>, IPmCommunicationPackageServices
    {
        public CommunicationPackageServices(CommunicationPackage target, object applicationLock) : base(target, applicationLock)
        {
        }

        public void SetPackageType(CommunicationPackageType packageType) => Change(t => t.PackageType = packageType);
        public void SetProtocol(CommunicationProtocol protocol) => Change(t => t.Protocol = protocol);

        /// <summary>Adds the connection to the package and makes it the in-signal's connection.</summary>
        public void AddSignalConnection(Guid id, IOutSignal outSignal, IInSignal inSignal) => Change(t =>
        {
            var connection = new SignalConnection(id, outSignal, inSignal);
            t.Add(connection);
            ((InSignal)inSignal).SignalConnectionReference = new(connection);
        });
    }
}
