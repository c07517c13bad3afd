/*
 * Produces byte commands that start, stop and cancel voting and attendance check sessions, plus
 * one that queries voting status. Every method takes the same path: command text goes through the
 * common sender's PrepareCommand, GetCommandBytes turns the prepared text into bytes, a log entry
 * is written when Settings.Debug is true, and the bytes are returned. Only start_voting carries an
 * argument; the other command texts are fixed. The class keeps just its three injected readonly
 * fields, and no method here depends on an earlier call.
 */
using System;
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender
{
    internal class RenveliaMXCWiredVotingSender : IRenveliaMXCWiredVotingSender
    {
        /// <summary>
        /// Used for the debug entries and for every caught exception; each message begins with the
        /// class and method signature text, so an entry can be traced back to the command that
        /// produced it.
        /// </summary>
        private readonly ILogger<RenveliaMXCWiredMeetingSender> _logger;
        private readonly IRenveliaMXCWiredCommonSender _commonSender;
        private readonly Settings _settings;

        /// <summary>
        /// Dependencies are stored as given without null checks, so a null common sender only shows
        /// up later, as an exception caught inside each method that then returns an empty array.
        /// </summary>
        public RenveliaMXCWiredVotingSender(ILogger<RenveliaMXCWiredMeetingSender> logger, IRenveliaMXCWiredCommonSender commonSender, Settings settings)
        {
            _logger = logger;
            _commonSender = commonSender;
            _settings = settings;
        }

        /// <summary>
        /// Attendance checks come in start, stop and cancel forms, each a bare command name with no
        /// arguments, so their prepared text depends only on PrepareCommand.
        /// </summary>
        public byte[] CancelAttendaceCheckSession()
        {
            try
            {
                string fullCommand = _commonSender.PrepareCommand("cancel_attendance_check");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->CancelAttendaceCheckSession(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->CancelAttendaceCheckSession()");
                // As in every method here, a failure in preparing, encoding or debug logging is
                // logged with its exception and becomes an empty array instead of being rethrown.
                return new byte[0];
            }
        }

        public byte[] CancelVotingSession()
        {
            try
            {
                string fullCommand = _commonSender.PrepareCommand("cancel_voting");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->CancelVotingSession(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->CancelVotingSession()");
                return new byte[0];
            }
        }

        public byte[] StartAttendaceCheckSession()
        {
            try
            {
                string fullCommand = _commonSender.PrepareCommand("start_attendance_check");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->StartAttendaceCheckSession(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->StartAttendaceCheckSession()");
                return new byte[0];
            }
        }

        public byte[] StartVotingSession(VotingConfiguration VotingConfigurationId)
        {
            try
            {
                // The configuration's description string follows the command name after one space,
                // giving "start_voting " plus that text; this is the only command in the class
                // whose text depends on an argument.
                string fullCommand = _commonSender.PrepareCommand($"start_voting {VotingConfigurationId.ToDescriptionString()}");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                // GetCommandLogEntry receives both the prepared text and the resulting bytes, and
                // it is called only when Debug is on.
                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->StartVotingSession(VotingConfiguration VotingConfigurationId), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->StartVotingSession(VotingConfiguration VotingConfigurationId)");
                return new byte[0];
            }
        }

        public byte[] StopAttendaceCheckSession()
        {
            try
            {
                string fullCommand = _commonSender.PrepareCommand("stop_attendance_check");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->StopAttendaceCheckSession(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->StopAttendaceCheckSession()");
                return new byte[0];
            }
        }

        public byte[] StopVotingSession()
        {
            try
            {
                // stop_voting and cancel_voting are separate command texts, and which one is
                // produced depends only on the method the caller picks.
                string fullCommand = _commonSender.PrepareCommand("stop_voting");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->StopVotingSession(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->StopVotingSession()");
                return new byte[0];
            }
        }

        public byte[] VotingStatus()
        {
            try
            {
                // This is a query rather than a session change, but it still goes through the same
                // prepare, encode and log path as the session commands.
                string fullCommand = _commonSender.PrepareCommand("voting_status");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredVotingSender->VotingStatus(), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredVotingSender->VotingStatus()");
                // An empty array here, as in the other methods, means the command could not be
                // built.
                return new byte[0];
            }
        }
    }
}
