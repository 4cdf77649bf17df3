/*
 * Carries the query values the unpledge screen sends: firm number, sequence number, client BOID,
 * option, file name and window type, with no validation.
 */
namespace BelmeRa.Model.Transactions
{
    public class UnPledgeParam
    {
        #region Query Property.
        public int NFirmNumber { get; set; }
        public long NSequenceNo { get; set; }
        public string CClientBoid { get; set; }
        public string ICoption { get; set; }
        public string CFilename { get; set; }
        public string WindowType { get; set; }
        #endregion
    }
}
