/*
 * Payload for a parsed microphone-level reply: the seat, its level, and the low and high bounds
 * reported with it. Nothing here checks that Level falls within those bounds.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Audio.Args
{
    public class IndividualMicrophoneLevelArgs
    {
        internal IndividualMicrophoneLevelArgs(int seatNo, int level, int supportedRangeLow, int supportedRangeHigh)
        {
            SeatNo = seatNo;
            Level = level;
            SupportedRangeLow = supportedRangeLow;
            SupportedRangeHigh = supportedRangeHigh;
        }
        public int SeatNo { get; }
        public int Level { get; }
        public int SupportedRangeLow { get; }
        public int SupportedRangeHigh { get; }
    }
}
