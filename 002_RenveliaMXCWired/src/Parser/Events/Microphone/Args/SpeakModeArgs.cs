/*
 * Payload for SpeakMode that stores the raw mode text and exposes it as the SpeakMode enum. The
 * text is converted again on each read of Mode.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class SpeakModeArgs
    {
        private string InternalMode { get; }
        public SpeakMode Mode => Converters.ToEnumFromDescription<SpeakMode>(InternalMode);

        internal SpeakModeArgs( string internalMode )
        {
            InternalMode = internalMode;
        }
    }
}
