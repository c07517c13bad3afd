/*
 * Stores an injected logger and Settings but defines no methods, so it builds no command payloads;
 * it is registered as a transient service like the other senders.
 */
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;

namespace Renvelia.MXC.Wired.Sender
{
    internal class RenveliaMXCWiredInterpretationSender : IRenveliaMXCWiredInterpretationSender
    {
        private readonly ILogger<RenveliaMXCWiredInterpretationSender> _logger;

        private readonly Settings _settings;

        public RenveliaMXCWiredInterpretationSender(ILogger<RenveliaMXCWiredInterpretationSender> logger
            , Settings settings)
        {
            _logger = logger;

            _settings = settings;
        }
    }
}
