// Stand-in for the VEOS host program: the entity and value interfaces of the VEOS data model.
using System;
using System.Collections.Generic;

namespace torneTec.Veos.Libraries.DataModel
{
    public interface ISimulationObject
    {
    }

    public interface ISimulationEntity : ISimulationObject
    {
        Guid Id { get; }
    }

    public interface INamedSimulationEntity : ISimulationEntity
    {
        string Name { get; }
        string ForeignReference { get; }
    }

    /// <summary>Entities keyed by id: the indexer gives null for an unknown id.</summary>
    public interface IEntityCollection<out T> : IEnumerable<T> where T : ISimulationEntity
    {
        T this[Guid id] { get; }
        bool Contains(Guid id);
    }

    public interface IFileSystemObject
    {
        string FileSystemIdentifier { get; }
    }

    public interface IExecutableApplication : INamedSimulationEntity, IFileSystemObject
    {
        IEntityCollection<IApplicationProcess> ApplicationProcesses { get; }
        IEntityCollection<ITargetMachine> TargetMachines { get; }
        IEnumerable<IBusCluster> BusClusters { get; }
        IEnumerable<ICommunicationPackage> CommunicationPackages { get; }
        IEnumerable<IRuntimeConfiguration> RuntimeConfigurations { get; }
        IMetaDataInfo MetaData { get; }
        Optional<ISourceContainer> SourceContainer { get; }
    }

    public interface IBusConnectedObject : INamedSimulationEntity
    {
        IEntityCollection<IBusConnector> BusConnectors { get; }
    }

    public interface IPortContainer : INamedSimulationEntity
    {
        IEnumerable<IPortGroup> PortGroups { get; }
        IEnumerable<IPort> Ports { get; }
    }

    public interface IApplicationProcess : IBusConnectedObject, IFileSystemObject, IPortContainer
    {
        ApplicationProcessKind ApplicationProcessKind { get; }
        IExperimentationConfiguration ExperimentConfiguration { get; }
        IApplicationProcessFileReferences FileReferences { get; }
        Optional<IImportOptions> ImportOptions { get; }
        bool IsReadOnly { get; }
        IProcessMetaData MetaData { get; }
        uint ModelConfigurationId { get; }
        Optional<ISourceContainer> SourceContainer { get; }
        ITargetSimulationModule TargetSimulationModule { get; }
        ITargetSoftware TargetSoftware { get; }
        string Version { get; }
    }

    public interface ITargetMachine : IBusConnectedObject, IFileSystemObject
    {
        ITargetMachineFileReferences FileReferences { get; }
        IHypervisorConnectionSettings HypervisorConnectionSettings { get; }
        bool IsReadOnly { get; }
        uint MemorySize { get; }
        IProcessMetaData MetaData { get; }
        ushort NumberOfCpuCores { get; }
        Optional<ISourceContainer> SourceContainer { get; }
        double StepSize { get; }
    }

    public interface IPortGroup : IPortContainer
    {
    }

    public interface ISignalContainer : INamedSimulationEntity
    {
        IApplicationProcess ParentProcess { get; }
        IEnumerable<ISignalGroup> SignalGroups { get; }
        IEnumerable<IInSignal> InSignals { get; }
        IEnumerable<IOutSignal> OutSignals { get; }
    }

    public interface IPort : ISignalContainer
    {
    }

    public interface ISignalGroup : ISignalContainer
    {
    }

    public interface ISignal : INamedSimulationEntity
    {
        ISignalContainer Parent { get; }
        uint AccessIndex { get; }
        SignalDataType DataType { get; }
        string Description { get; }
        string FunctionModuleId { get; }
        bool IsVectorial { get; }
        uint NumberOfElements { get; }
        string Origin { get; }
        PeriodicState PeriodicState { get; }
        double? SamplingInterval { get; }
        ApplicationPortTransmissionType TransmissionType { get; }
        string Unit { get; }
    }

    public interface IInSignal : ISignal
    {
        double[] InitialValues { get; }
        Optional<ISignalConnection> SignalConnectionReference { get; }
    }

    public interface IOutSignal : ISignal
    {
    }

    public interface IBusCluster : INamedSimulationEntity
    {
        IEnumerable<IBusChannel> Channels { get; }
        BusProtocol Protocol { get; }
    }

    public interface IBusChannel : INamedSimulationEntity
    {
        IEnumerable<IBusConnector> ConnectorReferences { get; }
    }

    public interface IBusConnector : INamedSimulationEntity
    {
        IBusConnectedObject Parent { get; }
        IBusConnectorSettings BusConnectorSettings { get; }
        uint HandleId { get; }
        IBusConnectorMetaData MetaData { get; }
        string Origin { get; }
        BusProtocol Protocol { get; }
    }

    public interface ICommunicationPackage : INamedSimulationEntity
    {
        CommunicationPackageType PackageType { get; }
        CommunicationProtocol Protocol { get; }
        IEnumerable<ISignalConnection> SignalConnections { get; }
    }

    public interface ISignalConnection : ISimulationEntity
    {
        Optional<IInSignal> InSignalReference { get; }
        Optional<IOutSignal> OutSignalReference { get; }
    }

    public interface IFileReference : ISimulationObject
    {
        string Name { get; }
        string FullName { get; }
        IEnumerable<string> PreferredRelativePath { get; }
        IChecksum Checksum { get; }
        FileType FileType { get; }
        bool Exists { get; }
    }

    public interface IChecksum
    {
        string Value { get; }
        ChecksumAlgorithm Algorithm { get; }
    }

    public interface IApplicationProcessFileReferences
    {
        IFileReference DownloadFile { get; }
        Optional<IFileReference> SymbolTableFile { get; }
        Optional<IFileReference> DebugSymbolFile { get; }
        Optional<IFileReference> CodeCoverageFile { get; }
        IEnumerable<IFileReference> CustomFiles { get; }
        IEnumerable<IFileReference> CustomDownloadFiles { get; }
        IEnumerable<IFileReference> ExperimentationFiles { get; }
        IEnumerable<IFileReference> VariableDescriptions { get; }
        Optional<IFileReference> DescriptionFile { get; }
    }

    public interface ITargetMachineFileReferences
    {
        IEnumerable<IFileReference> MachineApplicationFiles { get; }
        Optional<IFileReference> DescriptionFile { get; }
    }

    public interface IMetaDataInfo
    {
        DateTime CreationDateTimeUtc { get; }
        string Author { get; }
        string Description { get; }
    }

    public interface IProcessMetaData : IMetaDataInfo
    {
        string ExportingTool { get; }
        DateTime ModelCreationDateTimeUtc { get; }
        string SourceType { get; }
        string SourceVersion { get; }
        string[] ContentInfo { get; }
        string[] PreCompilationInfo { get; }
    }

    public interface ISourceContainer
    {
        string UriPart { get; }
        string FilePath { get; }
        DateTime TimeStamp { get; }
        string HashAlgorithmName { get; }
        string HashValue { get; }
    }

    public interface IRuntimeConfiguration
    {
        double Drift { get; }
        double Offset { get; }
        Optional<IBusConnectedObject> BusConnectedObjectReference { get; }
    }

    public interface IImportOptions
    {
        string CCompilerOptions { get; }
        string CppCompilerOptions { get; }
    }

    public interface IHypervisorConnectionSettings
    {
        ConnectionType ConnectionType { get; }
        byte[] MacRange { get; }
    }

    public interface IBusConnectorMetaData
    {
        string BusConfigurationName { get; }
        string BusConfigurationPart { get; }
        string CommunicationMatrixName { get; }
        string CommunicationMatrixContentHash { get; }
    }

    public interface IBusConnectorSettings
    {
        ulong? DefaultBaudRate { get; }
    }

    public interface ICanBusConnectorSettings : IBusConnectorSettings
    {
        CanBusOperationMode OperationMode { get; }
        ulong? DataPhaseBaudRate { get; }
    }

    public interface ILinBusConnectorSettings : IBusConnectorSettings
    {
        LinBusOperationMode OperationMode { get; }
    }

    public interface IEthBusConnectorSettings : IBusConnectorSettings
    {
        byte[] MacAddress { get; }
        bool EnableOffloadChecksumICMP { get; }
        bool EnableOffloadChecksumIPv4 { get; }
        bool EnableOffloadChecksumTCP { get; }
        bool EnableOffloadChecksumUDP { get; }
    }

    public interface IIdealizedBusConnectorSettings : IBusConnectorSettings
    {
    }

    public interface ITargetSimulationModule
    {
        string Name { get; }
        string CompilerName { get; }
        bool ModifiedAgainstInstallation { get; }
        string TargetBoard { get; }
        OsType OsType { get; }
        ITargetSimulationFileSettings TargetSimulationFileSettings { get; }
        InstructionSetArchitecture InstructionSetArchitecture { get; }
    }

    public interface ITargetSimulationFileSettings
    {
        string MapFileExtension { get; }
        string DebugFileExtension { get; }
        string CustomDownloadFileExtension { get; }
    }

    public interface ITargetSoftware
    {
        double BaseStepSize { get; }
    }

    public interface IExperimentationConfiguration
    {
        Optional<IDsDaqService> DsDaqService { get; }
        Optional<IMotionService> MotionService { get; }
        Optional<IBypassService> BypassService { get; }
        Optional<IBusAccessService> BusAccessService { get; }
        Optional<IRttService> RttService { get; }
        Optional<IXcpService> XcpService { get; }
    }

    public interface IDsDaqService
    {
        bool HasAddressInformationInTrc { get; }
    }

    public interface IMotionService
    {
    }

    public interface IBypassService
    {
        byte BypassAddressExtension { get; }
        ushort BypassServicePort { get; }
    }

    public interface IBusAccessService
    {
    }

    public interface IRttService
    {
        double RttBaseStepSize { get; }
    }

    public interface IXcpService
    {
        ushort TcpPort { get; }
        IEnumerable<IMemorySegment> MemorySegments { get; }
    }

    public interface IMemorySegment
    {
        string SegmentName { get; }
        byte ContinuousNumber { get; }
        uint StartAddress { get; }
        uint SizeInBytes { get; }
    }
}
