/*
 * Microphone and speaking-control commands. Methods taking SeatNo act on one seat; the rest act on
 * all seats or change conference-wide limits and modes.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Interface.Moduls
{
	public interface IMicrophoneModule
	{
		Task MicrophoneOn(int SeatNo);
		Task MicrophoneOff(int SeatNo);
		Task AllOff();
		Task AllDelegateOff();
		/// <summary>
		/// The two MuteState values activate or deactivate the mute for all seats.
		/// </summary>
		Task MuteAll(MuteState State);
		Task ReplyOn(int SeatNo);
		Task ReplyOff(int SeatNo);
		Task AllReplyOff();
		Task NextOn();
		Task NextRequestOn();
		Task MicOnFromRequestList(int SeatNo);
		Task RequestOn(int SeatNo);
		Task RequestOff(int SeatNo);
		Task AllRequestOff();
		/// <summary>
		/// The four Max methods each set a numeric limit on total speakers, delegate speakers,
		/// replies or requests.
		/// </summary>
		Task MaxTotalSpeakers(int MaxTotalSpeakers);
		Task MaxDelegateSpeakers(int MaxSpeakers);
		Task MaxReplies(int MaxReplies);
		Task MaxRequest(int MaxRequest);
		Task SpeakMode(SpeakMode Mode);
		Task SpeakInterruptAbility(InterruptAbility Ability);
		Task MicPiority(int SeatNo, int Piority);
		Task SpeakButtonLock(ButtonState State);
		Task AllowMicOffMode(ButtonState State);
		Task MicrophoneStatus();
		Task ReplyStatus();
	}
}
