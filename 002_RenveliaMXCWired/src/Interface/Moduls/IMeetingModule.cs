/*
 * Meeting commands: start by numeric identifier, stop, and query status.
 */
namespace Renvelia.MXC.Wired.Interface.Moduls
{
	public interface IMeetingModule
	{
		Task StartMeeting(int MettingID);
		Task StopMeeting();
		Task MeetingStatus();
	}
}
