/*
 * Imports an executable application from its SSD XML package part and fills the application model
 * through the transaction's service objects. Execute announces validation, lets the base class
 * import the part, then reads metadata, source container, application processes, target machines,
 * bus clusters, communication packages and runtime configurations, in that order. Application
 * processes and target machines each get their own child import step, queued in ParallelPostSteps.
 * Bus and signal connections are queued as PostSteps that receive the collected id pairs. Runtime
 * configurations are read last because they look up the processes and target machines added
 * earlier by id.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos45;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Class that contains the functionality needed to import an ExecutableApplication from the Ssd Xml format.
    /// </summary>
    internal class Ssd45ImportStep : PackageXmlFileImportStep<IExecutableApplication, ExecutableApplicationSerializable>
    {
        /// <summary>
        /// Supplies PersistenceManagerServiceProvider, from which every per-entity services object
        /// in this class is obtained, and is passed on to every child step.
        /// </summary>
        private readonly ITransaction currentTransaction;
        private readonly IModelController modelController;
        private readonly IApplicationCoreServices applicationCoreServices;
        private readonly ModelController.Services.IExecutableApplicationServices executableApplicationServices;

        /// <summary>
        /// Initializes a new instance of the <see cref="Ssd45ImportStep"/> class.
        /// </summary>
        /// <param name="currentTransaction">The current transaction.</param>
        /// <param name="modelController">The model controller used to create data entities.</param>
        /// <param name="applicationCoreServices">The application core services.</param>
        /// <param name="importData">The ImportData Model.</param>
        public Ssd45ImportStep(ImportData<IExecutableApplication> importData, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices)
            : base(importData, applicationCoreServices)
        {

            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            this.applicationCoreServices = applicationCoreServices;

            // The application-level services are fetched once here and reused by every Read
            // method, so they always act on the application this step imports.
            this.executableApplicationServices = this.currentTransaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices();
        }

        /// <inheritdoc/>
        public override void Execute()
        {
            // The message is submitted before Import runs, so listeners see which SSD part is
            // being processed even if the import later throws.
            VeosMessageForwarder.Default.Submit(new ValidatingXmlDocumentMessage(Resources.XmlValidationTools_SsdXmlFileType, this.PackagePart.Uri.OriginalString));
            this.Import();
            this.ReadMetaData();
            // The read order matters: ReadRuntimeConfigurations searches
            // this.Object.ApplicationProcesses and this.Object.TargetMachines, which are only
            // filled by ReadVpus and ReadAtms.
            this.ReadSourceContainer();
            this.ReadVpus();
            this.ReadAtms();
            this.ReadClusters();
            this.ReadCommunicationPackages();
            this.ReadRuntimeConfigurations();

            // The port element index dictionary is static and shared by every
            // SignalConnectionImportStep, so it is cleared here to keep entries from one import
            // out of the next.
            SignalConnectionImportStep.portElementIndexDictionary.Clear();
        }

        /// <summary>
        /// Creates one target machine entity per reference, attaches it to the application, and
        /// queues a child step that imports the machine's own package part.
        /// </summary>
        private void ReadAtms()
        {
            var xmlAtms = this.Domain.TargetMachines;

            // Target machines are optional; a null list leaves the application without any.
            if (xmlAtms == null)
            {
                return;
            }

            foreach (var xmlAtm in xmlAtms)
            {
                // FileReference is resolved relative to the package, so it must be a relative URI
                // or the constructor throws.
                var atmURI = new Uri(xmlAtm.FileReference, UriKind.Relative);

                var atmPart = this.OpenPackagePart(atmURI);

                // Guid.Parse throws FormatException on a malformed guidref, which aborts the whole
                // import rather than skipping the entry.
                var atmId = Guid.Parse(xmlAtm.guidref);
                var atmModel = this.modelController.EntityFactory.CreateTargetMachine(atmId);

                // The file system identifier comes from the resolved part URI, not from the XML
                // name. For example, a part URI ending in "My%20Atm.xml" gives "My%20Atm", which
                // Uri.UnescapeDataString on the next lines turns into "My Atm".
                var atmName = Path.GetFileNameWithoutExtension(atmPart.Uri.ToString());
                this.executableApplicationServices.AddTargetMachine(atmModel);

                var atmServices = this.currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(atmModel);
                atmServices.SetFileSystemIdentifier(Uri.UnescapeDataString(atmName));

                // Setting Parent links the child step back to this step, and adding it to
                // ParallelPostSteps queues it; the machine's own content is not read during this
                // method.
                var atmStep = PackageXmlFileStepFactory.CreateImportStep(atmModel, atmPart, this.currentTransaction, this.modelController, this.applicationCoreServices);
                atmStep.Parent = this;

                this.ParallelPostSteps.Add(atmStep);
            }
        }

        /// <summary>
        /// Copies the optional source container's URI part, file path, time stamp, hash algorithm
        /// name and hash value into an immutable model object; a missing element leaves the
        /// application's source container unset.
        /// </summary>
        private void ReadSourceContainer()
        {
            if (this.Domain.SourceContainer == null)
            {
                return;
            }

            var sc = modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart, Domain.SourceContainer.FilePath, Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName, Domain.SourceContainer.HashValue);
            executableApplicationServices.SetSourceContainer(sc);
        }

        /// <summary>
        /// Each configuration's reference is matched by id first against application processes and
        /// then against target machines; a reference matching neither is silently dropped.
        /// </summary>
        private void ReadRuntimeConfigurations()
        {
            if (this.Domain.RuntimeConfigurations == null)
            {
                return;
            }

            foreach (RuntimeConfigurationSerializable xmlRtConfig in this.Domain.RuntimeConfigurations)
            {
                var rtConfig = this.modelController.ImmutableFactory.CreateRuntimeConfiguration(xmlRtConfig.Drift, xmlRtConfig.Offset);
                // Guid.Parse runs inside the predicate, once per compared element, so a malformed
                // guidref only throws when the searched collection is non-empty.
                var appProc = this.Object.ApplicationProcesses.FirstOrDefault(app => app.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));

                if (appProc != null)
                {
                    this.executableApplicationServices.SetRuntimeConfiguration(appProc, rtConfig);
                }
                else
                {
                    var targetMachine = this.Object.TargetMachines.FirstOrDefault(atm => atm.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));

                    if (targetMachine != null)
                    {
                        this.executableApplicationServices.SetRuntimeConfiguration(targetMachine, rtConfig);
                    }
                }
            }
        }

        private void ReadMetaData()
        {
            // MetaData is read without a null check, unlike the optional elements, so the SSD
            // document is expected to always carry it.
            var metaData = modelController.ImmutableFactory.CreateMetaDataInfo(Domain.MetaData.CreationDateTimeUtc, Domain.MetaData.Author, Domain.MetaData.Description);

            executableApplicationServices.SetMetaData(metaData);
            executableApplicationServices.SetName(this.Domain.Name);
            executableApplicationServices.SetForeignReference(this.Domain.ForeignReference);
        }

        /// <summary>
        /// Same flow as ReadAtms but for application processes: create the entity from guidref,
        /// attach it, set its file system identifier from the unescaped part file name, and queue a
        /// parallel child step.
        /// </summary>
        private void ReadVpus()
        {
            var processes = this.Domain.ApplicationProcesses;

            if (processes == null)
            {
                return;
            }

            foreach (var process in processes)
            {
                var processURI = new Uri(process.FileReference, UriKind.Relative);

                var processPart = this.OpenPackagePart(processURI);

                var processId = Guid.Parse(process.guidref);
                var processModel = this.modelController.EntityFactory.CreateApplicationProcess(processId);

                var processName = Path.GetFileNameWithoutExtension(processPart.Uri.ToString());
                this.executableApplicationServices.AddApplicationProcess(processModel);

                var processServices = this.currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(processModel);
                processServices.SetFileSystemIdentifier(Uri.UnescapeDataString(processName));

                var processStep = PackageXmlFileStepFactory.CreateImportStep(processModel, processPart, this.currentTransaction, this.modelController, this.applicationCoreServices);
                processStep.Parent = this;

                this.ParallelPostSteps.Add(processStep);
            }
        }

        /// <summary>
        /// The protocol is converted once per cluster and the same value is stamped on the cluster
        /// and on each of its channels, so channels always share their cluster's protocol.
        /// </summary>
        private void ReadClusters()
        {
            var xmlClusters = this.Domain.BusClusters;

            if (xmlClusters == null)
            {
                return;
            }

            foreach (var xmlCluster in xmlClusters)
            {
                var protocolType = Convert2ModelProtocolType(xmlCluster);
                var cluster = this.BuildCluster(xmlCluster, protocolType);

                // A cluster without a Channels element is treated as having zero channels instead
                // of failing.
                foreach (var busChannel in xmlCluster.Channels ?? new BusChannelSerializable[0])
                {
                    var channel = this.BuildChannel(protocolType, cluster, busChannel);
                    this.BuildBusConnectionSteps(busChannel, channel);
                }
            }
        }

        /// <summary>
        /// Collects the application-process and bus-connector id pairs for one channel and hands
        /// them to a single BusConnectionImportStep, which runs later when the connectors exist.
        /// </summary>
        private void BuildBusConnectionSteps(BusChannelSerializable busChannel, IBusChannel channel)
        {
            var busConnections = new Collection<BusConnection>();

            if (busChannel.ConnectorReferences != null)
            {
                foreach (var connRef in busChannel.ConnectorReferences)
                {
                    Guid appId;
                    Guid connId;

                    // Unlike other references in this class, a connector reference whose appref or
                    // guidref does not parse is skipped rather than throwing.
                    if (Guid.TryParse(connRef.appref, out appId) && Guid.TryParse(connRef.guidref, out connId))
                    {
                        busConnections.Add(new BusConnection { ApplicationProcessId = appId, BusConnectorId = connId, Channel = channel });
                    }
                }
            }

            // No step is queued for a channel without valid connector references, so empty
            // channels add no post-step work.
            if (busConnections.Any())
            {
                this.PostSteps.Add(new BusConnectionImportStep(this.Object, busConnections, this.currentTransaction) { Parent = this });
            }
        }

        /// <summary>
        /// Creates the channel entity, adds it to its cluster through the cluster's services, then
        /// sets name, foreign reference and protocol through the channel's own services.
        /// </summary>
        private IBusChannel BuildChannel(BusProtocol protocolType, IBusCluster cluster, BusChannelSerializable busChannel)
        {
            var busChannelId = Guid.Parse(busChannel.Id);
            var channel = this.modelController.EntityFactory.CreateBusChannel(busChannelId);
            var clusterServices = this.currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);

            clusterServices.AddBusChannel(channel);

            var channelServices = this.currentTransaction.PersistenceManagerServiceProvider.GetBusChannelServices(channel);
            channelServices.SetName(busChannel.Name);
            channelServices.SetForeignReference(busChannel.ForeignReference);
            channelServices.SetBusProtocol(protocolType);

            return channel;
        }

        private IBusCluster BuildCluster(BusClusterSerializable xmlCluster, BusProtocol protocolType)
        {
            var clusterId = Guid.Parse(xmlCluster.Id);
            var cluster = this.modelController.EntityFactory.CreateBusCluster(clusterId);

            // The cluster is added to the application before its properties are set through its
            // services object.
            this.executableApplicationServices.AddBusCluster(cluster);
            var clusterServices = this.currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);
            clusterServices.SetBusProtocol(protocolType);
            clusterServices.SetName(xmlCluster.Name);
            clusterServices.SetForeignReference(xmlCluster.ForeignReference);

            return cluster;
        }

        /// <summary>
        /// Maps the serialized bus protocol onto the model enum one to one; for example
        /// BusProtocolEnum.Lin becomes BusProtocol.Lin.
        /// </summary>
        private static BusProtocol Convert2ModelProtocolType(BusClusterSerializable xmlCluster)
        {
            BusProtocol protocolType;
            switch (xmlCluster.Protocol)
            {
                case BusProtocolEnum.Can:
                    protocolType = BusProtocol.Can;
                    break;

                case BusProtocolEnum.Lin:
                    protocolType = BusProtocol.Lin;
                    break;

                case BusProtocolEnum.Idealized:
                    protocolType = BusProtocol.Idealized;
                    break;

                case BusProtocolEnum.Ethernet:
                    protocolType = BusProtocol.Ethernet;
                    break;

                // Any value outside the four mapped protocols throws ArgumentOutOfRangeException,
                // which stops the import of the whole application.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return protocolType;
        }

        /// <summary>
        /// Each communication package is created immediately, but its signal connections are only
        /// collected and handed to one SignalConnectionImportStep per package for later resolution.
        /// </summary>
        private void ReadCommunicationPackages()
        {
            if (this.Domain.CommunicationPackages == null)
            {
                return;
            }

            foreach (var xmlCommPkg in this.Domain.CommunicationPackages)
            {
                var commPkg = this.CreateCommunicationPackage(xmlCommPkg);
                var portConnections = new Collection<SignalConnectionImportStep.PortConnection>();

                if (xmlCommPkg.SignalConnections != null)
                {
                    foreach (var signalConnection in xmlCommPkg.SignalConnections)
                    {
                        portConnections.Add(this.ReadPortConnections(signalConnection, commPkg));
                    }
                }

                // A package without signal connections gets no post step.
                if (portConnections.Any())
                {
                    this.PostSteps.Add(new SignalConnectionImportStep(this.Object, portConnections.ToArray(), this.currentTransaction) { Parent = this });
                }
            }
        }

        /// <summary>
        /// The package entity is attached to the application first, then package type, foreign
        /// reference, protocol and name are set through its own services; an unknown type or
        /// protocol throws from the converters below.
        /// </summary>
        private ICommunicationPackage CreateCommunicationPackage(CommunicationPackageSerializable xmlCommPkg)
        {
            var commPkgId = Guid.Parse(xmlCommPkg.Id);
            var commPkg = this.modelController.EntityFactory.CreateCommunicationPackage(commPkgId);

            this.executableApplicationServices.AddCommunicationPackage(commPkg);

            var commPkgServices = this.currentTransaction.PersistenceManagerServiceProvider.GetCommunicationPackageServices(commPkg);
            commPkgServices.SetPackageType(Convert2ModelCommunicationPackageType(xmlCommPkg.PackageType));
            commPkgServices.SetForeignReference(xmlCommPkg.ForeignReference);
            commPkgServices.SetProtocol(Convert2ModelCommunicationProtocol(xmlCommPkg.Protocol));
            commPkgServices.SetName(xmlCommPkg.Name);

            return commPkg;
        }

        /// <summary>
        /// Maps the serialized package type one to one onto the model enum; unmapped values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static CommunicationPackageType Convert2ModelCommunicationPackageType(CommunicationPackageTypeEnum xmlPackageType)
        {
            switch (xmlPackageType)
            {
                case CommunicationPackageTypeEnum.StandardCommunicationPackage:
                    return CommunicationPackageType.StandardCommunicationPackage;

                case CommunicationPackageTypeEnum.UserCommunicationPackage:
                    return CommunicationPackageType.UserCommunicationPackage;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Maps blocking and non-blocking communication one to one; unmapped values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static CommunicationProtocol Convert2ModelCommunicationProtocol(CommunicationProtocolEnum xmlProtocol)
        {
            switch (xmlProtocol)
            {
                case CommunicationProtocolEnum.BlockingCommunication:
                    return CommunicationProtocol.BlockingCommunication;

                case CommunicationProtocolEnum.NonBlockingCommunication:
                    return CommunicationProtocol.NonBlockingCommunication;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds a connection record from the XML ids: InSignalReference becomes the incoming side
        /// and OutSignalReference the outgoing side, each holding an application process id and a
        /// port id. Both sides get the package's id as CommPkgRef. Every id uses Guid.Parse, so a
        /// missing or malformed reference throws instead of being skipped.
        /// </summary>
        private SignalConnectionImportStep.PortConnection ReadPortConnections(SignalConnectionSerializable xmlConnection, ICommunicationPackage commPkg)
        {
            var signalConnection = new SignalConnectionImportStep.PortConnection
            {
                Incoming = new SignalConnectionImportStep.PortConnectionIdentity
                {
                    ProcessRef = Guid.Parse(xmlConnection.InSignalReference.appref),
                    PortRef = Guid.Parse(xmlConnection.InSignalReference.guidref),
                    CommPkgRef = commPkg.Id
                },
                Outgoing = new SignalConnectionImportStep.PortConnectionIdentity
                {
                    ProcessRef = Guid.Parse(xmlConnection.OutSignalReference.appref),
                    PortRef = Guid.Parse(xmlConnection.OutSignalReference.guidref),
                    CommPkgRef = commPkg.Id
                },
                CommPkg = commPkg,
                Id = Guid.Parse(xmlConnection.Id)
            };

            return signalConnection;
        }
    }
}
