/*
 * Payload for MicrophoneLogout that identifies the seat that logged out.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MicrophoneLogoutArgs
    {
        public int SeatNo { get; }
        internal MicrophoneLogoutArgs( int seatNo )
        {
            SeatNo = seatNo;
        }
    }
}
