/*
 * Builds encoded microphone command payloads, returning bytes for the caller to transmit. The
 * methods parallel IMicrophoneModule one for one: per-seat methods take SeatNo, while the others
 * act on every seat or change limits and modes. Enum arguments map to the values those enums
 * declare.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredMicrophoneSender
{
	byte[] MicrophoneOn(int SeatNo);
	byte[] MicrophoneOff(int SeatNo);
	byte[] AllOff();
	byte[] AllDelegateOff();
	byte[] MuteAll(MuteState State);
	byte[] ReplyOn(int SeatNo);
	byte[] ReplyOff(int SeatNo);
	byte[] AllReplyOff();
	byte[] NextOn();
	byte[] NextRequestOn();
	byte[] MicOnFromRequestList(int SeatNo);
	byte[] RequestOn(int SeatNo);
	byte[] RequestOff(int SeatNo);
	byte[] AllRequestOff();
	byte[] MaxTotalSpeakers(int MaxTotalSpeakers);
	byte[] MaxDelegateSpeakers(int MaxSpeakers);
	byte[] MaxReplies(int MaxReplies);
	byte[] MaxRequest(int MaxRequest);
	byte[] SpeakMode(SpeakMode Mode);
	byte[] SpeakInterruptAbility(InterruptAbility Ability);
	byte[] MicPiority(int SeatNo, int Piority);
	byte[] SpeakButtonLock(ButtonState State);
	byte[] AllowMicOffMode(ButtonState State);
	byte[] MicrophoneStatus();
	byte[] ReplyStatus();
}
