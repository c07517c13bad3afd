/*
 * Implements IeSesjaApi as form-encoded POSTs to a configurable server, building a new HttpClient
 * for each call from the shared settings. Each setter clears the parametrized flag. The next read
 * of _kid then runs GetKid synchronously, and a non-error reply caches the kid. Most requests send
 * id (the kid) and kod, check the HTTP status, and then either compare the body with "ok" or parse
 * it as JSON. Every failure is logged and rethrown unchanged.
 */
using ralreRo.Rest.Client.Helpers;
using ralreRo.Rest.Client.Interface;
using ralreRo.Rest.Client.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ralreRo.Rest.Client.Enums;
using System.Linq;

namespace ralreRo.Rest.Client
{
    internal sealed class ralreRoApi :IeSesjaApi
    {
        /// <summary>
        /// Milliseconds, giving every new client a three-second timeout; GetMicList alone raises
        /// its own to one minute.
        /// </summary>
        private const double ClientTimeout = 3000;
        /// <summary>
        /// The setter writes only the backing field and never touches the flag, so the getter
        /// decides between a fresh lookup and the cached text.
        /// </summary>
        private string _kid {
            get { 
                if (!_isParametrized) 
                {
                    // Blocks while GetKid makes its HTTP call and returns its number as text. A
                    // non-success status or an error reply leaves the flag false, so the next read
                    // calls GetKid again.
                    return GetKid().ToString();
                }
                return _internalKid;
            }
            set
            {
                _internalKid = value;
            }
        }
        /// <summary>
        /// False until GetKid gets a non-error reply; SetBaseAddress and SetCode reset it, so the
        /// kid is looked up again with the new settings.
        /// </summary>
        private bool _isParametrized = false;
     
        /// <summary>
        /// The reference is readonly but its properties change through the setters; GetClient and
        /// the payloads read them on each call, so changes apply to the next request.
        /// </summary>
        private readonly ralreRoSettings _settings = new ralreRoSettings();
        private readonly ILogger<ralreRoApi> _logger;
        private string _internalKid = string.Empty;

        public ralreRoApi(ILogger<ralreRoApi> logger)
        {
            _logger = logger;
        }

        private async Task<HttpClient> GetClient()
        {
            return await Task.FromResult(new HttpClient()
            {
                BaseAddress = _settings.ApiAddress.EndsWith("/") ? new Uri(_settings.ApiAddress) : new Uri(_settings.ApiAddress + "/"),
                Timeout = TimeSpan.FromMilliseconds(ClientTimeout)
            });
        }

        public void SetBaseAddress(string address) 
        {
            _isParametrized = false;
            // Clearing the flag above means the next _kid read fetches a kid from this address.
            _settings.ApiAddress = address;
        }

        public void SetCode(string code)
        {
            _isParametrized = false;
            // Trimmed, so " 1234 " is sent as kod=1234.
            _settings.Code = code.Trim();
        }

        /// <summary>
        /// Runs synchronously by blocking on each task, which lets the _kid getter call it.
        /// GetResult rethrows the original exception rather than an AggregateException.
        /// </summary>
        public int GetKid() 
        {
            try
            {
                using var httpclient = GetClient().GetAwaiter().GetResult();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var result = httpclient.PostAsync(ralreRoApiEndpoint.GetKid, payload).GetAwaiter().GetResult();

                // A non-success status changes nothing, so the previously stored kid, or an empty
                // string, is converted below.
                if (result.IsSuccessStatusCode)
                {
                    var kid = result.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    // Only the exact text "error" counts as failure here, whereas the other
                    // methods test for a case-insensitive "error" prefix.
                    if (kid != "error")
                    {
                        _isParametrized = true;
                        // Set after the flag, so later _kid reads return this cached text, for
                        // example "42".
                        _kid = kid;
                    }
                    else 
                    {
                        _kid = string.Empty;
                    }
                }

                // Reads the backing field directly. An empty value, after an error reply or before
                // any success, makes Convert.ToInt32 throw a FormatException, which is logged and
                // rethrown.
                return Convert.ToInt32(_internalKid);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo GetKid error");
                throw;
            }
        }

        /// <summary>
        /// The _kid read in the payload may trigger GetKid first. The method fails on a non-success
        /// status, on a body starting with "error", and on JSON that deserializes to null, such as
        /// an empty body or the literal null.
        /// </summary>
        public async Task<UsersConfiguration> GetMicList()
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });
                // Must come before PostAsync, because HttpClient rejects Timeout changes once it
                // has sent a request.
                httpclient.Timeout = TimeSpan.FromMinutes(1);

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.GetMics, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetMics} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();
                if (stringContent.StartsWith("error", StringComparison.OrdinalIgnoreCase)) 
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetMics} failed. Response: {stringContent}");
                }

                var usersConfiguration = JsonConvert.DeserializeObject<UsersConfiguration>(stringContent);

                return usersConfiguration is null ? throw new Exception($"Failed parsed response for {ralreRoApiEndpoint.GetMics}. StringResponse: {stringContent}") : usersConfiguration;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo GetMicList error");
                throw;
            }

        }

        /// <summary>
        /// Sends only kod and reads no kid. The status code is not checked; the body is read
        /// whatever it holds, and a non-numeric body makes Convert.ToInt32 throw.
        /// </summary>
        public async Task<int> GetRid()
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.GetRid, payload);
                var rid = await response.Content.ReadAsStringAsync();

                if (rid.StartsWith("error", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetRid} failed. Response: {rid}");
                }

                return Convert.ToInt32(rid);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo GetRid error");
                throw;
            }
        }

        /// <summary>
        /// pid is always "0", and typ is the enum number, so RequestVoice sends "2". The result is
        /// true only when the whole body equals ok, ignoring case. Any other body, including
        /// "error" or "ok " with a trailing space, gives false rather than an exception.
        /// </summary>
        public async Task<bool> SetDisscus(int uid, DiscussionStatus status)
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                    new KeyValuePair<string, string>("uid", uid.ToString()),
                    new KeyValuePair<string, string>("pid", "0"),
                    new KeyValuePair<string, string>("typ", status.ToStringValue())
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.SetDiscuss, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.SetDiscuss} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"ralreRo SetDisscus error. uid: {uid}, typ: {status}");
                throw;
            }
        }

        /// <summary>
        /// Posts only id and kod; the result follows the same ok rule as SetDisscus.
        /// </summary>
        public async Task<bool> ResetDisscusStatus()
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.ResetDiscussStatus, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.ResetDiscussStatus} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo ResetDisscusStatus error");
                throw;
            }
        }

        /// <summary>
        /// typ carries PresenceStatus as its number, so Presence sends "1" and Absent sends "0".
        /// seat goes out under its own name, whereas SetMicList sends its seat argument as micid.
        /// </summary>
        public async Task<bool> SetPresence(int uid, PresenceStatus status, int seat)
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("uid", uid.ToString()),
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                    new KeyValuePair<string, string>("seat", seat.ToString()),
                    new KeyValuePair<string, string>("typ", status.ToStringValue()),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.Presence, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.Presence} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"ralreRo SetPresence error. . uid: {uid}, seat: {seat}, typ: {status}");
                throw;
            }
        }

        /// <summary>
        /// Posts uid with id and kod, and is true only for an ok body.
        /// </summary>
        public async Task<bool> SetMicOn(int uid)
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                   new KeyValuePair<string, string>("uid", uid.ToString()),
                   new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.MicOnInfo, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.MicOnInfo} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"ralreRo SetMicOn error. . uid: {uid}");
                throw;
            }
        }

        /// <summary>
        /// uid and voteid pass through as given, and voteid goes out as gid. typ is the VoteAnswer
        /// number: Yes is 1, No is 2 and Abstain is 3.
        /// </summary>
        public async Task<bool> SetVote(string uid, string voteid, VoteAnswer answer)
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                   new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                   new KeyValuePair<string, string>("uid", uid),
                   new KeyValuePair<string, string>("gid", voteid),
                    new KeyValuePair<string, string>("typ", answer.ToStringValue())
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.SendVote, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.SendVote} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"ralreRo SetVote error. uid: {uid}, voteid: {voteid}, typ: {answer}");
                throw;
            }
        }

        /// <summary>
        /// Sends a single assignment, with the seat argument posted as micid; for example, uid 5
        /// and seat 12 post uid=5 and micid=12.
        /// </summary>
        public async Task<bool> SetMicList(int uid, int seat)
        {
            try
            {
                using var httpclient = await GetClient();

                var payload = new FormUrlEncodedContent(new[]
                {
                   new KeyValuePair<string, string>("id", _kid),
                   new KeyValuePair<string, string>("kod", _settings.Code),
                   new KeyValuePair<string, string>("uid", uid.ToString()),
                   new KeyValuePair<string, string>("micid", seat.ToString())
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.SetMic, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.SetMic} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();

                return stringContent.Equals("ok", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"ralreRo SetMicList error. uid: {uid}, seat: {seat}");
                throw;
            }
        }

        /// <summary>
        /// The caller may leave the returned task unawaited; the exception rethrown in the catch
        /// then stays in that task.
        /// </summary>
        public async Task CheckDisscus()
        {
            try
            {
                using var httpclient = await GetClient();
                // Placed before PostAsync, since a client's timeout cannot change after it has
                // sent.
                httpclient.Timeout = TimeSpan.FromMilliseconds(ClientTimeout);
                var payload = new FormUrlEncodedContent(new[]
                 {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("pid", "0"),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                // Goes to the path without .asp. Neither the status nor the body is checked, so
                // only transport errors, timeouts or a failing kid lookup reach the catch.
                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.CheckDiscussion, payload);
                // The body is read and then dropped.
                await response.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo CheckDisscus error");
                throw;
            }
        }

        /// <summary>
        /// Applies the same checks as GetMicList but parses a DiscussiontList and returns its items
        /// copied into a new List.
        /// </summary>
        public async Task<IEnumerable<DiscustionItem>> GetDisscus()
        {
            try
            {
                using var httpclient = await GetClient();

                var payload = new FormUrlEncodedContent(new[]
                 {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("pid", "0"),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.GetDiscussion, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetDiscussion} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();
                if (stringContent.StartsWith("error", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetMics} failed. Response: {stringContent}");
                }

                var deserializeResult = JsonConvert.DeserializeObject<DiscussiontList>(stringContent);

                // A JSON object without a list key still yields an empty list, because the
                // property starts as an empty sequence.
                return deserializeResult is null ? throw new Exception($"Failed parsed response for {ralreRoApiEndpoint.GetMics}. StringResponse: {stringContent}") : deserializeResult.DiscustionItems.ToList();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo GetDisscus error");
                throw;
            }
        }

        /// <summary>
        /// Applies the same checks as GetMicList, keeps the default three-second timeout, and
        /// returns the parsed CameraDatas.
        /// </summary>
        public async Task<CameraDatas> GetCamsList()
        {
            try
            {
                using var httpclient = await GetClient();
                var payload = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("id", _kid),
                    new KeyValuePair<string, string>("kod", _settings.Code),
                });

                using var response = await httpclient.PostAsync(ralreRoApiEndpoint.GetCams, payload);

                if (!response.IsSuccessStatusCode)
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetCams} failed with status: {response.StatusCode}");
                }

                var stringContent = await response.Content.ReadAsStringAsync();
                if (stringContent.StartsWith("error", StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception($"Request {ralreRoApiEndpoint.GetCams} failed. Response: {stringContent}");
                }

                var camResponse = JsonConvert.DeserializeObject<CameraDatas>(stringContent);

                return camResponse is null ? throw new Exception($"Failed parsed response for {ralreRoApiEndpoint.GetCams}. StringResponse: {stringContent}") : camResponse;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "ralreRo GetMicList error");
                throw;
            }
        }
    }
}
