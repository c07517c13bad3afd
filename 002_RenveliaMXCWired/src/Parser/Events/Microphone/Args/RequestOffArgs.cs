/*
 * Payload for RequestOff that identifies the seat the notification concerns.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class RequestOffArgs
    {
        public int SeatNo { get; }

        internal RequestOffArgs( int seatNo )
        {
            SeatNo = seatNo;
        }
    }
}
