/*
 * Turns one target machine element of a package xml file, read through the Veos43 schema types,
 * into data model objects on an existing target machine. The constructor gets that machine's
 * persistence services from the transaction and flags it read-only. ExecuteParallel then calls
 * Import and a fixed sequence of Read steps, and each step writes through the shared services. Bus
 * connectors become new entities that keep their exported ids, while meta data, settings and file
 * references come from the immutable factory. Application files and the xml part itself are copied
 * to temporary directories, and each application file's checksum is checked on its copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Serialization;

using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.ModelController.Services.BaseServices;
using torneTec.Veos.Components.ModelController.Services.TargetMachineServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Provides a step that imports an atm object from a package xml file and generates all corresponding data model objects.
    /// </summary>
    internal class Atm43ImportStep : ParallelizedPackageXmlFileImportStep<ITargetMachine,TargetMachineSerializable>
    {
        /// <summary>
        /// Creates a new <see cref="Atm43ImportStep"/>.
        /// </summary>
        /// <param name="importData">The <see cref="ImportData"/> of the exported object.</param>
        /// <param name="currentTransaction">The current <see cref="ITransaction"/>.</param>
        /// <param name="modelController">The <see cref="IModelController"/> instance.</param>
        /// <param name="applicationCoreServices">The <see cref="IApplicationCoreServices"/> instance.</param>
        public Atm43ImportStep(ImportData<ITargetMachine> importData, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices) : base(importData, applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            // The services are fetched once for importData.Object, and every Read step below
            // writes through this one instance.
            this.targetMachineServices = currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(importData.Object);
            // The machine is flagged read-only before any value from the xml is set on it.
            this.targetMachineServices.SetIsReadOnly(true);
        }

        /// <summary>
        /// Reconstructs the domain model from the xml file and 
        /// creates a target machine object in the data model that belongs to the 
        /// complete data model being constructed by the import.
        /// </summary>
        protected override void ExecuteParallel()
        {
            // Import runs first and the following steps read Domain and PackagePart, so it has to
            // stay at the head of the sequence.
            Import();
            ReadMetaData();
            ReadBusConnectors();
            ReadSourceContainer();
            ReadHypervisorConnectionSettings();
            ReadFileReferences();
            ReadDescriptionFile();
        }

        /// <summary>
        /// Constructs a meta data object from persistence and assigns it to the target machine.
        /// </summary>
        private void ReadMetaData()
        {
            // Name, foreign reference, step size, memory size and CPU core count are set even when
            // the MetaData element is missing.
            targetMachineServices.SetName(Domain.Name);
            targetMachineServices.SetForeignReference(Domain.ForeignReference);
            targetMachineServices.SetStepSize(Domain.StepSize);
            targetMachineServices.SetMemorySize(Domain.MemorySize);
            targetMachineServices.SetNumberOfCpuCores(Domain.NumberOfCpuCores);
            // Without a MetaData element no process meta data is set, and the rest of the method
            // is skipped.
            if (Domain.MetaData == null) return;
            // Absent ContentInfo or PreCompilationInfo lists become empty arrays, so the factory
            // always receives non-null collections.
            var contentInfo = Domain.MetaData.ContentInfo ?? new string[0];
            var preCompilationInfo = Domain.MetaData.PreCompilationInfo ?? new string[0];

            var metaData = modelController.ImmutableFactory.CreateProcessMetaData(Domain.MetaData.CreationDateTimeUtc,
                Domain.MetaData.Author, Domain.MetaData.Description, Domain.MetaData.ExportingTool,
                Domain.MetaData.ModelCreationDateTimeUtc, Domain.MetaData.SourceType, Domain.MetaData.SourceVersion,
                contentInfo, preCompilationInfo);

            targetMachineServices.SetMetaData(metaData);
        }

        /// <summary>
        /// Constructs a source container from persistence and assigns it to the target machine.
        /// </summary>
        private void ReadSourceContainer()
        {
            // A missing SourceContainer element leaves the source container unset; otherwise the
            // five xml values go to the factory as they are.
            if (Domain.SourceContainer == null) return;

            var sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart,
                Domain.SourceContainer.FilePath,
                Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName,
                Domain.SourceContainer.HashValue);

            targetMachineServices.SetSourceContainer(sourceContainer);
        }

        /// <summary>
        /// Constructs a HypervisorConnectionSettings object from persistence and assigns it to the target machine.
        /// </summary>
        private void ReadHypervisorConnectionSettings()
        {
            if (Domain.HypervisorConnectionSettings == null) return;

            // The connection type is mapped before the MAC range is converted, so an unknown type
            // throws first.
            var connectionType = Convert2DataModelConnectionType(Domain.HypervisorConnectionSettings.ConnectionType);
            
            var macAddressRange = Convert2ByteArray(Domain.HypervisorConnectionSettings.MacRange);
            var hypervisorConnectionSettings =
                modelController.ImmutableFactory.CreateHypervisorConnectionSettings(connectionType, macAddressRange);

            targetMachineServices.SetHypervisorConnectionSettings(hypervisorConnectionSettings);
        }

        /// <summary>
        /// Maps each of the four schema connection types to the data model value of the same name.
        /// </summary>
        private ConnectionType Convert2DataModelConnectionType(ConnectionTypeEnum connectionType)
        {
            switch (connectionType)
            {
                case ConnectionTypeEnum.Unconnected:
                    return ConnectionType.Unconnected;
                case ConnectionTypeEnum.HostOnly:
                    return ConnectionType.HostOnly;
                case ConnectionTypeEnum.Bridged:
                    return ConnectionType.Bridged;
                case ConnectionTypeEnum.Nat:
                    return ConnectionType.Nat;
                default:
                    // Any other value, such as an integer cast to the enum, throws
                    // ArgumentOutOfRangeException carrying the rejected value.
                    throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, null);
            }
        }

        /// <summary>
        /// Constructs the bus connectors from persistence and assigns them to the target machine.
        /// </summary>
        private void ReadBusConnectors()
        {
            // Without a BusConnectors element the machine gets no connectors; otherwise each entry
            // becomes a new entity, in xml order.
            if (Domain.BusConnectors == null) return;

            foreach (var busConnectorXml in Domain.BusConnectors)
            {
                // Guid.Parse keeps the exported id; a null or malformed Id throws and ends the
                // whole step.
                var busConnector = modelController.EntityFactory.CreateBusConnector(Guid.Parse(busConnectorXml.Id));
                targetMachineServices.AddBusConnector(busConnector);
                var busConnectorServices = currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(busConnector);
                IBusConnectorSettings busConnectorSettings;

                // Only Ethernet is handled, setting protocol and settings together; any other
                // protocol throws ArgumentOutOfRangeException.
                switch (busConnectorXml.Protocol)
                {
                    case BusProtocolEnum.Ethernet:
                        busConnectorServices.SetBusProtocol(BusProtocol.Ethernet);
                        // The as-cast gives null if Item holds another settings type, and
                        // CreateModelConnectorSettings then throws when it reads the MAC address.
                        var ethBusConnectorSettings = busConnectorXml.Item as EthBusConnectorSettingsSerializable;
                        busConnectorSettings = CreateModelConnectorSettings(ethBusConnectorSettings, busConnectorXml.DefaultBaudRate);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                busConnectorServices.SetOrigin(busConnectorXml.Origin);
                busConnectorServices.SetBusConnectorSettings(busConnectorSettings);
                // CreateBusMetaData reads its argument directly, so a connector without a MetaData
                // element throws here.
                busConnectorServices.SetMetaData(CreateBusMetaData(busConnectorXml.MetaData));
                busConnectorServices.SetHandleId(busConnectorXml.HandleId);

                busConnectorServices.SetName(busConnectorXml.Name);
                busConnectorServices.SetForeignReference(busConnectorXml.ForeignReference);
            }
        }

        /// <summary>
        /// Builds Ethernet settings from the MAC address and the four checksum offload flags of the
        /// settings element, plus the DefaultBaudRate taken from the connector element itself.
        /// </summary>
        private IEthBusConnectorSettings CreateModelConnectorSettings(EthBusConnectorSettingsSerializable ethBusConnectorSettings, ulong defaultBaudRate)
            => modelController.ImmutableFactory.CreateEthBusConnectorSettings(
                Convert2ByteArray(ethBusConnectorSettings.MacAddress),
                ethBusConnectorSettings.EnableOffloadChecksumICMP,
                ethBusConnectorSettings.EnableOffloadChecksumIPv4,
                ethBusConnectorSettings.EnableOffloadChecksumTCP,
                ethBusConnectorSettings.EnableOffloadChecksumUDP,
                defaultBaudRate);

        private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
            => modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName,
                metaData.BusConfigurationPart,
                metaData.CommunicationMatrixName,
                metaData.CommunicationMatrixContentHash);

        /// <summary>
        /// Constructs the description file.
        /// </summary>
        private void ReadDescriptionFile()
        {
            var relativeDescriptionFileUri = PackagePart.Uri.ToString();
            var relativeDescriptionFile = new Uri(relativeDescriptionFileUri, UriKind.Relative);
            // Resolving the part's own rooted URI against itself yields that same part, so the
            // description file is a copy of the xml part being imported.
            var absoluteDescriptionFile = PackUriHelper.ResolvePartUri(PackagePart.Uri, relativeDescriptionFile);
            var descriptionFilePart = OpenPackagePart(absoluteDescriptionFile);
            // The unescaped path names the file on disk, e.g. '/atm/my%20machine.xml' gives the
            // file name 'my machine.xml'.
            var decodedPath = Uri.UnescapeDataString(relativeDescriptionFileUri);
            var fileName = Path.GetFileName(decodedPath);
            // Only the file name is kept; the part's folders are dropped and the copy goes into a
            // newly requested temporary directory.
            var targetPath = Path.Combine(
                PersistenceManagerComponent.CreateUniqueTemporaryDirectory(),
                fileName);

            CopyFile(descriptionFilePart, targetPath);
            // The description file reference gets an empty folder list and no checksum.
            var descriptionFile = modelController.ImmutableFactory.CreateFileReference(targetPath, new string[0]);
            this.targetMachineServices.SetDescriptionFile(descriptionFile);
        }

        /// <summary>
        /// Constructs the target machine file references from persistence.
        /// </summary>
        private void ReadFileReferences()
        {
            ICollection<IFileReference> fileReferences = new List<IFileReference>();
            // FileReferences itself is read without a null check; only a missing
            // MachineApplicationFiles list falls back to empty, which still sets an empty
            // reference set.
            var machineApplicationFiles = Domain.FileReferences.MachineApplicationFiles ??
                                          new FileReferenceSerializable[0];

            // References keep xml order, and one unreadable or mismatching file throws before
            // anything is set.
            foreach (var machineApplicationFile in machineApplicationFiles)
                fileReferences.Add(ExtractFileReference(machineApplicationFile));

            var targetMachineFileReferences = 
                modelController.ImmutableFactory.CreateTargetMachineFileReferences(fileReferences);

            targetMachineServices.SetTargetMachineFileReferences(targetMachineFileReferences);
        }

        /// <summary>
        /// Copies one machine application file out of the package, verifies its checksum on the
        /// copy and returns a reference to the copy that also records the original folder segments.
        /// </summary>
        private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
        {
            // Folder segments are folded with Path.Combine starting from an empty string, then the
            // name is appended: ['bin','x64'] with 'app.dll' gives 'bin\x64\app.dll' on Windows,
            // and no segments give 'app.dll'.
            var relativeMachineApplicationFileUri = Path.Combine(xmlFileReference.PreferredRelativePath?.Aggregate("", Path.Combine) ?? "", xmlFileReference.Name);
            var relativeMachineApplicationFile = new Uri(relativeMachineApplicationFileUri, UriKind.Relative);
            // The relative path is resolved against this xml part's URI, so files are looked up
            // relative to the folder that holds the part.
            var absoluteMachineApplicationFile = PackUriHelper.ResolvePartUri(PackagePart.Uri, relativeMachineApplicationFile);
            var machineApplicationFilePart = OpenPackagePart(absoluteMachineApplicationFile);
            var decodedPath = Uri.UnescapeDataString(relativeMachineApplicationFileUri);
            var fileName = Path.GetFileName(decodedPath);
            // For a bare name such as 'app.dll' the directory is an empty string, and the fallback
            // also covers a null result, so Split always gets a string.
            var directoryPath = Path.GetDirectoryName(decodedPath) ?? string.Empty; //must not be null for process files
            // Splitting on the platform separator turns 'bin\x64' into ['bin','x64'] and an empty
            // path into a single empty element.
            var directoryParts = directoryPath.Split(Path.DirectorySeparatorChar);
            var targetPath = Path.Combine(
                PersistenceManagerComponent.CreateUniqueTemporaryDirectory(),
                fileName);

            // The hash is computed over the copy on disk, so the copy has to exist before the
            // checksum switch.
            CopyFile(machineApplicationFilePart, targetPath);

            // SHA256, SHA384 and SHA512 are verified; any other algorithm throws
            // ArgumentOutOfRangeException after the copy was made.
            switch (xmlFileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    if (!VerificationServiceFor(xmlFileReference.Checksum.Algorithm).VerifyHashForFile(xmlFileReference.Checksum.Value, targetPath))
                    {
                        // A mismatch is reported as an error trace message and then thrown as
                        // PersistenceManagerException naming the copied path.
                        VeosMessageForwarder.Default.Submit(
                            new ErrorTraceMessage(Resources.InvalidFileChecksum));
                        throw new PersistenceManagerException(Resources.InvalidFileChecksum, targetPath);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            ChecksumAlgorithm checksumAlgorithm;

            // Maps the schema algorithm to the data model value of the same name once verification
            // has passed.
            switch (xmlFileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                    checksumAlgorithm = ChecksumAlgorithm.SHA256;
                    break;
                case ChecksumAlgorithmEnum.SHA384:
                    checksumAlgorithm = ChecksumAlgorithm.SHA384;
                    break;
                case ChecksumAlgorithmEnum.SHA512:
                    checksumAlgorithm = ChecksumAlgorithm.SHA512;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The reference points at the temporary copy but keeps the expected hash from the xml
            // and the original folder segments.
            var fileReference = modelController.ImmutableFactory.CreateFileReference(targetPath, directoryParts, xmlFileReference.Checksum.Value, checksumAlgorithm);

            return fileReference;
        }

        private readonly ITransaction currentTransaction;
        private readonly IModelController modelController;
        private readonly IPmTargetMachineServices targetMachineServices;
    }
}
