/*
 * Payload for RequestNfcOn carrying seat number, user name and user id, all fixed at construction.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class RequestNfcOnArgs
    {
        public int SeatNo { get; }
        public string User { get; } = string.Empty;
        public int UserId { get; }
        internal RequestNfcOnArgs( int seatNo, string user, int userId )
        {
            SeatNo = seatNo;
            User = user;
            UserId = userId;
        }
    }
}
