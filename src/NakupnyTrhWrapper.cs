using Newtonsoft.Json;
using DradaLix.Animals;
using DradaLix.Converters;
using System;
using System.Collections.Generic;

namespace DradaLix
{
    /// <summary>
    /// Wrapper pre jednu konkrétnú Záznam trhu
    /// </summary>
    [JsonConverter(typeof(NakupnyTrhWrapperConverter))]
    public class NakupnyTrhWrapper
    {
        /// <summary>
        /// Reprezentuje zoznam zvierat predaných na danej Záznama trhu 
        /// </summary>
        [JsonProperty("data")]
        public List<ZvieraNakupnehoTrhu> ZoznamZvierat { get; set; }
        /// <summary>
        /// Reprezentuje Záznam trhu z ktorého dáta boli predané, t.j podmienky trhu       
        /// </summary>
        [JsonProperty("trh")]
        public NakupnyTrh Trh { get; set; }
        /// <summary>
        /// Reprezentuje missing key z Json dokumentu ktorá určuje triedu z ktorej sú Záznamy trhu. <br/>
        /// Ak je typDát "baran" tak Záznam trh obsahuje zoznam barany <br/>          
        /// Ak nie tak Záznam trh obsahuje zoznam kozy <br/>        
        /// </summary>
        [JsonProperty("header")]
        public string TypDat { get; set; }

        public Type DataType
        {
            get
            {
                // Only the exact lowercase value "baran" selects Baran; any other value, null
                // included, selects Cap.
                return TypDat == "baran" ? typeof(Baran) : typeof(Cap);
            }
        }

        public bool IsPastNT
        {
            get
            {
                // A market dated today is not past, because Today has no time part; Trh must be
                // set before reading this.
                return this.Trh.DatumTrhu < DateTime.Today;
            }
        }
    }
}
