/*
 * Recreates imported signal connections between output and input signals of an executable
 * application's processes. Execute walks the PortConnection array in order, resolves the incoming
 * identity to an input signal and the outgoing one to an output signal, and adds the connection
 * through the current transaction's communication package services. Lookups go through per-process
 * caches that are built on first use from all of a process's signals, so each process is scanned
 * once per direction. A failed lookup reports the missing id and an import error.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using torneTec.Veos.Components.ModelController.Extensions;
  using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
  using torneTec.Veos.Components.ModelController.TransactionManagement;
  using torneTec.Veos.Components.PersistenceManager.Messages;
  using torneTec.Veos.Libraries.DataModel;

  internal class SignalConnectionImportStep : ObjectStepBase<IExecutableApplication>
  {
    /// <summary>
    /// Maps a process id to that process's input signals, keyed by signal id; FindInPortElement
    /// fills it lazily and it is kept for the lifetime of this step.
    /// </summary>
    private readonly Dictionary<Guid, Dictionary<Guid, IInSignal>> inPortsDictionary;
    private readonly Dictionary<Guid, Dictionary<Guid, IOutSignal>> outPortsDictionary;
    private readonly PortConnection[] connections;
    private readonly ITransaction currentTransaction;

    internal static readonly Dictionary<Guid, UInt16> portElementIndexDictionary = new Dictionary<Guid, UInt16>();
    /// <summary>
    /// Identifies one end of a connection; the lookups below resolve ProcessRef first and then
    /// PortRef.
    /// </summary>
    internal struct PortConnectionIdentity
    {
      public Guid ProcessRef { get; set; }
      public Guid PortRef { get; set; }
      public Guid PortElementRef { get; set; }
      public Guid CommPkgRef { get; set; }
    }

    /// <summary>
    /// One connection to restore: its id, both ends, and the communication package whose services
    /// add it.
    /// </summary>
    internal struct PortConnection
    {
      public PortConnectionIdentity Incoming { get; set; }
      public PortConnectionIdentity Outgoing { get; set; }
      public ICommunicationPackage CommPkg { get; set; }
      public Guid Id { get; set; }
    }

    public SignalConnectionImportStep(IExecutableApplication obj, PortConnection[] connections
      , ITransaction currentTransaction)
      : base(obj)
    {
      this.inPortsDictionary = new Dictionary<Guid, Dictionary<Guid, IInSignal>>();
      this.outPortsDictionary = new Dictionary<Guid, Dictionary<Guid, IOutSignal>>();
      this.connections = connections;
      this.currentTransaction = currentTransaction;
    }

    public override void Execute()
    {
      foreach (var connection in connections)
      {
        var commPkg = connection.CommPkg;

        var inPort = this.FindInPortElement(connection.Incoming);
        if (inPort == null)
        {
          // This is break, not continue, so the first unresolved end stops processing of all
          // remaining connections; the lookup has already sent its error messages.
          break;
        }
        var outPort = this.FindOutPortElement(connection.Outgoing);
        if (outPort == null)
        {
          break;
        }

        // A connection is added only when the input signal has no connection reference yet, so an
        // input that is already connected keeps its existing connection and this entry is dropped.
        if (!inPort.SignalConnectionReference.HasValue)
        {
          var service = this.currentTransaction.PersistenceManagerServiceProvider
            .GetCommunicationPackageServices(commPkg);
          service.AddSignalConnection(connection.Id, outPort, inPort);
        }
      }
    }

    /// <summary>
    /// Resolves an input signal in two stages: the process id gives a cached map of its input
    /// signals, then the port id gives the signal. With two connections into the same process, its
    /// signals are scanned once and the second call hits the cache. Returns null after reporting
    /// which id was missing.
    /// </summary>
    private IInSignal FindInPortElement(PortConnectionIdentity identity)
    {
      Dictionary<Guid, IInSignal> inPorts;
      if (!this.inPortsDictionary.TryGetValue(identity.ProcessRef, out inPorts))
      {
        // A null result is treated as a missing process; nothing is cached in that case, so each
        // later reference to that process reports again.
        var applicationProcess = this.Object.ApplicationProcesses[identity.ProcessRef];
        if (applicationProcess == null)
        {
          MessageForwarderAdapter.Submit(new ReferenceNotFoundMessage(identity.ProcessRef.ToString()));
          MessageForwarderAdapter.Submit(new ImportErrorMessage());
          return null;
        }
        // ToDictionary throws if two signals within one process share an id.
        inPorts = applicationProcess.GetInSignalsRecursively().ToDictionary(p => p.Id);
        this.inPortsDictionary.Add(identity.ProcessRef, inPorts);
      }
      IInSignal inPort;
      if (!inPorts.TryGetValue(identity.PortRef, out inPort))
      {
        MessageForwarderAdapter.Submit(new ReferenceNotFoundMessage(identity.PortRef.ToString()));
        MessageForwarderAdapter.Submit(new ImportErrorMessage());
        return null;
      }
      return inPort;
    }

    /// <summary>
    /// Mirrors FindInPortElement for output signals with its own cache, so a process used on both
    /// sides is scanned once per direction.
    /// </summary>
    private IOutSignal FindOutPortElement(PortConnectionIdentity identity)
    {
      Dictionary<Guid, IOutSignal> outPorts;
      if (!this.outPortsDictionary.TryGetValue(identity.ProcessRef, out outPorts))
      {
        var applicationProcess = this.Object.ApplicationProcesses[identity.ProcessRef];
        if (applicationProcess == null)
        {
          MessageForwarderAdapter.Submit(new ReferenceNotFoundMessage(identity.ProcessRef.ToString()));
          MessageForwarderAdapter.Submit(new ImportErrorMessage());
          return null;
        }
        outPorts = applicationProcess.GetOutSignalsRecursively().ToDictionary(p => p.Id);
        this.outPortsDictionary.Add(identity.ProcessRef, outPorts);
      }
      IOutSignal outPort;
      if (!outPorts.TryGetValue(identity.PortRef, out outPort))
      {
        MessageForwarderAdapter.Submit(new ReferenceNotFoundMessage(identity.PortRef.ToString()));
        MessageForwarderAdapter.Submit(new ImportErrorMessage());
        return null;
      }
      return outPort;
    }
  }
}
