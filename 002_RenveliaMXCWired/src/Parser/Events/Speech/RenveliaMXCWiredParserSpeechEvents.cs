/*
 * Exposes the speech-time alarm to outside code. Parser code calls HandlerSpeechTimeAlarm, which
 * passes the args to SpeechTimeAlarm, or does nothing when there are no subscribers.
 */
using Renvelia.MXC.Wired.Parser.Events.Speech.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Speech
{
    public class RenveliaMXCWiredParserSpeechEvents
    {
        public event EventHandler<SpeechTimeAlarmArgs>? SpeechTimeAlarm;

        internal void HandlerSpeechTimeAlarm( object sender, SpeechTimeAlarmArgs args )
        {
            SpeechTimeAlarm?.Invoke(sender, args);
        }
    }
}
