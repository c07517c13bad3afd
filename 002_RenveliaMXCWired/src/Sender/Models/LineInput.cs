/*
 * Zero-based values for the two line inputs: Input1 is 0.
 */
namespace Renvelia.MXC.Wired.Sender.Models;

public enum LineInput
{
	Input1 = 0,
	Input2 = 1,
}
