/*
 * Voting and attendance-check session commands; only StartVotingSession takes a configuration,
 * chosen from VotingConfiguration.
 */
namespace Renvelia.MXC.Wired.Interface.Moduls
{
	public interface IVotingModule
	{
		Task StartVotingSession(Sender.Models.VotingConfiguration VotingConfigurationId);
		Task StopVotingSession();
		Task CancelVotingSession();
		Task StartAttendaceCheckSession();
		Task StopAttendaceCheckSession();
		Task CancelAttendaceCheckSession();
		Task VotingStatus();
	}
}
