using DradaLix.Animals;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace DradaLix.Converters
{
    /// <summary>
    /// Reads and writes a market file: "header" says whether "data" holds Baran or Cap records,
    /// "trh" is the market itself. The wrapper is built and written by hand, because the
    /// converter sits on the wrapper type and the serializer would come back here.
    /// </summary>
    public class NakupnyTrhWrapperConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(NakupnyTrhWrapper);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Strings are kept as they stand while the object is buffered, so a date kept in a
            // string field (DATNT) is not turned into another date text.
            DateParseHandling dateParseHandling = reader.DateParseHandling;
            reader.DateParseHandling = DateParseHandling.None;
            JObject json = JObject.Load(reader);
            reader.DateParseHandling = dateParseHandling;

            NakupnyTrhWrapper wrapper = new NakupnyTrhWrapper { TypDat = (string)json["header"] };
            // A downloaded file may come without the market; the download window sets it after.
            wrapper.Trh = json["trh"]?.ToObject<NakupnyTrh>(serializer);
            wrapper.ZoznamZvierat = json["data"].Select(x => (ZvieraNakupnehoTrhu)x.ToObject(wrapper.DataType, serializer)).ToList();
            return wrapper;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            NakupnyTrhWrapper wrapper = (NakupnyTrhWrapper)value;
            writer.WriteStartObject();
            writer.WritePropertyName("header");
            writer.WriteValue(wrapper.TypDat);
            writer.WritePropertyName("trh");
            serializer.Serialize(writer, wrapper.Trh);
            writer.WritePropertyName("data");
            serializer.Serialize(writer, wrapper.ZoznamZvierat);
            writer.WriteEndObject();
        }
    }
}
