/*
 * Payload for SignMode holding the raw mode text. Mode converts it to the SignMode enum through
 * Converters on each read, and nothing is cached.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Namesign.Args
{
    public class SignModeArgs
    {
        private string InternalMode { get; }
        public SignMode Mode => Converters.ToEnumFromDescription<SignMode>(InternalMode);

        internal SignModeArgs( string internalMode )
        {
            InternalMode = internalMode;
        }
    }
}
