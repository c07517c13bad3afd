/*
 * Payload for VotingStarted giving the voting configuration, which arrives as a raw int.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class VotingStartedArgs
    {
        public VotingConfiguration VotingConfiguration { get; }
        internal VotingStartedArgs( int internalVotingConfiguration )
        {
            // The cast is unvalidated, so an undefined int passes through as an unnamed enum
            // value.
            VotingConfiguration = (VotingConfiguration)internalVotingConfiguration;
        }
    }
}
