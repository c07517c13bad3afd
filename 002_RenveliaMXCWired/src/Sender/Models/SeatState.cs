/*
 * Seat states, active as 0 and passive as 1.
 */
using System.ComponentModel;

namespace Renvelia.MXC.Wired.Sender.Models;

public enum SeatState
{
	[Description("active")] Active = 0,
	[Description("passive")] Passive = 1,
}
