/*
 * Carries a service call's input as one untyped object in DataStream.
 */
namespace BelmeRa.Model
{
    public class ServiceRequest
    {
        public object DataStream { get; set; }
    }
}
