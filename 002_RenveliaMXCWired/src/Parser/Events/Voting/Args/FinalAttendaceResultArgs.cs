/*
 * Payload for FinalAttendaceResult carrying the final result as unparsed text.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class FinalAttendaceResultArgs
    {
        public string Result { get; }
        internal FinalAttendaceResultArgs(string result)
        {
            Result = result;
        }
    }
}
