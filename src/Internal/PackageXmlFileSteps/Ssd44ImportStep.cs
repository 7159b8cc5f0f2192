/*
 * Imports an executable application from its XML part inside a package and builds it in the model
 * through the current transaction's persistence services. Execute reports the validation, calls
 * the base Import to fill Domain, and then copies the contents of Domain into the model: metadata,
 * source container, application processes, target machines, bus clusters with their channels,
 * communication packages and runtime configurations. Each application process and target machine
 * has its own package part, so a child import step for it is created and queued in
 * ParallelPostSteps. Bus connections and signal connections are gathered into
 * BusConnectionImportStep and SignalConnectionImportStep instances and queued in PostSteps rather
 * than resolved here.
 */
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos44;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
using DataModel = torneTec.Veos.Libraries.DataModel;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
	/// <summary>
	/// This steps reads the XML file for the schema Ssd44 and fills the Domain with data.
	/// After that other are created to execute the steps for the Ssd44 which are delivered with the XML file inside the VEOS PKG
	/// </summary>
	internal class Ssd44ImportStep : PackageXmlFileImportStep<IExecutableApplication, ExecutableApplicationSerializable>
	{
		/// <summary>
		/// Kept so that per-entity service objects (cluster, channel, package, process, machine)
		/// can be fetched from its PersistenceManagerServiceProvider, and so that it can be passed
		/// on to the child and post steps.
		/// </summary>
		private readonly ITransaction currentTransaction;
		private readonly IModelController modelController;
		private readonly IApplicationCoreServices applicationCoreServices;
		private readonly ModelController.Services.IExecutableApplicationServices executableApplicationServices;

		public Ssd44ImportStep(ImportData<IExecutableApplication> importData, ITransaction currentTransaction,
			IModelController modelController, IApplicationCoreServices applicationCoreServices)
			: base(importData, applicationCoreServices)
		{
			this.currentTransaction = currentTransaction;
			this.modelController = modelController;
			this.applicationCoreServices = applicationCoreServices;
			// Resolved once here; every top-level addition (processes, machines, clusters,
			// packages) and every application-level setter in this step goes through this single
			// services object.
			executableApplicationServices = currentTransaction.PersistenceManagerServiceProvider
				.GetExecutableApplicationServices();
		}

		/// <summary>
		/// Executes this step, just calls methods, which are built hierarchically, for reading, on raw level,
		/// the XML file for the schema Ssd44 and filling the Domain with data.
		/// </summary>
		public override void Execute()
		{
			// Announces that the SSD XML part at this URI is being validated, before Import parses
			// it.
			VeosMessageForwarder.Default.Submit(
				new ValidatingXmlDocumentMessage(Resources.XmlValidationTools_SsdXmlFileType,
					PackagePart.Uri.OriginalString));
			// Import fills Domain from the package part; every Read method below reads Domain, so
			// this call must come first.
			Import();
			ReadMetaData();
			ReadSourceContainer();
			ReadVpus();
			ReadAtms();
			ReadClusters();
			ReadCommunicationPackages();
			// Comes after ReadVpus and ReadAtms because it looks up application processes and
			// target machines by id on Object.
			ReadRuntimeConfigurations();
			// If it ends the _VehicleModel be sure to clear the dictionary in SignalConnectionImportStep
			// This ensures an accurate assignment in any case
			SignalConnectionImportStep.portElementIndexDictionary.Clear();
		}

		/// <summary>
		/// Adds one target machine per Domain.TargetMachines entry and queues a child step to
		/// import that machine's own XML part.
		/// </summary>
		private void ReadAtms()
		{
			if (Domain.TargetMachines == null)
			{
				return;
			}

			foreach (ExecutableApplicationSerializableTargetMachines target in Domain.TargetMachines)
			{
				// FileReference is resolved as a relative URI against the package; OpenPackagePart
				// returns the part that the child step will read.
				Uri pkgPartUri = new Uri(target.FileReference, UriKind.Relative);
				PackagePart part = OpenPackagePart(pkgPartUri);
				// Guid.Parse throws FormatException on a malformed guidref, which aborts the whole
				// import.
				var id = Guid.Parse(target.guidref);
				ITargetMachine atm = modelController.EntityFactory.CreateTargetMachine(id);
				// The file system identifier is the part name without extension, unescaped; for
				// example a part URI ending in "My%20Machine.xml" yields "My Machine".
				string filename = Path.GetFileNameWithoutExtension(part.Uri.ToString());

				executableApplicationServices.AddTargetMachine(atm);
				currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(atm)
					.SetFileSystemIdentifier(Uri.UnescapeDataString(filename));

				var postStep = PackageXmlFileStepFactory.CreateImportStep(atm, part, currentTransaction, modelController,
					applicationCoreServices);
				// Parent links the child step back to this step; the child is queued in
				// ParallelPostSteps.
				postStep.Parent = this;
				ParallelPostSteps.Add(postStep);
			}
		}

		private void ReadSourceContainer()
		{
			if (Domain.SourceContainer == null)
			{
				return;
			}

			// The source container is an immutable value built directly from the XML fields and
			// replaces whatever the application held.
			ISourceContainer sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(
				Domain.SourceContainer.UriPart,
				Domain.SourceContainer.FilePath,
				Domain.SourceContainer.TimeStamp,
				Domain.SourceContainer.HashAlgorithmName,
				Domain.SourceContainer.HashValue);
			executableApplicationServices.SetSourceContainer(sourceContainer);
		}

		/// <summary>
		/// Each runtime configuration is attached to the application process whose id matches its
		/// reference, or failing that to a matching target machine; if neither matches, the
		/// configuration is silently dropped.
		/// </summary>
		private void ReadRuntimeConfigurations()
		{
			if (Domain.RuntimeConfigurations != null)
			{
				foreach (RuntimeConfigurationSerializable xmlRtConfig in Domain.RuntimeConfigurations)
				{
					IRuntimeConfiguration rtConf =
						modelController.ImmutableFactory.CreateRuntimeConfiguration(xmlRtConfig.Drift, xmlRtConfig.Offset);

					// The guidref is re-parsed for every candidate inside the lambda; a malformed
					// value throws, but only when at least one element is compared.
					IApplicationProcess applicationProcess =
						Object.ApplicationProcesses.FirstOrDefault(
							app => app.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));
					if (applicationProcess != null)
					{
						executableApplicationServices.SetRuntimeConfiguration(applicationProcess, rtConf);
					}
					else
					{
						ITargetMachine targetMachine =
							Object.TargetMachines.FirstOrDefault(
								atm => atm.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));

						if (targetMachine != null)
						{
							executableApplicationServices.SetRuntimeConfiguration(targetMachine, rtConf);
						}
					}
				}
			}
		}

		private void ReadMetaData()
		{
			// Unlike the other readers, this one has no null check and reads Domain.MetaData
			// directly.
			IMetaDataInfo datamodelMetaInfo = modelController.ImmutableFactory.CreateMetaDataInfo(
				Domain.MetaData.CreationDateTimeUtc,
				Domain.MetaData.Author,
				Domain.MetaData.Description);
			executableApplicationServices.SetMetaData(datamodelMetaInfo);
			executableApplicationServices.SetName(Domain.Name);
			executableApplicationServices.SetForeignReference(Domain.ForeignReference);
		}

		/// <summary>
		/// Mirrors ReadAtms for application processes: it adds each process, sets its file system
		/// identifier from the part name and queues a child step in ParallelPostSteps for its XML
		/// part.
		/// </summary>
		private void ReadVpus()
		{
			if (Domain.ApplicationProcesses == null)
			{
				return;
			}

			foreach (ExecutableApplicationSerializableApplicationProcesses vpu in Domain.ApplicationProcesses)
			{
				Uri pkgPartUri = new Uri(vpu.FileReference, UriKind.Relative);
				PackagePart part = OpenPackagePart(pkgPartUri);
				var id = Guid.Parse(vpu.guidref);
				IApplicationProcess applicationProcess = modelController.EntityFactory.CreateApplicationProcess(id);
				string filename = Path.GetFileNameWithoutExtension(part.Uri.ToString());

				executableApplicationServices.AddApplicationProcess(applicationProcess);
				currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(applicationProcess)
					.SetFileSystemIdentifier(Uri.UnescapeDataString(filename));

				var postStep = PackageXmlFileStepFactory.CreateImportStep(applicationProcess, part, currentTransaction,
					modelController, applicationCoreServices);

				postStep.Parent = this;
				ParallelPostSteps.Add(postStep);
			}
		}

		/// <summary>
		/// The protocol is converted once per cluster and applied both to the cluster and to each
		/// of its channels; a null Channels array is treated as empty.
		/// </summary>
		private void ReadClusters()
		{
			if (Domain.BusClusters == null)
			{
				return;
			}

			foreach (BusClusterSerializable xmlCluster in Domain.BusClusters)
			{
				BusProtocol protocolType = Convert2ModelProtocolType(xmlCluster);

				IBusCluster cluster = BuildCluster(xmlCluster, protocolType);

				foreach (BusChannelSerializable busChannel in xmlCluster.Channels ?? new BusChannelSerializable[0])
				{
					IBusChannel channel = BuildChannel(protocolType, cluster, busChannel);

					// This queues at most one BusConnectionImportStep per channel, holding that
					// channel's connector references.
					BuildBusConnectionSteps(busChannel, channel);
				}
			}
		}

		/// <summary>
		/// A connector reference is kept only when both appref and guidref parse as GUIDs;
		/// unparsable ones are skipped silently, unlike the Guid.Parse calls elsewhere, which
		/// throw.
		/// </summary>
		private void BuildBusConnectionSteps(BusChannelSerializable busChannel, IBusChannel channel)
		{
			var busConnections = new Collection<BusConnection>();
			if (busChannel.ConnectorReferences != null)
			{
				foreach (
					BusChannelSerializableConnectorReferences busConRef in busChannel.ConnectorReferences)
				{
					Guid appId;
					Guid busConnectId;
					if (Guid.TryParse(busConRef.appref, out appId) &&
						Guid.TryParse(busConRef.guidref, out busConnectId))
					{
						busConnections.Add(
							new BusConnection
							{
								ApplicationProcessId = appId,
								BusConnectorId = busConnectId,
								Channel = channel
							});
					}
				}
			}
			// When no reference survives parsing, no step is queued for the channel.
			if (busConnections.Any())
			{
				PostSteps.Add(new BusConnectionImportStep(Object, busConnections, currentTransaction) { Parent = this });
			}
		}

		/// <summary>
		/// Creates the channel entity, adds it to the given cluster through the cluster's services
		/// rather than to the application, and sets its name, foreign reference and protocol.
		/// </summary>
		private IBusChannel BuildChannel(BusProtocol protocolType,
			IBusCluster cluster,
			BusChannelSerializable busChannel)
		{
			var channelId = Guid.Parse(busChannel.Id);
			IBusChannel channel = modelController.EntityFactory.CreateBusChannel(channelId);
			IBusClusterServices clusterServices = currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);
			clusterServices.AddBusChannel(channel);
			IBusChannelServices channelServices = currentTransaction.PersistenceManagerServiceProvider.GetBusChannelServices(channel);
			channelServices.SetName(busChannel.Name);
			channelServices.SetForeignReference(busChannel.ForeignReference);
			channelServices.SetBusProtocol(protocolType);
			return channel;
		}

		/// <summary>
		/// The cluster is added to the application before its services are fetched and its
		/// protocol, name and foreign reference are set.
		/// </summary>
		private IBusCluster BuildCluster(BusClusterSerializable xmlCluster, BusProtocol protocolType)
		{
			var clusterId = Guid.Parse(xmlCluster.Id);
			IBusCluster cluster = modelController.EntityFactory.CreateBusCluster(clusterId);

			executableApplicationServices.AddBusCluster(cluster);
			IBusClusterServices clusterServices = currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(cluster);
			clusterServices.SetBusProtocol(protocolType);
			clusterServices.SetName(xmlCluster.Name);
			clusterServices.SetForeignReference(xmlCluster.ForeignReference);
			return cluster;
		}

		/// <summary>
		/// Maps each schema protocol value one-to-one to the model enum; any other value throws
		/// ArgumentOutOfRangeException and stops the import.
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
		/// Every communication package is created, even one without signal connections; only
		/// packages with at least one connection get a SignalConnectionImportStep.
		/// </summary>
		private void ReadCommunicationPackages()
		{
			if (Domain.CommunicationPackages == null)
			{
				return;
			}

			foreach (CommunicationPackageSerializable xmlCommPkg in Domain.CommunicationPackages)
			{
				ICommunicationPackage commPkg = CreateCommunicationPackage(xmlCommPkg);

				var portConnections = new Collection<SignalConnectionImportStep.PortConnection>();

				if (xmlCommPkg.SignalConnections != null)
				{
					foreach (SignalConnectionSerializable xmlConnection in xmlCommPkg.SignalConnections)
					{
						portConnections.Add(ReadPortConnections(xmlConnection, commPkg));
					}
				}
				if (portConnections.Any())
				{
					PostSteps.Add(new SignalConnectionImportStep(Object, portConnections.ToArray(), currentTransaction)
					{
						Parent = this
					});
				}
			}
		}

		/// <summary>
		/// Creates the package entity, adds it to the application, then sets its type, foreign
		/// reference, protocol and name; the enum converters throw on unmapped values.
		/// </summary>
		private DataModel.ICommunicationPackage CreateCommunicationPackage(CommunicationPackageSerializable xmlCommPkg)
		{
			var commPkgId = Guid.Parse(xmlCommPkg.Id);
			ICommunicationPackage commPkg = modelController.EntityFactory.CreateCommunicationPackage(commPkgId);

			executableApplicationServices.AddCommunicationPackage(commPkg);
			IPmCommunicationPackageServices commPkgServices =
				currentTransaction.PersistenceManagerServiceProvider.GetCommunicationPackageServices(commPkg);
			commPkgServices.SetPackageType(
				Convert2ModelCommunicationPackageType(xmlCommPkg.PackageType));
			commPkgServices.SetForeignReference(xmlCommPkg.ForeignReference);
			commPkgServices.SetProtocol(Convert2ModelCommunicationProtocol(xmlCommPkg.Protocol));
			commPkgServices.SetName(xmlCommPkg.Name);
			return commPkg;
		}

		/// <summary>
		/// Maps the two schema package types to the model; anything else throws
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
		/// Maps the blocking and non-blocking schema protocols to the model; anything else throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private static CommunicationProtocol Convert2ModelCommunicationProtocol(
			CommunicationProtocolEnum xmlProtocol)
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
		/// Builds one port connection from a signal connection: in each endpoint appref becomes
		/// ProcessRef and guidref becomes PortRef, and both endpoints carry the owning package's
		/// id. A malformed GUID or a null signal reference throws, unlike the lenient bus connector
		/// parsing.
		/// </summary>
		private SignalConnectionImportStep.PortConnection ReadPortConnections(SignalConnectionSerializable xmlConnection,
			DataModel.ICommunicationPackage commPkg)
		{
			var result = new SignalConnectionImportStep.PortConnection()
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
			return result;
		}
	}
}
