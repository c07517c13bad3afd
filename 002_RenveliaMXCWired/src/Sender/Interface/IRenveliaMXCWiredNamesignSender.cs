/*
 * Encodes name-sign commands into bytes; seat numbers default to -1 and text lines to empty
 * strings.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender.Interface;

internal interface IRenveliaMXCWiredNamesignSender
{
	byte[] SignMode(SignMode Mode);
	byte[] SignSizeChange(int PtChange);
	byte[] SignSeat(string SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1);
	byte[] SignText(string SignSerialNumber, string FirstLine = "", string SecondLine = "");
	byte[] SignStatus();
}
