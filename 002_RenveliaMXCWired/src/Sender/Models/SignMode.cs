/*
 * Name-sign display modes numbered 0 to 3, each with a lowercase Description word.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum SignMode
{
	[Description("participants")] Participants = 0,
	[Description("text")] Text = 1,
	[Description("identify")] Identify = 2,
	[Description("clear")] Clear = 3,
}
