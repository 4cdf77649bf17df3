/*
 * Holds one bank record (name, MICR code, branch and numeric ID) as a bindable model. Each
 * property carries a SearchGrid header and width and writes through SetValue with its own name.
 */
namespace BelmeRa.Model.Masters
{
    public class BankMasterSC: ModelBase<BankMasterSC>
    {
        string _CDPBANKNAME;
        [SearchGrid(Header = "Bank Name", Width = 200)]
        public string CDPBANKNAME
        {
            get { return _CDPBANKNAME; }
            set { SetValue(ref _CDPBANKNAME, value, "CDPBANKNAME"); }
        }

        string _CDPBANKMICRCODE;
        [SearchGrid(Header = "Bk. MICR Code", Width = 105)]
        public string CDPBANKMICRCODE
        {
            get { return _CDPBANKMICRCODE; }
            set { SetValue(ref _CDPBANKMICRCODE, value, "CDPBANKMICRCODE"); }
        }

        string _CDPBRANCH;
        [SearchGrid(Header = "Branch DP", Width = 100)]
        public string CDPBRANCH
        {
            get { return _CDPBRANCH; }
            set { SetValue(ref _CDPBRANCH, value, "CDPBRANCH"); }
        }

        /// <summary>
        /// Bank ID is a plain int, so an unset ID reads as 0.
        /// </summary>
        int _NDPBANKID;
        [SearchGrid(Header = "Bank ID", Width = 60)]
        public int NDPBANKID
        {
            get { return _NDPBANKID; }
            set { SetValue(ref _NDPBANKID, value, "NDPBANKID"); }
        }
    }
}
