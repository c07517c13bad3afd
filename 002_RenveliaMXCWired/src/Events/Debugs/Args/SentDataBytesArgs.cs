/*
 * Carries a single unsigned byte count reported by a sent-data debug event.
 */
namespace Renvelia.MXC.Wired.Events.Debugs.Args;

public class SentDataBytesArgs
{
	internal SentDataBytesArgs(ulong data)
	{
		Data = data;
	}
	public ulong Data { get; }
}
