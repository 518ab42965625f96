using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradaLix
{
    /// <summary>
    /// List of purchase markets sent by the server, for rams or for bucks.
    /// </summary>
    public class NakupneTrhyJson
    {
        [JsonProperty("trhy")]
        public List<NakupnyTrh> Trhy { get; set; }
    }
}
