/*
 * Alarm states whose Description digit equals the numeric value.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum SpeechAlarmStatus
{
	[Description("0")] NoAlarmOrExpiration = 0,
	[Description("1")] Alarm = 1,
	[Description("2")] TimeExpired = 2,
}
