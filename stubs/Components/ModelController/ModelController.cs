// Stand-in for the VEOS host program: the model controller, which creates the data model's entities and values and hands out transactions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Veos.Components.ModelController.Factories;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.FileVerification;

namespace torneTec.Veos.Components
{
    public interface IModelController
    {
        IEntityFactory EntityFactory { get; }
        IImmutableFactory ImmutableFactory { get; }
        IServiceFactory ServiceFactory { get; }
    }
}

namespace torneTec.Veos.Components.ModelController
{
    /// <summary>The part that provides <see cref="IModelController"/>.</summary>
    public sealed class ModelControllerPart : IModelController
    {
        public IEntityFactory EntityFactory { get; } = new EntityFactory();
        public IImmutableFactory ImmutableFactory { get; } = new ImmutableFactory();
        public IServiceFactory ServiceFactory { get; } = new ServiceFactory();
    }
}

namespace torneTec.Veos.Components.ModelController.Extensions
{
    public static class ApplicationProcessExtensions
    {
        public static IEnumerable<IInSignal> GetInSignalsRecursively(this IApplicationProcess process) => Signals(process).OfType<IInSignal>();

        public static IEnumerable<IOutSignal> GetOutSignalsRecursively(this IApplicationProcess process) => Signals(process).OfType<IOutSignal>();

        private static IEnumerable<ISignal> Signals(IPortContainer container) =>
            container.PortGroups.SelectMany(Signals).Concat(container.Ports.SelectMany(Signals));

        private static IEnumerable<ISignal> Signals(ISignalContainer container) =>
            container.SignalGroups.SelectMany(Signals).Concat(container.InSignals).Concat<ISignal>(container.OutSignals);
    }
}

namespace torneTec.Veos.Components.ModelController.Factories
{
    public interface IEntityFactory
    {
        IExecutableApplication CreateExecutableApplication(Guid id);
        void DestroyExecutableApplication(IExecutableApplication application);
        IApplicationProcess CreateApplicationProcess(Guid id);
        ITargetMachine CreateTargetMachine(Guid id);
        IBusCluster CreateBusCluster(Guid id);
        IBusChannel CreateBusChannel(Guid id);
        IBusConnector CreateBusConnector(Guid id);
        ICommunicationPackage CreateCommunicationPackage(Guid id);
        IPort CreatePort(Guid id);
        IPortGroup CreatePortGroup(Guid id);
        ISignalGroup CreateSignalGroup(Guid id);
        IInSignal CreateInSignal(Guid id);
        IOutSignal CreateOutSignal(Guid id);
    }

    public interface IImmutableFactory
    {
        IMetaDataInfo CreateMetaDataInfo(DateTime creationDateTimeUtc, string author, string description);
        IProcessMetaData CreateProcessMetaData(DateTime creationDateTimeUtc, string author, string description, string exportingTool, DateTime modelCreationDateTimeUtc, string sourceType, string sourceVersion, string[] contentInfo, string[] preCompilationInfo);
        ISourceContainer CreateSourceContainer(string uriPart, string filePath, DateTime timeStamp, string hashAlgorithmName, string hashValue);
        IRuntimeConfiguration CreateRuntimeConfiguration(double drift, double offset);
        IImportOptions CreateImportOptions(string cCompilerOptions, string cppCompilerOptions);
        IHypervisorConnectionSettings CreateHypervisorConnectionSettings(ConnectionType connectionType, byte[] macRange);
        IBusConnectorMetaData CreateBusConnectorMetaData(string busConfigurationName, string busConfigurationPart, string communicationMatrixName, string communicationMatrixContentHash);
        ICanBusConnectorSettings CreateCanBusConnectorSettings(CanBusOperationMode operationMode, ulong? dataPhaseBaudRate, ulong? defaultBaudRate);
        ILinBusConnectorSettings CreateLinBusConnectorSettings(LinBusOperationMode operationMode, ulong? defaultBaudRate);
        IEthBusConnectorSettings CreateEthBusConnectorSettings(byte[] macAddress, bool enableOffloadChecksumICMP, bool enableOffloadChecksumIPv4, bool enableOffloadChecksumTCP, bool enableOffloadChecksumUDP, ulong? defaultBaudRate);
        IIdealizedBusConnectorSettings CreateIdealizedBusConnectorSettings(ulong? defaultBaudRate);
        IFileReference CreateFileReference(string fullName, string[] preferredRelativePath);
        IFileReference CreateFileReference(string fullName, string[] preferredRelativePath, string checksumValue, ChecksumAlgorithm checksumAlgorithm);
        ITargetMachineFileReferences CreateTargetMachineFileReferences(ICollection<IFileReference> machineApplicationFiles);
        IApplicationProcessFileReferences CreateApplicationProcessFileReferences(IFileReference downloadFile, IFileReference symbolTableFile, IFileReference debugSymbolFile, IFileReference codeCoverageFile, ICollection<IFileReference> customFiles, ICollection<IFileReference> customDownloadFiles, ICollection<IFileReference> experimentationFiles, ICollection<IFileReference> variableDescriptions);
        ITargetSimulationFileSettings CreateTargetSimulationFileSettings(string mapFileExtension, string debugFileExtension, string customDownloadFileExtension);
        ITargetSimulationModule CreateTargetSimulationModule(string name, string compilerName, bool modifiedAgainstInstallation, string targetBoard, OsType osType, ITargetSimulationFileSettings fileSettings, InstructionSetArchitecture instructionSetArchitecture);
        ITargetSoftware CreateTargetSoftware(double baseStepSize);
        IExperimentationConfiguration CreateExperimentationConfiguration(IDsDaqService dsDaqService, IMotionService motionService, IBypassService bypassService, IBusAccessService busAccessService, IRttService rttService, IXcpService xcpService);
        IDsDaqService CreateDsDaqService(bool hasAddressInformationInTrc);
        IMotionService CreateMotionService();
        IBypassService CreateBypassService(byte bypassAddressExtension, ushort bypassServicePort);
        IBusAccessService CreateBusAccessService();
        IRttService CreateRttService(double rttBaseStepSize);
        IXcpService CreateXcpService(ushort tcpPort, ICollection<IMemorySegment> memorySegments);
        IMemorySegment CreateMemorySegment(string segmentName, byte continuousNumber, uint startAddress, uint sizeInBytes);
    }

    public interface IServiceFactory
    {
        /// <summary>Opens a transaction on <paramref name="application"/>; its services change the model at once.</summary>
        ITransaction GetTransaction(IExecutableApplication application, bool isUndoable, string description, bool isSilent);
    }

    internal sealed class EntityFactory : IEntityFactory
    {
        public IExecutableApplication CreateExecutableApplication(Guid id) =>
            new ExecutableApplication(id) { MetaData = new MetaDataInfo(DateTime.UtcNow, Environment.UserName, string.Empty) };

        /// <summary>Empties the application and deletes the host's copies of its files.</summary>
        public void DestroyExecutableApplication(IExecutableApplication application)
        {
            var app = (ExecutableApplication)application;
            lock (app)
            {
                var processFiles = app.ApplicationProcesses.Select(p => p.FileReferences).OfType<ApplicationProcessFileReferences>().SelectMany(f => f.All);
                var machineFiles = app.TargetMachines.Select(m => m.FileReferences).OfType<TargetMachineFileReferences>().SelectMany(f => f.All);
                foreach (var folder in processFiles.Concat(machineFiles).OfType<FileReference>().Select(f => Path.GetDirectoryName(f.FullName)).Distinct().Where(Directory.Exists))
                {
                    Directory.Delete(folder, true);
                }
                app.Children.Clear();
                app.RuntimeConfigurationList.Clear();
            }
        }

        public IApplicationProcess CreateApplicationProcess(Guid id) => new ApplicationProcess(id);
        public ITargetMachine CreateTargetMachine(Guid id) => new TargetMachine(id);
        public IBusCluster CreateBusCluster(Guid id) => new BusCluster(id);
        public IBusChannel CreateBusChannel(Guid id) => new BusChannel(id);
        public IBusConnector CreateBusConnector(Guid id) => new BusConnector(id);
        public ICommunicationPackage CreateCommunicationPackage(Guid id) => new CommunicationPackage(id);
        public IPort CreatePort(Guid id) => new Port(id);
        public IPortGroup CreatePortGroup(Guid id) => new PortGroup(id);
        public ISignalGroup CreateSignalGroup(Guid id) => new SignalGroup(id);
        public IInSignal CreateInSignal(Guid id) => new InSignal(id);
        public IOutSignal CreateOutSignal(Guid id) => new OutSignal(id);
    }

    internal sealed class ImmutableFactory : IImmutableFactory
    {
        public IMetaDataInfo CreateMetaDataInfo(DateTime creationDateTimeUtc, string author, string description) =>
            new MetaDataInfo(creationDateTimeUtc, author, description);

        public IProcessMetaData CreateProcessMetaData(DateTime creationDateTimeUtc, string author, string description, string exportingTool, DateTime modelCreationDateTimeUtc, string sourceType, string sourceVersion, string[] contentInfo, string[] preCompilationInfo) =>
            new ProcessMetaData(creationDateTimeUtc, author, description, exportingTool, modelCreationDateTimeUtc, sourceType, sourceVersion, contentInfo, preCompilationInfo);

        public ISourceContainer CreateSourceContainer(string uriPart, string filePath, DateTime timeStamp, string hashAlgorithmName, string hashValue) =>
            new SourceContainer(uriPart, filePath, timeStamp, hashAlgorithmName, hashValue);

        public IRuntimeConfiguration CreateRuntimeConfiguration(double drift, double offset) => new RuntimeConfiguration(drift, offset);

        public IImportOptions CreateImportOptions(string cCompilerOptions, string cppCompilerOptions) => new ImportOptions(cCompilerOptions, cppCompilerOptions);

        public IHypervisorConnectionSettings CreateHypervisorConnectionSettings(ConnectionType connectionType, byte[] macRange) =>
            new HypervisorConnectionSettings(connectionType, macRange);

        public IBusConnectorMetaData CreateBusConnectorMetaData(string busConfigurationName, string busConfigurationPart, string communicationMatrixName, string communicationMatrixContentHash) =>
            new BusConnectorMetaData(busConfigurationName, busConfigurationPart, communicationMatrixName, communicationMatrixContentHash);

        public ICanBusConnectorSettings CreateCanBusConnectorSettings(CanBusOperationMode operationMode, ulong? dataPhaseBaudRate, ulong? defaultBaudRate) =>
            new CanBusConnectorSettings(operationMode, dataPhaseBaudRate, defaultBaudRate);

        public ILinBusConnectorSettings CreateLinBusConnectorSettings(LinBusOperationMode operationMode, ulong? defaultBaudRate) =>
            new LinBusConnectorSettings(operationMode, defaultBaudRate);

        public IEthBusConnectorSettings CreateEthBusConnectorSettings(byte[] macAddress, bool enableOffloadChecksumICMP, bool enableOffloadChecksumIPv4, bool enableOffloadChecksumTCP, bool enableOffloadChecksumUDP, ulong? defaultBaudRate) =>
            new EthBusConnectorSettings(macAddress, enableOffloadChecksumICMP, enableOffloadChecksumIPv4, enableOffloadChecksumTCP, enableOffloadChecksumUDP, defaultBaudRate);

        public IIdealizedBusConnectorSettings CreateIdealizedBusConnectorSettings(ulong? defaultBaudRate) => new IdealizedBusConnectorSettings(defaultBaudRate);

        /// <summary>Refers to a copy of the file in a folder of the host's, with its SHA-512 checksum (lowercase hex).</summary>
        public IFileReference CreateFileReference(string fullName, string[] preferredRelativePath) =>
            CreateFileReference(fullName, preferredRelativePath, FileVerificationService.ComputeHash(fullName), ChecksumAlgorithm.SHA512);

        /// <summary>Refers to a copy of the file in a folder of the host's (the original may be deleted later), with the given checksum.</summary>
        public IFileReference CreateFileReference(string fullName, string[] preferredRelativePath, string checksumValue, ChecksumAlgorithm checksumAlgorithm)
        {
            var copy = Path.Combine(Path.GetTempPath(), "VeosHost", Guid.NewGuid().ToString(), Path.GetFileName(fullName));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(fullName, copy);
            return new FileReference(copy, preferredRelativePath ?? new string[0], new Checksum(checksumValue, checksumAlgorithm));
        }

        public ITargetMachineFileReferences CreateTargetMachineFileReferences(ICollection<IFileReference> machineApplicationFiles) =>
            new TargetMachineFileReferences(machineApplicationFiles.ToArray());

        public IApplicationProcessFileReferences CreateApplicationProcessFileReferences(IFileReference downloadFile, IFileReference symbolTableFile, IFileReference debugSymbolFile, IFileReference codeCoverageFile, ICollection<IFileReference> customFiles, ICollection<IFileReference> customDownloadFiles, ICollection<IFileReference> experimentationFiles, ICollection<IFileReference> variableDescriptions) =>
            new ApplicationProcessFileReferences(downloadFile, new(symbolTableFile), new(debugSymbolFile), new(codeCoverageFile), customFiles.ToArray(), customDownloadFiles.ToArray(), experimentationFiles.ToArray(), variableDescriptions.ToArray());

        public ITargetSimulationFileSettings CreateTargetSimulationFileSettings(string mapFileExtension, string debugFileExtension, string customDownloadFileExtension) =>
            new TargetSimulationFileSettings(mapFileExtension, debugFileExtension, customDownloadFileExtension);

        public ITargetSimulationModule CreateTargetSimulationModule(string name, string compilerName, bool modifiedAgainstInstallation, string targetBoard, OsType osType, ITargetSimulationFileSettings fileSettings, InstructionSetArchitecture instructionSetArchitecture) =>
            new TargetSimulationModule(name, compilerName, modifiedAgainstInstallation, targetBoard, osType, fileSettings, instructionSetArchitecture);

        public ITargetSoftware CreateTargetSoftware(double baseStepSize) => new TargetSoftware(baseStepSize);

        public IExperimentationConfiguration CreateExperimentationConfiguration(IDsDaqService dsDaqService, IMotionService motionService, IBypassService bypassService, IBusAccessService busAccessService, IRttService rttService, IXcpService xcpService) =>
            new ExperimentationConfiguration(new(dsDaqService), new(motionService), new(bypassService), new(busAccessService), new(rttService), new(xcpService));

        public IDsDaqService CreateDsDaqService(bool hasAddressInformationInTrc) => new DsDaqService(hasAddressInformationInTrc);
        public IMotionService CreateMotionService() => new MotionService();
        public IBypassService CreateBypassService(byte bypassAddressExtension, ushort bypassServicePort) => new BypassService(bypassAddressExtension, bypassServicePort);
        public IBusAccessService CreateBusAccessService() => new BusAccessService();
        public IRttService CreateRttService(double rttBaseStepSize) => new RttService(rttBaseStepSize);
        public IXcpService CreateXcpService(ushort tcpPort, ICollection<IMemorySegment> memorySegments) => new XcpService(tcpPort, memorySegments.ToArray());

        public IMemorySegment CreateMemorySegment(string segmentName, byte continuousNumber, uint startAddress, uint sizeInBytes) =>
            new MemorySegment(segmentName, continuousNumber, startAddress, sizeInBytes);
    }

    internal sealed class ServiceFactory : IServiceFactory
    {
        public ITransaction GetTransaction(IExecutableApplication application, bool isUndoable, string description, bool isSilent) =>
            new Transaction((ExecutableApplication)application);
    }
}
