/*
 * Marks a service operation with the heading its errors are reported under; a blank message
 * stands for "Error in Function : <operation name>" (SilverlightFaultBehavior.LdErrorHandler).
 */
using System;

namespace BelmeRa.Model
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ErrorHelper : Attribute
    {
        public string ErrorMessage { get; set; }
    }
}
