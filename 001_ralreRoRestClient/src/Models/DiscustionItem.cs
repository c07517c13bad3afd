/*
 * Holds one discussion entry read from JSON: the speaker's name, the request type, an active flag
 * and a microphone id. ToString gives text such as "Name Surname (7) -> AdVocem", with blanks
 * where values are null.
 */
using ralreRo.Rest.Client.Enums;
using Newtonsoft.Json;
using System;

namespace ralreRo.Rest.Client.Models
{
    public class DiscustionItem
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("Imie")]
        public string? Name { get; set; }

        [JsonProperty("nazwisko")]
        public string? Surname { get; set; }

        /// <summary>
        /// The numeric typ maps onto DiscussionStatus, so 3 becomes AdVocem.
        /// </summary>
        [JsonProperty("typ")]
        public DiscussionStatus? Type { get; set; }

        [JsonProperty("aktywny")]
        public bool IsActive { get; set; }

        [JsonProperty("mikrofon")]
        public int? MicrophoneId { get; set; }

        public override string ToString()
        {
            return $"{Name} {Surname} ({Id}) -> {Type}";
        }
    }
}
