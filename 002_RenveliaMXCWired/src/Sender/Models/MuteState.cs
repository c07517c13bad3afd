/*
 * Mute toggle values, 1 and 2, with lowercase Description words.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum MuteState
{
	[Description("activate")] Activate = 1,
	[Description("deactivate")] Deactivate = 2,
}
