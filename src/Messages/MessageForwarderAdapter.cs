/*
 * Gates message submission to the default forwarder behind a shared switch set from persistence
 * options; while the switch is off, submissions return an empty result and context removal does
 * nothing.
 */
using torneTec.Veos.Libraries.VeosCore.MessageHandling;

namespace torneTec.Veos.Components.PersistenceManager.Messages
{
    internal static class MessageForwarderAdapter
    {
        private static readonly object syncroot = new object();
        /// <summary>
        /// Starts true, so messages are forwarded until ApplySettings is first called.
        /// </summary>
        private static bool forwardMessages = true;

        public static void ApplySettings(IPersistenceOptions options)
        {
            // Null options also turn forwarding off.
            lock (syncroot)
                forwardMessages = options != null && !options.SuppressMessages;
        }

        public static MessageSubmissionResult Submit(IVeosBaseMessage message,
            VeosMessageType messageType = VeosMessageType.Generated)
        {
            // The lock stays held through the forwarder call, so a concurrent ApplySettings waits
            // until this submission finishes.
            lock (syncroot)
            {
                return forwardMessages
                    ? VeosMessageForwarder.Default.Submit(message, messageType)
                    : MessageSubmissionResult.Empty;
            }
        }

        public static void RemoveContext()
        {
            lock (syncroot)
            {
                if (forwardMessages)
                    VeosMessageForwarder.Default.RemoveContext();
            }
        }

        public static MessageSubmissionResult SetRootContext(IVeosBaseMessage message)
        {
            return Submit(message, VeosMessageType.Context);
        }
    }
}
