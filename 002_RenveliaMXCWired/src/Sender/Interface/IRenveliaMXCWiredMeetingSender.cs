/*
 * Encodes meeting start, stop and status commands into bytes.
 */
namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredMeetingSender
{
	byte[] StartMeeting(int MettingID);
	byte[] StopMeeting();
	byte[] MeetingStatus();
}
