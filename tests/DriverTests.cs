using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.Parser.Events;
using Renvelia.MXC.Wired.Parser.Events.Error.Args;
using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;
using Renvelia.MXC.Wired.Parser.Events.Voting.Args;
using Renvelia.MXC.Wired.Sender.Models;

namespace Tests;

public class DriverTests : IDisposable
{
    private readonly DevicePeer _peer = new();

    public void Dispose() => _peer.Dispose();

    /// <summary>
    /// Sends one device line and gives the args of the event that it raises.
    /// </summary>
    private async Task<T> Report<T>(IRenveliaMXCWired driver, string line, Action<RenveliaMXCWiredParserEvents, EventHandler<T>> subscribe)
    {
        var report = DevicePeer.Next<T>(h => subscribe(driver.Events.Modules, h));
        _peer.Send(line);
        return await report;
    }

    private async Task AssertSends(string line, Func<Task> command)
    {
        await command();
        Assert.Equal(line + Environment.NewLine, await _peer.ReceiveLine());
    }

    [Fact]
    public async Task MicrophoneOnReachesTheDeviceAndItsReportComesBack()
    {
        var driver = _peer.Connect();

        await AssertSends("mic_on 5", () => driver.MicrophoneOn(5));
        Assert.Equal(5, (await Report<MicrophoneOnArgs>(driver, "mic_on 5", (e, h) => e.Microphone.MicrophoneOn += h)).SeatNo);
    }

    [Fact]
    public async Task SpeakModeReportReachesTheCaller()
    {
        var driver = _peer.Connect();

        var report = await Report<SpeakModeArgs>(driver, "mic_mode manual+reply", (e, h) => e.Microphone.SpeakMode += h);
        Assert.Equal(SpeakMode.ManualAndReply, report.Mode);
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
    public async Task CommandErrorReachesTheCaller()
    {
        var driver = _peer.Connect();

        var report = await Report<CommandErrorArgs>(driver, "command_error unknown command", (e, h) => e.Error.CommandError += h);
        Assert.Equal("unknown command", report.Error);
    }

    [Fact]
    public async Task SignTextEndsTheLineAfterTheTexts()
    {
        var driver = _peer.Connect();

        await AssertSends("sign_text 1234 \"Ann\"  \"Lee\" ", () => driver.SignText("1234", "Ann", "Lee"));
    }
}
