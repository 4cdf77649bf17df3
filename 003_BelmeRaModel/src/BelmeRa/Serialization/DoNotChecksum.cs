using System;

namespace BelmeRa.Serialization
{
    /// <summary>
    /// Declares a marker attribute with no members, allowed once per property or field.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property
                          | System.AttributeTargets.Field,
                          AllowMultiple = false)]
    public class DoNotChecksum : System.Attribute
    {
        public DoNotChecksum()
        {
        }
    }
}
