using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using ralreRo.Helper.Global;
using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.ServiceCollectionExtensions;

namespace Tests;

/// <summary>
/// A loopback listener in the device's place, and the driver built as a caller builds it.
/// </summary>
internal sealed class DevicePeer : IDisposable
{
    public static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);
    private TcpClient? _device;
    private NetworkStream? _stream;

    public DevicePeer()
    {
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
    }

    public int Port { get; }

    public static IRenveliaMXCWired Driver(int port, bool debug = false)
    {
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddSingleton(new Settings { Debug = debug, Renvelia = { Address = "127.0.0.1", Port = port } });
        services.AddRenveliaMXCWired();
        return services.BuildServiceProvider().GetRequiredService<IRenveliaMXCWired>();
    }

    /// <summary>
    /// Builds the driver, connects it to this peer and accepts the connection.
    /// </summary>
    public IRenveliaMXCWired Connect(bool debug = false) => Accept(Driver(Port, debug));

    public IRenveliaMXCWired Accept(IRenveliaMXCWired driver)
    {
        driver.Connect();
        _device = _listener.AcceptTcpClient();
        _stream = _device.GetStream();
        return driver;
    }

    /// <summary>
    /// The next line that the driver sent, with its line end.
    /// </summary>
    public async Task<string> ReceiveLine()
    {
        using var timeout = new CancellationTokenSource(Wait);
        var line = new List<byte>();
        var one = new byte[1];
        while (line.LastOrDefault() != (byte)'\n')
        {
            if (await _stream!.ReadAsync(one, timeout.Token) == 0)
                break;
            line.Add(one[0]);
        }
        return Encoding.UTF8.GetString(line.ToArray());
    }

    /// <summary>
    /// Sends one line to the driver, ended by CR LF as the device ends it.
    /// </summary>
    public void Send(string line) => _stream!.Write(Encoding.UTF8.GetBytes(line + "\r\n"));

    /// <summary>
    /// Subscribes to one event and gives the args that it is next raised with.
    /// </summary>
    public static Task<T> Next<T>(Action<EventHandler<T>> subscribe)
    {
        var raised = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        subscribe((_, args) => raised.TrySetResult(args));
        return raised.Task.WaitAsync(Wait);
    }

    public void Dispose()
    {
        _device?.Dispose();
        _listener.Stop();
    }
}
