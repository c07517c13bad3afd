/*
 * Eight line outputs, A through H, valued 0 to 7.
 */
namespace Renvelia.MXC.Wired.Sender.Models;

public enum LineOutput
{
	A = 0,
	B = 1,
	C = 2,
	D = 3,
	E = 4,
	F = 5,
	G = 6,
	H = 7,
}
