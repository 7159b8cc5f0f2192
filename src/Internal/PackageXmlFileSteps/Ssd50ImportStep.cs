/*
 * Builds an executable application in the model from the system description XML part of a package,
 * inside the current transaction. Execute submits a validation message, runs the base import, and
 * then reads one section of Domain after another, writing each through the application's
 * persistence services. Each process and target machine is created and registered here, but its
 * own package part is handed to a child step added to ParallelPostSteps. Bus connector references
 * and signal connections are gathered into steps added to PostSteps. Runtime configurations are
 * read last because they look up processes and target machines that earlier sections added.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos50;
using torneTec.Veos.Components.PersistenceManager.Messages;
using SignalConnectionImportStep = torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps.SignalConnectionImportStep;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Components.ModelController.Services;
using torneTec.Veos.Components.ModelController.Services.BaseServices;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
    /// <summary>
    /// Import step for one executable application, where Domain is the deserialized
    /// ExecutableApplicationSerializable and Object is the IExecutableApplication model entity that
    /// Domain's content is written into.
    /// </summary>
    internal class Ssd50ImportStep : PackageXmlFileImportStep<IExecutableApplication, ExecutableApplicationSerializable>
    {
        /// <summary>
        /// Its PersistenceManagerServiceProvider supplies the per-entity services used below, and
        /// it is passed on to every child step and post step created here.
        /// </summary>
        private readonly ITransaction currentTransaction;

        private readonly IModelController modelController;

        private readonly IApplicationCoreServices applicationCoreServices;

        /// <summary>
        /// Fetched once in the constructor. Each add or set on the application itself goes through
        /// this object.
        /// </summary>
        private readonly IExecutableApplicationServices executableApplicationServices;

        /// <summary>
        /// Passed only to application process child steps; target machine child steps are created
        /// without it.
        /// </summary>
        private readonly IPersistenceOptions persistenceOptions;

        public Ssd50ImportStep(ImportData<IExecutableApplication> importData,
            ITransaction currentTransaction,
            IModelController modelController,
            IApplicationCoreServices applicationCoreServices,
            IPersistenceOptions persistenceOptions)
            : base(importData, applicationCoreServices)
        {
            this.currentTransaction = currentTransaction;
            this.modelController = modelController;
            this.applicationCoreServices = applicationCoreServices;
            // Dereferences currentTransaction, so a null transaction fails here in the constructor
            // rather than later in Execute.
            this.executableApplicationServices = currentTransaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices();
            this.persistenceOptions = persistenceOptions;
        }

        public override void Execute()
        {
            VeosMessageForwarder.Default.Submit(new ValidatingXmlDocumentMessage(Resources.XmlValidationTools_SsdXmlFileType, this.PackagePart.Uri.OriginalString));
            // The base import runs before any Read method; those methods all take their input from
            // Domain.
            Import();
            ReadMetaData();
            ReadSourceContainer();
            ReadVpus();
            ReadAtms();
            ReadClusters();
            ReadCommunicationPackages();
            // Runs after ReadVpus and ReadAtms because it matches Guids against the processes and
            // target machines those methods add to Object.
            ReadRuntimeConfigurations();

            // Clear static dictionary because we are finished with it now and may be able to save memory here.
            SignalConnectionImportStep.portElementIndexDictionary.Clear();
        }

        /// <summary>
        /// Creates one target machine per reference in Domain. It opens the referenced part through
        /// its relative URI and registers the entity under the Guid from guidref. The target
        /// machine's content is then left to a child step. A null list adds nothing.
        /// </summary>
        private void ReadAtms()
        {
            var targetMachines = this.Domain.TargetMachines;
            if (targetMachines == null)
            {
                return;
            }

            foreach (var target in targetMachines)
            {
                var uri = new Uri(target.FileReference, UriKind.Relative);
                var packagePart = OpenPackagePart(uri);

                // Guid.Parse throws FormatException on a malformed guidref, which ends Execute
                // partway with earlier entities already added.
                var guid = Guid.Parse(target.guidref);
                var atm = this.modelController.EntityFactory.CreateTargetMachine(guid);
                // The file name of the opened part, without extension, becomes the identifier. For
                // example, a part ending in "Target%20A.xml" gives "Target%20A", which the
                // unescape below turns into "Target A".
                var identifier = Path.GetFileNameWithoutExtension(packagePart.Uri.ToString());
                this.executableApplicationServices.AddTargetMachine(atm);

                this.currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(atm)
                    .SetFileSystemIdentifier(Uri.UnescapeDataString(identifier));
                var step = PackageXmlFileStepFactory.CreateImportStep(atm, packagePart, this.currentTransaction,
                    this.modelController, this.applicationCoreServices);
                // Parent links the child step back to this step. The child is only queued here and
                // does not run inside ReadAtms.
                step.Parent = this;
                ParallelPostSteps.Add(step);
            }
        }

        /// <summary>
        /// The source container section is optional; when it is absent, no source container is set
        /// on the application.
        /// </summary>
        private void ReadSourceContainer()
        {
            var xmlSourceContainer = Domain.SourceContainer;
            if (xmlSourceContainer == null)
            {
                return;
            }
            // The XML fields are passed unchanged to the immutable factory. No hash or time stamp
            // is checked here.
            var sourceContainer = this.modelController.ImmutableFactory.CreateSourceContainer(
                xmlSourceContainer.UriPart,
                xmlSourceContainer.FilePath,
                xmlSourceContainer.TimeStamp,
                xmlSourceContainer.HashAlgorithmName,
                xmlSourceContainer.HashValue);
            this.executableApplicationServices.SetSourceContainer(sourceContainer);
        }

        /// <summary>
        /// Each entry builds an immutable configuration from Drift and Offset and attaches it to
        /// the object named by BusConnectedObjectReference. Application processes are searched
        /// first, then target machines. An entry that matches neither is skipped without error.
        /// </summary>
        private void ReadRuntimeConfigurations()
        {
            var runtimeConfigurations = Domain.RuntimeConfigurations;
            if (runtimeConfigurations == null)
            {
                return;
            }
            foreach (var xmlRtConfig in runtimeConfigurations)
            {
                IRuntimeConfiguration configuration = this.modelController.ImmutableFactory.CreateRuntimeConfiguration(xmlRtConfig.Drift, xmlRtConfig.Offset);
                // Guid.Parse runs inside the lambda once per candidate. With an empty process list
                // it is never called, so a malformed guidref only throws if some candidate is
                // compared against it.
                var app =
                    this.Object.ApplicationProcesses.FirstOrDefault(
                        a => a.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));
                if (app != null)
                {
                    this.executableApplicationServices.SetRuntimeConfiguration(app, configuration);
                }
                else
                {
                    var atm = this.Object.TargetMachines.FirstOrDefault(
                        cs => cs.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));
                    if (atm != null)
                    {
                        this.executableApplicationServices.SetRuntimeConfiguration(atm, configuration);
                    }
                }
            }
        }

        /// <summary>
        /// Domain.MetaData is read without a null check, so unlike the optional sections it must be
        /// present in the XML.
        /// </summary>
        private void ReadMetaData()
        {
            var info = this.modelController.ImmutableFactory.CreateMetaDataInfo(Domain.MetaData.CreationDateTimeUtc, Domain.MetaData.Author, Domain.MetaData.Description);
            this.executableApplicationServices.SetMetaData(info);
            this.executableApplicationServices.SetName(this.Domain.Name);
            this.executableApplicationServices.SetForeignReference(this.Domain.ForeignReference);
        }

        /// <summary>
        /// Same pattern as ReadAtms, applied to application processes. Each process's part is
        /// opened by relative URI and the entity is created under guidref's Guid. Its identifier
        /// comes from the part's unescaped file name, and a child step for the part is queued with
        /// persistenceOptions added.
        /// </summary>
        private void ReadVpus()
        {
            var applicationProcesses = this.Domain.ApplicationProcesses;
            if (applicationProcesses == null)
            {
                return;
            }

            foreach (var proc in applicationProcesses)
            {
                var uri = new Uri(proc.FileReference, UriKind.Relative);
                var packagePart = OpenPackagePart(uri);

                var guid = Guid.Parse(proc.guidref);
                var applicationProcess = this.modelController.EntityFactory.CreateApplicationProcess(guid);
                var identifier = Path.GetFileNameWithoutExtension(packagePart.Uri.ToString());
                this.executableApplicationServices.AddApplicationProcess(applicationProcess);

                this.currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(applicationProcess)
                    .SetFileSystemIdentifier(Uri.UnescapeDataString(identifier));
                var step = PackageXmlFileStepFactory.CreateImportStep(applicationProcess, packagePart,
                    this.currentTransaction, this.modelController, this.applicationCoreServices,
                    this.persistenceOptions);
                step.Parent = this;
                ParallelPostSteps.Add(step);
            }
        }

        /// <summary>
        /// For each cluster, converts its protocol once and applies it to the cluster and to all of
        /// that cluster's channels. A null Channels array is treated as empty, so such a cluster is
        /// still created with no channels.
        /// </summary>
        private void ReadClusters()
        {
            var clusters = this.Domain.BusClusters;
            if (clusters == null)
            {
                return;
            }

            foreach (var xmlCluster in clusters)
            {
                // Converting before BuildCluster means an unsupported protocol throws before any
                // entity for that cluster is created.
                var protocolType = Convert2ModelProtocolType(xmlCluster);

                var cluster = this.BuildCluster(xmlCluster, protocolType);

                foreach (var busChannel in xmlCluster.Channels ?? new BusChannelSerializable[0])
                {
                    var channel = this.BuildChannel(protocolType, cluster, busChannel);
                    this.BuildBusConnectionSteps(busChannel, channel);
                }
            }
        }

        /// <summary>
        /// Keeps only connector references whose appref and guidref both parse as Guids and skips
        /// the rest without error. For example, three references with one bad appref give a step
        /// with two connections. A channel with no usable references gets no step.
        /// </summary>
        private void BuildBusConnectionSteps(BusChannelSerializable busChannel,
                                             IBusChannel channel)
        {
            Collection<BusConnection> connections = new Collection<BusConnection>();
            if (busChannel.ConnectorReferences != null)
            {
                foreach (var connection in busChannel.ConnectorReferences)
                {
                    Guid appId, connectorId;
                    if (Guid.TryParse(connection.appref, out appId)
                    && Guid.TryParse(connection.guidref, out connectorId))
                    {
                        connections.Add(new BusConnection
                                        {
                                            Channel = channel,
                                            ApplicationProcessId = appId,
                                            BusConnectorId = connectorId
                                        });
                    }
                }
            }

            if (connections.Any())
            {
                // One BusConnectionImportStep per channel; the connections are applied when
                // PostSteps runs, not here.
                PostSteps.Add(new BusConnectionImportStep(Object, connections, currentTransaction) { Parent = this });
            }
        }

        /// <summary>
        /// Creates the channel under the Guid from busChannel.Id and adds it to its cluster before
        /// naming it. The channel is given the same protocol as its cluster.
        /// </summary>
        private IBusChannel BuildChannel(BusProtocol protocolType, IBusCluster cluster, BusChannelSerializable busChannel)
        {
            var channelId = Guid.Parse(busChannel.Id);
            var channel = this.modelController.EntityFactory.CreateBusChannel(channelId);

            IBusClusterServices busClusterSrv = this.currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);
            busClusterSrv.AddBusChannel(channel);

            IBusChannelServices channelSrv = this.currentTransaction.PersistenceManagerServiceProvider.GetBusChannelServices(channel);
            channelSrv.SetName(busChannel.Name);
            channelSrv.SetForeignReference(busChannel.ForeignReference);
            channelSrv.SetBusProtocol(protocolType);
            return channel;
        }

        /// <summary>
        /// Registers the cluster with the application first, then sets its protocol, name and
        /// foreign reference through the cluster's own services.
        /// </summary>
        private IBusCluster BuildCluster(BusClusterSerializable xmlCluster, BusProtocol protocolType)
        {
            var clusterId = Guid.Parse(xmlCluster.Id);
            var cluster = this.modelController.EntityFactory.CreateBusCluster(clusterId);
            this.executableApplicationServices.AddBusCluster(cluster);

            var busClusterSrv = this.currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);
            busClusterSrv.SetBusProtocol(protocolType);
            busClusterSrv.SetName(xmlCluster.Name);
            busClusterSrv.SetForeignReference(xmlCluster.ForeignReference);
            return cluster;
        }

        /// <summary>
        /// Maps the serialized protocol one to one onto the model enum for Can, Lin, Idealized and
        /// Ethernet. Any other value throws ArgumentOutOfRangeException, which ends Execute.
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

                default:
                    throw new ArgumentOutOfRangeException();
            }
            return protocolType;
        }

        /// <summary>
        /// Each package is created even when it has no signal connections. At most one
        /// SignalConnectionImportStep is queued per package, holding all of that package's
        /// connections.
        /// </summary>
        private void ReadCommunicationPackages()
        {
            var communicationPackages = this.Domain.CommunicationPackages;
            if (communicationPackages == null)
            {
                return;
            }
            foreach (var xmlCommPkg in communicationPackages)
            {
                var commPkg = CreateCommunicationPackage(xmlCommPkg);

                var connections = new Collection<SignalConnectionImportStep.PortConnection>();
                if (xmlCommPkg.SignalConnections != null)
                {
                    foreach (var xmlConnection in xmlCommPkg.SignalConnections)
                    {
                        connections.Add(ReadPortConnections(xmlConnection, commPkg));
                    }
                }

                if (connections.Any())
                {
                    // ToArray hands the step a fixed copy of the connections gathered for this
                    // package.
                    PostSteps.Add(new SignalConnectionImportStep(Object, connections.ToArray(), currentTransaction)
                                  {
                                      Parent = this
                                  });
                }
            }
        }

        /// <summary>
        /// Adds the package to the application before setting its type, foreign reference, protocol
        /// and name. Either enum conversion below can throw after the package has been added.
        /// </summary>
        private ICommunicationPackage CreateCommunicationPackage(CommunicationPackageSerializable xmlCommPkg)
        {
            var pkgId = Guid.Parse(xmlCommPkg.Id);
            var commPkg = this.modelController.EntityFactory.CreateCommunicationPackage(pkgId);
            this.executableApplicationServices.AddCommunicationPackage(commPkg);

            IPmCommunicationPackageServices commPackageSrv = this.currentTransaction.PersistenceManagerServiceProvider.GetCommunicationPackageServices(commPkg);
            commPackageSrv.SetPackageType(Convert2ModelCommunicationPackageType(xmlCommPkg.PackageType));
            commPackageSrv.SetForeignReference(xmlCommPkg.ForeignReference);
            commPackageSrv.SetProtocol(Convert2ModelCommunicationProtocol(xmlCommPkg.Protocol));
            commPackageSrv.SetName(xmlCommPkg.Name);
            return commPkg;
        }

        /// <summary>
        /// Only the standard and user package types are mapped; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static CommunicationPackageType Convert2ModelCommunicationPackageType(
            CommunicationPackageTypeEnum xmlPackageType)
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
        /// Only blocking and non-blocking communication are mapped; any other value throws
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
        /// Turns one serialized signal connection into an incoming and an outgoing port identity,
        /// each made of a process Guid, a port Guid and the owning package's Id. Unlike bus
        /// connector references, any malformed Guid here throws FormatException. Both signal
        /// references must be present, or the property access throws.
        /// </summary>
        private SignalConnectionImportStep.PortConnection ReadPortConnections(SignalConnectionSerializable xmlConnection, ICommunicationPackage commPkg)
        {
            return new SignalConnectionImportStep.PortConnection()
                   {
                       Incoming = new SignalConnectionImportStep.PortConnectionIdentity()
                                   {
                                       ProcessRef = Guid.Parse(xmlConnection.InSignalReference.appref),
                                       PortRef = Guid.Parse(xmlConnection.InSignalReference.guidref),
                                       CommPkgRef = commPkg.Id
                                   },
                       Outgoing = new SignalConnectionImportStep.PortConnectionIdentity()
                                  {
                                      ProcessRef = Guid.Parse(xmlConnection.OutSignalReference.appref),
                                      PortRef = Guid.Parse(xmlConnection.OutSignalReference.guidref),
                                      CommPkgRef = commPkg.Id
                                  },
                       CommPkg = commPkg,

                       Id = Guid.Parse(xmlConnection.Id)
                   };
        }

    }
}
