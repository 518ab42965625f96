using System;
using DradaLix.Animals;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace DradaLix.Tests
{
    public class MarketTests
    {
        /// <summary>
        /// {0} is replaced with today's date so the market is not in the past.
        /// </summary>
        private const string BaranMarket = @"{
  'header': 'baran',
  'trh': { 'DatumTrhu': '{0}T00:00:00', 'MiestoTrhu': 'Trenčín' },
  'data': [ {
    'KROKR': '305', 'PODNIK': '012', 'STADO': '001', 'LUC': '12345',
    'JCCEHZ': '703000012345', 'CEHZ': '703000012345', 'PLEM': 'V       00',
    'KATCIS': 12.0, 'DATNAR': '2023-02-14T00:00:00', 'DATNT': '2024-05-10T00:00:00',
    'GENOTYP': 'ARR/ARR', 'RIZ_SKUP': 'I', 'OTIDENST': '305 012 001', 'MAIDENST': '399 000 000',
    'BVLS': '15', 'HVMLLT': 1.5, 'Predvedeny': true, 'CasZmeny': null
  } ]
}";

        /// <summary>
        /// VYBER and Vyber must map to separate properties, and their opposite values catch any
        /// mix-up.
        /// </summary>
        private const string CapMarket = @"{
  'header': 'cap',
  'trh': { 'DatumTrhu': '2020-04-18T00:00:00', 'MiestoTrhu': 'Nitra' },
  'data': [ { 'JCCEHZ': '703000054321', 'KATCIS': 3.0, 'OTKROKR': '402', 'VYBER': true, 'Vyber': false } ]
}";

        [Fact]
        public void BaranMarketFileIsWrittenBackAsItWasRead()
        {
            // A fixed date here would make IsPastNT turn true once that day passed.
            string file = BaranMarket.Replace("{0}", DateTime.Today.ToString("yyyy-MM-dd"));

            NakupnyTrhWrapper trh = JsonConvert.DeserializeObject<NakupnyTrhWrapper>(file);
            string written = JsonConvert.SerializeObject(trh, Formatting.Indented);

            // The "baran" header decides that each data item is read as a Baran.
            Baran baran = Assert.IsType<Baran>(Assert.Single(trh.ZoznamZvierat));
            // DATNT stays a string in the same form it was read.
            Assert.Equal("2024-05-10T00:00:00", baran.DATNT);
            Assert.Equal("Trenčín", trh.Trh.MiestoTrhu);
            Assert.False(trh.IsPastNT);
            JObject source = JObject.Parse(file), output = JObject.Parse(written);
            Assert.Equal("baran", (string)output["header"]);
            // Every source field must come back unchanged, including the null CasZmeny and numbers
            // such as 12.0.
            foreach (JProperty property in source["data"][0])
                Assert.True(JToken.DeepEquals(property.Value, output["data"][0][property.Name]), property.Name);
            foreach (JProperty property in source["trh"])
                Assert.True(JToken.DeepEquals(property.Value, output["trh"][property.Name]), property.Name);
            // A second round trip must give identical text, so the written form is stable.
            Assert.Equal(written, JsonConvert.SerializeObject(JsonConvert.DeserializeObject<NakupnyTrhWrapper>(written), Formatting.Indented));
        }

        [Fact]
        public void CapMarketHoldsCapsAndIsPast()
        {
            NakupnyTrhWrapper trh = JsonConvert.DeserializeObject<NakupnyTrhWrapper>(CapMarket);

            Cap cap = Assert.IsType<Cap>(Assert.Single(trh.ZoznamZvierat));
            Assert.Equal("402", cap.OTKROKR);
            Assert.True(cap.VYBER);
            Assert.False(cap.Vyber);
            Assert.True(trh.IsPastNT);
        }
    }
}
