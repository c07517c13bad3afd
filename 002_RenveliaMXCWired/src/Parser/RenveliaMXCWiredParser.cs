/*
 * Turns raw bytes from the device into typed events. A buffer is cut into CR LF terminated lines,
 * and each line is wrapped as a MessageReceived whose type selects a case. That case reads the
 * remaining space-separated fields, or a regular-expression match, and calls one handler on the
 * matching category of Events. Several types have two layouts, and the case raises either a plain
 * seat event or the Nfc variant depending on whether a pattern matches. No state is kept between
 * calls, so a line split across two buffers is handled as two separate messages.
 */
using Microsoft.Extensions.Logging;
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Parser.Events;
using Renvelia.MXC.Wired.Parser.Events.Audio.Args;
using Renvelia.MXC.Wired.Parser.Events.Error.Args;
using Renvelia.MXC.Wired.Parser.Events.Meeting.Args;
using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;
using Renvelia.MXC.Wired.Parser.Events.Namesign.Args;
using Renvelia.MXC.Wired.Parser.Events.Speech.Args;
using Renvelia.MXC.Wired.Parser.Events.Voting.Args;
using Renvelia.MXC.Wired.Parser.Interface;
using Renvelia.MXC.Wired.Parser.Models;
using Renvelia.MXC.Wired.Sender.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Renvelia.MXC.Wired.Parser;

/// <summary>
/// Holds no per-message state; everything it needs comes from the bytes given to SetMessage and the
/// injected Settings.
/// </summary>
sealed class RenveliaMXCWiredParser : IRenveliaMXCWiredParser
{
    /// <summary>
    /// Checked for null before use in SetMessage, so a parser built without a logger still
    /// dispatches events.
    /// </summary>
    private readonly ILogger<RenveliaMXCWiredParser> _logger;
    private readonly Settings _settings;
    public RenveliaMXCWiredParserEvents Events
    {
        get => _events;
        private set => _events = value ?? new RenveliaMXCWiredParserEvents();
    }
    /// <summary>
    /// Starts filled, and the private setter swaps null for a new instance, so Events is never null
    /// when SetMessage dispatches.
    /// </summary>
    private RenveliaMXCWiredParserEvents _events = new();

    public RenveliaMXCWiredParser(ILogger<RenveliaMXCWiredParser> logger, Settings settings)
    {
        _logger = logger;
        _settings = settings;
    }

    /// <summary>
    /// Cuts arr at each occurrence of the delimiter sequence and returns views into arr without
    /// copying, leaving the delimiters out. Empty pieces, from a leading delimiter or two
    /// delimiters in a row, are dropped, and any bytes after the last delimiter form a final piece.
    /// For example "ab\r\ncd" gives "ab" then "cd", and "\r\n\r\nab\r\n" gives only "ab". The
    /// delimiter must hold at least one byte.
    /// </summary>
    static List<ArraySegment<byte>> Split(byte[] arr, byte[] delimiter)
    {
        List<ArraySegment<byte>> list = new();

        int startPos = 0, matchedCount = 0;

        for (int i = 0; i < arr.Length; i++)
        {
            // On a mismatch after a partial match the count resets, and the same byte is then
            // tested against the first delimiter byte below. In "\r\r\n" the second "\r" therefore
            // starts a new match, and the first "\r" becomes a one-byte piece.
            if (arr[i] != delimiter[matchedCount])
            {
                if (matchedCount == 0)
                {
                    continue;
                }

                matchedCount = 0;
            }

            if (arr[i] == delimiter[matchedCount])
            {
                matchedCount++;
            }

            if (matchedCount == delimiter.Length)
            {
                // At this point i is the delimiter's last byte, so i + 1 - startPos spans the
                // piece plus the delimiter. Subtracting the delimiter length leaves the piece
                // alone.
                var count = i + 1 - startPos - delimiter.Length;

                if (count > 0)
                {
                    list.Add(new ArraySegment<byte>(arr, startPos, count));
                }

                startPos = i + 1;
                matchedCount = 0;
            }
        }

        // A tail with no terminating CR LF is still returned, so a partial line is parsed as if it
        // were complete.
        if (startPos < arr.Length)
        {
            list.Add(new ArraySegment<byte>(arr, startPos, arr.Length - startPos));
        }

        return list;
    }

    /// <summary>
    /// Splits the segment on CR LF and dispatches each line in order. If a line lacks a field that
    /// its case indexes, or holds a non-number where Convert.ToInt32 is applied, the exception
    /// leaves this method and the following lines of the same buffer are not dispatched.
    /// </summary>
    public void SetMessage(ArraySegment<byte> message)
    {
        // ToArray copies the segment, so the pieces from Split refer to that copy rather than to
        // the caller's buffer.
        var messages = Split(message.ToArray(), new byte[] { 13, 10 });

        foreach (var msg in messages)
        {
            var received = MessageReceived.Parse(data: msg);

            // Trace output needs both a logger and Settings.Debug; it shows the bytes in hex next
            // to the decoded text and type.
            if (_logger is not null && _settings.Debug)
            {
                _logger.LogTrace(
                    $"App <- Device Bytes: {BitConverter.ToString(received.Data.ToArray()).Replace("-", " 0x")}, Message: {received.Message}, Type: {received.Type}");
            }

            // Each read of received.Type or received.StringArray decodes the bytes again. Every
            // case reads fields by position, with index 1 the first value after the type word.
            switch (received.Type)
            {
                case MessageType.mic_on:
                    {
                        // Two fields mean the type word and seat only, so the name stays empty.
                        // Otherwise only the third field becomes the name, and any text after a
                        // further space is not included.
                        if (received.StringArray.Length == 2)
                        {
                            Events.Microphone.HandlerMicrophoneOn(this, new MicrophoneOnArgs(seatNo: Convert.ToInt32(received.StringArray[1]), name: string.Empty));
                        }
                        else
                        {
                            Events.Microphone.HandlerMicrophoneOn(this, new MicrophoneOnArgs(seatNo: Convert.ToInt32(received.StringArray[1]), name: received.StringArray[2]));
                        }
                    }
                    break;

                case MessageType.mic_off:
                    Events.Microphone.HandlerMicrophoneOff(this, new MicrophoneOffArgs(Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.mic_reply_on:
                    {
                        // The pattern expects a seat of one to three digits, two single digits, a
                        // name made of letters (Polish letters included) and spaces, and a number.
                        // A match raises the Nfc reply with that name and number as user and user
                        // id. Without a match, the four positional fields go to the plain reply
                        // handler.
                        var matchesResult = new Regex("(\\d{1,3})\\s+\\d\\s+\\d\\s+([A-Za-ząćęłńóśźżĄĆĘŁŃÓŚŹŻ\\s]+)\\s+(\\d+)").Matches(received.MessageWithoutType);
                        var match = matchesResult.FirstOrDefault();
                        if (match is null)
                        {
                            Events.Microphone.HandlerReplyOn(this, new ReplyOnArgs(seatNo: Convert.ToInt32(received.StringArray[1]), replyPosition: Convert.ToInt32(received.StringArray[2]), reply: Convert.ToInt32(received.StringArray[3]), name: received.StringArray[4]));
                        }
                        else
                        {
                            Events.Microphone.HandlerReplyNfcOn(this, new ReplyNfcOnArgs(seatNo: Convert.ToInt32(match.Groups[1].Value), user: match.Groups[2].Value, userId: Convert.ToInt32(match.Groups[3].Value)));
                        }
                    }
                    break;

                case MessageType.mic_request_on:
                    {
                        // Captures the seat, request position, name and number from the text
                        // without the type word. With no match, the line is read positionally as
                        // seat, request position and a one-word name.
                        var matchesResult = new Regex("(\\d{1,3})\\s+(\\d)\\s+([A-Za-ząćęłńóśźżĄĆĘŁŃÓŚŹŻ\\s]+)\\s+(\\d+)").Matches(received.MessageWithoutType);
                        var match = matchesResult.FirstOrDefault();
                        if (match is null)
                        {
                            Events.Microphone.HandlerRequestOn(this, new RequestOnArgs(seatNo: Convert.ToInt32(received.StringArray[1]), requestPosition: Convert.ToInt32(received.StringArray[2]), name: received.StringArray[3]));
                        }
                        else
                        {
                            // When the captured name is the word "seat", the line is treated like
                            // an unmatched one and the plain request event is raised from the
                            // positional fields. Any other name raises the Nfc request with the
                            // captured user and number.
                            if (match.Groups[3].Value.Equals("seat", StringComparison.OrdinalIgnoreCase))
                            {
                                Events.Microphone.HandlerRequestOn(this, new RequestOnArgs(seatNo: Convert.ToInt32(received.StringArray[1]), requestPosition: Convert.ToInt32(received.StringArray[2]), name: received.StringArray[3]));
                            }
                            else
                            {
                                Events.Microphone.HandlerRequestNfcOn(this, new RequestNfcOnArgs(seatNo: Convert.ToInt32(match.Groups[1].Value), user: match.Groups[3].Value, userId: Convert.ToInt32(match.Groups[4].Value)));
                            }
                        }
                    }
                    break;

                case MessageType.mic_request_off:
                    Events.Microphone.HandlerRequestOff(this, new RequestOffArgs(seatNo: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.max_total_speakers:
                    Events.Microphone.HandlerMaxTotalSpeakers(this, new MaxTotalSpeakersArgs(maxTotalSpeakers: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.max_speakers:
                    Events.Microphone.HandlerMaxDelegateSpeakers(this, new MaxDelegateSpeakersArgs(maxSpeakers: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.max_replies:
                    Events.Microphone.HandlerMaxReplies(this, new MaxRepliesArgs(maxReplies: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.max_requests:
                    Events.Microphone.HandlerMaxRequest(this, new MaxRequestArgs(maxRequest: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.mic_mode:
                    Events.Microphone.HandlerSpeakMode(this, new SpeakModeArgs(internalMode: received.StringArray[1]));
                    break;

                case MessageType.mic_interrupt:
                    Events.Microphone.HandlerSpeakInterruptAbility(this, new SpeakInterruptAbilityArgs(internalAbility: received.StringArray[1]));
                    break;

                case MessageType.mic_priority:
                    Events.Microphone.HandlerMicrophonePriority(this, new MicrophonePriorityArgs(Convert.ToInt32(received.StringArray[1]), Convert.ToInt32(received.StringArray[2])));
                    break;

                case MessageType.speak_button_lock:
                    Events.Microphone.HandlerSpeakButtonLock(this, new SpeakButtonLockArgs(internalMode: received.StringArray[1]));
                    break;

                case MessageType.allow_mic_off:
                    Events.Microphone.HandlerAllowMicrophoneOffMode(this, new AllowMicrophoneOffModeArgs(internalMode: received.StringArray[1]));
                    break;

                case MessageType.seat_state:
                    {
                        // The seat state event is raised for every seat_state line before the
                        // check below, which always adds either a logout or a login, so each line
                        // produces two events. It needs at least four fields.
                        Events.Microphone.HandlerSeatState(this, new SeatStateArgs(seatNo: Convert.ToInt32(received.StringArray[1]), internalState: received.StringArray[2], name: received.StringArray[3]));

                        // The pattern is a number, the word "active", non-digit text, and a
                        // number. For example, text "4 active seat 0" gives a logout for seat 4,
                        // and "4 active A B 17" gives a login for seat 4 with user "A B" and id
                        // 17. Text without "active" gives a logout for StringArray[1].
                        var matchesResult = new Regex("([0-9]+) active ([^0-9]+) ([0-9]+)").Matches(received.MessageWithoutType);
                        var match = matchesResult.FirstOrDefault();
                        if (match is null)
                        {
                            Events.Microphone.HandlerMicrophoneLogout(this, new MicrophoneLogoutArgs(seatNo: Convert.ToInt32(received.StringArray[1])));
                        }
                        else
                        {
                            if (match.Groups[2].Value.Equals("seat", StringComparison.OrdinalIgnoreCase))
                            {
                                Events.Microphone.HandlerMicrophoneLogout(this, new MicrophoneLogoutArgs(seatNo: Convert.ToInt32(match.Groups[1].Value)));
                            }
                            else
                            {
                                Events.Microphone.HandlerMicrophoneLogin(this, new MicrophoneLoginArgs(seatNo: Convert.ToInt32(match.Groups[1].Value), user: match.Groups[2].Value, userId: Convert.ToInt32(match.Groups[3].Value)));
                            }
                        }
                    }
                    break;

                case MessageType.voting_started:
                    Events.Voting.HandlerVotingStarted(this, new VotingStartedArgs(internalVotingConfiguration: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.voting_stopped:
                    Events.Voting.HandlerVotingStopped(this, new VotingStoppedArgs());
                    break;

                case MessageType.voting_cancelled:
                    Events.Voting.HandlerVotingCancel(this, new VotingCancelArgs());
                    break;

                case MessageType.interim_voting_result:
                    Events.Voting.HandlerInterimVotingResults(this, new InterimVotingResultsArgs(resultId: Convert.ToInt32(received.StringArray[1]), interimResult: Convert.ToInt32(received.StringArray[2]), resultText: received.StringArray[3]));
                    break;

                case MessageType.individual_vote:
                    {
                        // Matches a seat, a quoted name followed by a number, then an answer of
                        // one to three digits. For example, '12 "A B 7" 2' gives seat 12, user "A
                        // B", id 7 and answer 2.
                        var matchesResult = new Regex("(\\d+)\\s+\"([A-Za-ząćęłńóśźżĄĆĘŁŃÓŚŹŻ\\s]+)\\s+(\\d+)\"\\s+(\\d{1,3})").Matches(received.MessageWithoutType);
                        var match = matchesResult.FirstOrDefault();
                        if (match is not null)
                        {
                            Events.Voting.HandlerVotingNfcIndividualResult(this, new VotingNfcIndividualResultArgs(seatNo: Convert.ToInt32(match.Groups[1].Value), user: match.Groups[2].Value, userId: Convert.ToInt32(match.Groups[3].Value), answer: Convert.ToInt32(match.Groups[4].Value)));
                        }
                        else
                        {
                            // Without a match the answer is the fifth field, at index 4; indices 2
                            // and 3 are not read.
                            Events.Voting.HandlerInterimIndividualVotingResults(this, new InterimIndividualVotingResultsArgs(seatNo: Convert.ToInt32(received.StringArray[1]), answer: Convert.ToInt32(received.StringArray[4])));
                        }
                    }
                    break;

                case MessageType.final_voting_result:
                    Events.Voting.HandlerFinalVotingResults(this, new FinalVotingResultsArgs(resultId: Convert.ToInt32(received.StringArray[1]), finalResult: Convert.ToInt32(received.StringArray[2]), resultText: received.StringArray[3]));
                    break;

                case MessageType.attendance_check_started:
                    Events.Voting.HandlerAttendanceCheckStarted(this, new AttendanceCheckStartedArgs());
                    break;

                case MessageType.attendance_check_stopped:
                    Events.Voting.HandlerAttendanceCheckStoped(this, new AttendanceCheckStopedArgs());
                    break;

                case MessageType.attendance_check_cancelled:
                    Events.Voting.HandlerAttendanceCheckCanceled(this, new AttendanceCheckCanceledArgs());
                    break;

                case MessageType.interim_attendance_check_result:
                    Events.Voting.HandlerAttedanceCheckResult(this, new AttedanceCheckResultArgs(result: received.StringArray[1]));
                    break;

                case MessageType.final_attendance_check_result:
                    Events.Voting.HandlerFinalAttendaceResult(this, new FinalAttendaceResultArgs(result: received.StringArray[1]));
                    break;

                case MessageType.voting_configuration:
                    Events.Voting.HandlerVotingConfiguration(this, new VotingConfigurationArgs(internalVotingConfiguration: Convert.ToInt32(received.StringArray[1]), name: received.StringArray[2]));
                    break;

                case MessageType.voting_status_done:
                    Events.Voting.HandlerVotingStatusDone(this, new VotingStatusDoneArgs());
                    break;


                case MessageType.meeting:
                    Events.Meeting.HandlerCurrentMeeting(this, new MeetingArgs(meetingId: Convert.ToInt32(received.StringArray[1]), meetingTitle: received.StringArray[2]));
                    break;

                case MessageType.meeting_started:
                    Events.Meeting.HandlerMeetingStarted(this, new MeetingStartedArgs(meetingId: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.meeting_stopped:
                    Events.Meeting.HandlerMeetingStopped(this, new MeetingStoppedArgs());
                    break;

                case MessageType.meeting_status_done:
                    Events.Meeting.HandlerMeetingStatusDone(this, new MeetingStatusDoneArgs());
                    break;

                case MessageType.sign_mode:
                    Events.Namesign.HandlerSignMode(this, new SignModeArgs(internalMode: received.StringArray[1]));
                    break;

                case MessageType.sign_font_size_change:
                    Events.Namesign.HandlerSignFontSizeChanged(this, new SignFontSizeChangedArgs(ptSize: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.sign_seat:
                    {
                        var serialNumber = received.StringArray[1];
                        var primarySeat = string.Empty;
                        var secondarySeat = string.Empty;

                        // The primary and secondary seats are optional trailing fields; missing
                        // ones stay empty.
                        if (received.StringArray.Length == 4)
                        {
                            primarySeat = received.StringArray[2];
                            secondarySeat = received.StringArray[3];
                        }
                        else if (received.StringArray.Length == 3)
                        {
                            primarySeat = received.StringArray[2];
                        }

                        Events.Namesign.HandlerSignSeat(this, new SignSeatArgs(serialNumber, primarySeat, secondarySeat));
                    }
                    break;

                case MessageType.sign_text:
                    {
                        var serialNumber = received.StringArray[1];
                        var firstLine = string.Empty;
                        var secondLine = string.Empty;

                        // A line that holds spaces is cut at the first space, because fields are
                        // split on single spaces.
                        if (received.StringArray.Length == 4)
                        {
                            firstLine = received.StringArray[2];
                            secondLine = received.StringArray[3];
                        }
                        else if (received.StringArray.Length == 3)
                        {
                            firstLine = received.StringArray[2];
                        }

                        Events.Namesign.HandlerSignText(this, new SignTextArgs(serialNumber, firstLine, secondLine));
                    }
                    break;

                case MessageType.sign_status_done:
                    Events.Namesign.HandlerSignStatusDone(this, new SignStatusDoneArgs());
                    break;

                case MessageType.loudspeaker_volume:
                    Events.Audio.HandlerLoudSpeakerVolume(this, new LoudSpeakerVolumeArgs(volume: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.line_input_level_1:
                    // The input number comes from the message type rather than a field, so both
                    // types share one handler and pass a fixed LineInput.
                    Events.Audio.HandlerLineInputLevel(this, new LineInputLevelArgs(line: LineInput.Input1, level: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.line_input_level_2:
                    Events.Audio.HandlerLineInputLevel(this, new LineInputLevelArgs(line: LineInput.Input2, level: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.line_input_gain_1:
                    Events.Audio.HandlerLineInputGain(this, new LineInputGainArgs(line: LineInput.Input1, gain: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.line_input_gain_2:
                    Events.Audio.HandlerLineInputGain(this, new LineInputGainArgs(line: LineInput.Input2, gain: Convert.ToInt32(received.StringArray[1])));
                    break;

                case MessageType.line_output_volume:
                    // The first field is cast directly to LineOutput, so its number has to
                    // correspond to that enum's values.
                    Events.Audio.HandlerLineOutputVolume(this, new LineOutputVolumeArgs(line: (LineOutput)Convert.ToInt32(received.StringArray[1]), level: Convert.ToInt32(received.StringArray[2])));
                    break;

                case MessageType.mic_speaker_attenuation:
                    Events.Audio.HandlerIndividualSpeakerAttenuation(this, new IndividualSpeakerAttenuationArgs(seatNo: Convert.ToInt32(received.StringArray[1]), attenuation: Convert.ToInt32(received.StringArray[2])));
                    break;

                case MessageType.mic_attenuation:
                    Events.Audio.HandlerIndividualMicrophoneAttenuation(this, new IndividualMicrophoneAttenuationArgs(seatNo: Convert.ToInt32(received.StringArray[1]), attenuation: Convert.ToInt32(received.StringArray[2])));
                    break;

                case MessageType.mic_level:
                    // Needs five fields: the type word, seat, level, and the low and high ends of
                    // the supported range.
                    Events.Audio.HandlerIndividualMicrophoneLevel(this, new IndividualMicrophoneLevelArgs(seatNo: Convert.ToInt32(received.StringArray[1]), level: Convert.ToInt32(received.StringArray[2]), supportedRangeLow: Convert.ToInt32(received.StringArray[3]), supportedRangeHigh: Convert.ToInt32(received.StringArray[4])));
                    break;

                case MessageType.audio_status_done:
                    Events.Audio.HandlerAudioStatusDone(this, new AudioStatusDoneArgs());
                    break;

                case MessageType.mic_speech_time_alarm:
                    Events.Speech.HandlerSpeechTimeAlarm(this, new SpeechTimeAlarmArgs(seatNo: Convert.ToInt32(received.StringArray[1]), alarmStatus: (SpeechAlarmStatus)Convert.ToInt32(received.StringArray[2])));
                    break;

                case MessageType.command_error:
                    // command_error has an empty StringArray, so the reason is taken from Message:
                    // everything after the first space. With no space, IndexOf gives -1, the range
                    // starts at 0, and the whole text is used.
                    var errorReason = received.Message[(received.Message.IndexOf(" ") + 1)..];
                    Events.Error.HandlerCommandError(this, new CommandErrorArgs(error: errorReason));
                    break;

                // Unrecognised types, including unknow, raise nothing.
                default:
                    break;
            }
        }
    }
}
