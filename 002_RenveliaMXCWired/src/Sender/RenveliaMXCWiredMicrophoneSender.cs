/*
 * Builds the byte payloads for microphone and speaking-rule commands of a wired conference system.
 * Each public method forms a text command from a fixed keyword plus its arguments. It passes that
 * text to the shared IRenveliaMXCWiredCommonSender, first to PrepareCommand and then to
 * GetCommandBytes, and returns the resulting bytes. Nothing here writes those bytes anywhere. When
 * Settings.Debug is set, the prepared command is also logged through GetCommandLogEntry. Any
 * exception in a method, including the range checks it throws itself, is logged and turned into an
 * empty array, so a failure reaches the caller as a zero-length result rather than as an
 * exception.
 */
using ralreRo.Helper.Global;
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;

namespace Renvelia.MXC.Wired.Sender;

/// <summary>
/// The class holds only the three injected, read-only dependencies and no other state, so each call
/// stands alone and the order in which callers invoke the methods does not matter here.
/// </summary>
internal class RenveliaMXCWiredMicrophoneSender : IRenveliaMXCWiredMicrophoneSender
{
    /// <summary>
    /// ILogger&lt;T&gt; takes its category from the type argument, so entries written by this class
    /// appear under the category of RenveliaMXCWiredMeetingSender.
    /// </summary>
    private readonly ILogger<RenveliaMXCWiredMeetingSender> _logger;
    /// <summary>
    /// Does both steps of every command. Each method calls PrepareCommand first and hands the
    /// prepared string, not the raw text, to GetCommandBytes and to GetCommandLogEntry.
    /// </summary>
    private readonly IRenveliaMXCWiredCommonSender _commonSender;
    /// <summary>
    /// Only Debug is read in this class; it decides whether each prepared command is also written
    /// as an information entry.
    /// </summary>
    private readonly Settings _settings;

    /// <summary>
    /// The dependencies are stored exactly as given, with no checks.
    /// </summary>
    public RenveliaMXCWiredMicrophoneSender(
        ILogger<RenveliaMXCWiredMeetingSender> logger,
        IRenveliaMXCWiredCommonSender commonSender,
        Settings settings)
    {
        _logger = logger;
        _commonSender = commonSender;
        _settings = settings;
    }

    public byte[] AllDelegateOff()
    {
        try
        {
            // Takes no argument, so the command is the bare keyword; an empty result can only come
            // from a failure in the common sender or in the debug logging.
            var command = _commonSender.PrepareCommand("mic_all_delegates_off");
            var bytes = _commonSender.GetCommandBytes(command);

            // GetCommandLogEntry runs only in debug mode. If it throws, the bytes already built
            // are dropped and the catch below returns an empty array instead.
            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->AllDelegateOff(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            // The exception stops here. The caller cannot tell which step failed, only that the
            // returned array has length zero.
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->AllDelegateOff()");
            return new byte[0];
        }
    }

    public byte[] AllOff()
    {
        try
        {
            // Another keyword-only command, built the same way as AllDelegateOff.
            var command = _commonSender.PrepareCommand("mic_all_off");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->AllOff(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->AllOff()");
            return new byte[0];
        }
    }

    public byte[] AllowMicOffMode(ButtonState State)
    {
        try
        {
            // The argument text comes from ToDescriptionString on the ButtonState value, joined to
            // the keyword by one space.
            var command = _commonSender.PrepareCommand("allow_mic_off " + State.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->AllowMicOffMode(ButtonState State), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->AllowMicOffMode(ButtonState State)");
            return new byte[0];
        }
    }

    public byte[] AllReplyOff()
    {
        try
        {
            // Keyword-only command; it differs from AllRequestOff below only in the keyword.
            var command = _commonSender.PrepareCommand("mic_all_replies_off");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->AllReplyOff(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->AllReplyOff()");
            return new byte[0];
        }
    }

    public byte[] AllRequestOff()
    {
        try
        {
            // Keyword-only command, prepared, encoded and optionally logged like the others.
            var command = _commonSender.PrepareCommand("mic_all_requests_off");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->AllRequestOff(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->AllRequestOff()");
            return new byte[0];
        }
    }

    public byte[] MaxDelegateSpeakers(int MaxSpeakers)
    {
        try
        {
            // Accepts 1 to 8 inclusive: 0 fails this check, 8 passes both, and 9 fails the next
            // one. Because the throw happens inside the try, the catch below logs it and returns
            // an empty array.
            if (MaxSpeakers < 1)
                throw new ArgumentOutOfRangeException("The value MaxSpeakers must be grater than 1");

            if (MaxSpeakers > 8)
                throw new ArgumentOutOfRangeException("The value MaxSpeakers must be lower than 8");

            // The number is interpolated in decimal after one space, so 4 gives the text
            // "max_speakers 4" before PrepareCommand.
            var command = _commonSender.PrepareCommand($"max_speakers {MaxSpeakers}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MaxDelegateSpeakers(int MaxSpeakers), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MaxDelegateSpeakers(int MaxSpeakers)");
            return new byte[0];
        }
    }

    public byte[] MaxReplies(int MaxReplies)
    {
        try
        {
            // Accepts 0 to 250 inclusive; unlike the speaker limits, zero passes. A value of -1 or
            // 251 ends in the catch and yields an empty array.
            if(MaxReplies < 0)
                throw new ArgumentOutOfRangeException("The value MaxReplies must be grater than 0");

            if(MaxReplies > 250)
                throw new ArgumentOutOfRangeException("The value MaxReplies must be lower than 250");

            var command = _commonSender.PrepareCommand($"max_replies {MaxReplies}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MaxReplies(int MaxReplies), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MaxReplies(int MaxReplies)");
            return new byte[0];
        }
    }

    public byte[] MaxRequest(int MaxRequest)
    {
        try
        {
            // Same bounds as MaxReplies: 0 to 250 inclusive, with out-of-range values turned into
            // an empty result by the catch.
            if(MaxRequest < 0)
                throw new ArgumentOutOfRangeException("The value MaxRequest must be grater than 0");

            if(MaxRequest > 250)
                throw new ArgumentOutOfRangeException("The value MaxRequest must be lower than 250");

            var command = _commonSender.PrepareCommand($"max_requests {MaxRequest}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MaxRequest(int MaxRequest), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MaxRequest(int MaxRequest)");
            return new byte[0];
        }
    }

    public byte[] MaxTotalSpeakers(int MaxTotalSpeakers)
    {
        try
        {
            // Uses the same 1 to 8 bounds as MaxDelegateSpeakers. The two limits are checked
            // independently; nothing here compares the total with the delegate limit.
            if(MaxTotalSpeakers < 1)
                throw new ArgumentOutOfRangeException("The value MaxTotalSpeakers must be grater than 1");

            if(MaxTotalSpeakers > 8)
                throw new ArgumentOutOfRangeException("The value MaxTotalSpeakers must be lower than 8");

            var command = _commonSender.PrepareCommand($"max_total_speakers {MaxTotalSpeakers}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MaxTotalSpeakers(int MaxTotalSpeakers), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MaxTotalSpeakers(int MaxTotalSpeakers)");
            return new byte[0];
        }
    }

    public byte[] MicOnFromRequestList(int SeatNo)
    {
        try
        {
            // SeatNo is written as passed, with no range check in this class, so any int reaches
            // PrepareCommand, for example "mic_on_from_request 12".
            var command = _commonSender.PrepareCommand($"mic_on_from_request {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MicOnFromRequestList(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MicOnFromRequestList(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] MicPiority(int SeatNo, int Piority)
    {
        try
        {
            // Only Piority is bounded, to 0 to 5 inclusive; SeatNo is not checked. For example,
            // seat 12 with priority 3 gives "mic_priority 12 3", while priority 6 ends in an empty
            // array.
            if(Piority < 0)
                throw new ArgumentOutOfRangeException("The value Piority must be grater or equal than 0");

            if(Piority > 5)
                throw new ArgumentOutOfRangeException("The value Piority must be lower or equal than 5");
            
            var command = _commonSender.PrepareCommand($"mic_priority {SeatNo} {Piority}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MicPiority(int SeatNo, int Piority), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MicPiority(int SeatNo, int Piority)");
            return new byte[0];
        }
    }

    public byte[] MicrophoneOff(int SeatNo)
    {
        try
        {
            // The seat number is appended unchecked after "mic_off ", as in the other per-seat
            // commands.
            var command = _commonSender.PrepareCommand($"mic_off {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MicrophoneOff(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MicrophoneOff(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] MicrophoneOn(int SeatNo)
    {
        try
        {
            // Mirrors MicrophoneOff with the "mic_on" keyword; the seat number is not checked
            // here.
            var command = _commonSender.PrepareCommand($"mic_on {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MicrophoneOn(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MicrophoneOn(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] MicrophoneStatus()
    {
        try
        {
            // Only the request bytes are built; nothing in this class reads a reply.
            var command = _commonSender.PrepareCommand("mic_status");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MicrophoneStatus(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MicrophoneStatus()");
            return new byte[0];
        }
    }

    public byte[] MuteAll(MuteState State)
    {
        try
        {
            // The MuteState value is turned into text by ToDescriptionString and appended after
            // "mic_mute_all ".
            var command = _commonSender.PrepareCommand("mic_mute_all " + State.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->MuteAll(MuteState State), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->MuteAll(MuteState State)");
            return new byte[0];
        }
    }

    public byte[] NextOn()
    {
        try
        {
            // Keyword-only command, built like AllOff.
            var command = _commonSender.PrepareCommand("mic_next_on");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->NextOn(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->NextOn()");
            return new byte[0];
        }
    }

    public byte[] NextRequestOn()
    {
        try
        {
            // Keyword-only command; differs from NextOn only in the keyword.
            var command = _commonSender.PrepareCommand("mic_next_request_on");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->NextRequestOn(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->NextRequestOn()");
            return new byte[0];
        }
    }

    public byte[] ReplyOff(int SeatNo)
    {
        try
        {
            // The seat number goes unchecked after "mic_reply_off ".
            var command = _commonSender.PrepareCommand($"mic_reply_off {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->ReplyOff(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->ReplyOff(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] ReplyOn(int SeatNo)
    {
        try
        {
            // Counterpart of ReplyOff, with the same unchecked seat number.
            var command = _commonSender.PrepareCommand($"mic_reply_on {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->ReplyOn(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->ReplyOn(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] ReplyStatus()
    {
        try
        {
            // A status request with no argument, built the same way as MicrophoneStatus.
            var command = _commonSender.PrepareCommand("reply_status");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->ReplyStatus(), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->ReplyStatus()");
            return new byte[0];
        }
    }

    public byte[] RequestOff(int SeatNo)
    {
        try
        {
            // The seat number is appended unchecked after "mic_request_off ".
            var command = _commonSender.PrepareCommand($"mic_request_off {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->RequestOff(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->RequestOff(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] RequestOn(int SeatNo)
    {
        try
        {
            // Counterpart of RequestOff with the "mic_request_on" keyword.
            var command = _commonSender.PrepareCommand($"mic_request_on {SeatNo}");
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->RequestOn(int SeatNo), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->RequestOn(int SeatNo)");
            return new byte[0];
        }
    }

    public byte[] SpeakButtonLock(ButtonState State)
    {
        try
        {
            // Uses the same ButtonState type as AllowMicOffMode; only the keyword differs.
            var command = _commonSender.PrepareCommand("speak_button_lock " + State.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->SpeakButtonLock(ButtonState State), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->SpeakButtonLock(ButtonState State)");
            return new byte[0];
        }
    }

    public byte[] SpeakInterruptAbility(InterruptAbility Ability)
    {
        try
        {
            // The method name and the keyword differ: the command text starts with
            // "mic_interrupt", followed by the description text of the InterruptAbility value.
            var command = _commonSender.PrepareCommand("mic_interrupt " + Ability.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->SpeakInterruptAbility(InterruptAbility Ability), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->SpeakInterruptAbility(InterruptAbility Ability)");
            return new byte[0];
        }
    }

    public byte[] SpeakMode(Models.SpeakMode Mode)
    {
        try
        {
            // The Models.SpeakMode value is turned into text by ToDescriptionString and appended
            // after "mic_mode ".
            var command = _commonSender.PrepareCommand("mic_mode " + Mode.ToDescriptionString());
            var bytes = _commonSender.GetCommandBytes(command);

            if (_settings.Debug)
                _logger.LogInformation("RenveliaMXCWiredMicrophoneSender->SpeakMode(SpeakMode Mode), prepared command: " + _commonSender.GetCommandLogEntry(command, bytes));

            return bytes;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "RenveliaMXCWiredMicrophoneSender->SpeakMode(SpeakMode Mode)");
            return new byte[0];
        }
    }
}
