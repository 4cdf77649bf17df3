/*
 * Carries fault information in settable properties beside fixed string constants, one of them a
 * details separator; it has no behaviour of its own, so filling the properties and splitting text
 * on the separator falls to the code that uses it.
 */
using System;

namespace BelmeRa.Model
{
    public class FaultDetail
    {
        public const string ErrorDetailsSeperator = "##Details##";
        public const string UnHandledOracleException = "UnHandled OracleException";
        public const string UnHandledExceptionInDAL = "UnHandled Exception in DAL";
        public const string HandledExceptionInBLL = "Handled Exception in BLL";
        public const string DefaultHeader = "Default";
        public ExceptionType ExceptionType { get; set; }
        public string Header { get; set; }
        public string Details { get; set; }
        public string LogError { get; set; }
        public string ExceptionDetails { get; set; }
        public string ExceptionMessage { get; set; }
        public string ExceptionStackTrace { get; set; }
    }
}
