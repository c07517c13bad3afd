/*
 * Payload for SeatState: a seat number, its name and the raw state text. The text is converted to
 * the SeatState enum through Converters each time State is read, and nothing is cached.
 */
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class SeatStateArgs
    {
        public int SeatNo { get; }
        private string InternalSeatState { get; }
        public SeatState State => Converters.ToEnumFromDescription<SeatState>(InternalSeatState);
        public string Name { get; } = string.Empty;

        /// <summary>
        /// Unlike the other args constructors, this one is public, so code outside the assembly can
        /// also build instances.
        /// </summary>
        public SeatStateArgs( int seatNo, string internalState, string name )
        {
            SeatNo = seatNo;
            InternalSeatState = internalState;
            Name = name;
        }
    }
}
