/*
 * The exception the data and business layers throw to the client: it carries a FaultDetail with a
 * header, the details and an ExceptionType, which the service's fault handler sends on. An exception
 * of another kind is wrapped with the "Default" header, so the handler puts the operation's own
 * error text in its place.
 */
using System;

namespace BelmeRa.Model
{
    public class CustomException : Exception
    {
        public FaultDetail FaultDetail { get; private set; }

        /// <summary>
        /// A handled error: the header is the message shown, the details what follows it.
        /// </summary>
        public CustomException(string vHeader, string vDetails)
            : this(vHeader, vDetails, ExceptionType.HandledError)
        {
        }

        public CustomException(string vHeader, string vDetails, ExceptionType vExceptionType)
            : base(string.IsNullOrEmpty(vDetails) ? vHeader : vHeader + " " + vDetails)
        {
            FaultDetail = new FaultDetail
            {
                Header = vHeader,
                Details = vDetails,
                ExceptionType = vExceptionType,
                ExceptionMessage = Message
            };
        }

        /// <summary>
        /// Wraps an exception that was not raised as a CustomException.
        /// </summary>
        public CustomException(Exception vException)
            : base(vException.Message, vException)
        {
            FaultDetail = new FaultDetail
            {
                Header = FaultDetail.DefaultHeader,
                Details = vException.Message,
                ExceptionType = ExceptionType.UnHandledError,
                ExceptionDetails = Convert.ToString(vException),
                ExceptionMessage = vException.Message,
                ExceptionStackTrace = vException.StackTrace
            };
        }
    }
}
