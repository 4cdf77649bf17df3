/*
 * Turns a reply into bytes for a client that takes its replies as a stream (BLLCompressor) and back
 * again: JSON text with the .NET type of every object written beside it, so a ListContainer of
 * models, lists, tables and byte arrays comes back as the same types. DataContract reads the
 * DataContract XML in which settings are stored in the database (for example the export settings).
 */
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using Newtonsoft.Json;

namespace BelmeRa.Model
{
    public static class SerializationHelper
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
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
