/*
 * Groups the parser's event sources into seven categories (microphone, voting, meeting, name sign,
 * audio, speech and error), each held in its own object that the parser calls into once it has
 * decoded a message. Each setter replaces null with a new instance, so the getters never return
 * null and callers can reach a category's handlers without a null check.
 */
using Renvelia.MXC.Wired.Parser.Events.Audio;
using Renvelia.MXC.Wired.Parser.Events.Error;
using Renvelia.MXC.Wired.Parser.Events.Meeting;
using Renvelia.MXC.Wired.Parser.Events.Microphone;
using Renvelia.MXC.Wired.Parser.Events.Namesign;
using Renvelia.MXC.Wired.Parser.Events.Speech;
using Renvelia.MXC.Wired.Parser.Events.Voting;

namespace Renvelia.MXC.Wired.Parser.Events;

public class RenveliaMXCWiredParserEvents
{
    public RenveliaMXCWiredParserMicrophoneEvents Microphone
    {
        get => _microphone;
        set => _microphone = value ?? new();
    }
    public RenveliaMXCWiredParserVotingEvents Voting
    {
        get => _voting;
        set => _voting = value ?? new();
    }
    public RenveliaMXCWiredParserMeetingEvents Meeting
    {
        get => _meeting;
        set => _meeting = value ?? new();
    }
    public RenveliaMXCWiredParserNamesignEvents Namesign
    {
        get => _namesign;
        set => _namesign = value ?? new();
    }
    public RenveliaMXCWiredParserAudioEvents Audio
    {
        get => _audio;
        set => _audio = value ?? new();
    }
    public RenveliaMXCWiredParserSpeechEvents Speech
    {
        get => _speech;
        set => _speech = value ?? new();
    }
    public RenveliaMXCWiredParserErrorEvents Error
    {
        get => _error;
        set => _error = value ?? new();
    }

    /// <summary>
    /// These fields start filled so that every property is usable before any setter runs; the
    /// getters return them directly.
    /// </summary>
    private RenveliaMXCWiredParserMicrophoneEvents _microphone = new();
    private RenveliaMXCWiredParserVotingEvents _voting = new();
    private RenveliaMXCWiredParserMeetingEvents _meeting = new();
    private RenveliaMXCWiredParserNamesignEvents _namesign = new();
    private RenveliaMXCWiredParserAudioEvents _audio = new();
    private RenveliaMXCWiredParserSpeechEvents _speech = new();
    private RenveliaMXCWiredParserErrorEvents _error = new();
}
