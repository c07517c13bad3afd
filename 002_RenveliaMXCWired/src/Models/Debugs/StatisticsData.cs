/*
 * Mutable holder for byte counters, start time and uptime of a connection.
 */
namespace Renvelia.MXC.Wired.Models.Debugs;

public class StatisticsData
{
	public long ReceivedBytes { get; set; }
	public long SentBytes { get; set; }
	public DateTime StartTime { get; set; }
	public TimeSpan UpTime { get; set; }
}
