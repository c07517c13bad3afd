/*
 * Payload for MeetingStarted that holds only the started meeting's id.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Meeting.Args
{
    public class MeetingStartedArgs
    {
        public int MeetingId { get; }

        internal MeetingStartedArgs( int meetingId )
        {
            MeetingId = meetingId;
        }
    }
}
