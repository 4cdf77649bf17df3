/*
 * Turns a reply into bytes for a client that takes its replies as a stream (BLLCompressor) and back
 * again: JSON text with the .NET type of every object written beside it, so a ListContainer of
 * models, lists, tables and byte arrays comes back as the same types. DataContract reads the
 * DataContract XML in which settings are stored in the database (for example the export settings).
 * JSON has one kind of number, so a number held where the declared type is object (an item of a
 * ListContainer, a value of a Dictionary<string, object>) is written with its type beside it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace BelmeRa.Model
{
    public static class SerializationHelper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ContractResolver = new BoxedValueResolver()
        };

        public static byte[] Serialize(object vTarget)
        {
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(vTarget, typeof(object), Settings));
        }

        public static T DeSerialize<T>(byte[] vBytes)
        {
            if (vBytes == null)
                return default(T);
            return (T)JsonConvert.DeserializeObject(Encoding.UTF8.GetString(vBytes), typeof(object), Settings);
        }

        /// <summary>Puts BoxedValue on every place whose declared type is object.</summary>
        private class BoxedValueResolver : DefaultContractResolver
        {
            protected override JsonContract CreateContract(Type vType)
            {
                JsonContract vContract = base.CreateContract(vType);
                JsonContainerContract vContainer = vContract as JsonContainerContract;
                if (vContainer != null && (vContainer is JsonArrayContract && ((JsonArrayContract)vContainer).CollectionItemType == typeof(object)
                    || vContainer is JsonDictionaryContract && ((JsonDictionaryContract)vContainer).DictionaryValueType == typeof(object)))
                    vContainer.ItemConverter = new BoxedValue();
                return vContract;
            }

            protected override JsonProperty CreateProperty(MemberInfo vMember, MemberSerialization vMemberSerialization)
            {
                JsonProperty vProperty = base.CreateProperty(vMember, vMemberSerialization);
                if (vProperty.PropertyType == typeof(object))
                    vProperty.Converter = new BoxedValue();
                return vProperty;
            }
        }

        /// <summary>
        /// A boxed number other than long and double (which JSON gives back as they are) is written
        /// as {"$type": type, "$value": value} and read back as that type.
        /// </summary>
        private class BoxedValue : JsonConverter
        {
            public override bool CanConvert(Type vType)
            {
                return true;
            }

            public override void WriteJson(JsonWriter vWriter, object vValue, JsonSerializer vSerializer)
            {
                if (vValue is IConvertible && vValue.GetType().IsPrimitive && !(vValue is long) && !(vValue is double) && !(vValue is bool) || vValue is decimal)
                {
                    vWriter.WriteStartObject();
                    vWriter.WritePropertyName("$type");
                    vWriter.WriteValue(vValue.GetType().FullName);
                    vWriter.WritePropertyName("$value");
                    vWriter.WriteValue(vValue);
                    vWriter.WriteEndObject();
                }
                else
                    vSerializer.Serialize(vWriter, vValue);
            }

            public override object ReadJson(JsonReader vReader, Type vType, object vExisting, JsonSerializer vSerializer)
            {
                if (vReader.TokenType != JsonToken.StartObject)
                    return vSerializer.Deserialize(vReader);
                JObject vObject = JObject.Load(vReader);
                JToken vValue;
                Type vBoxed = vObject.Count == 2 && vObject.TryGetValue("$value", out vValue) ? Type.GetType((string)vObject["$type"]) : null;
                if (vBoxed != null && (vBoxed.IsPrimitive || vBoxed == typeof(decimal)))
                    return Convert.ChangeType(((JValue)vObject["$value"]).Value, vBoxed, System.Globalization.CultureInfo.InvariantCulture);
                return vSerializer.Deserialize(vObject.CreateReader());
            }
        }

        public static class DataContract
        {
            /// <summary>Nothing stored (empty text) reads as no settings, default(T).</summary>
            public static T Deserialize<T>(string vXml)
            {
                if (string.IsNullOrWhiteSpace(vXml))
                    return default(T);
                using (XmlReader vReader = XmlReader.Create(new StringReader(vXml)))
                {
                    return (T)new DataContractSerializer(typeof(T)).ReadObject(vReader);
                }
            }
        }
    }
}
