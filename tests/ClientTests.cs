/*
 * Tests the session client end to end. Each test builds its own SessionServer on a free loopback
 * port, loaded from session.json. Each test also builds a client through AddeSesjaApi and gives it
 * the address and the code "1234". xUnit makes a new instance of the class for each test, so every
 * test starts from the starting data with no presence, votes or discussion entries left by another
 * test. Besides the client's return values, the assertions read the server's Presence, Votes and
 * DiscussionChecks, which the server fills from the forms it receives. Expected values such as key
 * 5678 and number 42 come from that data file.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using ralreRo.Rest.Client.Enums;
using ralreRo.Rest.Client.Interface;
using ralreRo.Rest.Client.ralreRoWebSocketExtensions;
using SessionService;

namespace Tests;

/// <summary>
/// The client built as a caller builds it, against the replacement of the session service started
/// in-process with its shipped starting data.
/// </summary>
public class ClientTests : IDisposable
{
    /// <summary>
    /// The starting data file is read from the output folder. SetBaseAddressDropsTheCachedKey also
    /// reads it to derive a second file.
    /// </summary>
    private static readonly string Data = Path.Combine(AppContext.BaseDirectory, "session.json");
    private readonly SessionServer _server;
    private readonly IeSesjaApi _client;

    public ClientTests()
    {
        (_server, var address) = Start(Data);
        var services = new ServiceCollection();
        services.AddLogging();
        services.AddeSesjaApi();
        _client = services.BuildServiceProvider().GetRequiredService<IeSesjaApi>();
        _client.SetBaseAddress(address);
        _client.SetCode("1234");
    }

    /// <summary>
    /// Closing the listener ends the server's accept loop.
    /// </summary>
    public void Dispose() => _server.Dispose();

    /// <summary>
    /// Binding to port 0 lets the system choose a free port. The port is read and the listener is
    /// stopped so that SessionServer can bind the same number. The returned address ends in a
    /// slash, as the HttpListener prefix requires.
    /// </summary>
    private static (SessionServer Server, string Address) Start(string dataFile)
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        var port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return (new SessionServer(port, dataFile), $"http://127.0.0.1:{port}/");
    }

    [Fact]
    public void SignInFetchesTheKey()
    {
        // GetKid is synchronous and gives the key as a number.
        Assert.Equal(5678, _client.GetKid());
    }

    [Fact]
    public async Task GetRidReadsTheCurrentNumber()
    {
        Assert.Equal(42, await _client.GetRid());
    }

    [Fact]
    public async Task GetMicListReadsTheUsersConfiguration()
    {
        var configuration = await _client.GetMicList();

        // Names come back in the order of the users array of the starting data.
        Assert.Equal(["Jan Kowalski", "Anna Nowak", "Piotr Wiśniewski"], configuration.Users.Select(u => u.User));
        // Tuples compare member by member, so both the user and the microphone of each assignment
        // must match.
        Assert.Equal([(1, 1), (2, 2)], configuration.UserMicrophoneAssigneds.Select(a => (a.UserId, a.MicrophoneId)));
        Assert.Equal([true, false, false], configuration.MicrophoneConfigurations.Select(m => m.IsPiority));
        Assert.Equal("04A1B2C3", configuration.UserNfcs.Single(n => n.UserId == 1).Nfc);
        // The chairmen array of the starting data holds user 1 only.
        Assert.Equal([1], configuration.ChairmensId);
    }

    [Fact]
    public async Task GetCamsListReadsPresetsByCameraUserAndMicrophone()
    {
        var cameras = await _client.GetCamsList();

        Assert.Equal("Hall", cameras.Cameras.Single().PresentName);
        Assert.Equal((1, 2), (cameras.CameraUsers.Single().UserId, cameras.CameraUsers.Single().PresetnNumber));
        Assert.Equal((2, null), (cameras.CameraMicrophones.Single().MicrophoneId, cameras.CameraMicrophones.Single().OverlayNumber));
    }

    [Fact]
    public async Task SetMicListAssignsTheUserToAKnownMicrophone()
    {
        // User 3 is given microphone 3. The server first drops any old assignment of that user or
        // that microphone, so the new pair appears once in the list that is read back.
        Assert.True(await _client.SetMicList(3, 3));
        Assert.Contains((3, 3), (await _client.GetMicList()).UserMicrophoneAssigneds.Select(a => (a.UserId, a.MicrophoneId)));

        // Microphone 9 is not among the configured microphones. The server answers "error", and
        // SetMicList turns that into false.
        Assert.False(await _client.SetMicList(3, 9));
    }

    [Fact]
    public async Task SetPresenceMarksAKnownUserPresentOrAbsent()
    {
        Assert.True(await _client.SetPresence(2, PresenceStatus.Presence, 2));
        // Presence is keyed by the user id as text. The seat comes back as text, and the flag is
        // true only when the form's typ is "1".
        Assert.Equal(("2", true), _server.Presence["2"]);
        Assert.True(await _client.SetPresence(2, PresenceStatus.Absent, 2));
        Assert.Equal(("2", false), _server.Presence["2"]);

        // User 9 is not in the starting data, so the server answers "error" and the client gives
        // false.
        Assert.False(await _client.SetPresence(9, PresenceStatus.Presence, 1));
    }

    [Fact]
    public async Task SetVoteCastsTheAnswer()
    {
        // The first argument is the user and the second the vote, since the server stores the
        // answer under (vote "7", user "2"). Abstain arrives as "3".
        Assert.True(await _client.SetVote("2", "7", VoteAnswer.Abstain));
        Assert.Equal("3", _server.Votes[("7", "2")]);
    }

    [Fact]
    public async Task DiscussionRequestsShowOnTheListAndResignationTakesThemOff()
    {
        // Each call replaces the user's earlier entry. Resignation removes user 2's entry and adds
        // nothing back, so two entries remain, in the order they were added.
        Assert.True(await _client.SetDisscus(1, DiscussionStatus.RequestVoice));
        Assert.True(await _client.SetDisscus(2, DiscussionStatus.AdVocem));
        Assert.True(await _client.SetDisscus(3, DiscussionStatus.FormalApplication));
        Assert.True(await _client.SetDisscus(2, DiscussionStatus.Resignation));

        var list = await _client.GetDisscus();
        // The full name is split at its first space into Name and Surname. User 1 has microphone 1
        // in the starting assignments. User 3 has no assignment, so its MicrophoneId is null.
        Assert.Equal([("Jan", "Kowalski", DiscussionStatus.RequestVoice, 1), ("Piotr", "Wiśniewski", DiscussionStatus.FormalApplication, null)],
            list.Select(i => (i.Name, i.Surname, i.Type, i.MicrophoneId)));
    }

    [Fact]
    public async Task SetMicOnMakesTheUsersEntryActive()
    {
        await _client.SetDisscus(1, DiscussionStatus.RequestVoice);
        await _client.SetDisscus(2, DiscussionStatus.RequestVoice);

        Assert.True(await _client.SetMicOn(2));
        // micon.asp sets aktywny on every entry: true only for the entry whose id is the given
        // user and false for all others.
        Assert.Equal([(1, false), (2, true)], (await _client.GetDisscus()).Select(i => (i.Id, i.IsActive)));
    }

    [Fact]
    public async Task ResetDisscusStatusEmptiesTheList()
    {
        await _client.SetDisscus(1, DiscussionStatus.RequestVoice);

        // Reset answers "ok" and clears the whole list, so the next read is empty.
        Assert.True(await _client.ResetDisscusStatus());
        Assert.Empty(await _client.GetDisscus());
    }

    [Fact]
    public async Task CheckDisscusReachesTheService()
    {
        // The task is discarded. The loop polls the counter every 50 ms for at most 5000 ms, so
        // the test goes on as soon as the request has reached the server, or fails on the count
        // after the wait.
        _ = _client.CheckDisscus();

        for (var waited = 0; _server.DiscussionChecks == 0 && waited < 5000; waited += 50)
            await Task.Delay(50);
        Assert.Equal(1, _server.DiscussionChecks);

        // Once the service is gone, the failure is carried by the task, not thrown on the pool.
        _server.Dispose();
        // Once the listener is closed, the request cannot connect. Awaiting the returned task must
        // raise HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => _client.CheckDisscus());
    }

    [Fact]
    public async Task AWrongCodeMakesGetKidAndGetMicListThrow()
    {
        // With a wrong code, every path of the server answers "error", including getkid.asp.
        _client.SetCode("0000");

        // Both calls are expected to throw FormatException on that answer, one synchronously and
        // one through the task.
        Assert.Throws<FormatException>(() => _client.GetKid());
        await Assert.ThrowsAsync<FormatException>(() => _client.GetMicList());
    }

    [Fact]
    public async Task SetBaseAddressDropsTheCachedKey()
    {
        // A second data file is derived from the shipped one with key "9999" in place of the
        // original key.
        var data = JsonNode.Parse(File.ReadAllText(Data))!;
        data["key"] = "9999";
        var file = Path.GetTempFileName();
        File.WriteAllText(file, data.ToJsonString());
        // This call fetches the key of the first server before the address changes.
        _client.GetKid();

        var (other, address) = Start(file);
        using (other)
        {
            // The second server accepts getmics.asp only when the form's id equals its own key
            // "9999". A non-empty user list therefore shows that the client fetched the key again
            // after SetBaseAddress, instead of sending the first server's key.
            _client.SetBaseAddress(address);
            Assert.NotEmpty((await _client.GetMicList()).Users);
        }
        // The temporary file is deleted only after the using block has disposed the second server.
        File.Delete(file);
    }
}
