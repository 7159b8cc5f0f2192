/*
 * Imports one SSD XML part of a package into an executable application. Execute first announces
 * validation, then calls the base Import and copies the XML's metadata, source container, bus
 * clusters, communication packages and runtime configurations into the model through services
 * taken from the current transaction. Application processes and target machines that live in their
 * own package parts are only created and registered here. Each of their parts is handed to a child
 * step queued in ParallelPostSteps. Bus and signal connections refer to ports inside those
 * processes, so they are gathered into steps queued in PostSteps instead of being resolved now.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using torneTec.Veos.Components.ModelController.Services;
using torneTec.Veos.Components.ModelController.Services.BusServices;
using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
using torneTec.Veos.Components.ModelController.TransactionManagement;
using torneTec.Veos.Components.PersistenceManager.Internal.BaseSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps;
using torneTec.Veos.Components.PersistenceManager.Internal.Schemas.Veos43;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Components.PersistenceManager.Properties;
using torneTec.Veos.Libraries.DataModel;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Internal.PackageXmlFileSteps
{
  internal class Ssd43ImportStep : PackageXmlFileImportStep<IExecutableApplication, ExecutableApplicationSerializable>
  {
    /// <summary>
    /// Supplies the per-entity service objects that every setter in this step goes through, and is
    /// passed on to every child and post step.
    /// </summary>
    private readonly ITransaction currentTransaction;

    private readonly IModelController modelController;

    private readonly IApplicationCoreServices applicationCoreServices;

    private readonly IExecutableApplicationServices executableApplicationServices;

    /// <summary>
    /// The <see cref="ExecutableApplicationSerializable"/> importer
    /// </summary>
    public Ssd43ImportStep(ImportData<IExecutableApplication> importData, ITransaction currentTransaction, IModelController modelController, IApplicationCoreServices applicationCoreServices) : base(importData, applicationCoreServices)
    {
      this.currentTransaction = currentTransaction;
      this.modelController = modelController;
      this.applicationCoreServices = applicationCoreServices;
      // Resolved once, so every Add and Set call aimed at the executable application itself goes
      // through this single service object.
      executableApplicationServices = currentTransaction.PersistenceManagerServiceProvider.GetExecutableApplicationServices();
    }

    public override void Execute()
    {
      // The message is submitted before any of the document is read.
      VeosMessageForwarder.Default.Submit(new ValidatingXmlDocumentMessage(Resources.XmlValidationTools_SsdXmlFileType, PackagePart.Uri.OriginalString));
      // The Read calls below use Domain and Object, so they run only after the base import.
      Import();
      ReadMetaData();
      ReadSourceContainer();
      // Process and target machine imports run before ReadRuntimeConfigurations, which looks up
      // Object.ApplicationProcesses and Object.TargetMachines and can only match entities already
      // added here.
      ReadVpus();
      ReadAtms();
      ReadClusters();
      ReadCommunicationPackages();
      ReadRuntimeConfigurations();
      // Empties the static dictionary kept on SignalConnectionImportStep, so its entries do not
      // carry over into the next import that uses the same static field.
      SignalConnectionImportStep.portElementIndexDictionary.Clear();
    }

    /// <summary>
    /// The target machine configuration import step
    /// </summary>
    private void ReadAtms()
    {
      // A document with no target machine list adds nothing and queues no steps.
      if (Domain.TargetMachines == null)
      {
        return;
      }

      foreach (var xmlAtmFileUri in Domain.TargetMachines)
      {
        // FileReference is relative, and OpenPackagePart resolves it inside the same package.
        var fileUri = new Uri(xmlAtmFileUri.FileReference, UriKind.Relative);
        var partOfPartPackage = OpenPackagePart(fileUri);
        // guidref must be a valid GUID; Guid.Parse throws otherwise and the import stops at this
        // machine.
        var atmId = Guid.Parse(xmlAtmFileUri.guidref);

        var atm = modelController.EntityFactory.CreateTargetMachine(atmId);

        // Filename is Fragment of the uri for the next step import
        var fileUriFragment = Path.GetFileNameWithoutExtension(partOfPartPackage.Uri.ToString());

        // The machine is added to the application before its services are fetched, so the services
        // act on a registered entity.
        executableApplicationServices.AddTargetMachine(atm);
        var atmFsoServices = currentTransaction.PersistenceManagerServiceProvider.GetTargetMachineServices(atm);
        // Example: a part URI ending in "/Targets/My%20Atm.xml" gives the fragment "My%20Atm",
        // which is unescaped to "My Atm" and stored as the file system identifier.
        atmFsoServices.SetFileSystemIdentifier(Uri.UnescapeDataString(fileUriFragment));
        // The factory picks the step for the machine's own XML part. Marking this step as Parent
        // and queueing it in ParallelPostSteps defers the part's parsing until this step is done.
        var step = PackageXmlFileStepFactory.CreateImportStep(atm, partOfPartPackage, currentTransaction, modelController, applicationCoreServices);
        step.Parent = this;
        ParallelPostSteps.Add(step);
      }
    }

    private void ReadSourceContainer()
    {
      if (Domain.SourceContainer == null)
      {
        return;
      }

      // The five source container fields are passed to the factory as read, without conversion.
      var sourceContainer = modelController.ImmutableFactory.CreateSourceContainer(Domain.SourceContainer.UriPart, Domain.SourceContainer.FilePath,
        Domain.SourceContainer.TimeStamp, Domain.SourceContainer.HashAlgorithmName, Domain.SourceContainer.HashValue);

      executableApplicationServices.SetSourceContainer(sourceContainer);
    }

    private void ReadRuntimeConfigurations()
    {
      if (Domain.RuntimeConfigurations != null)
      {
        foreach (var xmlRtConfig in Domain.RuntimeConfigurations)
        {
          // Drift and Offset go into an immutable value that is then attached to whichever entity
          // the reference names.
          var rtConfig = modelController.ImmutableFactory.CreateRuntimeConfiguration(xmlRtConfig.Drift, xmlRtConfig.Offset);

          // The reference is matched against application processes first, then target machines. If
          // neither has that id, the configuration is dropped without error.
          var executableApplicationProcess = Object.ApplicationProcesses.FirstOrDefault(app => app.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));

          if (executableApplicationProcess != null)
          {
            executableApplicationServices.SetRuntimeConfiguration(executableApplicationProcess, rtConfig);
          }
          else
          {
            var targetMachine = Object.TargetMachines.FirstOrDefault(atm => atm.Id == Guid.Parse(xmlRtConfig.BusConnectedObjectReference.guidref));
            if (targetMachine != null)
            {
              executableApplicationServices.SetRuntimeConfiguration(targetMachine, rtConfig);
            }
          }
        }
      }
    }

    private void ReadMetaData()
    {
      // Metadata, name and foreign reference are set on the application itself, not on a child
      // entity.
      var metaData = modelController.ImmutableFactory.CreateMetaDataInfo(Domain.MetaData.CreationDateTimeUtc, Domain.MetaData.Author, Domain.MetaData.Description);
      executableApplicationServices.SetMetaData(metaData);
      executableApplicationServices.SetName(Domain.Name);
      executableApplicationServices.SetForeignReference(Domain.ForeignReference);
    }

    private void ReadVpus()
    {
      if (Domain.ApplicationProcesses == null)
      {
        return;
      }

      foreach (var xmlVpuFileUri in Domain.ApplicationProcesses)
      {
        var fileUri = new Uri(xmlVpuFileUri.FileReference, UriKind.Relative);
        var partOfPartPackage = OpenPackagePart(fileUri);
        var vpuId = Guid.Parse(xmlVpuFileUri.guidref);

        var vpu = modelController.EntityFactory.CreateApplicationProcess(vpuId);

        // Filename is Fragment of the uri for the next step import
        var fileUriFragment = Path.GetFileNameWithoutExtension(partOfPartPackage.Uri.ToString());

        executableApplicationServices.AddApplicationProcess(vpu);
        var vpuFsoServices = currentTransaction.PersistenceManagerServiceProvider.GetApplicationProcessServices(vpu);
        vpuFsoServices.SetFileSystemIdentifier(Uri.UnescapeDataString(fileUriFragment));

        var step = PackageXmlFileStepFactory.CreateImportStep(vpu, partOfPartPackage, currentTransaction, modelController, applicationCoreServices);
        step.Parent = this;
        ParallelPostSteps.Add(step);
      }
    }

    private void ReadClusters()
    {
      if (Domain.BusClusters == null)
      {
        return;
      }

      foreach (var cluster in Domain.BusClusters)
      {
        // Cluster ids are parsed strictly, so a malformed Id throws.
        var clusterId = Guid.Parse(cluster.Id);
        BusProtocol busProtocol;

        // Maps the XML enum to the model enum; any other value throws ArgumentOutOfRangeException
        // and ends the import.
        switch (cluster.Protocol)
        {
          case BusProtocolEnum.Can:
            busProtocol = BusProtocol.Can;
            break;

          case BusProtocolEnum.Lin:
            busProtocol = BusProtocol.Lin;
            break;

          case BusProtocolEnum.Idealized:
            busProtocol = BusProtocol.Idealized;
            break;

          case BusProtocolEnum.Ethernet:
            busProtocol = BusProtocol.Ethernet;
            break;

          default:
            throw new ArgumentOutOfRangeException();
        }

        // The cluster is created, added to the application, and only then configured through its
        // own services.
        var clusterObject = modelController.EntityFactory.CreateBusCluster(clusterId);
        executableApplicationServices.AddBusCluster(clusterObject);
        var clusterServices = currentTransaction.PersistenceManagerServiceProvider.GetBusClusterServices(clusterObject);

        clusterServices.SetBusProtocol(busProtocol);
        clusterServices.SetName(cluster.Name);
        clusterServices.SetForeignReference(cluster.ForeignReference);

        // A cluster without a Channels element is treated as having no channels.
        foreach (var channel in cluster.Channels ?? new BusChannelSerializable[0])
        {
          var channelId = Guid.Parse(channel.Id);
          var channelObject = modelController.EntityFactory.CreateBusChannel(channelId);
          clusterServices.AddBusChannel(channelObject);

          var channelServices = currentTransaction.PersistenceManagerServiceProvider.GetBusChannelServices(channelObject);
          channelServices.SetName(channel.Name);
          channelServices.SetForeignReference(channel.ForeignReference);
          // Every channel takes the protocol of its cluster; the XML channel carries none of its
          // own.
          channelServices.SetBusProtocol(busProtocol);

          var connections = new Collection<BusConnection>();

          if (channel.ConnectorReferences != null)
          {
            foreach (var connectionRef in channel.ConnectorReferences)
            {
              // Connector references whose appref or guidref is not a GUID are skipped silently.
              // Ids elsewhere in this step are parsed with Guid.Parse, which throws instead.
              if (Guid.TryParse(connectionRef.appref, out var appRef) && Guid.TryParse(connectionRef.guidref, out var connectRef))
              {
                connections.Add(new BusConnection
                {
                  ApplicationProcessId = appRef,
                  BusConnectorId = connectRef,
                  Channel = channelObject
                });
              }
            }
          }

          // One BusConnectionImportStep is queued per channel, and only if the channel has at
          // least one valid reference. It goes into PostSteps, not ParallelPostSteps, and receives
          // the channel entity through each BusConnection.
          if (connections.Any())
          {
            this.PostSteps.Add(new BusConnectionImportStep(Object, connections, currentTransaction) { Parent = this });
          }
        }
      }
    }

    private void ReadCommunicationPackages()
    {
      if (Domain.CommunicationPackages == null)
      {
        return;
      }

      foreach (var xmlCommPkg in Domain.CommunicationPackages)
      {
        var commPkg = CreateCommunicationPackage(xmlCommPkg);
        // Collects the connections of this one package, so each package gets its own post step.
        var portConnectionList = new Collection<SignalConnectionImportStep.PortConnection>();

        if (xmlCommPkg.SignalConnections != null)
        {
          foreach (var xmlConnection in xmlCommPkg.SignalConnections)
          {
            // Each XML signal connection becomes one PortConnection whose two endpoints are tied
            // to this package.
            portConnectionList.Add(ReadPortConnections(xmlConnection, commPkg));
          }
        }

        if (portConnectionList.Any())
        {
          // Packages without signal connections queue no step.
          this.PostSteps.Add(new SignalConnectionImportStep(Object, portConnectionList.ToArray(), currentTransaction) { Parent = this });
        }
      }
    }

    /// <summary>
    /// Creates one communication package entity, registers it on the application and sets its type,
    /// foreign reference, protocol and name from the XML.
    /// </summary>
    private ICommunicationPackage CreateCommunicationPackage(CommunicationPackageSerializable xmlCommPkg)
    {
      // The id is parsed before the enum checks, so either a malformed id or an unknown enum value
      // throws before any entity is created.
      var commPkgId = Guid.Parse(xmlCommPkg.Id);
      CommunicationProtocol communicationProtocol;
      // Only the blocking and non-blocking protocols are mapped; any other value throws.
      switch (xmlCommPkg.Protocol)
      {
        case CommunicationProtocolEnum.BlockingCommunication:
          communicationProtocol = CommunicationProtocol.BlockingCommunication;
          break;

        case CommunicationProtocolEnum.NonBlockingCommunication:
          communicationProtocol = CommunicationProtocol.NonBlockingCommunication;
          break;

        default:
          throw new ArgumentOutOfRangeException();
      }

      CommunicationPackageType communicationPackageType;
      // Only standard and user package types are mapped; any other value throws.
      switch (xmlCommPkg.PackageType)
      {
        case CommunicationPackageTypeEnum.StandardCommunicationPackage:
          communicationPackageType = CommunicationPackageType.StandardCommunicationPackage;
          break;

        case CommunicationPackageTypeEnum.UserCommunicationPackage:
          communicationPackageType = CommunicationPackageType.UserCommunicationPackage;
          break;

        default:
          throw new ArgumentOutOfRangeException();
      }

      // The entity is added to the application before its services are fetched and its properties
      // are set.
      var commPkg = modelController.EntityFactory.CreateCommunicationPackage(commPkgId);
      executableApplicationServices.AddCommunicationPackage(commPkg);
      var commPkgServices = currentTransaction.PersistenceManagerServiceProvider.GetCommunicationPackageServices(commPkg);
      commPkgServices.SetPackageType(communicationPackageType);
      commPkgServices.SetForeignReference(xmlCommPkg.ForeignReference);
      commPkgServices.SetProtocol(communicationProtocol);
      commPkgServices.SetName(xmlCommPkg.Name);
      return commPkg;
    }

    /// <summary>
    /// Builds the identity pair for one signal connection. Its GUIDs are resolved later in
    /// SignalConnectionImportStep, not here.
    /// </summary>
    private SignalConnectionImportStep.PortConnection ReadPortConnections(SignalConnectionSerializable xmlConnection, ICommunicationPackage commPkg)
    {
      // ProcessRef comes from appref and PortRef from guidref. Both endpoints carry the same
      // package id. All four references and the Id are parsed strictly, so a malformed value
      // throws.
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
