/*
 * Voting setups whose Description digit matches the value; odd values are open votes and the even
 * value that follows each is its secret form.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum VotingConfiguration
{
	[Description("1")] TwoButtonVoting = 1,
	[Description("2")] TwoButtonSecretVoting = 2,
	[Description("3")] ThreeButtonVoting = 3,
	[Description("4")] ThreeButtonSecretVoting = 4,
	[Description("5")] FiveButtonVoting = 5,
	[Description("6")] FiveButtonSecretVoting = 6,
}
