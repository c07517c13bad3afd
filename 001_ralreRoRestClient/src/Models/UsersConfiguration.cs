/*
 * Models the microphone-list response. It carries seat assignments (list), NFC card bindings
 * (nfc), microphone hardware (microphones), users with their voting flag (users) and chairman ids
 * (chairmen). Rows relate to one another only through the uid and micid numbers. Every list starts
 * as an empty sequence, so a key absent from the JSON reads as no rows.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace ralreRo.Rest.Client.Models
{
    public class UsersConfiguration
    {
        [JsonProperty("list")]
        public IEnumerable<UserMicrophoneAssigned> UserMicrophoneAssigneds { get; set; } = Enumerable.Empty<UserMicrophoneAssigned>();

        [JsonProperty("nfc")]
        public IEnumerable<UserNfc> UserNfcs { get; set; } = Enumerable.Empty<UserNfc>();

        [JsonProperty("microphones")]
        public IEnumerable<MicrophoneConfiguration> MicrophoneConfigurations { get; set; } = Enumerable.Empty<MicrophoneConfiguration>();

        [JsonProperty("users")]
        public IEnumerable<Users> Users { get; set; } = Enumerable.Empty<Users>();

        /// <summary>
        /// Bare integers rather than objects, so a JSON value of [3,9] gives the ids 3 and 9.
        /// </summary>
        [JsonProperty("chairmen")]
        public IEnumerable<int> ChairmensId { get; set; } = Enumerable.Empty<int>();
    }

    public class UserMicrophoneAssigned
    {
        /// <summary>
        /// Nullable ids let rows with a JSON null micid or uid deserialize without error.
        /// </summary>
        [JsonProperty("micid")]
        public int? MicrophoneId { get; set; }

        [JsonProperty("uid")]
        public int? UserId { get; set; }

        [JsonProperty("user")]
        public string? User { get; set; }
    }

    public class Users
    {
        [JsonProperty("uid")]
        public int? UserId { get; set; }

        [JsonProperty("user")]
        public string? User { get; set; }

        [JsonProperty("voting")]
        public bool HasVoting { get; set; }
    }

    public class UserNfc
    {
        [JsonProperty("uid")]
        public int? UserId { get; set; }

        [JsonProperty("user")]
        public string? User { get; set; }

        [JsonProperty("micid")]
        public int? MicrophoneId { get; set; }

        /// <summary>
        /// Here nfc is tag text, while in MicrophoneConfiguration the same key is a bool.
        /// </summary>
        [JsonProperty("nfc")]
        public string? Nfc { get; set; }
    }

    public class MicrophoneConfiguration
    {
        [JsonProperty("micid")]
        public int? MicrophoneId { get; set; }

        [JsonProperty("model")]
        public string? Model { get; set; }

        [JsonProperty("nfc")]
        public bool IsNfc { get; set; }

        [JsonProperty("voting")]
        public bool IsVoting { get; set; }

        /// <summary>
        /// Filled from the JSON key chairman.
        /// </summary>
        [JsonProperty("chairman")]
        public bool IsPiority { get; set; }
    }
}
