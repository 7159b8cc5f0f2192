/*
 * Reconnects imported bus connections to channels inside an executable application within the
 * current transaction. For each BusConnection, Execute finds the owner among the application
 * processes and falls back to the target machines. It then looks up the connector by id and
 * connects it to the channel through the transaction's service provider. Entries whose owner or
 * connector cannot be found are skipped without any message.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps
{
  //------------------------------
  // using directives
  //------------------------------

  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  using torneTec.Veos.Components.ModelController.Services.CommunicationServices;
  using torneTec.Veos.Components.ModelController.TransactionManagement;
  using torneTec.Veos.Libraries.DataModel;


  //------------------------------
  // declarations
  //------------------------------

  internal class BusConnectionImportStep : ObjectStepBase<IExecutableApplication>
  {
    private readonly IEnumerable<BusConnection> connections;
    private readonly ITransaction currentTransaction;

    public BusConnectionImportStep(IExecutableApplication obj, IEnumerable<BusConnection> connections
      , ITransaction currentTransaction)
      : base(obj)
    {
      this.connections = connections;
      this.currentTransaction = currentTransaction;
    }

    public override void Execute()
    {
      foreach (var busConnection in connections)
      {
        IBusConnectedObject processObject;
        // With an empty process id there is no owner reference, so the first process whose
        // connectors include the connector id is taken instead.
        if (busConnection.ApplicationProcessId == System.Guid.Empty)  // feature: read old files without reference to connected process)
        {
          processObject = Object.ApplicationProcesses.FirstOrDefault(p => p.BusConnectors.Contains(busConnection.BusConnectorId));
        }
        else
        {
          processObject = Object.ApplicationProcesses.FirstOrDefault(p => p.Id == busConnection.ApplicationProcessId);
        }

        // Fallback for ids that name a target machine rather than an application process.
        if (processObject == null)
        {
          processObject = Object.TargetMachines.FirstOrDefault(tm => tm.Id == busConnection.ApplicationProcessId);
        }

        // The null-conditional leaves connector null when no owner was found, so such an entry is
        // skipped silently, like one whose connector id does not match.
        var connector = processObject?.BusConnectors.FirstOrDefault(c => c.Id == busConnection.BusConnectorId);
        if (connector != null)
        {
          this.currentTransaction.PersistenceManagerServiceProvider
            .GetBusConnectorChannelServices(connector, busConnection.Channel)
            .Connect();
        }
      }
    }
  }
}
