/*
 * Sets the speech-time alarm state for one seat.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Interface.Moduls
{
	public interface ISpeechModule
	{
		Task SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus);
	}
}
