/*
 * Payload for InterimVotingResults with the same shape as the final results: result id, numeric
 * interim value and text.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class InterimVotingResultsArgs
    {
        public int ResultId { get; }
        public int InterimResult { get; }
        public string ResultText { get; }
        internal InterimVotingResultsArgs( int resultId, int interimResult, string resultText )
        {
            ResultId = resultId;
            InterimResult = interimResult;
            ResultText = resultText;
        }
    }
}
