/*
 * Reads what a client sends as bytes (the identity header, an uploaded file's content) back into
 * the object the client serialized, with the same SerializationHelper that serializes the replies.
 */
using BelmeRa.Model;

namespace BLL
{
    public static class Serialization
    {
        public static class Server
        {
            public static object Deserialize(byte[] vBytes)
            {
                return SerializationHelper.DeSerialize<object>(vBytes);
            }
        }
    }
}
