// Short examples of both parts, each built as a caller builds it:
//   dotnet run --project example -- driver 127.0.0.1 5000
//   dotnet run --project example -- client http://127.0.0.1:8080/ 1234
using Microsoft.Extensions.DependencyInjection;
using ralreRo.Helper.Global;
using ralreRo.Rest.Client.Enums;
using ralreRo.Rest.Client.Interface;
using ralreRo.Rest.Client.ralreRoWebSocketExtensions;
using Renvelia.MXC.Wired.Interface;
using Renvelia.MXC.Wired.Models.Device;
using Renvelia.MXC.Wired.ServiceCollectionExtensions;

// Chooses the example by the first argument. With no arguments, FirstOrDefault gives null and the
// usage text is printed. The later arguments are read by index, so "driver" or "client" with fewer
// than two more arguments throws IndexOutOfRangeException, and a port that is not a number makes
// int.Parse throw.
switch (args.FirstOrDefault())
{
    case "driver":
        await RunDriver(args[1], int.Parse(args[2]));
        break;
    case "client":
        await RunClient(args[1], args[2]);
        break;
    default:
        Console.WriteLine("Usage: driver <address> <port> | client <service address> <session code>");
        break;
}

// Builds the driver the way a caller does. Settings is registered as a singleton. The object
// initializer sets Address and Port on the RenveliaSettings instance that Settings already
// creates, so Debug stays false and KeepAlive stays off.
static async Task RunDriver(string address, int port)
{
    var services = new ServiceCollection();
    services.AddLogging();
    services.AddSingleton(new Settings { Renvelia = { Address = address, Port = port } });
    services.AddRenveliaMXCWired();
    var driver = services.BuildServiceProvider().GetRequiredService<IRenveliaMXCWired>();

    // The handlers are attached before Connect so that events raised while Connect runs reach them
    // too.
    driver.Events.Device.DeviceConnected += (_, e) => Console.WriteLine($"Connected to {e.Address}:{e.Port}");
    driver.Events.Device.DeviceDisconnected += (_, e) => Console.WriteLine($"Disconnected ({e.Reason})");
    driver.Events.Device.DeviceConnectionFailed += (_, e) => Console.WriteLine($"Connection failed ({e.Reason})");
    driver.Events.Modules.Microphone.MicrophoneOn += (_, e) => Console.WriteLine($"Microphone {e.SeatNo} on {e.Name}");
    driver.Events.Modules.Microphone.MicrophoneOff += (_, e) => Console.WriteLine($"Microphone {e.SeatNo} off");
    driver.Events.Modules.Microphone.RequestOn += (_, e) => Console.WriteLine($"Request from seat {e.SeatNo}, position {e.RequestPosition}");

    // Connect returns no task, so the state is read right after it. When the state is not
    // Connected, for example Failed because nothing listens at the address, the example ends
    // without sending anything.
    driver.Connect();
    if (driver.ConnectedState != DeviceConnectedState.Connected)
        return;

    await driver.MicrophoneOn(1);
    Console.WriteLine("Sent: microphone 1 on. Press Enter to disconnect.");
    Console.ReadLine();
    await driver.Disconnect();
}

static async Task RunClient(string address, string code)
{
    var services = new ServiceCollection();
    services.AddLogging();
    services.AddeSesjaApi();
    var client = services.BuildServiceProvider().GetRequiredService<IeSesjaApi>();

    client.SetBaseAddress(address);
    client.SetCode(code);
    Console.WriteLine($"Key: {client.GetKid()}");

    // GetMicList brings the users, the microphone assignments and the rest of the session
    // configuration in one answer.
    var configuration = await client.GetMicList();
    foreach (var user in configuration.Users)
        Console.WriteLine($"User {user.UserId}: {user.User}");

    // First throws InvalidOperationException when the configuration has no assignment. UserId and
    // MicrophoneId are nullable, so .Value throws when either is missing.
    var first = configuration.UserMicrophoneAssigneds.First();
    Console.WriteLine($"Presence of {first.User} at seat {first.MicrophoneId}: {await client.SetPresence(first.UserId!.Value, PresenceStatus.Presence, first.MicrophoneId!.Value)}");
    Console.WriteLine($"Request to speak: {await client.SetDisscus(first.UserId.Value, DiscussionStatus.RequestVoice)}");

    foreach (var item in await client.GetDisscus())
        Console.WriteLine($"Discussion: {item}");
}
