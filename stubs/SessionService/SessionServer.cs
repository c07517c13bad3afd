// Working replacement of the session web service, which can't be had here. It serves, on 127.0.0.1,
// the paths that ralreRo.Rest.Client posts its forms to, keeps its state in memory from a JSON file
// of starting data, prints each change as one line and answers from that state.
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Web;

namespace SessionService;

public sealed class SessionServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly JsonObject _data;
    private readonly JsonArray _discussion = new();
    private readonly object _lock = new();

    public SessionServer(int port, string dataFile)
    {
        _data = JsonNode.Parse(File.ReadAllText(dataFile))!.AsObject();
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        _ = Serve();
    }

    /// <summary>Seat and presence by user id.</summary>
    public Dictionary<string, (string Seat, bool Present)> Presence { get; } = new();

    /// <summary>Answer (1 yes, 2 no, 3 abstain) by vote id and user id.</summary>
    public Dictionary<(string VoteId, string UserId), string> Votes { get; } = new();

    /// <summary>How many discussion checks were asked for.</summary>
    public int DiscussionChecks { get; private set; }

    public void Dispose() => _listener.Close();

    private async Task Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync();
            }
            catch (Exception) when (!_listener.IsListening)
            {
                return;
            }

            using var reader = new StreamReader(context.Request.InputStream);
            var form = HttpUtility.ParseQueryString(await reader.ReadToEndAsync());
            string? answer;
            lock (_lock)
                answer = Answer(context.Request.Url!.Segments[^1], form);

            context.Response.StatusCode = answer is null ? 404 : 200;
            await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(answer ?? string.Empty));
            context.Response.Close();
        }
    }

    private string? Answer(string path, NameValueCollection form)
    {
        if (form["kod"] != _data["code"]!.GetValue<string>())
            return "error";
        if (path == "getkid.asp")
            return _data["key"]!.GetValue<string>();
        if (path == "getrid.asp")
            return _data["rid"]!.ToJsonString();
        if (form["id"] != _data["key"]!.GetValue<string>())
            return "error";

        var uid = form["uid"];
        var user = Array("users").FirstOrDefault(u => u!["uid"]!.ToJsonString() == uid);
        var name = user?["user"]!.GetValue<string>();
        switch (path)
        {
            case "getmics.asp":
                return Pick("list", "nfc", "microphones", "users", "chairmen");
            case "getcams.asp":
                return Pick("cams", "cams_users", "cams_mics");
            case "setmic.asp":
                var micId = form["micid"];
                if (user is null || !Array("microphones").Any(m => m!["micid"]!.ToJsonString() == micId))
                    return "error";
                var list = Array("list");
                foreach (var old in list.Where(a => a!["uid"]!.ToJsonString() == uid || a["micid"]!.ToJsonString() == micId).ToList())
                    list.Remove(old);
                list.Add(new JsonObject { ["micid"] = int.Parse(micId!), ["uid"] = user["uid"]!.DeepClone(), ["user"] = name });
                Console.WriteLine($"Microphone {micId} assigned to {name}");
                return "ok";
            case "presence.asp":
                if (user is null)
                    return "error";
                Presence[uid!] = (form["seat"]!, form["typ"] == "1");
                Console.WriteLine($"{name} {(form["typ"] == "1" ? "present" : "absent")} at seat {form["seat"]}");
                return "ok";
            case "sendvote.asp":
                if (user is null)
                    return "error";
                Votes[(form["gid"]!, uid!)] = form["typ"]!;
                Console.WriteLine($"{name} answered {form["typ"]} in vote {form["gid"]}");
                return "ok";
            case "discuss_new.asp":
                if (user is null || form["typ"] is not ("1" or "2" or "3" or "4"))
                    return "error";
                foreach (var old in _discussion.Where(d => d!["id"]!.ToJsonString() == uid).ToList())
                    _discussion.Remove(old);
                var names = name!.Split(' ', 2);
                if (form["typ"] != "1")
                    _discussion.Add(new JsonObject
                    {
                        ["id"] = user["uid"]!.DeepClone(),
                        ["Imie"] = names[0],
                        ["nazwisko"] = names.ElementAtOrDefault(1),
                        ["typ"] = int.Parse(form["typ"]!),
                        ["aktywny"] = false,
                        ["mikrofon"] = Array("list").FirstOrDefault(a => a!["uid"]!.ToJsonString() == uid)?["micid"]!.DeepClone(),
                    });
                Console.WriteLine($"{name} {(form["typ"] == "1" ? "resigned from" : "added to")} the discussion list (typ {form["typ"]})");
                return "ok";
            case "getdiscussion.asp":
                return new JsonObject { ["list"] = _discussion.DeepClone() }.ToJsonString();
            case "micon.asp":
                foreach (var item in _discussion)
                    item!["aktywny"] = item["id"]!.ToJsonString() == uid;
                Console.WriteLine($"Microphone of {name ?? uid} on");
                return "ok";
            case "resetdiscussion.asp":
                _discussion.Clear();
                Console.WriteLine("Discussion list cleared");
                return "ok";
            case "checkdiscussion":
                DiscussionChecks++;
                return "ok";
            default:
                return null;
        }
    }

    private JsonArray Array(string name) => _data[name]!.AsArray();

    private string Pick(params string[] names) =>
        new JsonObject(names.Select(n => KeyValuePair.Create(n, _data[n]?.DeepClone()))).ToJsonString();
}
