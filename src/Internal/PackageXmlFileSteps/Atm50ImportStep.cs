/*
 * Reads a target machine from an XML package part, using the Veos50 schema types, into the data
 * model. The constructor gets target machine services from the current transaction and makes the
 * machine writable. ExecuteParallel then calls Import and copies the Domain values (name, sizes,
 * meta data, bus connectors, source container, hypervisor settings) into the model through those
 * services. Each machine application file named in the XML is found relative to this part, copied
 * into its own temporary directory, checked against its stored hash and recorded. The XML part
 * itself is copied and set as the description file. An unknown enum value or a hash mismatch
 * throws and ends the step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.TargetMachineServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using ConnectionType = torneTec.Veos.Libraries.DataModel.ConnectionType;
using ChecksumAlgorithmEnum = torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ChecksumAlgorithmEnum;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    ///     Step to import the meta data and file references of a target machine.
    /// </summary>
    internal class Atm50ImportStep : ParallelizedPackageXmlFileImportStep<ITargetMachine, global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.TargetMachineSerializable>
    {
        /// <summary>
        ///     The current persistence manager transaction.
        /// </summary>
        private readonly ITransaction currentTransaction;

        /// <summary>
        ///     The model controller which implementing the Setters/Getters to the DataModel.
        /// </summary>
        private readonly IModelController modelController;

        /// <summary>
        ///  The Target Machine Services.
        /// </summary>
        private readonly IPmTargetMachineServices targetMachineServices;

        /// <summary>
        ///     Initializes a new instance of the <see cref="Atm50ImportStep"/> class.
        /// </summary>
        /// <param name="importData">The data object for importing.</param>
        /// <param name="currentTransaction">The current persistence manager transaction.</param>
        /// <param name="modelController">The model controller.</param>
        /// <param name="applicationCoreServices">Core services.</param>
        public Atm50ImportStep(ImportData<ITargetMachine> importData, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices) : base(importData, applicationCoreServices)
        {
            // Kept so that ReadBusConnectors can get per-connector services from the same
            // transaction's service provider.
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;

            // Every Read method writes through these services, so they are bound once to the
            // imported machine. The read-only flag is cleared here, before ExecuteParallel makes
            // any of those writes.
            targetMachineServices = currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(importData.Object);
            targetMachineServices.SetIsReadOnly(false);
        }

        protected override void ExecuteParallel()
        {
            // Import is called before the readers, and every reader below takes its values from
            // Domain. Bus connectors are read before the source container and file references;
            // both file readers copy package content to disk.
            Import();

            ReadMetaData();
            ReadBusConnectors();
            ReadSourceContainer();
            ReadHypervisorConnectionSettings();
            ReadFileReferences();
            ReadDescriptionFile();
        }
        /// <summary>
        ///     Read MetaData of TargetMachine from xml file.
        /// </summary>
        private void ReadMetaData()
        {
            // These five scalar values are set even when the XML has no MetaData element. Only the
            // process meta data below is skipped in that case.
            targetMachineServices.SetName(Domain.Name);
            targetMachineServices.SetForeignReference(Domain.ForeignReference);
            targetMachineServices.SetStepSize(Domain.StepSize);
            targetMachineServices.SetMemorySize(Domain.MemorySize);
            targetMachineServices.SetNumberOfCpuCores(Domain.NumberOfCpuCores);
            if (Domain.MetaData == null) return;

            // Missing content or pre-compilation lists become empty arrays, so the factory always
            // receives non-null collections.
            var contentInfo = Domain.MetaData.ContentInfo ?? new string[0];
            var preCompilationInfo = Domain.MetaData.PreCompilationInfo ?? new string[0];

            var modelMetaData = modelController.ImmutableFactory.CreateProcessMetaData(Domain.MetaData.CreationDateTimeUtc,
                                                                                        Domain.MetaData.Author,
                                                                                        Domain.MetaData.Description,
                                                                                        Domain.MetaData.ExportingTool,
                                                                                        Domain.MetaData.ModelCreationDateTimeUtc,
                                                                                        Domain.MetaData.SourceType,
                                                                                        Domain.MetaData.SourceVersion,
                                                                                        contentInfo,
                                                                                        preCompilationInfo);
            targetMachineServices.SetMetaData(modelMetaData);
        }

        /// <summary>
        ///     Read SourceContainer of TargetMachine from xml file.
        /// </summary>
        private void ReadSourceContainer()
        {
            // With no SourceContainer element the model's source container is left untouched
            // rather than cleared.
            if (Domain.SourceContainer == null) return;

            // The URI part, file path, time stamp and hash name and value are passed through
            // unchanged into an immutable model object.
            var sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart, Domain.SourceContainer.FilePath, Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName, Domain.SourceContainer.HashValue);

            targetMachineServices.SetSourceContainer(sourceContainer);
        }

        private void ReadHypervisorConnectionSettings()
        {
            // An absent settings element leaves the model's hypervisor settings as they were.
            if (Domain.HypervisorConnectionSettings == null)
                return;

            // Enum mapping runs first, so an unknown connection type throws before any settings
            // object is created or stored.
            var connectionType = Convert2DataModelConnectionType(Domain.HypervisorConnectionSettings.ConnectionType);
            var hypervisorConnectionSettings = modelController.ImmutableFactory.CreateHypervisorConnectionSettings(connectionType, Convert2ByteArray(Domain.HypervisorConnectionSettings.MacRange));
            targetMachineServices.SetHypervisorConnectionSettings(hypervisorConnectionSettings);
        }

        private ConnectionType Convert2DataModelConnectionType(global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ConnectionTypeEnum connectionType)
        {
            // Each of the four schema values maps to the data model value of the same name. Any
            // other value throws ArgumentOutOfRangeException, which aborts this step.
            switch (connectionType)
            {
                case global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ConnectionTypeEnum.Unconnected:
                    return ConnectionType.Unconnected;

                case global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ConnectionTypeEnum.HostOnly:
                    return ConnectionType.HostOnly;

                case global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ConnectionTypeEnum.Bridged:
                    return ConnectionType.Bridged;

                case global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.ConnectionTypeEnum.Nat:
                    return ConnectionType.Nat;

                default:
                    throw new ArgumentOutOfRangeException(nameof(connectionType), connectionType, null);
            }
        }

        /// <summary>
        /// Read all bus connectors.
        /// </summary>
        private void ReadBusConnectors()
        {
            // A machine without a BusConnectors element gets no connectors added.
            if (Domain.BusConnectors == null)
                return;

            foreach (var xmlBusConnector in Domain.BusConnectors)
            {
                // The entity keeps the connector's identity from the XML. Guid.Parse throws
                // FormatException for an Id that is not a GUID string, and ArgumentNullException
                // if the Id is null.
                var modelBusConnector = modelController.EntityFactory.CreateBusConnector(Guid.Parse(xmlBusConnector.Id));
                // The connector is attached to the machine before its services are requested and
                // its properties are set.
                targetMachineServices.AddBusConnector(modelBusConnector);
                var busConnectorServices = currentTransaction.PersistenceManagerServiceProvider.GetBusConnectorServices(modelBusConnector);
                IBusConnectorSettings modelConnectorSettings;

                // Ethernet is the only protocol handled. Any other protocol throws before the
                // connector's properties are set, although the connector has already been added to
                // the machine.
                switch (xmlBusConnector.Protocol)
                {
                    case global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.BusProtocolEnum.Ethernet:
                    {
                        busConnectorServices.SetBusProtocol(BusProtocol.Ethernet);
                        // The settings element is polymorphic. The as-cast yields null when Item
                        // is not the Ethernet settings type.
                        var ethBusConnectorSettings = xmlBusConnector.Item as global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.EthBusConnectorSettingsSerializable;
                        modelConnectorSettings = CreateModelConnectorSettings(ethBusConnectorSettings);
                    }
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Settings must be known at this point: modelConnectorSettings is only assigned in
                // the Ethernet branch, and every other branch throws.
                busConnectorServices.SetOrigin(xmlBusConnector.Origin);
                busConnectorServices.SetBusConnectorSettings(modelConnectorSettings);
                busConnectorServices.SetMetaData(CreateBusMetaData(xmlBusConnector.MetaData));
                busConnectorServices.SetHandleId(xmlBusConnector.HandleId);
                busConnectorServices.SetName(xmlBusConnector.Name);
                busConnectorServices.SetForeignReference(xmlBusConnector.ForeignReference);
            }
        }

        /// <summary>
        /// Convert the domain ethernet connector settings to its data model counterpart.
        /// </summary>
        /// <param name="ethBusConnectorSettings">The corresponding xml element or attribute.</param>
        /// <returns>A model ethernet connector settings.</returns>
        private IEthBusConnectorSettings CreateModelConnectorSettings(global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.EthBusConnectorSettingsSerializable ethBusConnectorSettings)
        {
            var immutableFactory = modelController.ImmutableFactory;
            // The MAC text is turned into bytes by the shared Convert2ByteArray helper, the same
            // one used for the hypervisor MAC range.
            var mac = Convert2ByteArray(ethBusConnectorSettings.MacAddress);
            var enableOffloadChecksumICMP = ethBusConnectorSettings.EnableOffloadChecksumICMP;
            var enableOffloadChecksumIPv4 = ethBusConnectorSettings.EnableOffloadChecksumIPv4;
            var enableOffloadChecksumTCP = ethBusConnectorSettings.EnableOffloadChecksumTCP;
            var enableOffloadChecksumUDP  = ethBusConnectorSettings.EnableOffloadChecksumUDP;
            // The XML serializer's Specified flag tells an absent attribute from an explicit zero.
            // For example, a missing DefaultBaudRate reads as 0 with Specified false, and null is
            // passed to the factory.
            var defaultBaudRate = ethBusConnectorSettings.DefaultBaudRateSpecified ? ethBusConnectorSettings.DefaultBaudRate : default(ulong?);

            return immutableFactory.CreateEthBusConnectorSettings(mac, enableOffloadChecksumICMP, enableOffloadChecksumIPv4, enableOffloadChecksumTCP, enableOffloadChecksumUDP, defaultBaudRate);
        }

        /// <summary>
        /// Extract the model's meta data from the domain layer object.
        /// </summary>
        /// <param name="metaData">Domain meta data.</param>
        /// <returns>The corresponding model's meta data</returns>
        private IBusConnectorMetaData CreateBusMetaData(global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.BusConnectorMetaDataSerializable metaData)
        {
            // The configuration name and part and the communication matrix name and hash are
            // copied one to one into an immutable model meta data object.
            return modelController.ImmutableFactory.CreateBusConnectorMetaData(metaData.BusConfigurationName, metaData.BusConfigurationPart, metaData.CommunicationMatrixName, metaData.CommunicationMatrixContentHash);
        }

        /// <summary>
        /// Reads the Description File.
        /// </summary>
        private void ReadDescriptionFile()
        {
            // The description file is this step's own XML part. Its URI, such as "/M1/M1.xml",
            // starts with a slash, so it resolves against itself back to the same part URI.
            var relativeUri = PackagePart.Uri.ToString();
            var partUri = new Uri(relativeUri, UriKind.Relative);
            var resolvedUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, partUri);

            var descriptionFilePart = OpenPackagePart(resolvedUri);

            // The part URI is percent-escaped, so it is decoded before taking the file name. For
            // example, "/M%201/M%201.xml" gives the file name "M 1.xml".
            var decodedRelativeUri = Uri.UnescapeDataString(relativeUri);
            var fileName = Path.GetFileName(decodedRelativeUri);
            // Each call creates a new unique temporary directory, so the copy keeps its original
            // file name without clashing with other copied files.
            var targetPath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            CopyFile(descriptionFilePart, targetPath);
            // The description file reference has an empty preferred relative path and, unlike
            // application files, no checksum.
            var fileReference = modelController.ImmutableFactory.CreateFileReference(targetPath, new string[0]);
            targetMachineServices.SetDescriptionFile(fileReference);
        }

        /**
        * <summary>
         * Read the model file references from the domain object.
         * </summary>
         */
        private void ReadFileReferences()
        {
            // Only machine application files are collected here. The description file is set
            // separately by ReadDescriptionFile, which runs afterwards.
            ICollection<IFileReference> modelAppFileReferences = new List<IFileReference>();

            // A missing MachineApplicationFiles element is treated as an empty list, so the
            // machine still gets a file references object with no application files.
            var xmlMachineApplicationFileReferences = Domain.FileReferences.MachineApplicationFiles ?? new global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.FileReferenceSerializable[0];
            foreach (var xmlMachineApplicationFileReference in xmlMachineApplicationFileReferences)
            {
                modelAppFileReferences.Add(ExtractFileReference(xmlMachineApplicationFileReference));
            }

            // The model collection is built in full and set in one call, so file references are
            // only set if every file was extracted and verified.
            var targetMachineFileReferences = modelController.ImmutableFactory.CreateTargetMachineFileReferences(modelAppFileReferences);
            targetMachineServices.SetTargetMachineFileReferences(targetMachineFileReferences);
        }

        /// <summary>
        /// Extracts the file reference from the domain object and creates the model object. Also copies the file to a temporary place.
        /// </summary>
        /// <param name="xmlFileReference">A domain file reference.</param>
        /// <returns>Model file reference.</returns>
        private IFileReference ExtractFileReference(global::torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50.FileReferenceSerializable xmlFileReference)
        {
            // The preferred path segments are joined into a relative path and the name is
            // appended. For example, ["bin","x64"] and "app.so" give bin\x64\app.so on Windows. A
            // null segment list gives just the name.
            var relativePath = Path.Combine(xmlFileReference.PreferredRelativePath?.Aggregate("", Path.Combine) ?? "", xmlFileReference.Name);
            var partUri = new Uri(relativePath, UriKind.Relative);
            // The path is resolved relative to the folder that holds this step's XML part, not the
            // package root.
            var resolvedUri = PackUriHelper.ResolvePartUri(PackagePart.Uri, partUri);

            PackagePart machineApplicationFilePart = OpenPackagePart(resolvedUri);

            var decodedRelativeUri = Uri.UnescapeDataString(relativePath);
            var fileName = Path.GetFileName(decodedRelativeUri);
            // The decoded folder is split back into segments for the model. Note that "app.so"
            // alone gives an empty folder, which splits into one empty string.
            var preferredRelativePath = Path.GetDirectoryName(decodedRelativeUri) ?? string.Empty;
            var preferredRelativePathAsArray = preferredRelativePath.Split(Path.DirectorySeparatorChar);
            // A fresh directory for every file keeps two files with the same name from different
            // package folders from overwriting each other.
            var targetPath = Path.Combine(PersistenceManagerComponent.CreateUniqueTemporaryDirectory(), fileName);
            CopyFile(machineApplicationFilePart, targetPath);
            ChecksumAlgorithm checksumAlgorithm;

            // The hash is checked on the copied file, not the package stream. An unsupported
            // algorithm throws here, before any verification.
            switch (xmlFileReference.Checksum.Algorithm)
            {
                case ChecksumAlgorithmEnum.SHA256:
                case ChecksumAlgorithmEnum.SHA384:
                case ChecksumAlgorithmEnum.SHA512:
                    if (!VerificationServiceFor(xmlFileReference.Checksum.Algorithm).VerifyHashForFile(xmlFileReference.Checksum.Value, targetPath))
                    {
                        // The error is first sent to the message forwarder and then thrown with
                        // the path of the temporary copy.
                        VeosMessageForwarder.Default.Submit(new ErrorTraceMessage(Resources.InvalidFileChecksum));
                        throw new Exceptions.PersistenceManagerException(Resources.InvalidFileChecksum, targetPath);
                    }

                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // This mapping runs only after a successful hash check, so each file reference the
            // method returns has a verified checksum.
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

            // The model reference points at the temporary copy and keeps the preferred segments,
            // the checksum value from the XML and the mapped algorithm.
            var fileReference = modelController.ImmutableFactory.CreateFileReference(targetPath, preferredRelativePathAsArray, xmlFileReference.Checksum.Value, checksumAlgorithm);
            return fileReference;
        }
    }
}
