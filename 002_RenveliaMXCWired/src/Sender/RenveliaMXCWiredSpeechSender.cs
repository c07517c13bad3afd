/*
 * Builds the byte form of a mic_speech_time_alarm command for one seat. The command text is passed
 * through the common sender's PrepareCommand and then GetCommandBytes. The text and bytes are
 * logged only when Settings.Debug is set.
 */
using System;
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender
{
    internal class RenveliaMXCWiredSpeechSender : IRenveliaMXCWiredSpeechSender
    {
        private readonly ILogger<RenveliaMXCWiredMeetingSender> _logger;
        private readonly IRenveliaMXCWiredCommonSender _commonSender;
        private readonly Settings _settings;

        public RenveliaMXCWiredSpeechSender(ILogger<RenveliaMXCWiredMeetingSender> logger, IRenveliaMXCWiredCommonSender commonSender, Settings settings)
        {
            _logger = logger;
            _commonSender = commonSender;
            _settings = settings;
        }

        public byte[] SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus)
        {
            try
            {
                // SeatNo is written exactly as given, including zero or negative values, followed
                // after a single space by the alarm status's description string.
                string fullCommand = _commonSender.PrepareCommand($"mic_speech_time_alarm {SeatNo} {AlarmStatus.ToDescriptionString()}");

                byte[] result = _commonSender.GetCommandBytes(fullCommand);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredSpeechSender->SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus), prepared command: " + _commonSender.GetCommandLogEntry(fullCommand, result));
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RenveliaMXCWiredSpeechSender->SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus)");
                // Any exception from preparing, encoding or debug logging is logged and swallowed,
                // so the caller gets an empty array instead of an exception.
                return new byte[0];
            }
        }
    }
}
