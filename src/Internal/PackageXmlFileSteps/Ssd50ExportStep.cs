/*
 * Converts an executable application from the data model into its Veos 5.0 serializable form, held
 * in Domain, and schedules separate export steps for its application processes and target
 * machines. Execute copies the identity fields, fills each section of Domain through the Write
 * methods, and then calls Export once Domain is complete. Processes and target machines get their
 * own package parts; Domain only records each part's URI and the object's id, while a factory-made
 * child step that serializes the object itself is appended to PostSteps. Protocol and package-type
 * enums are mapped case by case, and an unmapped value throws ArgumentOutOfRangeException, which
 * aborts the whole step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.FileSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Handles the export of the Executable Application into the Veos 5.0 package format.
    /// </summary>
    /// <seealso cref="PackageXmlFileExportStep{torneTec.Veos.Libraries.DataModel.IExecutableApplication,ExecutableApplicationSerializable}" />
    internal class Ssd50ExportStep : PackageXmlFileExportStep<IExecutableApplication, ExecutableApplicationSerializable>
    {
        /// <summary>
        /// Reference to the Application Core Services.
        /// </summary>
        private readonly IApplicationCoreServices applicationCoreServices;

        /// <summary>
        /// Initializes a new instance of the <see cref="Ssd50ExportStep"/> class.
        /// </summary>
        /// <param name="obj">The <see cref="IExecutableApplication"/> to export.</param>
        /// <param name="packagePart">The package part where to write the corresponding XML file into.</param>
        /// <param name="applicationCoreServices">The application core services where the export step is started from.</param>
        public Ssd50ExportStep(IExecutableApplication obj, PackagePart packagePart, IApplicationCoreServices applicationCoreServices)
            : base(obj, packagePart, applicationCoreServices)
        {
            // Kept here as well as being passed to the base, because every child step created for
            // a process or target machine is handed the same services.
            this.applicationCoreServices = applicationCoreServices;
        }

        /// <summary>
        /// Executes the export step for the <see cref="IExecutableApplication"/>.
        /// </summary>
        public override void Execute()
        {
            // Ids are stored as strings in the serializable model, so each Guid-like Id is
            // converted with ToString here and throughout the class.
            Domain.Id = this.Object.Id.ToString();
            Domain.Name = this.Object.Name;
            Domain.ForeignReference = this.Object.ForeignReference;
            // Each Write method fills a separate Domain property. WriteVpus runs before WriteAtms,
            // so process steps are queued in PostSteps ahead of target machine steps.
            WriteMetaData();
            WriteSourceContainer();
            WriteVpus();
            WriteAtms();
            WriteClusters();
            WriteCommunicationPackages();
            WriteRuntimeConfigurations();

            // Export comes last so that it sees a fully populated Domain; moving it earlier would
            // write incomplete data.
            this.Export();
        }

        /// <summary>
        /// Creates one package part and one child export step per target machine, and records only
        /// a file reference and id in Domain.TargetMachines.
        /// </summary>
        private void WriteAtms()
        {
            ICollection<ExecutableApplicationSerializableTargetMachines> atms = new Collection<ExecutableApplicationSerializableTargetMachines>();
            foreach (var targetMachine in this.Object.TargetMachines)
            {
                // The part path nests the file in a folder of the same name; for
                // FileSystemIdentifier "Tm1" it becomes "Tm1" combined with "Tm1" plus the target
                // machine file extension from Resources.
                string atmFilePath = Path.Combine(targetMachine.FileSystemIdentifier, targetMachine.FileSystemIdentifier + Resources.FileExtensionAtm);
                var atmRelativeUri = new Uri(OsaExportStep.EscapeFilePathWithoutDirectorySeparator(atmFilePath), UriKind.Relative);
                // CreatePartUri turns the escaped relative URI into a rooted package part URI, and
                // its OriginalString is what the XML stores as FileReference.
                var atmPartUri = PackUriHelper.CreatePartUri(atmRelativeUri);
                PackagePart atmPart = this.CreateNewPackagePart(atmPartUri, Resources.ContentType_VpuDescription);
                // The reference entry pairs the part's URI with the target machine id, so a reader
                // can locate the separate file and match it to the object.
                atms.Add(new ExecutableApplicationSerializableTargetMachines()
                {
                    FileReference = atmPartUri.OriginalString,
                    guidref = targetMachine.Id.ToString()
                });

                // The child step serializes the target machine into the new part. It is only
                // queued in PostSteps rather than run here, and Parent links it back to this step.
                IStepBase atmStep = PackageXmlFileStepFactory.CreateExportStep(targetMachine, atmPart, this.applicationCoreServices);
                atmStep.Parent = this;
                PostSteps.Add(atmStep);
            }

            // With no target machines this assigns an empty array rather than leaving the property
            // unset.
            Domain.TargetMachines = atms.ToArray();
        }

        private void WriteSourceContainer()
        {
            // When no source container is present, Domain.SourceContainer is left untouched and
            // none of its fields are written.
            if (this.Object.SourceContainer.HasValue)
            {
                Domain.SourceContainer = new SourceContainerSerializable()
                {
                    UriPart = this.Object.SourceContainer.Value.UriPart,
                    FilePath = this.Object.SourceContainer.Value.FilePath,
                    TimeStamp = this.Object.SourceContainer.Value.TimeStamp,
                    HashAlgorithmName = this.Object.SourceContainer.Value.HashAlgorithmName,
                    HashValue = this.Object.SourceContainer.Value.HashValue
                };
            }
        }

        private void WriteRuntimeConfigurations()
        {
            // A null collection leaves Domain.RuntimeConfigurations unassigned, while an empty one
            // yields an empty array; the other collections here are iterated without such a check.
            if (this.Object.RuntimeConfigurations is null)
            {
                return;
            }

            ICollection<RuntimeConfigurationSerializable> xmlConfigs = new Collection<RuntimeConfigurationSerializable>();
            foreach (IRuntimeConfiguration configuration in this.Object.RuntimeConfigurations)
            {
                // Each configuration is copied with its Drift and Offset, and the bus-connected
                // object is referenced by id in both guidref and appref.
                var serializableConfig = new RuntimeConfigurationSerializable()
                {
                    BusConnectedObjectReference = new RuntimeConfigurationSerializableBusConnectedObjectReference()
                    {
                        guidref = configuration.BusConnectedObjectReference.Value.Id.ToString(),
                        appref = configuration.BusConnectedObjectReference.Value.Id.ToString()
                    },
                    Drift = configuration.Drift,
                    Offset = configuration.Offset
                };

                xmlConfigs.Add(serializableConfig);
            }

            Domain.RuntimeConfigurations = xmlConfigs.ToArray();
        }

        private void WriteMetaData()
        {
            // Author, description and creation time are copied field by field into a new metadata
            // object, replacing any earlier value.
            Domain.MetaData = new MetaDataInfoSerializable()
            {
                Author = this.Object.MetaData.Author,
                Description = this.Object.MetaData.Description,
                CreationDateTimeUtc = this.Object.MetaData.CreationDateTimeUtc
            };
        }

        /// <summary>
        /// Mirrors WriteAtms for application processes: each gets its own part, named from its
        /// FileSystemIdentifier with the process file extension, plus a queued child export step.
        /// </summary>
        private void WriteVpus()
        {
            ICollection<ExecutableApplicationSerializableApplicationProcesses> vpus = new Collection<ExecutableApplicationSerializableApplicationProcesses>();
            foreach (var applicationProcess in this.Object.ApplicationProcesses)
            {
                string processFilePath = Path.Combine(applicationProcess.FileSystemIdentifier, applicationProcess.FileSystemIdentifier + Resources.FileExtensionVpu);
                var processRelativeUri = new Uri(OsaExportStep.EscapeFilePathWithoutDirectorySeparator(processFilePath), UriKind.Relative);
                var processPartUri = PackUriHelper.CreatePartUri(processRelativeUri);
                PackagePart processPart = this.CreateNewPackagePart(processPartUri, Resources.ContentType_VpuDescription);
                vpus.Add(new ExecutableApplicationSerializableApplicationProcesses()
                {
                    FileReference = processPartUri.OriginalString,
                    guidref = applicationProcess.Id.ToString()
                });

                // The factory picks the export step matching the process; setting Parent before
                // queuing keeps the step tree linked.
                IStepBase processStep = PackageXmlFileStepFactory.CreateExportStep(applicationProcess, processPart, this.applicationCoreServices);
                processStep.Parent = this;
                PostSteps.Add(processStep);
            }

            // Only references go into Domain; the process content itself is written by the queued
            // step.
            Domain.ApplicationProcesses = vpus.ToArray();
        }

        private void WriteClusters()
        {
            // Builds each cluster with its channels and each channel with its connector
            // references, all nested inside the cluster entry.
            ICollection<BusClusterSerializable> xmlClusters = new Collection<BusClusterSerializable>();
            foreach (IBusCluster cluster in this.Object.BusClusters)
            {
                BusProtocolEnum protocol;
                // Maps the data-model protocol to the schema enum. Any value other than Can, Lin,
                // Idealized or Ethernet throws and stops the export.
                switch (cluster.Protocol)
                {
                    case BusProtocol.Can:
                        protocol = BusProtocolEnum.Can;
                        break;
                    case BusProtocol.Lin:
                        protocol = BusProtocolEnum.Lin;
                        break;
                    case BusProtocol.Idealized:
                        protocol = BusProtocolEnum.Idealized;
                        break;
                    case BusProtocol.Ethernet:
                        protocol = BusProtocolEnum.Ethernet;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Channels carry no protocol of their own here; each channel is given the protocol
                // of its cluster.
                var clusterChannels = new Collection<BusChannelSerializable>();
                foreach (var channel in cluster.Channels)
                {
                    var connectors = new Collection<BusChannelSerializableConnectorReferences>();
                    foreach (var connector in channel.ConnectorReferences)
                    {
                        // A connector is referenced by its own id in guidref and by its parent's
                        // id in appref.
                        connectors.Add(new BusChannelSerializableConnectorReferences()
                        {
                            guidref = connector.Id.ToString(),
                            appref = connector.Parent.Id.ToString()
                        });
                    }

                    clusterChannels.Add(new BusChannelSerializable()
                    {
                        ConnectorReferences = connectors.ToArray(),
                        Id = channel.Id.ToString(),
                        Name = channel.Name,
                        ForeignReference = channel.ForeignReference,
                        Protocol = protocol
                    });
                }

                xmlClusters.Add(
                    new BusClusterSerializable()
                    {
                        Channels = clusterChannels.ToArray(),
                        Id = cluster.Id.ToString(),
                        Name = cluster.Name,
                        ForeignReference = cluster.ForeignReference,
                        Protocol = protocol
                    });
            }

            Domain.BusClusters = xmlClusters.ToArray();
        }

        private void WriteCommunicationPackages()
        {
            ICollection<CommunicationPackageSerializable> xmlCommPkgs = new Collection<CommunicationPackageSerializable>();
            // Each package needs its protocol, its package type and its signal connections mapped
            // before it can be added.
            foreach (ICommunicationPackage commPkg in this.Object.CommunicationPackages)
            {
                CommunicationProtocolEnum protocol;
                // Only blocking and non-blocking communication are mapped; anything else throws.
                switch (commPkg.Protocol)
                {
                    case CommunicationProtocol.BlockingCommunication:
                        protocol = CommunicationProtocolEnum.BlockingCommunication;
                        break;
                    case CommunicationProtocol.NonBlockingCommunication:
                        protocol = CommunicationProtocolEnum.NonBlockingCommunication;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                CommunicationPackageTypeEnum packageType;
                // Standard and user packages are the only mapped package types; any other value
                // throws before the package is added.
                switch (commPkg.PackageType)
                {
                    case CommunicationPackageType.StandardCommunicationPackage:
                        packageType = CommunicationPackageTypeEnum.StandardCommunicationPackage;
                        break;
                    case CommunicationPackageType.UserCommunicationPackage:
                        packageType = CommunicationPackageTypeEnum.UserCommunicationPackage;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // The connections are returned through an out parameter and placed directly in the
                // package entry.
                CreateSignalConnections(commPkg, out var xmlConnections);

                xmlCommPkgs.Add(
                    new CommunicationPackageSerializable()
                    {
                        Name = commPkg.Name,
                        Id = commPkg.Id.ToString(),
                        Protocol = protocol,
                        SignalConnections = xmlConnections,
                        PackageType = packageType,
                        ForeignReference = commPkg.ForeignReference
                    });
            }

            Domain.CommunicationPackages = xmlCommPkgs.ToArray();
        }

        /// <summary>
        /// Produces one serializable connection per signal connection, preserving the source order.
        /// </summary>
        private static void CreateSignalConnections(ICommunicationPackage commPkg, out SignalConnectionSerializable[] xmlConnections)
        {
            ICollection<SignalConnectionSerializable> xmlConnCollection = new Collection<SignalConnectionSerializable>();
            foreach (var conn in commPkg.SignalConnections)
            {
                // Each end of a connection is referenced by the signal's id in guidref and by the
                // id of the process that owns the signal's parent in appref.
                var serializableConnection = new SignalConnectionSerializable()
                {
                    Id = conn.Id.ToString(),
                    InSignalReference = new SignalConnectionSerializableInSignalReference()
                    {
                        guidref = conn.InSignalReference.Value.Id.ToString(),
                        appref = conn.InSignalReference.Value.Parent.ParentProcess.Id.ToString()
                    },
                    OutSignalReference = new SignalConnectionSerializableOutSignalReference()
                    {
                        guidref = conn.OutSignalReference.Value.Id.ToString(),
                        appref = conn.OutSignalReference.Value.Parent.ParentProcess.Id.ToString()
                    },
                };

                xmlConnCollection.Add(serializableConnection);
            }

            // A package without connections gets an empty array, not null.
            xmlConnections = xmlConnCollection.ToArray();
        }
    }
}
