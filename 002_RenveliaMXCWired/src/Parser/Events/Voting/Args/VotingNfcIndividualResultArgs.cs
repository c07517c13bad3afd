/*
 * Payload for VotingNfcIndividualResult: seat number, user name, user id and that user's numeric
 * answer.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class VotingNfcIndividualResultArgs
    {
        public int SeatNo { get; }
        public string User { get; } = string.Empty;
        public int UserId { get; }
        public int Answer { get; }

        internal VotingNfcIndividualResultArgs( int seatNo, string user, int userId, int answer )
        {
            SeatNo = seatNo;
            User = user;
            UserId = userId;
            Answer = answer;
        }
    }
}
