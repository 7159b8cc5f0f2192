/*
 * Rebuilds a target machine in the model from a package's XML part written in the 4.5 schema. The
 * constructor gets the target machine's services from the current transaction and marks them
 * read-only before any value is set. ExecuteParallel first calls the base Import step, then copies
 * the schema object (Domain) section by section into those services: name and sizes, bus
 * connectors, source container, hypervisor settings, copied and checksum-checked application
 * files, and finally the XML part itself as the description file. Any unsupported enum value or
 * bad checksum throws and stops the rest of the sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.Veos.Components.ModelController;
using torneTec.Veos.Components.ModelController.Factories;
using torneTec.Veos.Components.ModelController.Services.BaseServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.TargetMachineServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Exceptions;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Runs as a parallelized import step; all model writes go through services tied to the
    /// transaction passed in.
    /// </summary>
    internal class Atm45ImportStep : ParallelizedPackageXmlFileImportStep<ITargetMachine,
            TargetMachineSerializable>
    {
        /// <summary>
        /// Supplies the per-bus-connector service objects, so connector edits join the same
        /// transaction as the target machine edits.
        /// </summary>
        private readonly ITransaction currentTransaction;
        private readonly IPmTargetMachineServices targetMachineServices;
        private readonly IModelController modelController;

        public Atm45ImportStep(ImportData<ITargetMachine> importData,
                               ITransaction currentTransaction,
                               IModelController modelController,
                               IApplicationCoreServices applicationCoreServices) : base(importData,
                                                                                        applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            // Services are looked up once here for the imported object and reused by every Read
            // method.
            targetMachineServices = currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(importData.Object);
            targetMachineServices.SetIsReadOnly(true);
        }

        /// <summary>
        /// Import comes first so that Domain is populated before any Read method uses it. The Read
        /// methods run in a fixed order, and the first exception ends the step.
        /// </summary>
        protected override void ExecuteParallel()
        {
            Import();
            ReadMetaData();
            ReadBusConnectors();
            ReadSourceContainer();
            ReadHypervisorConnectionSettings();
            ReadFileReferences();
            ReadDescriptionFile();
        }

        /// <summary>
        /// The five scalar fields are written even when no metadata section exists. Only the
        /// immutable metadata object is skipped in that case.
        /// </summary>
        private void ReadMetaData()
        {
            targetMachineServices.SetName(Domain.Name);
            targetMachineServices.SetForeignReference(Domain.ForeignReference);
            targetMachineServices.SetStepSize(Domain.StepSize);
            targetMachineServices.SetMemorySize(Domain.MemorySize);
            targetMachineServices.SetNumberOfCpuCores(Domain.NumberOfCpuCores);
            if (Domain.MetaData == null)
            {
                return;
            }

            // A missing array in the XML becomes an empty array, so the factory never gets null
            // for these two lists.
            var contentInfo = Domain.MetaData.ContentInfo ?? new string[] { };
            var preCompilationInfo = Domain.MetaData.PreCompilationInfo ?? new string[] { };

            var metaData = modelController.ImmutableFactory.CreateProcessMetaData(Domain.MetaData.CreationDateTimeUtc,
                                                                                  Domain.MetaData.Author,
                                                                                  Domain.MetaData.Description,
                                                                                  Domain.MetaData.ExportingTool,
                                                                                  Domain.MetaData.ModelCreationDateTimeUtc,
                                                                                  Domain.MetaData.SourceType,
                                                                                  Domain.MetaData.SourceVersion,
                                                                                  contentInfo,
                                                                                  preCompilationInfo);

            targetMachineServices.SetMetaData(metaData);
        }

        /// <summary>
        /// With no source container in the XML, the target machine's source container is left
        /// untouched.
        /// </summary>
        private void ReadSourceContainer()
        {
            if (Domain.SourceContainer == null)
            {
                return;
            }

            var modelSourceContainer =
                modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart,
                                                                       Domain.SourceContainer.FilePath,
                                                                       Domain.SourceContainer.TimeStamp,
                                                                       Domain.SourceContainer.HashAlgorithmName,
                                                                       Domain.SourceContainer.HashValue);

            targetMachineServices.SetSourceContainer(modelSourceContainer);
        }

        /// <summary>
        /// Builds the immutable hypervisor settings from the connection type and the MAC range. The
        /// MAC range goes through Convert2ByteArray from the base class.
        /// </summary>
        private void ReadHypervisorConnectionSettings()
        {
            if (Domain.HypervisorConnectionSettings == null)
            {
                return;
            }

            var connectionType = Convert2DataModelConnectionType(Domain.HypervisorConnectionSettings.ConnectionType);

            var hypervisorConnectionSettings = modelController.ImmutableFactory.CreateHypervisorConnectionSettings(connectionType,
                                                                                                   Convert2ByteArray(
                                                                                                                     Domain.HypervisorConnectionSettings
                                                                                                                           .MacRange));

            targetMachineServices.SetHypervisorConnectionSettings(hypervisorConnectionSettings);
        }

        /// <summary>
        /// Maps the 4.5 schema enum to the data model enum one-to-one by name. Any value outside
        /// the four known members throws ArgumentOutOfRangeException.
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
                    throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, null);
            }
        }

        /// <summary>
        /// Each connector keeps the Guid stored in the XML, so references to it stay valid after
        /// import. Guid.Parse throws FormatException on a malformed id.
        /// </summary>
        private void ReadBusConnectors()
        {
            if (Domain.BusConnectors == null)
            {
                return;
            }

            foreach (var busConnectorSerializable in Domain.BusConnectors)
            {
                var busConnector = modelController.EntityFactory.CreateBusConnector(Guid.Parse(busConnectorSerializable
                                                                                               .Id));
                // The connector is attached to the target machine before its own services are
                // fetched and its properties set. An exception for an unsupported protocol
                // therefore comes after the connector has already been added.
                targetMachineServices.AddBusConnector(busConnector);

                var currentBusConnectorService = currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(busConnector);

                IBusConnectorSettings connectorSettings;
                EthBusConnectorSettingsSerializable ethBusConnectorSettings;

                // Only Ethernet is accepted in this schema. Any other protocol throws
                // ArgumentOutOfRangeException.
                switch (busConnectorSerializable.Protocol)
                {
                    case BusProtocolEnum.Ethernet:
                        currentBusConnectorService.SetBusProtocol(BusProtocol.Ethernet);
                        ethBusConnectorSettings = busConnectorSerializable.Item as
                                                      EthBusConnectorSettingsSerializable;
                        connectorSettings = CreateModelConnectorSettings(ethBusConnectorSettings);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                currentBusConnectorService.SetOrigin(busConnectorSerializable.Origin);
                currentBusConnectorService.SetBusConnectorSettings(connectorSettings);
                currentBusConnectorService.SetMetaData(CreateBusMetaData(busConnectorSerializable.MetaData));
                currentBusConnectorService.SetHandleId(busConnectorSerializable.HandleId);
                currentBusConnectorService.SetName(busConnectorSerializable.Name);
                currentBusConnectorService.SetForeignReference(busConnectorSerializable.ForeignReference);
            }
        }

        /// <summary>
        /// Uses the XmlSerializer "Specified" convention to decide on the baud rate. For example,
        /// with DefaultBaudRateSpecified false and DefaultBaudRate 500000, the factory receives
        /// null, not 500000.
        /// </summary>
        private IEthBusConnectorSettings
                CreateModelConnectorSettings(EthBusConnectorSettingsSerializable ethBusConnectorSettings)
        {
            return modelController.ImmutableFactory.CreateEthBusConnectorSettings(Convert2ByteArray(ethBusConnectorSettings.MacAddress),
                                                                                  ethBusConnectorSettings.EnableOffloadChecksumICMP,
                                                                                  ethBusConnectorSettings.EnableOffloadChecksumIPv4,
                                                                                  ethBusConnectorSettings.EnableOffloadChecksumTCP,
                                                                                  ethBusConnectorSettings.EnableOffloadChecksumUDP,
                                                                                  ethBusConnectorSettings.DefaultBaudRateSpecified
                                                                                      ? (ulong?)ethBusConnectorSettings.DefaultBaudRate
                                                                                      : null);
        }

        private IBusConnectorMetaData CreateBusMetaData(BusConnectorMetaDataSerializable metaData)
        {
            return modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName,
                                                                               metaData.BusConfigurationPart,
                                                                               metaData.CommunicationMatrixName,
                                                                               metaData.CommunicationMatrixContentHash);
        }

        /// <summary>
        /// The part's own URI is used as the target, and because it begins with '/' ResolvePartUri
        /// returns that same part. The XML part being imported is therefore the file stored as the
        /// description.
        /// </summary>
        private void ReadDescriptionFile()
        {
            var partUri = PackagePart.Uri.ToString();
            var relativeUri = new Uri(partUri, UriKind.Relative);

            var fileUri = System.IO.Packaging.PackUriHelper.ResolvePartUri(PackagePart.Uri, relativeUri);
            var descriptionPackagePart = OpenPackagePart(fileUri);
            // Percent-escapes are decoded so the temporary file has a readable name. For example,
            // "/Target%20A.xml" gives the file name "Target A.xml".
            var decodedPath = Uri.UnescapeDataString(partUri);
            var descriptionFilename = Path.GetFileName(decodedPath);
            // The file goes into a fresh directory from CreateUniqueTemporaryDirectory, so two
            // parts with the same file name do not overwrite each other.
            var destination = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(),
                                           descriptionFilename);
            CopyFile(descriptionPackagePart, destination);

            // The description file gets no preferred import path and no checksum.
            var descriptionFile = modelController.ImmutableFactory.CreateFileReference(destination,
                                                                                    new string[] { });

            targetMachineServices.SetDescriptionFile(descriptionFile);
        }

        /// <summary>
        /// A missing MachineApplicationFiles array yields an empty file-reference set. The set is
        /// still written to the target machine.
        /// </summary>
        private void ReadFileReferences()
        {
            ICollection<IFileReference> fileReferences = new List<IFileReference>();

            var machineAppFiles = Domain.FileReferences.MachineApplicationFiles ??
                                  new FileReferenceSerializable[] { };
            foreach (var machineApplicationFile in machineAppFiles)
            {
                fileReferences.Add(ExtractFileReference(machineApplicationFile));
            }

            var machineFileReferences =
                modelController.ImmutableFactory.CreateTargetMachineFileReferences(fileReferences);

            targetMachineServices.SetTargetMachineFileReferences(machineFileReferences);
        }

        /// <summary>
        /// Copies one referenced file out of the package into a temporary directory and verifies
        /// its checksum there. It returns a file reference that points at the copy.
        /// </summary>
        private IFileReference ExtractFileReference(FileReferenceSerializable xmlFileReference)
        {
            // Joins the path segments with Path.Combine, starting from an empty string. For
            // example, ["bin", "x86"] becomes "bin\x86" on Windows, and a missing array becomes
            // "".
            var path = xmlFileReference.PreferredRelativePath?.Aggregate("", Path.Combine) ?? "";
            var partUri = Path.Combine(path, xmlFileReference.Name);
            var relativeUri = new Uri(partUri, UriKind.Relative);

            // The file's location is resolved relative to the XML part's URI, not to the package
            // root.
            var fileUri = System.IO.Packaging.PackUriHelper.ResolvePartUri(PackagePart.Uri, relativeUri);
            var filePart = OpenPackagePart(fileUri);
            var decodedPath = Uri.UnescapeDataString(partUri);
            var filename = Path.GetFileName(decodedPath);
            var directory = Path.GetDirectoryName(decodedPath) ?? string.Empty;
            // The directory is split back into segments for the model. "bin\x86" gives ["bin",
            // "x86"], and an empty directory gives one empty segment.
            var preferredPathsForImport = directory.Split(Path.DirectorySeparatorChar);
            var destination = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), filename);
            CopyFile(filePart, destination);

            // The hash is checked against the copied file, not the package stream. On a mismatch
            // an error trace message is posted and a PersistenceManagerException naming the copied
            // path is thrown. Algorithms other than the three SHA-2 variants throw
            // ArgumentOutOfRangeException.
            switch (xmlFileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    if (!VerificationServiceFor(xmlFileReference.Checksum.Algorithm).VerifyHashForFile(xmlFileReference.Checksum.Value, destination))
                    {
                        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(Resources.InvalidFileChecksum));
                        throw new PersistenceManagerException(Resources.InvalidFileChecksum,
                                                              destination);
                    }

                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Translates the schema algorithm into the data model enum stored on the file
            // reference, together with the expected hash value.
            ChecksumAlgorithm algorithm;
            switch (xmlFileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                    algorithm = ChecksumAlgorithm.SHA256;
                    break;

                case ChecksumAlgorithmEnum.SHA384:
                    algorithm = ChecksumAlgorithm.SHA384;
                    break;

                case ChecksumAlgorithmEnum.SHA512:
                    algorithm = ChecksumAlgorithm.SHA512;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            var fileReference = modelController.ImmutableFactory.CreateFileReference(destination,
                                                                                     preferredPathsForImport,
                                                                                     xmlFileReference.Checksum.Value,
                                                                                     algorithm);

            return fileReference;
        }
    }
}
