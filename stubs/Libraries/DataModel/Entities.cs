// Stand-in for the VEOS host program: the in-memory entities of the VEOS data model (set through the model controller).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace torneTec.Veos.Libraries.DataModel
{
    /// <summary>An entity with its owned children; the typed collections of the interfaces are views of <see cref="Children"/>.</summary>
    internal abstract class Entity : INamedSimulationEntity
    {
        public readonly List<Entity> Children = new List<Entity>();

        protected Entity(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
        public string Name { get; set; }
        public string ForeignReference { get; set; }
        public Entity Owner { get; private set; }

        public void Add(Entity child)
        {
            child.Owner = this;
            Children.Add(child);
        }

        protected IEnumerable<T> Get<T>() => Children.OfType<T>();

        protected IApplicationProcess OwningProcess => this as IApplicationProcess ?? Owner?.OwningProcess;
    }

    internal sealed class EntityCollection<T> : IEntityCollection<T> where T : ISimulationEntity
    {
        private readonly IEnumerable<T> items;

        public EntityCollection(IEnumerable<T> items)
        {
            this.items = items;
        }

        public T this[Guid id] => items.FirstOrDefault(i => i.Id == id);

        public bool Contains(Guid id) => items.Any(i => i.Id == id);

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal abstract class FileSystemEntity : Entity, IFileSystemObject
    {
        protected FileSystemEntity(Guid id) : base(id)
        {
        }

        public string FileSystemIdentifier { get; set; }
        public Optional<ISourceContainer> SourceContainer { get; set; }
    }

    internal sealed class ExecutableApplication : FileSystemEntity, IExecutableApplication
    {
        public readonly List<IRuntimeConfiguration> RuntimeConfigurationList = new List<IRuntimeConfiguration>();

        public ExecutableApplication(Guid id) : base(id)
        {
            ApplicationProcesses = new EntityCollection<IApplicationProcess>(Get<IApplicationProcess>());
            TargetMachines = new EntityCollection<ITargetMachine>(Get<ITargetMachine>());
        }

        public IEntityCollection<IApplicationProcess> ApplicationProcesses { get; }
        public IEntityCollection<ITargetMachine> TargetMachines { get; }
        public IEnumerable<IBusCluster> BusClusters => Get<IBusCluster>();
        public IEnumerable<ICommunicationPackage> CommunicationPackages => Get<ICommunicationPackage>();
        public IEnumerable<IRuntimeConfiguration> RuntimeConfigurations => RuntimeConfigurationList;
        public IMetaDataInfo MetaData { get; set; }
    }

    internal abstract class BusConnectedObject : FileSystemEntity, IBusConnectedObject
    {
        protected BusConnectedObject(Guid id) : base(id)
        {
            BusConnectors = new EntityCollection<IBusConnector>(Get<IBusConnector>());
        }

        public IEntityCollection<IBusConnector> BusConnectors { get; }
        public bool IsReadOnly { get; set; }
        public IProcessMetaData MetaData { get; set; }
    }

    internal sealed class ApplicationProcess : BusConnectedObject, IApplicationProcess
    {
        public ApplicationProcess(Guid id) : base(id)
        {
        }

        public IEnumerable<IPortGroup> PortGroups => Get<IPortGroup>();
        public IEnumerable<IPort> Ports => Get<IPort>();
        public ApplicationProcessKind ApplicationProcessKind { get; set; }
        public IExperimentationConfiguration ExperimentConfiguration { get; set; }
        public IApplicationProcessFileReferences FileReferences { get; set; }
        public Optional<IImportOptions> ImportOptions { get; set; }
        public uint ModelConfigurationId { get; set; }
        public ITargetSimulationModule TargetSimulationModule { get; set; }
        public ITargetSoftware TargetSoftware { get; set; }
        public string Version { get; set; }
    }

    internal sealed class TargetMachine : BusConnectedObject, ITargetMachine
    {
        public TargetMachine(Guid id) : base(id)
        {
        }

        public ITargetMachineFileReferences FileReferences { get; set; }
        public IHypervisorConnectionSettings HypervisorConnectionSettings { get; set; }
        public uint MemorySize { get; set; }
        public ushort NumberOfCpuCores { get; set; }
        public double StepSize { get; set; }
    }

    internal sealed class PortGroup : Entity, IPortGroup
    {
        public PortGroup(Guid id) : base(id)
        {
        }

        public IEnumerable<IPortGroup> PortGroups => Get<IPortGroup>();
        public IEnumerable<IPort> Ports => Get<IPort>();
    }

    internal abstract class SignalContainer : Entity, ISignalContainer
    {
        protected SignalContainer(Guid id) : base(id)
        {
        }

        public IApplicationProcess ParentProcess => OwningProcess;
        public IEnumerable<ISignalGroup> SignalGroups => Get<ISignalGroup>();
        public IEnumerable<IInSignal> InSignals => Get<IInSignal>();
        public IEnumerable<IOutSignal> OutSignals => Get<IOutSignal>();
    }

    internal sealed class Port : SignalContainer, IPort
    {
        public Port(Guid id) : base(id)
        {
        }
    }

    internal sealed class SignalGroup : SignalContainer, ISignalGroup
    {
        public SignalGroup(Guid id) : base(id)
        {
        }
    }

    internal abstract class Signal : Entity, ISignal
    {
        protected Signal(Guid id) : base(id)
        {
        }

        public ISignalContainer Parent => (ISignalContainer)Owner;
        public uint AccessIndex { get; set; }
        public SignalDataType DataType { get; set; }
        public string Description { get; set; }
        public string FunctionModuleId { get; set; }
        public bool IsVectorial { get; set; }
        public uint NumberOfElements { get; set; }
        public string Origin { get; set; }
        public PeriodicState PeriodicState { get; set; }
        public double? SamplingInterval { get; set; }
        public ApplicationPortTransmissionType TransmissionType { get; set; }
        public string Unit { get; set; }
    }

    internal sealed class InSignal : Signal, IInSignal
    {
        public InSignal(Guid id) : base(id)
        {
        }

        public double[] InitialValues { get; set; }
        public Optional<ISignalConnection> SignalConnectionReference { get; set; }
    }

    internal sealed class OutSignal : Signal, IOutSignal
    {
        public OutSignal(Guid id) : base(id)
        {
        }
    }

    internal sealed class BusCluster : Entity, IBusCluster
    {
        public BusCluster(Guid id) : base(id)
        {
        }

        public IEnumerable<IBusChannel> Channels => Get<IBusChannel>();
        public BusProtocol Protocol { get; set; }
    }

    internal sealed class BusChannel : Entity, IBusChannel
    {
        public readonly List<IBusConnector> Connectors = new List<IBusConnector>();

        public BusChannel(Guid id) : base(id)
        {
        }

        public IEnumerable<IBusConnector> ConnectorReferences => Connectors;
        public BusProtocol Protocol { get; set; }
    }

    internal sealed class BusConnector : Entity, IBusConnector
    {
        public BusConnector(Guid id) : base(id)
        {
        }

        public IBusConnectedObject Parent => (IBusConnectedObject)Owner;
        public IBusConnectorSettings BusConnectorSettings { get; set; }
        public uint HandleId { get; set; }
        public IBusConnectorMetaData MetaData { get; set; }
        public string Origin { get; set; }
        public BusProtocol Protocol { get; set; }
    }

    internal sealed class CommunicationPackage : Entity, ICommunicationPackage
    {
        public CommunicationPackage(Guid id) : base(id)
        {
        }

        public CommunicationPackageType PackageType { get; set; }
        public CommunicationProtocol Protocol { get; set; }
        public IEnumerable<ISignalConnection> SignalConnections => Get<ISignalConnection>();
    }

    internal sealed class SignalConnection : Entity, ISignalConnection
    {
        public SignalConnection(Guid id, IOutSignal outSignal, IInSignal inSignal) : base(id)
        {
            OutSignalReference = new(outSignal);
            InSignalReference = new(inSignal);
        }

        public Optional<IInSignal> InSignalReference { get; }
        public Optional<IOutSignal> OutSignalReference { get; }
    }
}
