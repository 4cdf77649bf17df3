/*
 * Carries a service reply: an object payload, or a named byte stream flagged as compressed or
 * chunked.
 */
namespace BelmeRa.Model
{
    public class ServiceResponse
    {
        public object Data { get; set; }
        public string FileName { get; set; }
        public byte[] DataStream { get; set; }
        public bool IsCompressed { get; set; }
        public bool IsChunked { get; set; }
    }
}
