/*
 * Name-sign commands for display mode, font size, seat assignment, text content and status
 * queries.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Interface.Moduls
{
	public interface INamesignModule
	{
		Task SignMode(SignMode Mode);
		Task SignSizeChange(int PtChange);
		/// <summary>
		/// Both seat numbers default to -1 when the caller leaves them out.
		/// </summary>
		Task SignSeat(String SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1);
		/// <summary>
		/// Both text lines default to empty strings.
		/// </summary>
		Task SignText(String SignSerialNumber, String FirstLine = "", String SecondLine = "");
		Task SignStatus();
	}
}
