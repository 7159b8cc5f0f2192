// Stand-in for the VEOS host program: the services of the model controller, through which the component changes the data model.
using System;
using torneTec.Veos.Components.ModelController.Services;
using torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
using torneTec.Veos.Components.ModelController.Services.TargetMachineServices;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.ModelController.TransactionManagement
{
    public interface ITransaction : IDisposable
    {
        IPersistenceManagerServiceProvider PersistenceManagerServiceProvider { get; }

        void Commit();
    }

    public interface IPersistenceManagerServiceProvider
    {
        IExecutableApplicationServices GetExecutableApplicationServices();
        IPmApplicationProcessServices GetApplicationProcessServices(IApplicationProcess applicationProcess);
        IPmTargetMachineServices GetTargetMachineServices(ITargetMachine targetMachine);
        IPortGroupServices GetPortGroupServices(IPortGroup portGroup);
        IPortServices GetPortServices(IPort port);
        ISignalGroupServices GetSignalGroupServices(ISignalGroup signalGroup);
        IInSignalServices GetInSignalServices(IInSignal inSignal);
        IOutSignalServices GetOutSignalServices(IOutSignal outSignal);
        IBusClusterServices GetBusClusterServices(IBusCluster busCluster);
        IBusChannelServices GetBusChannelServices(IBusChannel busChannel);
        IBusConnectorServices GetBusConnectorServices(IBusConnector busConnector);
        IBusConnectorChannelServices GetBusConnectorChannelServices(IBusConnector busConnector, IBusChannel busChannel);
        IPmCommunicationPackageServices GetCommunicationPackageServices(ICommunicationPackage communicationPackage);
    }
}

namespace torneTec.Veos.Components.ModelController.Services.BaseServices
{
    public interface IFileSystemObjectServices
    {
        void SetFileSystemIdentifier(string fileSystemIdentifier);
    }
}

namespace torneTec.Veos.Components.ModelController.Services
{
    using torneTec.Veos.Components.ModelController.Services.BaseServices;

    public interface IExecutableApplicationServices : IFileSystemObjectServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetMetaData(IMetaDataInfo metaData);
        void SetSourceContainer(ISourceContainer sourceContainer);
        void AddApplicationProcess(IApplicationProcess applicationProcess);
        void AddTargetMachine(ITargetMachine targetMachine);
        void AddBusCluster(IBusCluster busCluster);
        void AddCommunicationPackage(ICommunicationPackage communicationPackage);
        void SetRuntimeConfiguration(IApplicationProcess applicationProcess, IRuntimeConfiguration runtimeConfiguration);
        void SetRuntimeConfiguration(ITargetMachine targetMachine, IRuntimeConfiguration runtimeConfiguration);
    }
}

namespace torneTec.Veos.Components.ModelController.Services.ApplicationProcessServices
{
    using torneTec.Veos.Components.ModelController.Services.BaseServices;

    public interface IPortContainerServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void AddPort(IPort port);
        void AddPortGroup(IPortGroup portGroup);
    }

    public interface IPmApplicationProcessServices : IPortContainerServices, IFileSystemObjectServices
    {
        void SetApplicationProcessKind(ApplicationProcessKind kind);
        void SetIsReadOnly(bool isReadOnly);
        void SetVersion(string version);
        void SetModelConfigurationId(uint modelConfigurationId);
        void SetMetaData(IProcessMetaData metaData);
        void SetSourceContainer(ISourceContainer sourceContainer);
        void SetImportOptions(IImportOptions importOptions);
        void SetExperimentationConfiguration(IExperimentationConfiguration configuration);
        void SetTargetSimulationModule(ITargetSimulationModule targetSimulationModule);
        void SetTargetSoftware(ITargetSoftware targetSoftware);
        void SetFileReferences(IApplicationProcessFileReferences fileReferences);
        void SetDescriptionFile(IFileReference descriptionFile);
        void AddBusConnector(IBusConnector busConnector);
    }

    public interface IPortGroupServices : IPortContainerServices
    {
    }

    public interface ISignalContainerServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void AddInSignal(IInSignal inSignal);
        void AddOutSignal(IOutSignal outSignal);
        void AddSignalGroup(ISignalGroup signalGroup);
    }

    public interface IPortServices : ISignalContainerServices
    {
    }

    public interface ISignalGroupServices : ISignalContainerServices
    {
    }

    public interface ISignalServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetAccessIndex(uint accessIndex);
        void SetDataType(SignalDataType dataType);
        void SetDescription(string description);
        void SetFunctionModuleId(string functionModuleId);
        void SetIsVectorial(bool isVectorial);
        void SetNumberOfElements(uint numberOfElements);
        void SetOrigin(string origin);
        void SetPeriodicState(PeriodicState periodicState);
        void SetSamplingInterval(double samplingInterval);
        void ResetSamplingInterval();
        void SetTransmissionType(ApplicationPortTransmissionType transmissionType);
        void SetUnit(string unit);
    }

    public interface IInSignalServices : ISignalServices
    {
        void SetInitialValues(double[] initialValues);
    }

    public interface IOutSignalServices : ISignalServices
    {
    }
}

namespace torneTec.Veos.Components.ModelController.Services.TargetMachineServices
{
    using torneTec.Veos.Components.ModelController.Services.BaseServices;

    public interface IPmTargetMachineServices : IFileSystemObjectServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetIsReadOnly(bool isReadOnly);
        void SetMemorySize(uint memorySize);
        void SetNumberOfCpuCores(ushort numberOfCpuCores);
        void SetStepSize(double stepSize);
        void SetMetaData(IProcessMetaData metaData);
        void SetSourceContainer(ISourceContainer sourceContainer);
        void SetHypervisorConnectionSettings(IHypervisorConnectionSettings settings);
        void SetTargetMachineFileReferences(ITargetMachineFileReferences fileReferences);
        void SetDescriptionFile(IFileReference descriptionFile);
        void AddBusConnector(IBusConnector busConnector);
    }
}

namespace torneTec.Veos.Components.ModelController.Services.BusServices
{
    public interface IBusClusterServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetBusProtocol(BusProtocol busProtocol);
        void AddBusChannel(IBusChannel busChannel);
    }

    public interface IBusChannelServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetBusProtocol(BusProtocol busProtocol);
    }

    public interface IBusConnectorServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetBusProtocol(BusProtocol busProtocol);
        void SetBusConnectorSettings(IBusConnectorSettings settings);
        void SetHandleId(uint handleId);
        void SetMetaData(IBusConnectorMetaData metaData);
        void SetOrigin(string origin);
    }

    /// <summary>Connects one bus connector to one bus channel.</summary>
    public interface IBusConnectorChannelServices
    {
        void Connect();
    }
}

namespace torneTec.Veos.Components.ModelController.Services.CommunicationServices
{
    public interface IPmCommunicationPackageServices
    {
        void SetName(string name);
        void SetForeignReference(string foreignReference);
        void SetPackageType(CommunicationPackageType packageType);
        void SetProtocol(CommunicationProtocol protocol);
        void AddSignalConnection(Guid id, IOutSignal outSignal, IInSignal inSignal);
    }
}
