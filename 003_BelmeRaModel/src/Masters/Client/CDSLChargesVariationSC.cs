/*
 * A change of depository charge codes for clients, a family or a branch: the ranges
 * selected, the old and new codes, the old expiry date and the import file.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds eighteen properties describing one change of charge codes: thirteen strings, two
    /// bools, two ints and one non-nullable DateTime. The client, family and branch selectors, the
    /// old and new codes, and the file name each sit in their own underscore field. Each is written
    /// through SetValue of ModelBase&lt;CDSLChargesVariationSC&gt; with the property's nameof name.
    /// The class itself links none of these values to one another.
    /// </summary>
    public class CDSLChargesVariationSC : ModelBase<CDSLChargesVariationSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CFILENAME; public string CFILENAME { get { return _CFILENAME; } set { SetValue(ref _CFILENAME, value, nameof(CFILENAME)); } }
        /// <summary>
        /// CFROMCLIENTID and CTOCLIENTID, like the family pair, are strings, so comparing them
        /// compares text; "9" sorts after "10".
        /// </summary>
        private string _CFROMCLIENTID; public string CFROMCLIENTID { get { return _CFROMCLIENTID; } set { SetValue(ref _CFROMCLIENTID, value, nameof(CFROMCLIENTID)); } }
        private string _CFROMFAMILYCODE; public string CFROMFAMILYCODE { get { return _CFROMFAMILYCODE; } set { SetValue(ref _CFROMFAMILYCODE, value, nameof(CFROMFAMILYCODE)); } }
        private string _CNEWFEESCODE; public string CNEWFEESCODE { get { return _CNEWFEESCODE; } set { SetValue(ref _CNEWFEESCODE, value, nameof(CNEWFEESCODE)); } }
        /// <summary>
        /// COLDCHARGESELCTION is a bool, so it reads false until set.
        /// </summary>
        private bool _COLDCHARGESELCTION; public bool COLDCHARGESELCTION { get { return _COLDCHARGESELCTION; } set { SetValue(ref _COLDCHARGESELCTION, value, nameof(COLDCHARGESELCTION)); } }
        private string _COLDFEESCODE; public string COLDFEESCODE { get { return _COLDFEESCODE; } set { SetValue(ref _COLDFEESCODE, value, nameof(COLDFEESCODE)); } }
        private string _CREMARK; public string CREMARK { get { return _CREMARK; } set { SetValue(ref _CREMARK, value, nameof(CREMARK)); } }
        private string _CTOCLIENTID; public string CTOCLIENTID { get { return _CTOCLIENTID; } set { SetValue(ref _CTOCLIENTID, value, nameof(CTOCLIENTID)); } }
        private string _CTOFAMILYCODE; public string CTOFAMILYCODE { get { return _CTOFAMILYCODE; } set { SetValue(ref _CTOFAMILYCODE, value, nameof(CTOFAMILYCODE)); } }
        /// <summary>
        /// IsOldExpiryDate is a separate bool from OLDEXPDATE, and setting the date does not set
        /// the flag. OLDEXPDATE is non-nullable and reads default(DateTime) until set, so the date
        /// alone cannot show whether it was ever set.
        /// </summary>
        private bool _IsOldExpiryDate; public bool IsOldExpiryDate { get { return _IsOldExpiryDate; } set { SetValue(ref _IsOldExpiryDate, value, nameof(IsOldExpiryDate)); } }
        /// <summary>
        /// NEWCDSLCHRGCODE is an int while OldCDSLCHRGCODE is a string, so comparing old with new
        /// needs a conversion; the text "042" would read as 42 once parsed to an int.
        /// </summary>
        private int _NEWCDSLCHRGCODE; public int NEWCDSLCHRGCODE { get { return _NEWCDSLCHRGCODE; } set { SetValue(ref _NEWCDSLCHRGCODE, value, nameof(NEWCDSLCHRGCODE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private DateTime _OLDEXPDATE; public DateTime OLDEXPDATE { get { return _OLDEXPDATE; } set { SetValue(ref _OLDEXPDATE, value, nameof(OLDEXPDATE)); } }
        private string _OldCDSLCHRGCODE; public string OldCDSLCHRGCODE { get { return _OldCDSLCHRGCODE; } set { SetValue(ref _OldCDSLCHRGCODE, value, nameof(OldCDSLCHRGCODE)); } }
        /// <summary>
        /// inentirebranch and inentirefamily have lower-case names, and nameof passes them to
        /// SetValue in that case.
        /// </summary>
        private string _inentirebranch; public string inentirebranch { get { return _inentirebranch; } set { SetValue(ref _inentirebranch, value, nameof(inentirebranch)); } }
        private string _inentirefamily; public string inentirefamily { get { return _inentirefamily; } set { SetValue(ref _inentirefamily, value, nameof(inentirefamily)); } }
    }
}
