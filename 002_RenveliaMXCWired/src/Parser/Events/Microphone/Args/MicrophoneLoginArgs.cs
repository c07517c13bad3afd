/*
 * Payload for MicrophoneLogin that links a seat number to a user's name and numeric id. User
 * defaults to empty, but the constructor always overwrites it.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class MicrophoneLoginArgs
    {
        public int SeatNo { get; }
        public string User { get; } = string.Empty;
        public int UserId { get; }

        internal MicrophoneLoginArgs( int seatNo, string user, int userId )
        {
            SeatNo = seatNo;
            User = user;
            UserId = userId;
        }
    }
}
