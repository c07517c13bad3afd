/*
 * Payload that pairs a seat number with that seat's numeric answer. The voting events raise it as
 * IndividualVotingResults even though it lives in the Microphone namespace.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Microphone.Args
{
    public class InterimIndividualVotingResultsArgs
    {

        public int SeatNo { get; }
        public int Answer { get; }
        internal InterimIndividualVotingResultsArgs( int seatNo, int answer )
        {
            SeatNo = seatNo;
            Answer = answer;
        }
    }
}
