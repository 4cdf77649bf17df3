/*
 * Declares a marker attribute with no members, allowed once per property or field.
 */
using System;

namespace BelmeRa.Serialization
{
    [System.AttributeUsage(System.AttributeTargets.Property
                          | System.AttributeTargets.Field,
                          AllowMultiple = false)]
    public class DoNotSerialize : System.Attribute
    {
        public DoNotSerialize()
        {
        }
    }
}
