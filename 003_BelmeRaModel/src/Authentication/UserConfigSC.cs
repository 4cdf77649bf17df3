/*
 * Keys of the user configuration a signed-in user receives, besides the keys stored for the user:
 * the application data read at sign-in and the address of the report service.
 */
namespace BelmeRa.Model.Authentication
{
    public static class UserConfigSC
    {
        public const string AppData = "AppData";
        public const string ReportServiceURI = "ReportServiceURI";
    }
}
