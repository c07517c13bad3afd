/*
 * Event payload that copies the four traffic statistics out of a StatisticsData at construction,
 * so later changes to that object do not alter the args.
 */
using Renvelia.MXC.Wired.Models.Debugs;

namespace Renvelia.MXC.Wired.Events.Debugs.Args;

public class StatisticsDataArgs
{
	internal StatisticsDataArgs(StatisticsData data)
	{
		ReceivedBytes = data.ReceivedBytes;
		SentBytes = data.SentBytes;
		StartTime = data.StartTime;
		UpTime = data.UpTime;
	}
	public long ReceivedBytes { get; }
	public long SentBytes { get; }
	public DateTime StartTime { get; }
	public TimeSpan UpTime { get; }
}
