using Renvelia.MXC.Wired.Parser.Events.Microphone.Args;

namespace Tests;

public class DriverTests
{
    [Fact]
    public async Task MicrophoneOnReachesTheDeviceAndItsReportComesBack()
    {
        using var peer = new DevicePeer();
        var driver = peer.Connect();
        var report = DevicePeer.Next<MicrophoneOnArgs>(h => driver.Events.Modules.Microphone.MicrophoneOn += h);

        await driver.MicrophoneOn(5);
        Assert.Equal("mic_on 5" + Environment.NewLine, await peer.ReceiveLine());

        peer.Send("mic_on 5");
        Assert.Equal(5, (await report).SeatNo);
    }
}
