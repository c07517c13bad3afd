/*
 * Payload for SpeakButtonLock holding the raw lock mode text. Mode converts it to ButtonState
 * through Converters on every read, so nothing is cached.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class SpeakButtonLockArgs
    {
        private string InternalMode { get; }
        public ButtonState Mode => Converters.ToEnumFromDescription<ButtonState>(InternalMode);

        internal SpeakButtonLockArgs( string internalMode )
        {
            InternalMode = internalMode;
        }
    }
}
