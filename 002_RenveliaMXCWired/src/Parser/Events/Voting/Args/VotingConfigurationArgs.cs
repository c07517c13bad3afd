/*
 * Payload for VotingConfiguration that pairs a configuration enum with a name. The parser supplies
 * the configuration as a raw int.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Voting.Args
{
    public class VotingConfigurationArgs
    {
        public VotingConfiguration VotingConfiguration { get; }
        public string Name { get; }

        internal VotingConfigurationArgs( int internalVotingConfiguration, string name )
        {
            // A plain enum cast does no range check. An int with no matching member, say 99, is
            // kept as (VotingConfiguration)99 without an exception.
            VotingConfiguration = (VotingConfiguration)internalVotingConfiguration;
            Name = name;
        }
    }
}
