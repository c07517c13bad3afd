/*
 * Debug event group that library code raises through internal handlers; subscribers attach to the
 * public events for sent-byte counts, raw data and statistics.
 */
using Renvelia.MXC.Wired.Events.Debugs.Args;

namespace Renvelia.MXC.Wired.Events.Debugs
{
	public class RenveliaMXCWiredDebugEvents
	{
		public event EventHandler<SentDataBytesArgs> SentDataBytes;
		public event EventHandler<RawDataArgs> RawData;
		public event EventHandler<StatisticsDataArgs> StatisticsData;

		/// <summary>
		/// The null-conditional invoke makes raising a no-op when nobody has subscribed.
		/// </summary>
		internal void HandlerSentDataBytes(object sender, SentDataBytesArgs args) => SentDataBytes?.Invoke(sender, args);

		internal void HandlerRawData(object sender, RawDataArgs args) => RawData?.Invoke(sender, args);

		internal void HandlerStatisticsData(object sender, StatisticsDataArgs args) => StatisticsData?.Invoke(sender, args);
	}
}
