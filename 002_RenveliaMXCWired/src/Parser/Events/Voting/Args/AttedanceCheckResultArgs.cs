/*
 * Payload for AttedanceCheckResult carrying the result as unparsed text.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class AttedanceCheckResultArgs
    {
        public string Result { get; }

        internal AttedanceCheckResultArgs(string result)
        {
            Result = result;
        }
    }
}
