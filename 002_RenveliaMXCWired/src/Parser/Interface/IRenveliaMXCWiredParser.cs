/*
 * Internal parser contract: bytes received are pushed in through SetMessage and the parsed results
 * surface as events on Events.
 */
using Renvelia.MXC.Wired.Parser.Events;

namespace Renvelia.MXC.Wired.Parser.Interface
{
	internal interface IRenveliaMXCWiredParser
	{
		RenveliaMXCWiredParserEvents Events { get; }
		void SetMessage(ArraySegment<byte> message);
	}
}
