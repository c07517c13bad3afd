/*
 * Payload for MicrophoneOn that gives the seat number and the name attached to that seat.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MicrophoneOnArgs
    {
        public int SeatNo { get; }
        public string Name { get; } = string.Empty;

        internal MicrophoneOnArgs( int seatNo, string name )
        {
            SeatNo = seatNo;
            Name = name;
        }
    }
}
