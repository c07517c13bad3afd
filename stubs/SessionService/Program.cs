// Starts the replacement of the session web service on 127.0.0.1 at the port given as its argument,
// with the starting data of session.json beside it.
using SessionService;

var port = int.Parse(args[0]);
using var server = new SessionServer(port, Path.Combine(AppContext.BaseDirectory, "session.json"));
Console.WriteLine($"Session service replacement on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
