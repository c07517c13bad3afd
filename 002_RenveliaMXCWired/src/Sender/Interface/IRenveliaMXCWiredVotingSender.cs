/*
 * Encodes voting and attendance-check session commands into bytes, taking a voting configuration
 * only for start.
 */
namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredVotingSender
{
	byte[] StartVotingSession(Models.VotingConfiguration VotingConfigurationId);
	byte[] StopVotingSession();
	byte[] CancelVotingSession();
	byte[] StartAttendaceCheckSession();
	byte[] StopAttendaceCheckSession();
	byte[] CancelAttendaceCheckSession();
	byte[] VotingStatus();
}
