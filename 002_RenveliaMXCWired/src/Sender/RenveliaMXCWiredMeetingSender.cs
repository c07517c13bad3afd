/*
 * Builds byte payloads for meeting commands in the same way as the audio sender. It formats the
 * command text, lets the common sender append the newline and encode it, logs it when
 * Settings.Debug is on, and returns the bytes. None of the three commands validates input, so
 * failures can come only from the common sender or the logging. Any exception is logged and
 * replaced by an empty array.
 */
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using System;

namespace Renvelia.MXC.Wired.Sender;

internal class RenveliaMXCWiredMeetingSender : IRenveliaMXCWiredMeetingSender
{
    private readonly ILogger<RenveliaMXCWiredMeetingSender> _logger;
    private readonly IRenveliaMXCWiredCommonSender _commonSender;

    private readonly Settings _settings;

    public RenveliaMXCWiredMeetingSender(ILogger<RenveliaMXCWiredMeetingSender> logger
        , IRenveliaMXCWiredCommonSender commonSender
         , Settings settings)
    {
        _logger = logger;
        _commonSender = commonSender;
        _settings = settings;
    }

    /// <summary>
    /// A query with no arguments; the result is "meeting_status" followed by Environment.NewLine,
    /// encoded.
    /// </summary>
    public byte[] MeetingStatus()
    {
        try
        {
            string command = _commonSender.PrepareCommand($"meeting_status");

            byte[] commandBytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
            {
                _logger.LogInformation("RenveliaMXCWiredMeetingSender->MeetingStatus(), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
            }

            return commandBytes;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "RenveliaMXCWiredMeetingSender->MeetingStatus()");

            // A zero-length array tells the caller that preparing the command failed.
            return new byte[0];
        }
    }

    /// <summary>
    /// The id is written as its decimal text without a range check, so 12 gives "start_meeting 12"
    /// plus the newline, and a negative id is passed on as it is.
    /// </summary>
    public byte[] StartMeeting(int MettingID)
    {
        try
        {
            string command = _commonSender.PrepareCommand($"start_meeting {MettingID}");

            byte[] commandBytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
            {
                _logger.LogInformation("RenveliaMXCWiredMeetingSender->StartMeeting(int MettingID), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
            }

            return commandBytes;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "RenveliaMXCWiredMeetingSender->StartMeeting(int MettingID)");

            return new byte[0];
        }
    }

    /// <summary>
    /// Takes no id, unlike StartMeeting, so the payload is just "stop_meeting" plus the newline.
    /// </summary>
    public byte[] StopMeeting()
    {
        try
        {
            string command = _commonSender.PrepareCommand($"stop_meeting");

            byte[] commandBytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
            {
                _logger.LogInformation("RenveliaMXCWiredMeetingSender->StopMeeting(), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
            }

            return commandBytes;
        }
        catch (Exception exc)
        {
            _logger.LogError(exc, "RenveliaMXCWiredMeetingSender->StopMeeting()");

            return new byte[0];
        }
    }
}
