/*
 * Payload for SpeakInterruptAbility holding the raw ability text. Ability converts it to the
 * InterruptAbility enum through Converters each time it is read, so any conversion failure shows
 * up in subscriber code.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class SpeakInterruptAbilityArgs
    {
        private string InternalAbility { get; }
        public InterruptAbility Ability => Converters.ToEnumFromDescription<InterruptAbility>(InternalAbility);

        internal SpeakInterruptAbilityArgs( string internalAbility )
        {
            InternalAbility = internalAbility;
        }
    }
}
