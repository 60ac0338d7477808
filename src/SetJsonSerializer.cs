using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lorrorio.Boot;
using Lorrorio.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

/// <summary>
/// Gives the game's Serializer its JSON: Newtonsoft.Json. A Thrift data class (one with an
/// __isset field) is written and read as its Thrift fields only, each under its Thrift name (for
/// PlayerItem: "dailyRewardIndex", "inGameCurrency", ...); the helper properties beside them, such
/// as the resolved templates, stay out. Other objects are written as Newtonsoft writes them.
/// </summary>
public class SetJsonSerializer : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (Serializer.Adapter == null)
        {
            Serializer.Adapter = new JsonNetSerializationAdapter();
        }

        yield break;
    }

    private class JsonNetSerializationAdapter : IJsonSerializationAdapter
    {
        private readonly JsonSerializerSettings _settings = new JsonSerializerSettings
        {
            ContractResolver = new ThriftFieldsContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        public T JsonDecode<T>(string data)
        {
            return JsonConvert.DeserializeObject<T>(data, _settings);
        }

        /// <summary>
        /// Objects come back as Newtonsoft's JObject, arrays as JArray.
        /// </summary>
        public object JsonDecode(string data)
        {
            return JsonConvert.DeserializeObject(data, _settings);
        }

        public string JsonEncode(object data)
        {
            return JsonConvert.SerializeObject(data, _settings);
        }
    }

    private class ThriftFieldsContractResolver : DefaultContractResolver
    {
        private const string IssetFieldName = "__isset";

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);

            FieldInfo isset = type.GetField(IssetFieldName, BindingFlags.Public | BindingFlags.Instance);
            if (isset == null)
            {
                return properties;
            }

            // The Isset struct has one flag per Thrift field, named as the field.
            Dictionary<string, string> fieldNames = isset.FieldType.GetFields(BindingFlags.Public | BindingFlags.Instance)
                .ToDictionary(f => f.Name, f => f.Name, StringComparer.OrdinalIgnoreCase);

            List<JsonProperty> fields = new List<JsonProperty>();
            foreach (JsonProperty property in properties)
            {
                string fieldName;
                if (property.UnderlyingName != IssetFieldName && fieldNames.TryGetValue(property.UnderlyingName, out fieldName))
                {
                    property.PropertyName = fieldName;
                    fields.Add(property);
                }
            }
            return fields;
        }
    }
}
