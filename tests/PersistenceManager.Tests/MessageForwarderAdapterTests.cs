/*
 * Checks that MessageForwarderAdapter, configured through its static ApplySettings, drops
 * submitted messages while SuppressMessages is set. Once the options are reset, it forwards them
 * to VeosMessageForwarder.Default.
 */
using System.Linq;
using torneTec.Veos.Components.PersistenceManager.Internal;
using torneTec.Veos.Components.PersistenceManager.Messages;
using torneTec.Veos.Libraries.VeosCore.MessageHandling;
using Xunit;

namespace PersistenceManager.Tests
{
    [Collection("Host")]
    public class MessageForwarderAdapterTests
    {
        [Fact]
        public void Submit_DropsMessagesWhileSuppressedAndForwardsAfterReset()
        {
            var options = new PersistenceOptions { SuppressMessages = true };
            try
            {
                MessageForwarderAdapter.ApplySettings(options);
                var dropped = new ErrorMessage("dropped");
                Assert.Same(MessageSubmissionResult.Empty, MessageForwarderAdapter.Submit(dropped));

                options.Reset();
                MessageForwarderAdapter.ApplySettings(options);
                var forwarded = new ErrorMessage("forwarded");
                MessageForwarderAdapter.Submit(forwarded);

                var messages = VeosMessageForwarder.Default.Messages;
                Assert.DoesNotContain(dropped, messages);
                Assert.Contains(forwarded, messages);
            }
            finally
            {
                // The adapter's settings are static, so the finally block restores default options
                // for later tests even when an assertion fails.
                MessageForwarderAdapter.ApplySettings(new PersistenceOptions());
            }
        }
    }
}
