/*
 * Interrupt rules, numbered 0 to 2, with lowercase Description words.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum InterruptAbility
{
	[Description("same")] Same = 0,
	[Description("lower")] Lower = 1,
	[Description("off")] Off = 2,
}
