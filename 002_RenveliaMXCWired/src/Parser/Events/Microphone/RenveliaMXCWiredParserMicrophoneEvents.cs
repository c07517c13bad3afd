/*
 * Publishes microphone, seat, request, reply and speaking-rule notifications to outside code.
 * Parser code in this assembly calls the internal Handler method for a notification, and that
 * method passes sender and args unchanged to the public event of the same name. The events share
 * no state and no call order is enforced. An event with no subscribers simply drops the call.
 */
using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Microphone
{
    public class RenveliaMXCWiredParserMicrophoneEvents
    {
        /// <summary>
        /// MicrophoneOn and MicrophoneOff report a single seat's microphone switching; MicrophoneOn
        /// also carries the seat's name.
        /// </summary>
        public event EventHandler<MicrophoneOnArgs>? MicrophoneOn;

        public event EventHandler<MicrophoneOffArgs>? MicrophoneOff;

        /// <summary>
        /// ReplyOn and RequestOn carry a position number with the seat. ReplyNfcOn and
        /// RequestNfcOn, further down, carry a user name and id instead.
        /// </summary>
        public event EventHandler<ReplyOnArgs>? ReplyOn;

        public event EventHandler<RequestOnArgs>? RequestOn;

        /// <summary>
        /// The four Max events report limits as plain ints. Their args apply no range check, so
        /// values pass through exactly as parsed.
        /// </summary>
        public event EventHandler<MaxTotalSpeakersArgs>? MaxTotalSpeakers;

        public event EventHandler<MaxDelegateSpeakersArgs>? MaxDelegateSpeakers;

        public event EventHandler<MaxRepliesArgs>? MaxReplies;

        public event EventHandler<MaxRequestArgs>? MaxRequest;

        /// <summary>
        /// SpeakMode, SpeakInterruptAbility, SpeakButtonLock and AllowMicrophoneOffMode deliver raw
        /// text that their args convert to enums lazily. Any conversion failure therefore happens
        /// in the subscriber's code rather than here.
        /// </summary>
        public event EventHandler<SpeakModeArgs>? SpeakMode;

        public event EventHandler<SpeakInterruptAbilityArgs>? SpeakInterruptAbility;

        public event EventHandler<MicrophonePriorityArgs>? MicrophonePriority;

        public event EventHandler<SpeakButtonLockArgs>? SpeakButtonLock;

        public event EventHandler<AllowMicrophoneOffModeArgs>? AllowMicrophoneOffMode;

        /// <summary>
        /// SeatState is the only event here whose args type has a public constructor.
        /// </summary>
        public event EventHandler<SeatStateArgs>? SeatState;

        /// <summary>
        /// MicrophoneLogout carries only the seat number. A subscriber that wants to know which
        /// user left must remember the user from the earlier MicrophoneLogin for that seat.
        /// </summary>
        public event EventHandler<MicrophoneLoginArgs>? MicrophoneLogin;

        public event EventHandler<MicrophoneLogoutArgs>? MicrophoneLogout;

        public event EventHandler<RequestNfcOnArgs>? RequestNfcOn;

        public event EventHandler<RequestOffArgs>? RequestOff;

        public event EventHandler<ReplyNfcOnArgs>? ReplyNfcOn;

        /// <summary>
        /// Every Handler method here has this shape. The ?. operator reads the delegate once, so a
        /// subscriber unsubscribing mid-call cannot cause a null reference. Subscribers then run
        /// synchronously in subscription order, and one that throws stops the rest and propagates
        /// the exception to the parser.
        /// </summary>
        internal void HandlerMicrophoneOn( object sender, MicrophoneOnArgs args )
        {
            MicrophoneOn?.Invoke(sender, args);
        }

        internal void HandlerMicrophoneOff( object sender, MicrophoneOffArgs args )
        {
            MicrophoneOff?.Invoke(sender, args);
        }

        internal void HandlerReplyOn( object sender, ReplyOnArgs args )
        {
            ReplyOn?.Invoke(sender, args);
        }

        internal void HandlerRequestOn( object sender, RequestOnArgs args )
        {
            RequestOn?.Invoke(sender, args);
        }

        internal void HandlerMaxTotalSpeakers( object sender, MaxTotalSpeakersArgs args )
        {
            MaxTotalSpeakers?.Invoke(sender, args);
        }

        internal void HandlerMaxDelegateSpeakers( object sender, MaxDelegateSpeakersArgs args )
        {
            MaxDelegateSpeakers?.Invoke(sender, args);
        }

        internal void HandlerMaxReplies( object sender, MaxRepliesArgs args )
        {
            MaxReplies?.Invoke(sender, args );
        }

        internal void HandlerMaxRequest( object sender, MaxRequestArgs args ) 
        {
            MaxRequest?.Invoke(sender, args);
        }

        internal void HandlerSpeakMode( object sender, SpeakModeArgs args ) 
        {
            SpeakMode?.Invoke(sender, args);
        }

        internal void HandlerSpeakInterruptAbility( object sender, SpeakInterruptAbilityArgs args )
        {
            SpeakInterruptAbility?.Invoke(sender, args);
        }

        internal void HandlerMicrophonePriority( object sender, MicrophonePriorityArgs args )
        {
            MicrophonePriority?.Invoke(sender, args);
        }

        internal void HandlerSpeakButtonLock( object sender, SpeakButtonLockArgs args ) 
        {
            SpeakButtonLock?.Invoke(sender, args);
        }

        internal void HandlerAllowMicrophoneOffMode( object sender, AllowMicrophoneOffModeArgs args )
        {
            AllowMicrophoneOffMode?.Invoke(sender, args);
        }

        internal void HandlerSeatState( object sender, SeatStateArgs args )
        {
            SeatState?.Invoke(sender, args);
        }

        internal void HandlerMicrophoneLogin( object sender, MicrophoneLoginArgs args )
        {
            MicrophoneLogin?.Invoke(sender, args);
        }

        internal void HandlerMicrophoneLogout( object sender, MicrophoneLogoutArgs args )
        {
            MicrophoneLogout?.Invoke(sender, args);
        }

        internal void HandlerRequestNfcOn( object sender, RequestNfcOnArgs args )
        {
            RequestNfcOn?.Invoke(sender, args);
        }

        internal void HandlerRequestOff( object sender, RequestOffArgs args )
        {
            RequestOff?.Invoke(sender, args);
        }

        internal void HandlerReplyNfcOn( object sender, ReplyNfcOnArgs args )
        {
            ReplyNfcOn?.Invoke(sender, args);
        }
    }
}
