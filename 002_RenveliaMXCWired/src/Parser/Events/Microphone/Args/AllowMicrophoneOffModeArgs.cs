/*
 * Payload reporting whether microphones may be switched off. It keeps the raw mode text and
 * converts it to ButtonState on demand.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class AllowMicrophoneOffModeArgs
    {
        /// <summary>
        /// The conversion runs on every read, so any cost or failure of
        /// Converters.ToEnumFromDescription shows up where a subscriber reads Mode, not when the
        /// parser builds the args.
        /// </summary>
        public ButtonState Mode => Converters.ToEnumFromDescription<ButtonState>(InternalMode);
        private string InternalMode = string.Empty;

        internal AllowMicrophoneOffModeArgs( string internalMode )
        {
            InternalMode = internalMode;
        }
    }
}
