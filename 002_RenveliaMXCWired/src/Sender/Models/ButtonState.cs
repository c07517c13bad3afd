/*
 * On/off switch values; each Description holds the lowercase word.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum ButtonState
{
	[Description("on")] On = 1,
	[Description("off")] Off = 2,
}
