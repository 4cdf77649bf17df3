/*
 * Application data a user receives at sign-in: the database administrator user, the restriction
 * flag, the server's date and the firm number that a multiple-DP database works in.
 */
namespace BelmeRa.Model.Authentication
{
    public class AppDataSC : ModelBase<AppDataSC>
    {
        private string _DBAUser; public string DBAUser { get { return _DBAUser; } set { SetValue(ref _DBAUser, value, nameof(DBAUser)); } }
        private string _Restrict; public string Restrict { get { return _Restrict; } set { SetValue(ref _Restrict, value, nameof(Restrict)); } }
        private string _ServerDate; public string ServerDate { get { return _ServerDate; } set { SetValue(ref _ServerDate, value, nameof(ServerDate)); } }
        private int _FirmNumber; public int FirmNumber { get { return _FirmNumber; } set { SetValue(ref _FirmNumber, value, nameof(FirmNumber)); } }
    }
}
