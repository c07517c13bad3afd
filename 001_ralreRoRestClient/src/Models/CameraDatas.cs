/*
 * Models the camera response, which has three lists: cams, cams_users and cams_mics. Each row
 * gives a camera ip, an overlay and a preset number and name. Rows in the second list are tied to
 * a user id and rows in the third to a microphone id. Every list starts as an empty sequence, so a
 * key absent from the JSON reads as no rows rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ralreRo.Rest.Client.Models
{
    public class CameraDatas
    {
        [JsonProperty("cams")]
        public IEnumerable<CameraItem> Cameras { get; set; } = Enumerable.Empty<CameraItem>();

        [JsonProperty("cams_users")]
        public IEnumerable<CameraUserItem> CameraUsers { get; set; } = Enumerable.Empty<CameraUserItem>();

        [JsonProperty("cams_mics")]
        public IEnumerable<CameraMicrophoneItem> CameraMicrophones { get; set; } = Enumerable.Empty<CameraMicrophoneItem>();
    }

    public class CameraItem 
    {
        [JsonProperty("ip")]
        public string AdressIp { get; set; } = string.Empty;

        /// <summary>
        /// Nullable, so a JSON null overlay deserializes to null here.
        /// </summary>
        [JsonProperty("overlay")]
        public int? OverlayNumber { get; set; }

        [JsonProperty("preset_number")]
        public int PresetnNumber { get; set; }
        [JsonProperty("preset_name")]
        public string PresentName { get; set; } = string.Empty;
    }

    public class CameraUserItem 
    {
        [JsonProperty("uid")]
        public int UserId { get; set; }

        [JsonProperty("ip")]
        public string AdressIp { get; set; } = string.Empty;

        /// <summary>
        /// Unlike the camera and microphone rows, overlay is a plain int here, so a JSON null for
        /// it makes Newtonsoft throw during deserialization.
        /// </summary>
        [JsonProperty("overlay")]
        public int OverlayNumber { get; set; }

        [JsonProperty("preset_number")]
        public int PresetnNumber { get; set; }

        [JsonProperty("preset_name")]
        public string PresentName { get; set; } = string.Empty;
    }

    public class CameraMicrophoneItem 
    {
        /// <summary>
        /// The same micid number that UsersConfiguration uses to identify microphones.
        /// </summary>
        [JsonProperty("micid")]
        public int MicrophoneId { get; set; }

        [JsonProperty("ip")]
        public string AdressIp { get; set; } = string.Empty;

        [JsonProperty("overlay")]
        public int? OverlayNumber { get; set; }

        [JsonProperty("preset_number")]
        public int PresetnNumber { get; set; }

        [JsonProperty("preset_name")]
        public string PresentName { get; set; } = string.Empty;
    }
}
