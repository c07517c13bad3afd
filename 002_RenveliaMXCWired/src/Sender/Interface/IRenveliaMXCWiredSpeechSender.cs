/*
 * Encodes a seat's speech-time alarm state into command bytes.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredSpeechSender
{
	byte[] SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus);
}
