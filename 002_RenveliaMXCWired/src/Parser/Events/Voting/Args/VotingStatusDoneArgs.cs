/*
 * Empty marker payload for VotingStatusDone.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class VotingStatusDoneArgs
    {
        internal VotingStatusDoneArgs() { }
    }
}
