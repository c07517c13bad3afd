/*
 * Payload for SpeechTimeAlarm that pairs a seat number with a SpeechAlarmStatus value. Unlike the
 * text-backed args, the value arrives already typed.
 */
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Parser.Events.Speech.Args
{
    public class SpeechTimeAlarmArgs
    {
        public int SeatNo { get; }
        public SpeechAlarmStatus AlarmStatus { get; }

        internal SpeechTimeAlarmArgs( int seatNo, SpeechAlarmStatus alarmStatus )
        {
            SeatNo = seatNo;
            AlarmStatus = alarmStatus;
        }
    }
}
