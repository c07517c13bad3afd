/*
 * Publishes voting and attendance-check notifications to outside code. Parser code calls an
 * internal Handler method, which passes sender and args unchanged to one public event; with no
 * subscribers the call does nothing. Most handlers raise the event of the same name, but two
 * differ, as noted at those methods.
 */
using Renvelia.MXC.Wired.Parser.Events.Voting.Args;

namespace Renvelia.MXC.Wired.Parser.Events.Voting
{
    public class RenveliaMXCWiredParserVotingEvents
    {
        public event EventHandler<VotingStartedArgs>? VotingStarted;

        public event EventHandler<VotingStoppedArgs>? VotingStopped;

        public event EventHandler<VotingCancelArgs>? VotingCanceled;

        public event EventHandler<InterimVotingResultsArgs>? InterimVotingResults;

        /// <summary>
        /// Uses the args type from the Microphone namespace, hence the qualified name; its payload
        /// is only a seat number and an answer.
        /// </summary>
        public event EventHandler<Microphone.Args.InterimIndividualVotingResultsArgs>? IndividualVotingResults;

        public event EventHandler<FinalVotingResultsArgs>? FinalVotingResults;

        public event EventHandler<AttendanceCheckStartedArgs>? AttendanceCheckStarted;

        public event EventHandler<AttendanceCheckStopedArgs>? AttendanceCheckStoped;

        public event EventHandler<AttendanceCheckCanceledArgs>? AttendanceCheckCanceled;

        public event EventHandler<AttedanceCheckResultArgs>? AttedanceCheckResult;

        public event EventHandler<FinalAttendaceResultArgs>? FinalAttendaceResult;

        public event EventHandler<VotingConfigurationArgs>? VotingConfiguration;

        public event EventHandler<VotingStatusDoneArgs>? VotingStatusDone;

        public event EventHandler<VotingNfcIndividualResultArgs>? VotingNfcIndividualResult;

        /// <summary>
        /// Subscribers run synchronously in subscription order. One that throws stops the rest, and
        /// the exception propagates back into the parser call.
        /// </summary>
        internal void HandlerVotingStarted( object sender, VotingStartedArgs args )
        {
            VotingStarted?.Invoke(sender, args);
        }

        internal void HandlerVotingStopped( object sender, VotingStoppedArgs args )
        {
            VotingStopped?.Invoke(sender, args);
        }

        /// <summary>
        /// Raises VotingCanceled. The handler and args names say Cancel while the public event says
        /// Canceled, so search for both spellings when tracing this path.
        /// </summary>
        internal void HandlerVotingCancel( object sender, VotingCancelArgs args )
        {
            VotingCanceled?.Invoke(sender, args);
        }

        internal void HandlerInterimVotingResults( object sender, InterimVotingResultsArgs args )
        {
            InterimVotingResults?.Invoke(sender, args);
        }

        /// <summary>
        /// Raises IndividualVotingResults, which drops the Interim prefix that the handler and its
        /// args carry.
        /// </summary>
        internal void HandlerInterimIndividualVotingResults( object sender, Microphone.Args.InterimIndividualVotingResultsArgs args )
        {
            IndividualVotingResults?.Invoke(sender, args);
        }

        internal void HandlerFinalVotingResults( object sender, FinalVotingResultsArgs args )
        {
            FinalVotingResults?.Invoke(sender, args);
        }

        internal void HandlerAttendanceCheckStarted( object sender, AttendanceCheckStartedArgs args )
        {
            AttendanceCheckStarted?.Invoke(sender, args);
        }

        internal void HandlerAttendanceCheckStoped( object sender, AttendanceCheckStopedArgs args )
        {
            AttendanceCheckStoped?.Invoke(sender, args);
        }

        internal void HandlerAttendanceCheckCanceled( object sender, AttendanceCheckCanceledArgs args )
        {
            AttendanceCheckCanceled?.Invoke(sender, args);
        }

        /// <summary>
        /// Both attendance results arrive as strings, here and in FinalAttendaceResult, so
        /// subscribers must parse them themselves.
        /// </summary>
        internal void HandlerAttedanceCheckResult( object sender, AttedanceCheckResultArgs args )
        {
            AttedanceCheckResult?.Invoke(sender, args);
        }

        internal void HandlerFinalAttendaceResult( object sender, FinalAttendaceResultArgs args )
        {
            FinalAttendaceResult?.Invoke(sender, args);
        }

        internal void HandlerVotingConfiguration( object sender, VotingConfigurationArgs args )
        {
            VotingConfiguration?.Invoke(sender, args);
        }

        internal void HandlerVotingStatusDone( object sender, VotingStatusDoneArgs args )
        {
            VotingStatusDone?.Invoke(sender, args);
        }

        /// <summary>
        /// Unlike IndividualVotingResults, which gives only a seat and an answer, this event also
        /// carries the user's name and id.
        /// </summary>
        internal void HandlerVotingNfcIndividualResult( object sender, VotingNfcIndividualResultArgs args )
        {
            VotingNfcIndividualResult?.Invoke(sender, args);
        }
    }
}
