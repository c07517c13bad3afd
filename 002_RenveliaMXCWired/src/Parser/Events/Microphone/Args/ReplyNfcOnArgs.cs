/*
 * Payload for ReplyNfcOn carrying seat number, user name and user id, all fixed at construction.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class ReplyNfcOnArgs
    {
        public int SeatNo { get; }
        public string User { get; }
        public int UserId { get; }
        internal ReplyNfcOnArgs( int seatNo, string user, int userId )
        {
            SeatNo = seatNo;
            User = user;
            UserId = userId;
        }
    }
}
