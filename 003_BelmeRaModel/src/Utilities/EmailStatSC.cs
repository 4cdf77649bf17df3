/*
 * Counts for the send-mail screen: clients and reports. Every value goes through SetValue.
 */
namespace BelmeRa.Model.Utilities
{
    public class EmailStatSC : ModelBase<EmailStatSC>
    {
        private int _NTOTALCLIENTS; public int NTOTALCLIENTS { get { return _NTOTALCLIENTS; } set { SetValue(ref _NTOTALCLIENTS, value, nameof(NTOTALCLIENTS)); } }
        private int _NTOTALREPORTS; public int NTOTALREPORTS { get { return _NTOTALREPORTS; } set { SetValue(ref _NTOTALREPORTS, value, nameof(NTOTALREPORTS)); } }
    }
}
