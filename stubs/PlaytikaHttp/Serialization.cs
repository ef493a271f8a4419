// Stand-in for the maker's Playtika.Serialization library: the DTO formatter interface and its
// Newtonsoft.Json implementation (which does the work).
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Playtika.Serialization
{
    public interface IDtoFormatter
    {
        string Serialize(object dto);
        object Deserialize(Type type, string data);
        T Deserialize<T>(string data);
    }
}

namespace Playtika.Serialization.Attributes
{
    // Gives a DTO member its name on the wire.
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SerializedNameAttribute : Attribute
    {
        public SerializedNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    // Marks the DTO member that holds the response's status (the "status" field on the wire).
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ResponseStatusAttribute : Attribute
    {
        public const string WireName = "status";
    }
}

namespace Playtika.Serialization.NewtonsoftJson
{
    using Playtika.Serialization.Attributes;

    // Also the formatter that the Nucleus messaging client (stubs/Nucleus) takes: the same three members.
    public class JsonDtoFormatter : IDtoFormatter, Nucleus.Serialization.IDtoFormatter
    {
        private readonly JsonSerializerSettings _settings;

        public JsonDtoFormatter() : this(new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            ContractResolver = new NameAttributeContractResolver()
        })
        {
        }

        public JsonDtoFormatter(JsonSerializerSettings settings)
        {
            _settings = settings;
        }

        public string Serialize(object dto) => JsonConvert.SerializeObject(dto, _settings);

        public object Deserialize(Type type, string data) => JsonConvert.DeserializeObject(data, type, _settings);

        public T Deserialize<T>(string data) => JsonConvert.DeserializeObject<T>(data, _settings);

        private class NameAttributeContractResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                var name = member.GetCustomAttribute<SerializedNameAttribute>()?.Name
                    ?? (member.GetCustomAttribute<ResponseStatusAttribute>() != null ? ResponseStatusAttribute.WireName : null);
                if (name != null) property.PropertyName = name;
                return property;
            }
        }
    }
}
