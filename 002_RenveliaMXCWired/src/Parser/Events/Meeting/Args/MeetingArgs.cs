/*
 * Immutable payload for CurrentMeeting that pairs a meeting's numeric id with its title. Both are
 * set only through the internal constructor.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Meeting.Args
{
    public class MeetingArgs
    {
        public int MeetingId { get; }

        public string MeetingTitle { get; }

        internal MeetingArgs( int meetingId, string meetingTitle )
        {
            MeetingId = meetingId;
            MeetingTitle = meetingTitle;
        }
    }
}
