/*
 * Builds the byte payloads for audio text commands. Each public method checks its arguments,
 * formats a command name followed by space-separated values, and has the common sender append a
 * newline and encode the text. The bytes are returned, not sent. When Settings.Debug is set, the
 * command and its bytes are logged at Information level. Any exception, including the range checks
 * each method throws on purpose, is caught, logged as an error and turned into an empty array, so
 * callers see failure as a zero-length result and never as an exception.
 */
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;
using System;
using ralreRo.Helper.Global;

namespace Renvelia.MXC.Wired.Sender
{
    internal sealed class RenveliaMXCWiredAudioSender : IRenveliaMXCWiredAudioSender
    {
        private readonly ILogger<RenveliaMXCWiredAudioSender> _logger;

        /// <summary>
        /// Supplies the newline framing, the encoding and the log formatting, so the wire format of
        /// every command here is decided in the common sender, not in this class.
        /// </summary>
        private readonly IRenveliaMXCWiredCommonSender _commonSender;
        /// <summary>
        /// Only the Debug flag is read, to decide whether each prepared command is logged.
        /// </summary>
        private readonly Settings _settings;

        public RenveliaMXCWiredAudioSender(ILogger<RenveliaMXCWiredAudioSender> logger, IRenveliaMXCWiredCommonSender commonSender
            , Settings settings)
        {
            _logger = logger;

            _commonSender = commonSender;
            _settings = settings;
        }

        /// <summary>
        /// Takes no arguments, so nothing here is validated; the result is "audio_status" plus the
        /// newline, encoded.
        /// </summary>
        public byte[] AudioStatus()
        {
            try
            {
                string command = _commonSender.PrepareCommand("audio_status");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->IndividualSpeakerAttenuation(int SeatNo, int Attenuation), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->IndividualSpeakerAttenuation(int SeatNo, int Attenuation)");

                // An empty array, not null, marks failure, so callers can test Length == 0 to
                // detect it.
                return new byte[0];
            }
        }

        /// <summary>
        /// Attenuation must lie in 0..7 inclusive, while SeatNo is passed through unchecked. For
        /// example, (3, 5) yields "mic_speaker_attenuation 3 5" plus the newline, and (3, 8)
        /// throws, is logged and returns an empty array.
        /// </summary>
        public byte[] IndividualSpeakerAttenuation(int SeatNo, int Attenuation)
        {
            try
            {
                string command = string.Empty;

                // The checks throw inside the try block, so an out-of-range value ends in the
                // catch below and reaches the caller only as an empty result.
                if (Attenuation < 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Attenuation must be greater or equal than 0");
                }

                if (Attenuation > 7)
                {
                    throw new ArgumentOutOfRangeException("The value of Attenuation must be lower or equal than 7");
                }

                command = _commonSender.PrepareCommand($"mic_speaker_attenuation {SeatNo} {Attenuation}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->IndividualSpeakerAttenuation(int SeatNo, int Attenuation), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->IndividualSpeakerAttenuation(int SeatNo, int Attenuation)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Picks the command name from the input first, then requires Gain in 0..10. For example,
        /// (Input2, 4) gives "line_input_gain_2 4" followed by the newline, and a Gain of 11 gives
        /// an empty array.
        /// </summary>
        public byte[] LineInputGain(LineInput Line, int Gain)
        {
            try
            {
                string command = string.Empty;

                // The input number becomes part of the command name rather than a separate
                // argument.
                switch (Line)
                {
                    case LineInput.Input1: command = "line_input_gain_1"; break;
                    case LineInput.Input2: command = "line_input_gain_2"; break;
                }

                if (Gain < 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Gain must be greater or equal than 0");
                }

                if (Gain > 10)
                {
                    throw new ArgumentOutOfRangeException("The value of Gain must be lower or equal than 10");
                }

                command = _commonSender.PrepareCommand($"{command} {Gain}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->LineInputGain(LineInput Line, int Gain), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->LineInputGain(LineInput Line, int Gain)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Level must be non-positive, in -41..0. For example, (Input1, -20) gives
        /// "line_input_level_1 -20", while -42 or 1 throws and ends in an empty result.
        /// </summary>
        public byte[] LineInputLevel(LineInput Line, int Level)
        {
            try
            {
                string command = string.Empty;

                switch (Line)
                {
                    case LineInput.Input1: command = "line_input_level_1"; break;
                    case LineInput.Input2: command = "line_input_level_2"; break;
                }

                if (Level < -41)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be greater or equal than -41");
                }

                if (Level > 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be lower or equal than 0");
                }

                command = _commonSender.PrepareCommand($"{command} {Level}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->LineInputLevel(LineInput Line, int Level), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->LineInputLevel(LineInput Line, int Level)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Uses the same -41..0 range as the line input level. The output is not folded into the
        /// command name; it becomes the first argument of line_output_volume, as the text that
        /// Line.ToDescriptionString() returns.
        /// </summary>
        public byte[] LineOutputVolume(LineOutput Line, int Level)
        {
            try
            {
                string command = string.Empty;

                // The range is checked before formatting, so the extension call on Line only runs
                // for accepted levels.
                if (Level < -41)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be greater or equal than -41");
                }

                if (Level > 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be lower or equal than 0");
                }

                command = _commonSender.PrepareCommand($"line_output_volume {Line.ToDescriptionString()} {Level}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->LineInputLevel(LineInput Line, int Level), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->LineInputLevel(LineInput Line, int Level)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Volume must be in -41..0, so 0 gives "loudspeaker_volume 0", -41 gives
        /// "loudspeaker_volume -41", and 5 throws and returns an empty array.
        /// </summary>
        public byte[] LoudSpeakerVolume(int Volume)
        {
            try
            {
                if (Volume < -41)
                {
                    throw new ArgumentOutOfRangeException("The value of Volume must be greater or equal than -41");
                }

                if (Volume > 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Volume must be lower or equal than 0");
                }

                string command = _commonSender.PrepareCommand($"loudspeaker_volume {Volume}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->LoudSpeakerVolume(int Volume), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->LoudSpeakerVolume(int Volume)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Follows the same 0..7 attenuation rule and unchecked seat as the speaker variant but
        /// builds mic_attenuation; for example, (2, 0) gives "mic_attenuation 2 0" plus the
        /// newline.
        /// </summary>
        public byte[] IndividualMicrophoneAttenuation(int SeatNo, int Attenuation)
        {
            try
            {
                string command = string.Empty;

                if (Attenuation < 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Attenuation must be greater or equal than 0");
                }

                if (Attenuation > 7)
                {
                    throw new ArgumentOutOfRangeException("The value of Attenuation must be lower or equal than 7");
                }

                command = _commonSender.PrepareCommand($"mic_attenuation {SeatNo} {Attenuation}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->IndividualMicrophoneAttenuation(int SeatNo, int Attenuation), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->IndividualMicrophoneAttenuation(int SeatNo, int Attenuation)");

                return new byte[0];
            }
        }

        /// <summary>
        /// Level is accepted in -6..0. For example, (4, -3) gives "mic_level 4 -3".
        /// </summary>
        public byte[] IndividualMicrophoneLevel(int SeatNo, int Level)
        {
            try
            {
                string command = string.Empty;

                // The lower bound here is narrower than the -41 used for line and loudspeaker
                // values, so -7 already throws and the method returns an empty array.
                if (Level < -6)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be greater or equal than -6");
                }

                if (Level > 0)
                {
                    throw new ArgumentOutOfRangeException("The value of Level must be lower or equal than 0");
                }

                // The interpolation writes a negative level with its minus sign, so the sign is
                // carried directly in the command text.
                command = _commonSender.PrepareCommand($"mic_level {SeatNo} {Level}");

                byte[] commandBytes = _commonSender.GetCommandBytes(command);

                if (_settings.Debug)
                {
                    _logger.LogInformation("RenveliaMXCWiredAudioSender->IndividualMicrophoneLevel(int SeatNo, int Level), prepared command: " + _commonSender.GetCommandLogEntry(command, commandBytes));
                }

                return commandBytes;
            }
            catch (Exception exc)
            {
                _logger.LogError(exc, "RenveliaMXCWiredAudioSender->IndividualMicrophoneLevel(int SeatNo, int Level)");

                return new byte[0];
            }
        }
    }
}
