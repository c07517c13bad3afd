/*
 * Controls a device over one TCP connection, relaying commands out and parsed replies back. Each
 * public command asks one of the per-area sender objects for a payload and writes it with
 * SendAsync. Each received chunk goes to the parser, and its typed events are raised again through
 * Events.Modules with this object as sender. Connect must run first: it creates the
 * SimpleTcpClient that every command, Disconnect and the statistics timer dereference.
 * ConnectedState becomes Connecting in Connect, Connected or Disconnected from the client's
 * events, Failed on a timeout or socket error, and Disconnecting in Disconnect. When
 * Settings.Debug is set, raw received data, sent byte counts and statistics snapshots every 200 ms
 * are also published through Events.Debug.
 */
using Microsoft.Extensions.Logging;
using Renvelia.MXC.Wired.Events.Debugs.Args;
using Renvelia.MXC.Wired.Events.Device.Args;
using Renvelia.MXC.Wired.Exceptions;
using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.Interface.Moduls;
using Renvelia.MXC.Wired.Models.Debugs;
using Renvelia.MXC.Wired.Models.Device;
using Renvelia.MXC.Wired.Parser.Events.Audio.Args;
using Renvelia.MXC.Wired.Parser.Events.Error.Args;
using Renvelia.MXC.Wired.Parser.Events.Meeting.Args;
using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;
using Renvelia.MXC.Wired.Parser.Events.Namesign.Args;
using Renvelia.MXC.Wired.Parser.Events.Speech.Args;
using Renvelia.MXC.Wired.Parser.Events.Voting.Args;
using Renvelia.MXC.Wired.Parser.Interface;
using Renvelia.MXC.Wired.Sender.Interface;
using Renvelia.MXC.Wired.Sender.Models;
using ralreRo.Helper.Global;
using SuperSimpleTcp;
using System.Net.Sockets;
using System.Timers;

namespace Renvelia.MXC.Wired;

using Timer = System.Timers.Timer;

/// <summary>
/// One instance implements the connection contract and all seven module interfaces, so the commands
/// and events of every module share a single client, a single parser and one Events object.
/// </summary>
class RenveliaMXCWired : IRenveliaMXCWired, 
    IAudioModule, IInterpretationModule, IMeetingModule, IMicrophoneModule, INamesignModule, ISpeechModule, IVotingModule
{
    /// <summary>
    /// Used only by Connect and Disconnect, to log the exceptions they catch.
    /// </summary>
    private readonly ILogger<RenveliaMXCWired> _logger; 
    /// <summary>
    /// Supplies the address, port and keepalive switch for each new client, plus the Debug flag
    /// that gates every debug event and the statistics timer.
    /// </summary>
    private readonly Settings _settings;
    /// <summary>
    /// Null until Connect runs, and replaced by a new client on each Connect. Every method that
    /// uses it dereferences it with the null-forgiving operator, so calling a command or Disconnect
    /// before Connect throws NullReferenceException rather than NoConnectionException.
    /// </summary>
    private SimpleTcpClient? _client = null;
    /// <summary>
    /// Created disabled in the constructor and started only by the Connected handler in debug mode,
    /// so statistics are only published while a connection exists.
    /// </summary>
    private readonly Timer _statisticsTimer;

    /// <summary>
    /// Turns inbound bytes into typed events. The constructor subscribes to those events once, so
    /// the relays keep working across reconnects even though the client object is replaced.
    /// </summary>
    private readonly IRenveliaMXCWiredParser _parser;
    /// <summary>
    /// Each sender builds the payload for one command from its arguments. The matching public
    /// method below hands that payload to SendAsync, so these objects do not need their own
    /// reference to the client.
    /// </summary>
    private readonly IRenveliaMXCWiredAudioSender _audioSender;
    private readonly IRenveliaMXCWiredInterpretationSender _interpretationSender;
    private readonly IRenveliaMXCWiredMeetingSender _meetingSender;
    private readonly IRenveliaMXCWiredMicrophoneSender _microphoneSender;
    private readonly IRenveliaMXCWiredNamesignSender _namesignSender;
    private readonly IRenveliaMXCWiredSpeechSender _speechSender;
    private readonly IRenveliaMXCWiredVotingSender _votingSender;

    /// <summary>
    /// Single point where consumers subscribe to device, debug and module events. Every handler in
    /// this class raises its event here with this object, not the parser or the client, as sender.
    /// </summary>
    public Events.RenveliaMXCWiredEvents Events
    {
        get => _events;
        // Keeps Events non-null: assigning null stores a fresh, empty container instead.
        private set
        {
            if(value is null)
                _events = new Events.RenveliaMXCWiredEvents();
            else _events = value;
        }
    }
    /// <summary>
    /// Starts as an empty container, so subscribers can attach handlers before Connect is ever
    /// called.
    /// </summary>
    private Events.RenveliaMXCWiredEvents _events = new Events.RenveliaMXCWiredEvents();
    /// <summary>
    /// Starts at Unknow and changes only through Connect, Disconnect and the client's Connected and
    /// Disconnected handlers; callers only read it.
    /// </summary>
    public DeviceConnectedState ConnectedState { get; private set; } = DeviceConnectedState.Unknow;
    private DeviceConnectedState _desireState = DeviceConnectedState.Unknow;
    


    /// <summary>
    /// Stores the collaborators, attaches every parser event to its relay handler and prepares the
    /// statistics timer. No socket is opened here; that waits for Connect.
    /// </summary>
    public RenveliaMXCWired(ILogger<RenveliaMXCWired> logger, Settings settings, 
        IRenveliaMXCWiredParser parser, 
        IRenveliaMXCWiredAudioSender audioSender, 
        IRenveliaMXCWiredInterpretationSender interpretationSender, 
        IRenveliaMXCWiredMeetingSender meetingSender, 
        IRenveliaMXCWiredMicrophoneSender microphoneSender, 
        IRenveliaMXCWiredNamesignSender namesignSender, 
        IRenveliaMXCWiredSpeechSender speechSender, 
        IRenveliaMXCWiredVotingSender votingSender)
    {
        _logger = logger;
        _settings = settings;

        _parser = parser;
        _audioSender = audioSender;
        _interpretationSender = interpretationSender;
        _meetingSender = meetingSender;
        _microphoneSender = microphoneSender;
        _namesignSender = namesignSender;
        _speechSender = speechSender;
        _votingSender = votingSender;

        // Microphone parser events. Each handler forwards the parser's args object unchanged to
        // Events.Modules.Microphone.
        _parser.Events.Microphone.MicrophoneOn += Microphone_MicrophoneOn;
        _parser.Events.Microphone.MicrophoneOff += Microphone_MicrophoneOff;
        _parser.Events.Microphone.ReplyOn += Microphone_ReplyOn;
        _parser.Events.Microphone.RequestOn += Microphone_RequestOn;
        _parser.Events.Microphone.MaxTotalSpeakers += Microphone_MaxTotalSpeakers;
        _parser.Events.Microphone.MaxDelegateSpeakers += Microphone_MaxDelegateSpeakers;
        _parser.Events.Microphone.MaxReplies += Microphone_MaxReplies;
        _parser.Events.Microphone.MaxRequest += Microphone_MaxRequest;
        _parser.Events.Microphone.SpeakInterruptAbility += Microphone_SpeakInterruptAbility;
        _parser.Events.Microphone.MicrophonePriority += Microphone_MicrophonePriority;
        _parser.Events.Microphone.SpeakButtonLock += Microphone_SpeakButtonLock;
        _parser.Events.Microphone.AllowMicrophoneOffMode += Microphone_AllowMicrophoneOffMode;
        _parser.Events.Microphone.SeatState += Microphone_SeatState;
        _parser.Events.Microphone.MicrophoneLogin += Microphone_MicrophoneLogin;
        _parser.Events.Microphone.MicrophoneLogout += Microphone_MicrophoneLogout;
        _parser.Events.Microphone.RequestNfcOn += Microphone_RequestNfcOn;
        _parser.Events.Microphone.RequestOff += Microphone_RequestOff;
        _parser.Events.Microphone.ReplyNfcOn += Microphone_ReplyNfcOn;
        _parser.Events.Microphone.SpeakMode += Microphone_SpeakMode;

        // Voting parser events. A few are relayed under a different name on the module side (see
        // the handlers below).
        _parser.Events.Voting.VotingStarted += Voting_VotingStarted;
        _parser.Events.Voting.VotingStopped += Voting_VotingStopped;
        _parser.Events.Voting.VotingCanceled += Voting_VotingCanceled;
        _parser.Events.Voting.InterimVotingResults += Voting_InterimVotingResults;
        _parser.Events.Voting.IndividualVotingResults += Voting_IndividualVotingResults;
        _parser.Events.Voting.AttendanceCheckStarted += Voting_AttendanceCheckStarted;
        _parser.Events.Voting.AttendanceCheckStoped += Voting_AttendanceCheckStoped;
        _parser.Events.Voting.AttendanceCheckCanceled += Voting_AttendanceCheckCanceled;
        _parser.Events.Voting.AttedanceCheckResult += Voting_AttedanceCheckResult;
        _parser.Events.Voting.FinalAttendaceResult += Voting_FinalAttendaceResult;
        _parser.Events.Voting.VotingConfiguration += Voting_VotingConfiguration;
        _parser.Events.Voting.VotingStatusDone += Voting_VotingStatusDone;
        _parser.Events.Voting.VotingNfcIndividualResult += Voting_VotingNfcIndividualResult;
        _parser.Events.Voting.FinalVotingResults += Voting_FinalVotingResults;

        // Meeting parser events, relayed one-to-one to Events.Modules.Meeting.
        _parser.Events.Meeting.CurrentMeeting += Meeting_CurrentMeeting;
        _parser.Events.Meeting.MeetingStarted += Meeting_MeetingStarted;
        _parser.Events.Meeting.MeetingStopped += Meeting_MeetingStopped;
        _parser.Events.Meeting.MeetingStatusDone += Meeting_MeetingStatusDone;

        // Name-sign parser events, relayed one-to-one to Events.Modules.Namesign.
        _parser.Events.Namesign.SignMode += Namesign_SignMode;
        _parser.Events.Namesign.SignFontSizeChanged += Namesign_SignFontSizeChanged;
        _parser.Events.Namesign.SignSeat += Namesign_SignSeat;
        _parser.Events.Namesign.SignText += Namesign_SignText;
        _parser.Events.Namesign.SignStatusDone += Namesign_SignStatusDone;

        // Audio parser events, relayed one-to-one to Events.Modules.Audio.
        _parser.Events.Audio.LoudSpeakerVolume += Audio_LoudSpeakerVolume;
        _parser.Events.Audio.LineInputLevel += Audio_LineInputLevel;
        _parser.Events.Audio.LineInputGain += Audio_LineInputGain;
        _parser.Events.Audio.LineOutputVolume += Audio_LineOutputVolume;
        _parser.Events.Audio.IndividualSpeakerAttenuation += Audio_IndividualSpeakerAttenuation;
        _parser.Events.Audio.IndividualMicrophoneAttenuation += Audio_IndividualMicrophoneAttenuation;
        _parser.Events.Audio.IndividualMicrophoneLevel += Audio_IndividualMicrophoneLevel;
        _parser.Events.Audio.AudioStatusDone += Audio_AudioStatusDone;

        // The speech and error parsers each have a single event, relayed to Events.Modules.Speech
        // and Events.Modules.Error.
        _parser.Events.Speech.SpeechTimeAlarm += Speech_SpeechTimeAlarm;

        _parser.Events.Error.CommandError += Error_CommandError;

        // AutoReset true makes Elapsed repeat each interval. Enabled false keeps the timer idle
        // until Events_Connected starts it in debug mode.
        _statisticsTimer = new Timer();
        _statisticsTimer.AutoReset = true;
        _statisticsTimer.Enabled = false;
        _statisticsTimer.Elapsed += StatisticsTimer_Elapsed;
        // TimeSpan.FromMilliseconds(200).TotalMilliseconds evaluates to 200.0, the double in
        // milliseconds that Interval expects, so a snapshot goes out five times per second.
        _statisticsTimer.Interval = TimeSpan.FromMilliseconds(200).TotalMilliseconds;
    }

    /// <summary>
    /// Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed there. It assumes
    /// _client is set, which holds because only the client's Connected handler starts the timer.
    /// </summary>
    private void StatisticsTimer_Elapsed(object? sender, ElapsedEventArgs e)
    {
        // Reads the client's received and sent byte counts, start time and up time into a new
        // StatisticsData for the debug event.
        var statisticsData = new StatisticsData()
        {
            ReceivedBytes = _client!.Statistics.ReceivedBytes,
            SentBytes = _client!.Statistics.SentBytes,
            StartTime = _client!.Statistics.StartTime,
            UpTime = _client!.Statistics.UpTime
        };

        // Subscribers receive this on the timer's thread, not on the thread that called Connect.
        Events.Debug.HandlerStatisticsData(this, new StatisticsDataArgs(statisticsData));
    }
    /// <summary>
    /// Called at the start of every Connect. It builds a new SimpleTcpClient from the settings and
    /// attaches the four connection handlers to it, so no earlier client object is reused.
    /// </summary>
    private void ParametrizeConnection()
    {
        _client = new SimpleTcpClient(_settings.Renvelia.Address, _settings.Renvelia.Port);

        // Only the on/off switch comes from settings; the timings below are fixed in code.
        _client.Keepalive.EnableTcpKeepAlives = _settings.Renvelia.KeepAlive.IsActive;
        // TimeSpan.FromSeconds(10).TotalSeconds gives 10.0, and Convert.ToInt32 turns it into 10.
        // The keepalive interval and idle time are therefore 10 whole seconds each.
        _client.Keepalive.TcpKeepAliveInterval = Convert.ToInt32(TimeSpan.FromSeconds(10).TotalSeconds);
        // With 10 seconds idle, a 10 second interval and 6 retries, probing a silent peer lasts
        // about 10 + 6 × 10 = 70 seconds before the connection is dropped, when keepalive is
        // enabled.
        _client.Keepalive.TcpKeepAliveRetryCount = 6;
        _client.Keepalive.TcpKeepAliveTime = Convert.ToInt32(TimeSpan.FromSeconds(10).TotalSeconds);

        // Reads use a buffer of up to 1000 bytes. A longer device message, or any TCP
        // segmentation, can reach the parser across several DataReceived calls.
        _client.Settings.StreamBufferSize = 1000;
        // TimeSpan values are converted to the integer milliseconds these settings take: 1 second
        // gives 1000, and 30 seconds (next line) gives 30000.
        _client.Settings.ReadTimeoutMs = Convert.ToInt32(TimeSpan.FromSeconds(1).TotalMilliseconds);
        _client.Settings.ConnectTimeoutMs = Convert.ToInt32(TimeSpan.FromSeconds(30).TotalMilliseconds);

        // The handlers are attached to the new client only. They drive ConnectedState, the
        // statistics timer and the device and debug events.
        _client.Events.Connected += Events_Connected;
        _client.Events.Disconnected += Events_Disconnected;
        _client.Events.DataSent += Events_DataSent;
        _client.Events.DataReceived += Events_DataReceived;
    }

    /// <summary>
    /// Every received chunk is forwarded to the parser. In debug mode the raw bytes are published
    /// before the parser is handed them.
    /// </summary>
    private void Events_DataReceived(object? sender, DataReceivedEventArgs e)
    {
        if (_settings.Debug)
        {
            Events.Debug.HandlerRawData(this, new RawDataArgs(e.Data));
        }
        // The parser owns all message decoding. Whatever events it raises come back through the
        // relay handlers subscribed in the constructor.
        _parser.SetMessage(e.Data);
    }

    /// <summary>
    /// Publishes only in debug mode. BytesSent is widened to ulong through Convert.ToUInt64, the
    /// type SentDataBytesArgs takes.
    /// </summary>
    private void Events_DataSent(object? sender, DataSentEventArgs e)
    {
        if (_settings.Debug)
        {
            Events.Debug.HandlerSentDataBytes(this, new SentDataBytesArgs(Convert.ToUInt64(e.BytesSent)));
        }
    }

    /// <summary>
    /// Sets Disconnected and raises DeviceDisconnected with the address, the port and the library's
    /// reason as text. The timer is stopped only in debug mode, the only mode in which
    /// Events_Connected starts it.
    /// </summary>
    private void Events_Disconnected(object? sender, ConnectionEventArgs e)
    {
        if (_settings.Debug)
        {
            _statisticsTimer.Enabled = false;
            _statisticsTimer.Stop();
        }
        ConnectedState = DeviceConnectedState.Disconnected;
        Events.Device.HandlerDeviceDisconnected(this, new DeviceDisconnectedArgs(_settings.Renvelia.Address, _settings.Renvelia.Port, ConnectedState, e.Reason.ToString()));
    }

    /// <summary>
    /// In debug mode the statistics timer is started before the state changes. The link is then
    /// marked Connected and DeviceConnected is raised with the address, the port and the reason
    /// text.
    /// </summary>
    private void Events_Connected(object? sender, ConnectionEventArgs e)
    {
        if (_settings.Debug)
        {
            // Debug is true inside this branch, so Enabled is set to true. Start then begins the
            // 200 ms cycle.
            _statisticsTimer.Enabled = _settings.Debug;
            _statisticsTimer.Start();
        }
        ConnectedState = DeviceConnectedState.Connected;
        Events.Device.HandlerDeviceConnected(this, new DeviceConnectedArgs(_settings.Renvelia.Address, _settings.Renvelia.Port, ConnectedState, e.Reason.ToString()));
    }
    /// <summary>
    /// Synchronous: the caller is blocked while ConnectWithRetries tries to reach the device.
    /// Timeouts and socket errors are reported through DeviceConnectionFailed rather than thrown.
    /// </summary>
    public void Connect()
    {
        try
        {
            // Replaces _client with a freshly configured client before each attempt.
            ParametrizeConnection();
            // The state is set only after the client is built. An exception from
            // ParametrizeConnection therefore leaves the previous state, and any exception other
            // than the two caught below propagates with the state left at Connecting.
            ConnectedState = DeviceConnectedState.Connecting;
            // The argument is 10000 ms, the window in which attempts are retried. On success,
            // Events_Connected sets Connected; this method itself never does.
            _client!.ConnectWithRetries(Convert.ToInt32(TimeSpan.FromSeconds(10).TotalMilliseconds));
        }
        catch (TimeoutException ex)
        {
            // A timeout ends in Failed and a DeviceConnectionFailed event whose reason text is the
            // exception type name, not the message.
            _logger.LogError(ex, "Bład przy próbie połaczenia");
            ConnectedState = DeviceConnectedState.Failed;
            Events.Device.HandlerDeviceConnectionFailed(this, 
                new DeviceConnectionFailedArgs(_settings.Renvelia.Address, _settings.Renvelia.Port, ConnectedState, "TimeoutException"));
        }
        catch (SocketException ex)
        {
            // A socket error is handled like a timeout; only the reason text differs.
            _logger.LogError(ex, "Bład przy próbie połaczenia");
            ConnectedState = DeviceConnectedState.Failed;
            Events.Device.HandlerDeviceConnectionFailed(this, 
                new DeviceConnectionFailedArgs(_settings.Renvelia.Address, _settings.Renvelia.Port, ConnectedState, "SocketException"));
        }
    }
    /// <summary>
    /// Throws a plain Exception naming the address when the client is not connected. It throws
    /// NullReferenceException if Connect never ran.
    /// </summary>
    public async Task Disconnect()
    {
        if (!_client!.IsConnected)
        {
            throw new Exception("Device " + _settings.Renvelia.Address + " is not connected!");
        }
        try
        {
            // Disconnecting is set before the await. The Disconnected handler then sets
            // Disconnected once the client reports the close.
            ConnectedState = DeviceConnectedState.Disconnecting;
            await _client.DisconnectAsync();
        }
        catch (Exception ex)
        {
            // Errors are logged and not rethrown, so the returned Task completes normally.
            // ConnectedState then stays Disconnecting unless the client's Disconnected event still
            // fires.
            _logger.LogError(ex, "RenveliaMXCWired -> Disconnect()");
        }
    }

    /// <summary>
    /// Audio relays: each raises the matching Events.Modules.Audio event with this object as sender
    /// and the parser's args instance unchanged.
    /// </summary>
    private void Audio_AudioStatusDone(object sender, AudioStatusDoneArgs e)
    {
        Events.Modules.Audio.HandlerAudioStatusDone(this, e);
    }

    private void Audio_IndividualMicrophoneLevel(object sender, IndividualMicrophoneLevelArgs e)
    {
        Events.Modules.Audio.HandlerIndividualMicrophoneLevel(this, e);
    }

    private void Audio_IndividualMicrophoneAttenuation(object sender, IndividualMicrophoneAttenuationArgs e)
    {
        Events.Modules.Audio.HandlerIndividualMicrophoneAttenuation(this, e);
    }

    private void Audio_IndividualSpeakerAttenuation(object sender, IndividualSpeakerAttenuationArgs e)
    {
        Events.Modules.Audio.HandlerIndividualSpeakerAttenuation(this, e);
    }

    private void Audio_LineOutputVolume(object sender, LineOutputVolumeArgs e)
    {
        Events.Modules.Audio.HandlerLineOutputVolume(this, e);
    }

    private void Audio_LineInputGain(object sender, LineInputGainArgs e)
    {
        Events.Modules.Audio.HandlerLineInputGain(this, e);
    }

    private void Audio_LineInputLevel(object sender, LineInputLevelArgs e)
    {
        Events.Modules.Audio.HandlerLineInputLevel(this, e);
    }

    private void Audio_LoudSpeakerVolume(object sender, LoudSpeakerVolumeArgs e)
    {
        Events.Modules.Audio.HandlerLoudSpeakerVolume(this, e);
    }

    /// <summary>
    /// Each command method follows one shape: check the connection, have the sender build the
    /// payload, await SendAsync. Because the method is async, a NoConnectionException is stored in
    /// the returned Task and surfaces when the caller awaits it.
    /// </summary>
    public async Task LoudSpeakerVolume(int Volume)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        // No range check happens here; Volume reaches the sender exactly as given.
        await _client.SendAsync(_audioSender.LoudSpeakerVolume(Volume));
    }
    /// <summary>
    /// Line chooses the input and Level its value; both go to the sender unchanged, and
    /// LineInputGain below follows the same pattern.
    /// </summary>
    public async Task LineInputLevel(LineInput Line, int Level)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.LineInputLevel(Line, Level));
    }

    public async Task LineInputGain(LineInput Line, int Gain)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.LineInputGain(Line, Gain));
    }

    public async Task LineOutputVolume(LineOutput Line, int Level)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.LineOutputVolume(Line, Level));
    }

    /// <summary>
    /// SeatNo and Attenuation are passed through unchecked; IndividualMicrophoneAttenuation below
    /// does the same.
    /// </summary>
    public async Task IndividualSpeakerAttenuation(int SeatNo, int Attenuation)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.IndividualSpeakerAttenuation(SeatNo, Attenuation));
    }

    public async Task IndividualMicrophoneAttenuation(int SeatNo, int Attenuation)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.IndividualMicrophoneAttenuation(SeatNo, Attenuation));
    }

    /// <summary>
    /// Not async, so both exceptions are thrown directly from the call rather than through a Task.
    /// It throws NoConnectionException when disconnected and NotSupportedException otherwise, and
    /// sends nothing in either case.
    /// </summary>
    public Task IndividualSpeakerLevel(int SeatNo, int Level)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        throw new NotSupportedException();
    }

    /// <summary>
    /// Sends the sender's audio status request. Any answer arrives like every other message,
    /// through DataReceived and the parser.
    /// </summary>
    public async Task AudioStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_audioSender.AudioStatus());
    }

    /// <summary>
    /// Meeting relays to Events.Modules.Meeting, with this object as sender.
    /// </summary>
    private void Meeting_MeetingStatusDone(object sender, MeetingStatusDoneArgs e)
    {
        Events.Modules.Meeting.HandlerMeetingStatusDone(this, e);
    }

    private void Meeting_MeetingStopped(object sender, MeetingStoppedArgs e)
    {
        Events.Modules.Meeting.HandlerMeetingStopped(this, e);
    }

    private void Meeting_MeetingStarted(object sender, MeetingStartedArgs e)
    {
        Events.Modules.Meeting.HandlerMeetingStarted(this, e);
    }

    private void Meeting_CurrentMeeting(object sender, MeetingArgs e)
    {
        Events.Modules.Meeting.HandlerCurrentMeeting(this, e);
    }
    /// <summary>
    /// MettingID goes to the meeting sender as given; nothing is looked up or checked here.
    /// </summary>
    public async Task StartMeeting(int MettingID)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_meetingSender.StartMeeting(MettingID));
    }

    public async Task StopMeeting()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_meetingSender.StopMeeting());
    }

    /// <summary>
    /// Status request with no arguments; any reply comes back through the parser's meeting events.
    /// </summary>
    public async Task MeetingStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_meetingSender.MeetingStatus());
    }

    /// <summary>
    /// Microphone relays: each forwards its args unchanged to the same-named handler on
    /// Events.Modules.Microphone.
    /// </summary>
    private void Microphone_ReplyNfcOn(object sender, ReplyNfcOnArgs e)
    {
        Events.Modules.Microphone.HandlerReplyNfcOn(this, e);
    }

    private void Microphone_SpeakMode(object sender, SpeakModeArgs e)
    {
        Events.Modules.Microphone.HandlerSpeakMode(this, e);
    }

    private void Microphone_RequestOff(object sender, RequestOffArgs e)
    {
        Events.Modules.Microphone.HandlerRequestOff(this, e);
    }

    private void Microphone_RequestNfcOn(object sender, RequestNfcOnArgs e)
    {
        Events.Modules.Microphone.HandlerRequestNfcOn(this, e);
    }

    private void Microphone_SeatState(object sender, SeatStateArgs e)
    {
        Events.Modules.Microphone.HandlerSeatState(this, e);
    }

    private void Microphone_AllowMicrophoneOffMode(object sender, AllowMicrophoneOffModeArgs e)
    {
        Events.Modules.Microphone.HandlerAllowMicrophoneOffMode(this, e);
    }

    private void Microphone_SpeakButtonLock(object sender, SpeakButtonLockArgs e)
    {
        Events.Modules.Microphone.HandlerSpeakButtonLock(this, e);
    }

    private void Microphone_MicrophonePriority(object sender, MicrophonePriorityArgs e)
    {
        Events.Modules.Microphone.HandlerMicrophonePriority(this, e);
    }

    private void Microphone_SpeakInterruptAbility(object sender, Parser.Events.Microphone.Args.SpeakInterruptAbilityArgs e)
    {
        Events.Modules.Microphone.HandlerSpeakInterruptAbility(this, e);
    }

    private void Microphone_MaxRequest(object sender, MaxRequestArgs e)
    {
        Events.Modules.Microphone.HandlerMaxRequest(this, e);
    }

    private void Microphone_MaxReplies(object sender, MaxRepliesArgs e)
    {
        Events.Modules.Microphone.HandlerMaxReplies(this, e);
    }

    private void Microphone_MaxDelegateSpeakers(object sender, MaxDelegateSpeakersArgs e)
    {
        Events.Modules.Microphone.HandlerMaxDelegateSpeakers(this, e);
    }

    private void Microphone_MaxTotalSpeakers(object sender, MaxTotalSpeakersArgs e)
    {
        Events.Modules.Microphone.HandlerMaxTotalSpeakers(this, e);
    }

    private void Microphone_RequestOn(object sender, RequestOnArgs e)
    {
        Events.Modules.Microphone.HandlerRequestOn(this, e);
    }

    private void Microphone_ReplyOn(object sender, ReplyOnArgs e)
    {
        Events.Modules.Microphone.HandlerReplyOn(this, e);
    }

    private void Microphone_MicrophoneOff(object sender, MicrophoneOffArgs e)
    {
        Events.Modules.Microphone.HandlerMicrophoneOff(this, e);
    }

    private void Microphone_MicrophoneOn(object sender, MicrophoneOnArgs e)
    {
        Events.Modules.Microphone.HandlerMicrophoneOn(this, e);
    }

    private void Microphone_MicrophoneLogout(object sender, MicrophoneLogoutArgs e)
    {
        Events.Modules.Microphone.HandlerMicrophoneLogout(this, e);
    }

    private void Microphone_MicrophoneLogin(object sender, MicrophoneLoginArgs e)
    {
        Events.Modules.Microphone.HandlerMicrophoneLogin(this, e);
    }
    /// <summary>
    /// Per-seat microphone commands pass SeatNo to the sender without validation.
    /// </summary>
    public async Task MicrophoneOn(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MicrophoneOn(SeatNo));
    }

    public async Task MicrophoneOff(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MicrophoneOff(SeatNo));
    }

    /// <summary>
    /// Commands for all seats, such as this one, send a payload the sender builds with no
    /// arguments.
    /// </summary>
    public async Task AllOff()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.AllOff());
    }

    public async Task AllDelegateOff()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.AllDelegateOff());
    }

    /// <summary>
    /// The MuteState value is forwarded as is; the sender decides its encoding.
    /// </summary>
    public async Task MuteAll(MuteState State)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MuteAll(State));
    }

    public async Task ReplyOn(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.ReplyOn(SeatNo));
    }

    public async Task ReplyOff(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.ReplyOff(SeatNo));
    }

    public async Task AllReplyOff()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.AllReplyOff());
    }

    public async Task NextOn()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.NextOn());
    }

    public async Task NextRequestOn()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.NextRequestOn());
    }


    /// <summary>
    /// Passes SeatNo to the sender's request-list command without any check here.
    /// </summary>
    public async Task MicOnFromRequestList(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MicOnFromRequestList(SeatNo));
    }

    public async Task RequestOn(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.RequestOn(SeatNo));
    }

    public async Task RequestOff(int SeatNo)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.RequestOff(SeatNo));
    }

    public async Task AllRequestOff()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.AllRequestOff());
    }

    

    /// <summary>
    /// The four limit setters send the given count unchanged; no range check happens in this class.
    /// </summary>
    public async Task MaxTotalSpeakers(int MaxTotalSpeakers)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MaxTotalSpeakers(MaxTotalSpeakers));
    }

    public async Task MaxDelegateSpeakers(int MaxSpeakers)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MaxDelegateSpeakers(MaxSpeakers));
    }

    public async Task MaxReplies(int MaxReplies)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MaxReplies(MaxReplies));
    }

    public async Task MaxRequest(int MaxRequest)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MaxRequest(MaxRequest));
    }

    /// <summary>
    /// Mode, Ability and the ButtonState arguments of the following methods are enum values handed
    /// straight to the microphone sender.
    /// </summary>
    public async Task SpeakMode(SpeakMode Mode)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.SpeakMode(Mode));
    }

    public async Task SpeakInterruptAbility(InterruptAbility Ability)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.SpeakInterruptAbility(Ability));
    }

    /// <summary>
    /// Both SeatNo and Piority are passed to the sender in that order.
    /// </summary>
    public async Task MicPiority(int SeatNo, int Piority)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MicPiority(SeatNo, Piority));
    }

    public async Task SpeakButtonLock(ButtonState State)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.SpeakButtonLock(State));
    }

    public async Task AllowMicOffMode(ButtonState State)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.AllowMicOffMode(State));
    }


    /// <summary>
    /// Status requests carry no arguments; ReplyStatus below works the same way.
    /// </summary>
    public async Task MicrophoneStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.MicrophoneStatus());
    }

    public async Task ReplyStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_microphoneSender.ReplyStatus());
    }

    /// <summary>
    /// Name-sign relays to Events.Modules.Namesign, with this object as sender.
    /// </summary>
    private void Namesign_SignStatusDone(object sender, SignStatusDoneArgs e)
    {
        Events.Modules.Namesign.HandlerSignStatusDone(this, e);
    }

    private void Namesign_SignText(object sender, SignTextArgs e)
    {
        Events.Modules.Namesign.HandlerSignText(this, e);
    }

    private void Namesign_SignSeat(object sender, SignSeatArgs e)
    {
        Events.Modules.Namesign.HandlerSignSeat(this, e);
    }

    private void Namesign_SignFontSizeChanged(object sender, SignFontSizeChangedArgs e)
    {
        Events.Modules.Namesign.HandlerSignFontSizeChanged(this, e);
    }

    private void Namesign_SignMode(object sender, SignModeArgs e)
    {
        Events.Modules.Namesign.HandlerSignMode(this, e);
    }

    public async Task SignMode(SignMode Mode)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_namesignSender.SignMode(Mode));
    }

    /// <summary>
    /// PtChange goes to the sender as given, without any check here.
    /// </summary>
    public async Task SignSizeChange(int PtChange)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_namesignSender.SignSizeChange(PtChange));
    }

    /// <summary>
    /// Both seat numbers default to -1 and, like any values the caller supplies, go to the sender
    /// unchanged; SignSerialNumber is not checked here.
    /// </summary>
    public async Task SignSeat(string SignSerialNumber, int PrimarySeatNo = -1, int SecondarySeatNo = -1)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_namesignSender.SignSeat(SignSerialNumber, PrimarySeatNo, SecondarySeatNo));
    }

    /// <summary>
    /// Missing lines default to empty strings and are passed on as such.
    /// </summary>
    public async Task SignText(string SignSerialNumber, string FirstLine = "", string SecondLine = "")
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_namesignSender.SignText(SignSerialNumber, FirstLine, SecondLine));
    }

    public async Task SignStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_namesignSender.SignStatus());
    }

    /// <summary>
    /// The speech parser's one event, relayed to Events.Modules.Speech.
    /// </summary>
    private void Speech_SpeechTimeAlarm(object sender, SpeechTimeAlarmArgs e)
    {
        Events.Modules.Speech.HandlerSpeechTimeAlarm(this, e);
    }

    /// <summary>
    /// Command errors reported by the parser are only relayed through Events.Modules.Error; this
    /// class neither logs them nor changes state.
    /// </summary>
    private void Error_CommandError(object sender, CommandErrorArgs e)
    {
        Events.Modules.Error.HandlerCommandError(this, e);
    }

    /// <summary>
    /// SeatNo and the alarm status are forwarded unchanged to the speech sender.
    /// </summary>
    public async Task SpeechTimeAlarm(int SeatNo, SpeechAlarmStatus AlarmStatus)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_speechSender.SpeechTimeAlarm(SeatNo, AlarmStatus));
    }

    /// <summary>
    /// Voting relays to Events.Modules.Voting. Most keep their names; the exceptions are noted
    /// below.
    /// </summary>
    private void Voting_VotingNfcIndividualResult(object sender, Parser.Events.Voting.Args.VotingNfcIndividualResultArgs e)
    {
        Events.Modules.Voting.HandlerVotingNfcIndividualResult(this, e);
    }

    private void Voting_FinalVotingResults(object sender, FinalVotingResultsArgs e)
    {
        Events.Modules.Voting.HandlerFinalVotingResults(this, e);
    }

    private void Voting_VotingStatusDone(object sender, VotingStatusDoneArgs e)
    {
        Events.Modules.Voting.HandlerVotingStatusDone(this, e);
    }

    private void Voting_VotingConfiguration(object sender, VotingConfigurationArgs e)
    {
        Events.Modules.Voting.HandlerVotingConfiguration(this, e);
    }

    private void Voting_FinalAttendaceResult(object sender, FinalAttendaceResultArgs e)
    {
        Events.Modules.Voting.HandlerFinalAttendaceResult(this, e);
    }

    private void Voting_AttedanceCheckResult(object sender, AttedanceCheckResultArgs e)
    {
        Events.Modules.Voting.HandlerAttedanceCheckResult(this, e);
    }

    private void Voting_AttendanceCheckCanceled(object sender, AttendanceCheckCanceledArgs e)
    {
        Events.Modules.Voting.HandlerAttendanceCheckCanceled(this, e);
    }

    private void Voting_AttendanceCheckStoped(object sender, AttendanceCheckStopedArgs e)
    {
        Events.Modules.Voting.HandlerAttendanceCheckStoped(this, e);
    }

    private void Voting_AttendanceCheckStarted(object sender, AttendanceCheckStartedArgs e)
    {
        Events.Modules.Voting.HandlerAttendanceCheckStarted(this, e);
    }

    /// <summary>
    /// The parser's IndividualVotingResults event, whose args type lives in the Microphone args
    /// namespace, is raised as the interim individual results event of the voting module.
    /// </summary>
    private void Voting_IndividualVotingResults(object sender, Parser.Events.Microphone.Args.InterimIndividualVotingResultsArgs e)
    {
        Events.Modules.Voting.HandlerInterimIndividualVotingResults(this, e);
    }

    private void Voting_InterimVotingResults(object sender, InterimVotingResultsArgs e)
    {
        Events.Modules.Voting.HandlerInterimVotingResults(this, e);
    }

    /// <summary>
    /// VotingCanceled from the parser is raised as VotingCancel on the module events.
    /// </summary>
    private void Voting_VotingCanceled(object sender, VotingCancelArgs e)
    {
        Events.Modules.Voting.HandlerVotingCancel(this, e);
    }

    private void Voting_VotingStopped(object sender, VotingStoppedArgs e)
    {
        Events.Modules.Voting.HandlerVotingStopped(this, e);
    }

    private void Voting_VotingStarted(object sender, VotingStartedArgs e)
    {
        Events.Modules.Voting.HandlerVotingStarted(this, e);
    }

    /// <summary>
    /// VotingConfigurationId is a VotingConfiguration value, passed unchanged to the sender to
    /// build the start command.
    /// </summary>
    public async Task StartVotingSession(VotingConfiguration VotingConfigurationId)
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.StartVotingSession(VotingConfigurationId));
    }

    public async Task StopVotingSession()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.StopVotingSession());
    }

    public async Task CancelVotingSession()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.CancelVotingSession());
    }

    /// <summary>
    /// The attendance-check commands take no arguments and use the same connection check as the
    /// voting commands.
    /// </summary>
    public async Task StartAttendaceCheckSession()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.StartAttendaceCheckSession());
    }

    public async Task StopAttendaceCheckSession()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.StopAttendaceCheckSession());
    }

    public async Task CancelAttendaceCheckSession()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.CancelAttendaceCheckSession());
    }

    /// <summary>
    /// Status request; any answer arrives through the parser's voting events.
    /// </summary>
    public async Task VotingStatus()
    {
        if (!_client!.IsConnected)
            throw new NoConnectionException("Try to send to disconnected partner");
        await _client.SendAsync(_votingSender.VotingStatus());
    }
}
