// Plain stand-in of the conference central unit, which can't be had here: it listens on 127.0.0.1
// at the port given as its argument, prints each line that it receives from the driver, and sends
// each line of its standard input to the connected driver, ended by CR LF. It answers nothing by
// itself.
using System.Net;
using System.Net.Sockets;
using System.Text;

var port = int.Parse(args[0]);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"Device stand-in listening on 127.0.0.1:{port}");

NetworkStream? driver = null;
_ = Task.Run(async () =>
{
    while (true)
    {
        using var client = await listener.AcceptTcpClientAsync();
        Console.WriteLine("Driver connected");
        driver = client.GetStream();
        using var reader = new StreamReader(driver, Encoding.UTF8);
        while (await reader.ReadLineAsync() is { } line)
            Console.WriteLine($"<- {line}");
        driver = null;
        Console.WriteLine("Driver disconnected");
    }
});

while (Console.ReadLine() is { } line)
{
    if (driver is null)
        Console.WriteLine("No driver connected");
    else
        driver.Write(Encoding.UTF8.GetBytes(line + "\r\n"));
}
