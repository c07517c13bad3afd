/*
 * Wraps a received byte segment and also decodes it once, with Encoding.Default, into text.
 */
using System.Text;

namespace Renvelia.MXC.Wired.Events.Debugs.Args;

public class RawDataArgs
{
	internal RawDataArgs(ArraySegment<byte> data)
	{
		Data = data;
		DataString = Encoding.Default.GetString(data);
	}
	public ArraySegment<byte> Data { get; }
	public string DataString { get; }
}
