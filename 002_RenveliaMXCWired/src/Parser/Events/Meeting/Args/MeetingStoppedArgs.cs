/*
 * Empty marker payload for MeetingStopped; subscribers learn only that the stop happened.
 */
namespace Renvelia.MXC.Wired.Parser.Events.Meeting.Args
{
    public class MeetingStoppedArgs
    {
        internal MeetingStoppedArgs() { }
    }
}
