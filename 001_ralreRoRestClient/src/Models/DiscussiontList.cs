/*
 * Wraps the discussion JSON; its list key holds the rows, and a missing key leaves an empty
 * sequence.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace ralreRo.Rest.Client.Models
{
    public class DiscussiontList
    {
        [JsonProperty("list")]
        public IEnumerable<DiscustionItem> DiscustionItems { get; set; } = Enumerable.Empty<DiscustionItem>();
    }
}
