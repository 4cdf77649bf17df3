/*
 * The error found for one property of a model: its text and how serious it is. ModelBase fills it
 * in GetPropertyError.
 */
namespace BelmeRa.Model
{
    public enum ErrorType
    {
        None,
        Information,
        Warning,
        Critical
    }

    public class ErrorInfo
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }
}
