/*
 * Exposes meeting notifications to outside code but keeps raising them inside this assembly.
 * Parser code calls an internal Handler method, which passes sender and args unchanged to the
 * public event of the same name. Each event is invoked with ?., so a notification with no
 * subscribers is silently dropped.
 */
using Renvelia.MXC.Wired.Parser.Events.Meeting.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Meeting
{
    public class RenveliaMXCWiredParserMeetingEvents
    {
        public event EventHandler<MeetingArgs>? CurrentMeeting;

        public event EventHandler<MeetingStartedArgs>? MeetingStarted;

        public event EventHandler<MeetingStoppedArgs>? MeetingStopped;

        public event EventHandler<MeetingStatusDoneArgs>? MeetingStatusDone;

        /// <summary>
        /// Subscribers run synchronously on the caller's thread in subscription order. An exception
        /// thrown by one subscriber stops the later ones and propagates back to the parser.
        /// </summary>
        internal void HandlerCurrentMeeting( object sender, MeetingArgs args )
        {
            CurrentMeeting?.Invoke(sender, args);
        }

        internal void HandlerMeetingStarted( object sender, MeetingStartedArgs args ) 
        {
            MeetingStarted?.Invoke(sender, args);
        }

        internal void HandlerMeetingStopped( object sender, MeetingStoppedArgs args )
        {
            MeetingStopped?.Invoke(sender, args);
        }

        internal void HandlerMeetingStatusDone( object sender, MeetingStatusDoneArgs args )
        {
            MeetingStatusDone?.Invoke(sender, args);
        }
    }
}
