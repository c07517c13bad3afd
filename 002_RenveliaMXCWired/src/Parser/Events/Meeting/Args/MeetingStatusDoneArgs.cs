/*
 * Empty marker payload for MeetingStatusDone; the event itself is the signal.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Meeting.Args
{
    public class MeetingStatusDoneArgs
    {
        internal MeetingStatusDoneArgs() { }
    }
}
