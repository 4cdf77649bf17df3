/*
 * How a fault reported to the client is meant: a handled or unhandled error, a login or user error,
 * an alert or an information message.
 */
namespace BelmeRa.Model
{
    public enum ExceptionType
    {
        Default,
        AlertMessage,
        CustomInformation,
        HandledError,
        Information,
        LoginError,
        Normal,
        ResultAlert,
        UnHandledError,
        UserNotFoundError
    }
}
