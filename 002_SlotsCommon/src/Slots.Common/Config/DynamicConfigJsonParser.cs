using Monosyne.Dev;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Slots.Common.Config
{
    public class DynamicConfigJsonParser : IDynamicConfigParser
    {
        public Dictionary<object, object> Parse(string config)
        {
            Dictionary<object, object> dynamicServerConfig = null;

            if (string.IsNullOrEmpty(config))
            {
                return null;
            }

            try
            {
                dynamicServerConfig =
                    JsonConvert.DeserializeObject<Dictionary<object, object>>(config, new Converter());
            }
            catch (Exception ex)
            {
                Log.Info($"New exception type ({ex.GetType()}):\n{ex.Message}");
                throw;
            }

            return dynamicServerConfig;
        }
    }

    internal class Converter : CustomCreationConverter<IDictionary<object, object>>
    {
        public override IDictionary<object, object> Create(Type objectType)
        {
            return new Dictionary<object, object>();
        }

        public override bool CanConvert(Type objectType)
        {
            // in addition to handling IDictionary<object, object>
            // we want to handle the deserialization of dict value
            // which is of type object
            return objectType == typeof(Object) || base.CanConvert(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            // an array is read as a list of values, each converted the same way
            if (reader.TokenType == JsonToken.StartArray)
                return serializer.Deserialize<List<object>>(reader);

            // if the next token is not an object
            // then fall back on standard deserializer (strings, numbers etc.)
            if (reader.TokenType != JsonToken.StartObject
                && reader.TokenType != JsonToken.Null)
                return serializer.Deserialize(reader);

            return base.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
