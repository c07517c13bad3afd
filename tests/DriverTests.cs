/*
 * Tests the wired driver against DevicePeer, a loopback listener in the device's place. A command
 * passes when the peer reads exactly the expected line. A report passes when a line sent by the
 * peer raises the expected event with the expected args. xUnit makes a new instance per test, so
 * each test has its own peer on its own port. Most tests start with Connect, which builds the
 * driver through dependency injection, connects it and accepts the connection. Lines from the
 * driver are expected to end in Environment.NewLine, while lines to it end in CR LF. Several
 * device lines share a keyword, and the tests pin which event each form of line raises.
 */
using Renvelia.MXC.Wired.Events.Debugs.Args;
using Renvelia.MXC.Wired.Events.Device.Args;
using Renvelia.MXC.Wired.Exceptions;
using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.Models.Device;
using Renvelia.MXC.Wired.Parser.Events;
using Renvelia.MXC.Wired.Parser.Events.Audio.Args;
using Renvelia.MXC.Wired.Parser.Events.Error.Args;
using Renvelia.MXC.Wired.Parser.Events.Meeting.Args;
using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;
using Renvelia.MXC.Wired.Parser.Events.Namesign.Args;
using Renvelia.MXC.Wired.Parser.Events.Speech.Args;
using Renvelia.MXC.Wired.Parser.Events.Voting.Args;
using Renvelia.MXC.Wired.Sender.Models;

namespace Tests;

public class DriverTests : IDisposable
{
    /// <summary>
    /// Dispose closes the accepted client and stops the listener.
    /// </summary>
    private readonly DevicePeer _peer = new();

    public void Dispose() => _peer.Dispose();

    /// <summary>
    /// Sends one device line and gives the args of the event that it raises.
    /// </summary>
    private async Task<T> Report<T>(IRenveliaMXCWired driver, string line, Action<RenveliaMXCWiredParserEvents, EventHandler<T>> subscribe)
    {
        // The subscription is made before Send. An event raised before subscribing would be
        // missed, and Next would then fail with a TimeoutException after DevicePeer.Wait, five
        // seconds. Handlers from earlier calls stay attached, but their tasks are already
        // complete, so TrySetResult ignores later events.
        var report = DevicePeer.Next<T>(h => subscribe(driver.Events.Modules, h));
        _peer.Send(line);
        return await report;
    }

    /// <summary>
    /// Runs each command in turn and checks the line that reaches the device.
    /// </summary>
    private async Task AssertSends(IRenveliaMXCWired driver, params (string Line, Func<IRenveliaMXCWired, Task> Command)[] commands)
    {
        // Each command is awaited before its line is read. ReceiveLine reads up to the next '\n',
        // so lines are matched to commands in order. A command that sends nothing makes the next
        // read take the following command's line, or time out.
        foreach (var (line, command) in commands)
        {
            await command(driver);
            // The expected text is "\r\n"-ended on Windows and "\n"-ended elsewhere, because it
            // uses Environment.NewLine.
            Assert.Equal(line + Environment.NewLine, await _peer.ReceiveLine());
        }
    }

    [Fact]
    public async Task MicrophoneOnReachesTheDeviceAndItsReportComesBack()
    {
        var driver = _peer.Connect();

        await AssertSends(driver, ("mic_on 5", d => d.MicrophoneOn(5)));
        // The same text serves both ways: the driver sends "mic_on 5", and the same line from the
        // device raises MicrophoneOn with seat 5.
        Assert.Equal(5, (await Report<MicrophoneOnArgs>(driver, "mic_on 5", (e, h) => e.Microphone.MicrophoneOn += h)).SeatNo);
    }

    [Fact]
    public async Task ConnectAndDisconnectRaiseTheirEventsAndSetTheState()
    {
        var driver = DevicePeer.Driver(_peer.Port);
        // Both tasks subscribe before Accept calls Connect, so the events raised while connecting
        // and disconnecting are caught.
        var connected = DevicePeer.Next<DeviceConnectedArgs>(h => driver.Events.Device.DeviceConnected += h);
        var disconnected = DevicePeer.Next<DeviceDisconnectedArgs>(h => driver.Events.Device.DeviceDisconnected += h);

        _peer.Accept(driver);
        var args = await connected;
        // The connected args carry the port the driver dialled, which is the peer's port.
        Assert.Equal((DeviceConnectedState.Connected, _peer.Port), (args.State, args.Port));
        Assert.Equal(DeviceConnectedState.Connected, driver.ConnectedState);

        await driver.Disconnect();
        Assert.Equal(DeviceConnectedState.Disconnected, (await disconnected).State);
        Assert.Equal(DeviceConnectedState.Disconnected, driver.ConnectedState);
    }

    [Fact]
    public void ConnectWhereNothingListensFails()
    {
        var port = _peer.Port;
        // Disposing the peer stops its listener, so nothing accepts at that port.
        _peer.Dispose();
        var driver = DevicePeer.Driver(port);
        DeviceConnectionFailedArgs? failed = null;
        driver.Events.Device.DeviceConnectionFailed += (_, e) => failed = e;

        // Nothing is awaited between Connect and the asserts. The test therefore expects the
        // failure event and the Failed state to be set by the time Connect returns.
        driver.Connect();

        Assert.Equal(DeviceConnectedState.Failed, failed?.State);
        Assert.Equal(DeviceConnectedState.Failed, driver.ConnectedState);
    }

    [Fact]
    public async Task CommandsAfterDisconnectThrowNoConnectionException()
    {
        var driver = _peer.Connect();
        await driver.Disconnect();
        // After Disconnect, a command fails with NoConnectionException from the returned task.
        await Assert.ThrowsAsync<NoConnectionException>(() => driver.StartMeeting(1));
    }

    [Fact]
    public async Task DebugRaisesTrafficEvents()
    {
        // Debug true is what raises the debug events. All three subscriptions are made before
        // Accept connects the driver.
        var driver = DevicePeer.Driver(_peer.Port, debug: true);
        var sent = DevicePeer.Next<SentDataBytesArgs>(h => driver.Events.Debug.SentDataBytes += h);
        var raw = DevicePeer.Next<RawDataArgs>(h => driver.Events.Debug.RawData += h);
        var statistics = DevicePeer.Next<StatisticsDataArgs>(h => driver.Events.Debug.StatisticsData += h);
        _peer.Accept(driver);

        await driver.MicrophoneOn(5);
        // Data counts what was sent for "mic_on 5" plus the line end: 9 where the line end is
        // "\n", 10 where it is "\r\n".
        Assert.Equal((ulong)("mic_on 5" + Environment.NewLine).Length, (await sent).Data);
        _peer.Send("mic_off 5");
        // RawData gives the received text as the peer sent it, CR LF included.
        Assert.Equal("mic_off 5\r\n", (await raw).DataString);
        Assert.True((await statistics).StartTime <= DateTime.Now);
    }

    [Fact]
    public async Task OutOfRangeValuesSendNothing()
    {
        var driver = _peer.Connect();

        // None of these three calls reaches the device, although -10, 8 and 30 do in other tests.
        // The proof is that the next line read is "mic_on 1" and not a line from these calls.
        await driver.LoudSpeakerVolume(5);
        await driver.MaxDelegateSpeakers(9);
        await driver.SignSizeChange(35);
        await AssertSends(driver, ("mic_on 1", d => d.MicrophoneOn(1)));
    }

    [Fact]
    public async Task MicrophoneCommandsReachTheDevice()
    {
        var driver = _peer.Connect();

        // Enum arguments become words on the wire, for example AutomaticAndReply as "auto+reply"
        // and Lower as "lower". Seats and numbers are written as plain integers separated by
        // single spaces.
        await AssertSends(driver,
            ("mic_off 3", d => d.MicrophoneOff(3)),
            ("mic_all_off", d => d.AllOff()),
            ("mic_all_delegates_off", d => d.AllDelegateOff()),
            ("mic_mute_all activate", d => d.MuteAll(MuteState.Activate)),
            ("mic_reply_on 4", d => d.ReplyOn(4)),
            ("mic_reply_off 4", d => d.ReplyOff(4)),
            ("mic_all_replies_off", d => d.AllReplyOff()),
            ("mic_next_on", d => d.NextOn()),
            ("mic_next_request_on", d => d.NextRequestOn()),
            ("mic_on_from_request 6", d => d.MicOnFromRequestList(6)),
            ("mic_request_on 7", d => d.RequestOn(7)),
            ("mic_request_off 7", d => d.RequestOff(7)),
            ("mic_all_requests_off", d => d.AllRequestOff()),
            ("max_total_speakers 4", d => d.MaxTotalSpeakers(4)),
            ("max_speakers 8", d => d.MaxDelegateSpeakers(8)),
            ("max_replies 10", d => d.MaxReplies(10)),
            ("max_requests 20", d => d.MaxRequest(20)),
            ("mic_mode auto+reply", d => d.SpeakMode(SpeakMode.AutomaticAndReply)),
            ("mic_interrupt lower", d => d.SpeakInterruptAbility(InterruptAbility.Lower)),
            ("mic_priority 2 5", d => d.MicPiority(2, 5)),
            ("speak_button_lock on", d => d.SpeakButtonLock(ButtonState.On)),
            ("allow_mic_off off", d => d.AllowMicOffMode(ButtonState.Off)),
            ("mic_status", d => d.MicrophoneStatus()),
            ("reply_status", d => d.ReplyStatus()));
    }

    [Fact]
    public async Task MicrophoneReportsReachTheCaller()
    {
        var driver = _peer.Connect();

        // Each report is awaited before the next line is sent, so every line is matched to its own
        // subscription.
        Assert.Equal(3, (await Report<MicrophoneOffArgs>(driver, "mic_off 3", (e, h) => e.Microphone.MicrophoneOff += h)).SeatNo);
        Assert.Equal(7, (await Report<RequestOffArgs>(driver, "mic_request_off 7", (e, h) => e.Microphone.RequestOff += h)).SeatNo);
        Assert.Equal(4, (await Report<MaxTotalSpeakersArgs>(driver, "max_total_speakers 4", (e, h) => e.Microphone.MaxTotalSpeakers += h)).MaxTotalSpeakers);
        Assert.Equal(8, (await Report<MaxDelegateSpeakersArgs>(driver, "max_speakers 8", (e, h) => e.Microphone.MaxDelegateSpeakers += h)).MaxSpeakers);
        Assert.Equal(10, (await Report<MaxRepliesArgs>(driver, "max_replies 10", (e, h) => e.Microphone.MaxReplies += h)).MaxReplies);
        Assert.Equal(20, (await Report<MaxRequestArgs>(driver, "max_requests 20", (e, h) => e.Microphone.MaxRequest += h)).MaxRequest);
        Assert.Equal(InterruptAbility.Lower, (await Report<SpeakInterruptAbilityArgs>(driver, "mic_interrupt lower", (e, h) => e.Microphone.SpeakInterruptAbility += h)).Ability);
        var priority = await Report<MicrophonePriorityArgs>(driver, "mic_priority 2 5", (e, h) => e.Microphone.MicrophonePriority += h);
        Assert.Equal((2, 5), (priority.SeatNo, priority.Priority));
        Assert.Equal(ButtonState.On, (await Report<SpeakButtonLockArgs>(driver, "speak_button_lock on", (e, h) => e.Microphone.SpeakButtonLock += h)).Mode);
        Assert.Equal(ButtonState.Off, (await Report<AllowMicrophoneOffModeArgs>(driver, "allow_mic_off off", (e, h) => e.Microphone.AllowMicrophoneOffMode += h)).Mode);
    }

    [Fact]
    public async Task RequestWithANameIsAnNfcRequestAndWithSeatAPlainOne()
    {
        var driver = _peer.Connect();

        // A request line whose name is not "seat" raises RequestNfcOn. The words between the
        // position and the last number are joined as the user name, and the last number becomes
        // UserId.
        var nfc = await Report<RequestNfcOnArgs>(driver, "mic_request_on 4 2 Jan Kowalski 1234", (e, h) => e.Microphone.RequestNfcOn += h);
        Assert.Equal((4, "Jan Kowalski", 1234), (nfc.SeatNo, nfc.User, nfc.UserId));
        // With "seat" as the name, the line raises RequestOn instead. The second number is the
        // request position.
        var plain = await Report<RequestOnArgs>(driver, "mic_request_on 5 1 seat 0", (e, h) => e.Microphone.RequestOn += h);
        Assert.Equal((5, 1, "seat"), (plain.SeatNo, plain.RequestPosition, plain.Name));
    }

    [Fact]
    public async Task ReplyWithANameIsAnNfcReplyAndWithoutOneAPlainOne()
    {
        var driver = _peer.Connect();

        // The same split applies to replies. A line with a name and a trailing id raises
        // ReplyNfcOn, taking the seat, the name and the id; the two middle numbers are not
        // asserted.
        var nfc = await Report<ReplyNfcOnArgs>(driver, "mic_reply_on 3 1 0 Anna Nowak 42", (e, h) => e.Microphone.ReplyNfcOn += h);
        Assert.Equal((3, "Anna Nowak", 42), (nfc.SeatNo, nfc.User, nfc.UserId));
        // A line ending in "seat" raises ReplyOn with seat 3, reply position 1 and reply 2.
        var plain = await Report<ReplyOnArgs>(driver, "mic_reply_on 3 1 2 seat", (e, h) => e.Microphone.ReplyOn += h);
        Assert.Equal((3, 1, 2, "seat"), (plain.SeatNo, plain.ReplyPosition, plain.Reply, plain.Name));
    }

    [Fact]
    public async Task SeatStateReportsLoginAndLogout()
    {
        var driver = _peer.Connect();

        // One active seat_state line raises two events, SeatState and MicrophoneLogin. The login
        // subscription is made first, before Report sends the line.
        var login = DevicePeer.Next<MicrophoneLoginArgs>(h => driver.Events.Modules.Microphone.MicrophoneLogin += h);
        var state = await Report<SeatStateArgs>(driver, "seat_state 7 active Jan Kowalski 1234", (e, h) => e.Microphone.SeatState += h);
        Assert.Equal((7, SeatState.Active), (state.SeatNo, state.State));
        var user = await login;
        Assert.Equal((7, "Jan Kowalski", 1234), (user.SeatNo, user.User, user.UserId));

        // A passive seat_state line raises MicrophoneLogout for the seat.
        var logout = await Report<MicrophoneLogoutArgs>(driver, "seat_state 7 passive seat", (e, h) => e.Microphone.MicrophoneLogout += h);
        Assert.Equal(7, logout.SeatNo);
    }

    [Fact]
    public async Task SpeakModeReportReachesTheCaller()
    {
        var driver = _peer.Connect();

        // The word "manual+reply" maps back to ManualAndReply, the inverse of the command mapping.
        var report = await Report<SpeakModeArgs>(driver, "mic_mode manual+reply", (e, h) => e.Microphone.SpeakMode += h);
        Assert.Equal(SpeakMode.ManualAndReply, report.Mode);
    }

    [Fact]
    public async Task AudioCommandsReachTheDeviceAndReportsComeBack()
    {
        var driver = _peer.Connect();

        await AssertSends(driver,
            ("loudspeaker_volume -10", d => d.LoudSpeakerVolume(-10)),
            ("line_input_level_2 -20", d => d.LineInputLevel(LineInput.Input2, -20)),
            ("line_input_gain_1 5", d => d.LineInputGain(LineInput.Input1, 5)),
            ("line_output_volume B -5", d => d.LineOutputVolume(LineOutput.B, -5)),
            ("mic_speaker_attenuation 12 3", d => d.IndividualSpeakerAttenuation(12, 3)),
            ("mic_attenuation 4 7", d => d.IndividualMicrophoneAttenuation(4, 7)),
            ("audio_status", d => d.AudioStatus()));
        // IndividualSpeakerLevel throws NotSupportedException from its task. The test reads no
        // line for it.
        await Assert.ThrowsAsync<NotSupportedException>(() => driver.IndividualSpeakerLevel(4, -3));

        Assert.Equal(-10, (await Report<LoudSpeakerVolumeArgs>(driver, "loudspeaker_volume -10", (e, h) => e.Audio.LoudSpeakerVolume += h)).Volume);
        var level = await Report<LineInputLevelArgs>(driver, "line_input_level_2 -20", (e, h) => e.Audio.LineInputLevel += h);
        Assert.Equal((LineInput.Input2, -20), (level.Line, level.Level));
        var gain = await Report<LineInputGainArgs>(driver, "line_input_gain_1 5", (e, h) => e.Audio.LineInputGain += h);
        Assert.Equal((LineInput.Input1, 5), (gain.Line, gain.Gain));
        var output = await Report<LineOutputVolumeArgs>(driver, "line_output_volume 1 -5", (e, h) => e.Audio.LineOutputVolume += h);
        Assert.Equal((LineOutput.B, -5), (output.Line, output.Level));
        var speaker = await Report<IndividualSpeakerAttenuationArgs>(driver, "mic_speaker_attenuation 12 3", (e, h) => e.Audio.IndividualSpeakerAttenuation += h);
        Assert.Equal((12, 3), (speaker.SeatNo, speaker.Attenuation));
        var microphone = await Report<IndividualMicrophoneAttenuationArgs>(driver, "mic_attenuation 4 7", (e, h) => e.Audio.IndividualMicrophoneAttenuation += h);
        Assert.Equal((4, 7), (microphone.SeatNo, microphone.Attenuation));
        // mic_level carries four numbers: seat, level, and the low and high ends of the supported
        // range.
        var micLevel = await Report<IndividualMicrophoneLevelArgs>(driver, "mic_level 4 -3 -6 0", (e, h) => e.Audio.IndividualMicrophoneLevel += h);
        Assert.Equal((4, -3, -6, 0), (micLevel.SeatNo, micLevel.Level, micLevel.SupportedRangeLow, micLevel.SupportedRangeHigh));
        // The done reports carry nothing the test checks, only that the event was raised.
        Assert.NotNull(await Report<AudioStatusDoneArgs>(driver, "audio_status_done", (e, h) => e.Audio.AudioStatusDone += h));
    }

    [Fact]
    public async Task MeetingCommandsReachTheDeviceAndReportsComeBack()
    {
        var driver = _peer.Connect();

        await AssertSends(driver,
            ("start_meeting 5", d => d.StartMeeting(5)),
            ("stop_meeting", d => d.StopMeeting()),
            ("meeting_status", d => d.MeetingStatus()));

        // The title follows the meeting id as the rest of the line.
        var meeting = await Report<MeetingArgs>(driver, "meeting 3 Sesja", (e, h) => e.Meeting.CurrentMeeting += h);
        Assert.Equal((3, "Sesja"), (meeting.MeetingId, meeting.MeetingTitle));
        Assert.Equal(3, (await Report<MeetingStartedArgs>(driver, "meeting_started 3", (e, h) => e.Meeting.MeetingStarted += h)).MeetingId);
        Assert.NotNull(await Report<MeetingStoppedArgs>(driver, "meeting_stopped", (e, h) => e.Meeting.MeetingStopped += h));
        Assert.NotNull(await Report<MeetingStatusDoneArgs>(driver, "meeting_status_done", (e, h) => e.Meeting.MeetingStatusDone += h));
    }

    [Fact]
    public async Task VotingCommandsReachTheDeviceAndReportsComeBack()
    {
        var driver = _peer.Connect();

        await AssertSends(driver,
            ("start_voting 3", d => d.StartVotingSession(VotingConfiguration.ThreeButtonVoting)),
            ("stop_voting", d => d.StopVotingSession()),
            ("cancel_voting", d => d.CancelVotingSession()),
            ("start_attendance_check", d => d.StartAttendaceCheckSession()),
            ("stop_attendance_check", d => d.StopAttendaceCheckSession()),
            ("cancel_attendance_check", d => d.CancelAttendaceCheckSession()),
            ("voting_status", d => d.VotingStatus()));

        Assert.Equal(VotingConfiguration.ThreeButtonVoting, (await Report<VotingStartedArgs>(driver, "voting_started 3", (e, h) => e.Voting.VotingStarted += h)).VotingConfiguration);
        Assert.NotNull(await Report<VotingStoppedArgs>(driver, "voting_stopped", (e, h) => e.Voting.VotingStopped += h));
        Assert.NotNull(await Report<VotingCancelArgs>(driver, "voting_cancelled", (e, h) => e.Voting.VotingCanceled += h));
        // The three numbers become ResultId, InterimResult and ResultText, the last kept as the
        // string "15".
        var interim = await Report<InterimVotingResultsArgs>(driver, "interim_voting_result 12 3 15", (e, h) => e.Voting.InterimVotingResults += h);
        Assert.Equal((12, 3, "15"), (interim.ResultId, interim.InterimResult, interim.ResultText));
        Assert.NotNull(await Report<AttendanceCheckStartedArgs>(driver, "attendance_check_started", (e, h) => e.Voting.AttendanceCheckStarted += h));
        Assert.NotNull(await Report<AttendanceCheckStopedArgs>(driver, "attendance_check_stopped", (e, h) => e.Voting.AttendanceCheckStoped += h));
        // Attendance results are kept as text, not parsed to numbers.
        Assert.Equal("10", (await Report<AttedanceCheckResultArgs>(driver, "interim_attendance_check_result 10", (e, h) => e.Voting.AttedanceCheckResult += h)).Result);
        Assert.Equal("12", (await Report<FinalAttendaceResultArgs>(driver, "final_attendance_check_result 12", (e, h) => e.Voting.FinalAttendaceResult += h)).Result);
        // Configuration 4 maps to ThreeButtonSecretVoting, and the word after it becomes Name.
        var configuration = await Report<VotingConfigurationArgs>(driver, "voting_configuration 4 secret", (e, h) => e.Voting.VotingConfiguration += h);
        Assert.Equal((VotingConfiguration.ThreeButtonSecretVoting, "secret"), (configuration.VotingConfiguration, configuration.Name));
        Assert.NotNull(await Report<VotingStatusDoneArgs>(driver, "voting_status_done", (e, h) => e.Voting.VotingStatusDone += h));
    }

    [Fact]
    public async Task IndividualVoteWithAQuotedNameIsAnNfcResult()
    {
        var driver = _peer.Connect();

        // A quoted field holding a name and a trailing id raises VotingNfcIndividualResult. The id
        // inside the quotes is split from the name, and the number after the quotes is the answer.
        var nfc = await Report<VotingNfcIndividualResultArgs>(driver, "individual_vote 7 \"Jan Kowalski 1234\" 1", (e, h) => e.Voting.VotingNfcIndividualResult += h);
        Assert.Equal((7, "Jan Kowalski", 1234, 1), (nfc.SeatNo, nfc.User, nfc.UserId, nfc.Answer));
        // With "0 0" in place of the quoted field, the line raises IndividualVotingResults with
        // the seat and the last number as the answer.
        var plain = await Report<InterimIndividualVotingResultsArgs>(driver, "individual_vote 7 0 0 2", (e, h) => e.Voting.IndividualVotingResults += h);
        Assert.Equal((7, 2), (plain.SeatNo, plain.Answer));
    }

    [Fact]
    public async Task FinalVotingResultReachesTheCaller()
    {
        var driver = _peer.Connect();

        var report = await Report<FinalVotingResultsArgs>(driver, "final_voting_result 12 3 15", (e, h) => e.Voting.FinalVotingResults += h);
        Assert.Equal((12, 3, "15"), (report.ResultId, report.FinalResult, report.ResultText));
    }

    [Fact]
    public async Task AttendanceCheckCancelledReachesTheCaller()
    {
        var driver = _peer.Connect();

        Assert.NotNull(await Report<AttendanceCheckCanceledArgs>(driver, "attendance_check_cancelled", (e, h) => e.Voting.AttendanceCheckCanceled += h));
    }

    [Fact]
    public async Task NamesignCommandsReachTheDeviceAndReportsComeBack()
    {
        var driver = _peer.Connect();

        await AssertSends(driver,
            ("sign_mode text", d => d.SignMode(SignMode.Text)),
            ("sign_font_size_change 30", d => d.SignSizeChange(30)),
            ("sign_seat A1 3", d => d.SignSeat("A1", 3)),
            ("sign_status", d => d.SignStatus()));

        // Reports map words back to SignMode, as "identify" to Identify.
        Assert.Equal(SignMode.Identify, (await Report<SignModeArgs>(driver, "sign_mode identify", (e, h) => e.Namesign.SignMode += h)).Mode);
        Assert.Equal(30, (await Report<SignFontSizeChangedArgs>(driver, "sign_font_size_change 30", (e, h) => e.Namesign.SignFontSizeChanged += h)).PtSize);
        // Both seats of sign_seat are kept as text.
        var seat = await Report<SignSeatArgs>(driver, "sign_seat A1 3 4", (e, h) => e.Namesign.SignSeat += h);
        Assert.Equal(("A1", "3", "4"), (seat.SerialNumber, seat.PrimarySeat, seat.SecondarySeat));
        // A sign_text report with only one word after the serial number gives an empty SecondLine.
        var text = await Report<SignTextArgs>(driver, "sign_text A1 Ann", (e, h) => e.Namesign.SignText += h);
        Assert.Equal(("A1", "Ann", ""), (text.SerialNumber, text.FirstLine, text.SecondLine));
        Assert.NotNull(await Report<SignStatusDoneArgs>(driver, "sign_status_done", (e, h) => e.Namesign.SignStatusDone += h));
    }

    [Fact]
    public async Task SignTextEndsTheLineAfterTheTexts()
    {
        var driver = _peer.Connect();

        // Each text is quoted, the two texts are joined by two spaces, and a space precedes the
        // line end.
        await AssertSends(driver, ("sign_text 1234 \"Ann\"  \"Lee\" ", d => d.SignText("1234", "Ann", "Lee")));
    }

    [Fact]
    public async Task SpeechTimeAlarmReachesTheDeviceAndItsReportComesBack()
    {
        var driver = _peer.Connect();

        // SpeechAlarmStatus.Alarm is sent as 1, and a report of 2 maps to TimeExpired.
        await AssertSends(driver, ("mic_speech_time_alarm 12 1", d => d.SpeechTimeAlarm(12, SpeechAlarmStatus.Alarm)));
        var report = await Report<SpeechTimeAlarmArgs>(driver, "mic_speech_time_alarm 12 2", (e, h) => e.Speech.SpeechTimeAlarm += h);
        Assert.Equal((12, SpeechAlarmStatus.TimeExpired), (report.SeatNo, report.AlarmStatus));
    }

    [Fact]
    public async Task CommandErrorReachesTheCaller()
    {
        var driver = _peer.Connect();

        // Everything after the keyword, spaces included, becomes Error.
        var report = await Report<CommandErrorArgs>(driver, "command_error unknown command", (e, h) => e.Error.CommandError += h);
        Assert.Equal("unknown command", report.Error);
    }
}
