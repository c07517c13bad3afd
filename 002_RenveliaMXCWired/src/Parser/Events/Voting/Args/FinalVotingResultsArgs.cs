/*
 * Payload for FinalVotingResults: a result id, its numeric final value and accompanying text, all
 * fixed at construction.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class FinalVotingResultsArgs
    {
        public int ResultId { get; }
        public int FinalResult { get; }
        public string ResultText { get; }

        internal FinalVotingResultsArgs( int resultId, int finalResult, string resultText )
        {
            ResultId = resultId;
            FinalResult = finalResult;
            ResultText = resultText;
        }
    }
}
