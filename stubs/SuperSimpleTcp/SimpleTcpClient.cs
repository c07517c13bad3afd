// Replacement of the TCP client package SuperSimpleTcp, which NuGet does not serve here.
// Own code, written from what Renvelia.MXC.Wired calls: real TCP over System.Net.Sockets, with only
// the members that the driver uses.
using System.Net.Sockets;

namespace SuperSimpleTcp;

public enum DisconnectReason
{
    None,
    /// <summary>The client itself disconnected.</summary>
    Normal,
    /// <summary>The peer closed the connection, or it broke.</summary>
    Shutdown,
}

public class ConnectionEventArgs : EventArgs
{
    /// <summary>
    /// These args carry only Reason, while the library's ConnectionEventArgs also give the peer's
    /// IpPort.
    /// </summary>
    internal ConnectionEventArgs(DisconnectReason reason) => Reason = reason;
    public DisconnectReason Reason { get; }
}

public class DataSentEventArgs : EventArgs
{
    internal DataSentEventArgs(long bytesSent) => BytesSent = bytesSent;
    public long BytesSent { get; }
}

public class DataReceivedEventArgs : EventArgs
{
    /// <summary>
    /// The stub's DataReceivedEventArgs give only Data, while the library's also give the peer's
    /// IpPort.
    /// </summary>
    internal DataReceivedEventArgs(ArraySegment<byte> data) => Data = data;
    public ArraySegment<byte> Data { get; }
}

public class SimpleTcpClientEvents
{
    public event EventHandler<ConnectionEventArgs>? Connected;
    public event EventHandler<ConnectionEventArgs>? Disconnected;
    public event EventHandler<DataSentEventArgs>? DataSent;
    public event EventHandler<DataReceivedEventArgs>? DataReceived;

    internal void HandleConnected(object sender, ConnectionEventArgs args) => Connected?.Invoke(sender, args);
    internal void HandleDisconnected(object sender, ConnectionEventArgs args) => Disconnected?.Invoke(sender, args);
    internal void HandleDataSent(object sender, DataSentEventArgs args) => DataSent?.Invoke(sender, args);
    internal void HandleDataReceived(object sender, DataReceivedEventArgs args) => DataReceived?.Invoke(sender, args);
}

/// <summary>
/// TCP keepalive, applied to the socket on connect when enabled. Times are in seconds.
/// </summary>
public class SimpleTcpKeepaliveSettings
{
    public bool EnableTcpKeepAlives { get; set; }
    public int TcpKeepAliveInterval { get; set; } = 5;
    public int TcpKeepAliveTime { get; set; } = 5;
    public int TcpKeepAliveRetryCount { get; set; } = 5;
}

public class SimpleTcpClientSettings
{
    /// <summary>The most bytes that one read, and so one DataReceived event, carries.</summary>
    public int StreamBufferSize { get; set; } = 65536;
    /// <summary>How long the reader waits for data before it checks whether it should stop.</summary>
    public int ReadTimeoutMs { get; set; } = 1000;
    /// <summary>How long one connection attempt may take.</summary>
    public int ConnectTimeoutMs { get; set; } = 5000;
}

public class SimpleTcpStatistics
{
    private long _receivedBytes;
    private long _sentBytes;

    public long ReceivedBytes => Interlocked.Read(ref _receivedBytes);
    public long SentBytes => Interlocked.Read(ref _sentBytes);
    public DateTime StartTime { get; internal set; } = DateTime.Now;
    public TimeSpan UpTime => DateTime.Now - StartTime;

    internal void AddReceived(long count) => Interlocked.Add(ref _receivedBytes, count);
    internal void AddSent(long count) => Interlocked.Add(ref _sentBytes, count);
}

public class SimpleTcpClient
{
    private readonly string _host;
    private readonly int _port;
    private readonly object _lock = new();
    private TcpClient? _tcp;
    private NetworkStream? _stream;
    private CancellationTokenSource? _readerStop;

    public SimpleTcpClient(string ipOrHostname, int port)
    {
        _host = ipOrHostname;
        _port = port;
    }

    public SimpleTcpKeepaliveSettings Keepalive { get; } = new();
    public SimpleTcpClientSettings Settings { get; } = new();
    public SimpleTcpClientEvents Events { get; } = new();
    public SimpleTcpStatistics Statistics { get; } = new();
    public bool IsConnected { get; private set; }

    /// <summary>
    /// Tries to connect until it succeeds, and throws TimeoutException once timeoutMs has passed.
    /// Connected is raised before this returns.
    /// </summary>
    public void ConnectWithRetries(int timeoutMs)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (true)
        {
            var tcp = new TcpClient();
            var attemptMs = Math.Min(Settings.ConnectTimeoutMs, (deadline - DateTime.UtcNow).TotalMilliseconds);
            try
            {
                using var attempt = new CancellationTokenSource(TimeSpan.FromMilliseconds(Math.Max(1, attemptMs)));
                tcp.ConnectAsync(_host, _port, attempt.Token).AsTask().GetAwaiter().GetResult();
                Start(tcp);
                return;
            }
            catch (Exception ex) when (ex is SocketException or OperationCanceledException)
            {
                tcp.Dispose();
                if (DateTime.UtcNow >= deadline)
                    throw new TimeoutException($"Could not connect to {_host}:{_port} within {timeoutMs} ms", ex);
                Thread.Sleep(100);
            }
        }
    }

    public async Task SendAsync(byte[] data)
    {
        var stream = _stream;
        if (!IsConnected || stream is null)
            throw new IOException($"Not connected to {_host}:{_port}");

        await stream.WriteAsync(data);
        Statistics.AddSent(data.Length);
        Events.HandleDataSent(this, new DataSentEventArgs(data.Length));
    }

    public Task DisconnectAsync()
    {
        Close(DisconnectReason.Normal);
        return Task.CompletedTask;
    }

    private void Start(TcpClient tcp)
    {
        if (Keepalive.EnableTcpKeepAlives)
        {
            tcp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            tcp.Client.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveTime, Keepalive.TcpKeepAliveTime);
            tcp.Client.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveInterval, Keepalive.TcpKeepAliveInterval);
            tcp.Client.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.TcpKeepAliveRetryCount, Keepalive.TcpKeepAliveRetryCount);
        }

        var stop = new CancellationTokenSource();
        lock (_lock)
        {
            _tcp = tcp;
            _stream = tcp.GetStream();
            _readerStop = stop;
            Statistics.StartTime = DateTime.Now;
            IsConnected = true;
        }

        Events.HandleConnected(this, new ConnectionEventArgs(DisconnectReason.None));
        new Thread(() => Read(tcp, stop.Token)) { IsBackground = true, Name = "SimpleTcpClient reader" }.Start();
    }

    private void Read(TcpClient tcp, CancellationToken stop)
    {
        var socket = tcp.Client;
        var buffer = new byte[Settings.StreamBufferSize];
        try
        {
            while (!stop.IsCancellationRequested)
            {
                if (!socket.Poll(Settings.ReadTimeoutMs * 1000, SelectMode.SelectRead))
                    continue;

                var count = socket.Receive(buffer);
                if (count == 0)
                    break;

                Statistics.AddReceived(count);
                try
                {
                    Events.HandleDataReceived(this, new DataReceivedEventArgs(buffer[..count]));
                }
                catch (Exception)
                {
                    // A subscriber's fault must neither end the connection nor the process.
                }
            }
        }
        catch (Exception ex) when (ex is SocketException or ObjectDisposedException)
        {
        }

        if (!stop.IsCancellationRequested)
            Close(DisconnectReason.Shutdown);
    }

    /// <summary>
    /// Closes the connection once: only the first of the client and the reader raises Disconnected.
    /// </summary>
    private void Close(DisconnectReason reason)
    {
        lock (_lock)
        {
            if (!IsConnected)
                return;
            IsConnected = false;
            _readerStop!.Cancel();
            _tcp!.Close();
            _stream = null;
        }

        Events.HandleDisconnected(this, new ConnectionEventArgs(reason));
    }
}
