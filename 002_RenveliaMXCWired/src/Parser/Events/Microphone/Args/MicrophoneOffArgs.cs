/*
 * Payload for MicrophoneOff that identifies the seat whose microphone switched off.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MicrophoneOffArgs
    {
        public int SeatNo { get; }

        internal MicrophoneOffArgs( int seatNo )
        {
            SeatNo = seatNo;
        }
    }
}
