// Stand-in for the VEOS host program: the value objects of the VEOS data model.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace torneTec.Veos.Libraries.DataModel
{
    /// <summary>A value that may be absent (a null reference means absent).</summary>
    public readonly struct Optional<T> where T : class
    {
        public Optional(T value)
        {
            Value = value;
        }

        public bool HasValue => Value != null;

        public T Value { get; }
    }

    internal sealed record FileReference(string FullName, IEnumerable<string> PreferredRelativePath, IChecksum Checksum) : IFileReference
    {
        private static readonly Dictionary<string, FileType> Extensions = new Dictionary<string, FileType>(StringComparer.OrdinalIgnoreCase)
        {
            { ".a2l", FileType.Asap2 }, { ".trc", FileType.Trace }, { ".trz", FileType.VeosTrace }, { ".mat", FileType.DsTraceMat }
        };

        public string Name => Path.GetFileName(FullName);

        public bool Exists => File.Exists(FullName);

        /// <summary>Taken from the extension: an alias above, else the member of that name (".mis", ".sdf_file_reference", ".V6"), else Other.</summary>
        public FileType FileType
        {
            get
            {
                var extension = Path.GetExtension(FullName);
                if (Extensions.TryGetValue(extension, out var type))
                {
                    return type;
                }
                return Enum.TryParse(extension.TrimStart('.'), true, out type) && Enum.IsDefined(type) ? type : FileType.Other;
            }
        }
    }

    internal sealed record Checksum(string Value, ChecksumAlgorithm Algorithm) : IChecksum;

    internal sealed record ApplicationProcessFileReferences(
        IFileReference DownloadFile,
        Optional<IFileReference> SymbolTableFile,
        Optional<IFileReference> DebugSymbolFile,
        Optional<IFileReference> CodeCoverageFile,
        IEnumerable<IFileReference> CustomFiles,
        IEnumerable<IFileReference> CustomDownloadFiles,
        IEnumerable<IFileReference> ExperimentationFiles,
        IEnumerable<IFileReference> VariableDescriptions,
        Optional<IFileReference> DescriptionFile = default) : IApplicationProcessFileReferences
    {
        public IEnumerable<IFileReference> All => new[] { DownloadFile, SymbolTableFile.Value, DebugSymbolFile.Value, CodeCoverageFile.Value, DescriptionFile.Value }
            .Concat(CustomFiles).Concat(CustomDownloadFiles).Concat(ExperimentationFiles).Concat(VariableDescriptions);
    }

    internal sealed record TargetMachineFileReferences(IEnumerable<IFileReference> MachineApplicationFiles, Optional<IFileReference> DescriptionFile = default) : ITargetMachineFileReferences
    {
        public IEnumerable<IFileReference> All => MachineApplicationFiles.Append(DescriptionFile.Value);
    }

    internal sealed record MetaDataInfo(DateTime CreationDateTimeUtc, string Author, string Description) : IMetaDataInfo;

    internal sealed record ProcessMetaData(
        DateTime CreationDateTimeUtc,
        string Author,
        string Description,
        string ExportingTool,
        DateTime ModelCreationDateTimeUtc,
        string SourceType,
        string SourceVersion,
        string[] ContentInfo,
        string[] PreCompilationInfo) : IProcessMetaData;

    internal sealed record SourceContainer(string UriPart, string FilePath, DateTime TimeStamp, string HashAlgorithmName, string HashValue) : ISourceContainer;

    internal sealed record RuntimeConfiguration(double Drift, double Offset, Optional<IBusConnectedObject> BusConnectedObjectReference = default) : IRuntimeConfiguration;

    internal sealed record ImportOptions(string CCompilerOptions, string CppCompilerOptions) : IImportOptions;

    internal sealed record HypervisorConnectionSettings(ConnectionType ConnectionType, byte[] MacRange) : IHypervisorConnectionSettings;

    internal sealed record BusConnectorMetaData(string BusConfigurationName, string BusConfigurationPart, string CommunicationMatrixName, string CommunicationMatrixContentHash) : IBusConnectorMetaData;

    internal sealed record CanBusConnectorSettings(CanBusOperationMode OperationMode, ulong? DataPhaseBaudRate, ulong? DefaultBaudRate) : ICanBusConnectorSettings;

    internal sealed record LinBusConnectorSettings(LinBusOperationMode OperationMode, ulong? DefaultBaudRate) : ILinBusConnectorSettings;

    internal sealed record EthBusConnectorSettings(
        byte[] MacAddress,
        bool EnableOffloadChecksumICMP,
        bool EnableOffloadChecksumIPv4,
        bool EnableOffloadChecksumTCP,
        bool EnableOffloadChecksumUDP,
        ulong? DefaultBaudRate) : IEthBusConnectorSettings;

    internal sealed record IdealizedBusConnectorSettings(ulong? DefaultBaudRate) : IIdealizedBusConnectorSettings;

    internal sealed record TargetSimulationModule(
        string Name,
        string CompilerName,
        bool ModifiedAgainstInstallation,
        string TargetBoard,
        OsType OsType,
        ITargetSimulationFileSettings TargetSimulationFileSettings,
        InstructionSetArchitecture InstructionSetArchitecture) : ITargetSimulationModule;

    internal sealed record TargetSimulationFileSettings(string MapFileExtension, string DebugFileExtension, string CustomDownloadFileExtension) : ITargetSimulationFileSettings;

    internal sealed record TargetSoftware(double BaseStepSize) : ITargetSoftware;

    internal sealed record ExperimentationConfiguration(
        Optional<IDsDaqService> DsDaqService,
        Optional<IMotionService> MotionService,
        Optional<IBypassService> BypassService,
        Optional<IBusAccessService> BusAccessService,
        Optional<IRttService> RttService,
        Optional<IXcpService> XcpService) : IExperimentationConfiguration;

    internal sealed record DsDaqService(bool HasAddressInformationInTrc) : IDsDaqService;

    internal sealed record MotionService : IMotionService;

    internal sealed record BypassService(byte BypassAddressExtension, ushort BypassServicePort) : IBypassService;

    internal sealed record BusAccessService : IBusAccessService;

    internal sealed record RttService(double RttBaseStepSize) : IRttService;

    internal sealed record XcpService(ushort TcpPort, IEnumerable<IMemorySegment> MemorySegments) : IXcpService;

    internal sealed record MemorySegment(string SegmentName, byte ContinuousNumber, uint StartAddress, uint SizeInBytes) : IMemorySegment;
}
