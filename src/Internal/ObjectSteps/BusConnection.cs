/*
 * Holds one bus connection to restore: the owning process id, the connector id and the channel the
 * connector is joined to.
 */
namespace torneTec.Veos.Components.PersistenceManager.Internal.ObjectSteps
{
  using System;

  using torneTec.Veos.Libraries.DataModel;

  internal class BusConnection
  {
    public Guid ApplicationProcessId;
    public Guid BusConnectorId;
    public IBusChannel Channel;
  }
}
