/*
 * One entry of the inward/outward register: date, sender or addressee, particulars, documents,
 * way bill and return-to-origin details.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Holds one register entry, with every setter passing its backing field by reference and its
    /// nameof name to the inherited SetValue. Inward and outward entries share this one shape, and
    /// no member is required, so an entry with only a date and a name is as acceptable here as a
    /// full one.
    /// </summary>
    public class InwardOutwardRegisterSC : ModelBase<InwardOutwardRegisterSC>
    {
        private string _CACTIONTAKEN; public string CACTIONTAKEN { get { return _CACTIONTAKEN; } set { SetValue(ref _CACTIONTAKEN, value, nameof(CACTIONTAKEN)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CDESCRIPTION; public string CDESCRIPTION { get { return _CDESCRIPTION; } set { SetValue(ref _CDESCRIPTION, value, nameof(CDESCRIPTION)); } }
        private string _CDESTINATION; public string CDESTINATION { get { return _CDESTINATION; } set { SetValue(ref _CDESTINATION, value, nameof(CDESTINATION)); } }
        private string _CDPID; public string CDPID { get { return _CDPID; } set { SetValue(ref _CDPID, value, nameof(CDPID)); } }
        private string _CDRFDRNNUMBER; public string CDRFDRNNUMBER { get { return _CDRFDRNNUMBER; } set { SetValue(ref _CDRFDRNNUMBER, value, nameof(CDRFDRNNUMBER)); } }
        /// <summary>
        /// CINOUTCBO is plain text with no enforced set of values, so any text, an empty string or
        /// null is stored as given.
        /// </summary>
        private string _CINOUTCBO; public string CINOUTCBO { get { return _CINOUTCBO; } set { SetValue(ref _CINOUTCBO, value, nameof(CINOUTCBO)); } }
        private string _CNAME; public string CNAME { get { return _CNAME; } set { SetValue(ref _CNAME, value, nameof(CNAME)); } }
        private string _CPARTICULAR; public string CPARTICULAR { get { return _CPARTICULAR; } set { SetValue(ref _CPARTICULAR, value, nameof(CPARTICULAR)); } }
        private string _CPINCODE; public string CPINCODE { get { return _CPINCODE; } set { SetValue(ref _CPINCODE, value, nameof(CPINCODE)); } }
        private string _CREASONFORPENDING; public string CREASONFORPENDING { get { return _CREASONFORPENDING; } set { SetValue(ref _CREASONFORPENDING, value, nameof(CREASONFORPENDING)); } }
        private string _CRECEIVEDFROM; public string CRECEIVEDFROM { get { return _CRECEIVEDFROM; } set { SetValue(ref _CRECEIVEDFROM, value, nameof(CRECEIVEDFROM)); } }
        /// <summary>
        /// CREMARKS and CREMARKS1 are two independent remark fields, and writing one never changes
        /// the other.
        /// </summary>
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        private string _CREMARKS1; public string CREMARKS1 { get { return _CREMARKS1; } set { SetValue(ref _CREMARKS1, value, nameof(CREMARKS1)); } }
        private string _CRESENDDETAILS; public string CRESENDDETAILS { get { return _CRESENDDETAILS; } set { SetValue(ref _CRESENDDETAILS, value, nameof(CRESENDDETAILS)); } }
        /// <summary>
        /// The return-to-origin reason and DRTODATE are set separately. DRTODATE reads
        /// DateTime.MinValue until assigned, so an entry never returned shows that value rather
        /// than null.
        /// </summary>
        private string _CRTOREASON; public string CRTOREASON { get { return _CRTOREASON; } set { SetValue(ref _CRTOREASON, value, nameof(CRTOREASON)); } }
        private string _CSIGNATURE; public string CSIGNATURE { get { return _CSIGNATURE; } set { SetValue(ref _CSIGNATURE, value, nameof(CSIGNATURE)); } }
        private string _CTHROUGH; public string CTHROUGH { get { return _CTHROUGH; } set { SetValue(ref _CTHROUGH, value, nameof(CTHROUGH)); } }
        private string _CTRADINGCODE; public string CTRADINGCODE { get { return _CTRADINGCODE; } set { SetValue(ref _CTRADINGCODE, value, nameof(CTRADINGCODE)); } }
        private string _CWAYBILLNO; public string CWAYBILLNO { get { return _CWAYBILLNO; } set { SetValue(ref _CWAYBILLNO, value, nameof(CWAYBILLNO)); } }
        /// <summary>
        /// DDATE is non-nullable too, so an entry whose date was never set reads DateTime.MinValue
        /// (0001-01-01).
        /// </summary>
        private DateTime _DDATE; public DateTime DDATE { get { return _DDATE; } set { SetValue(ref _DDATE, value, nameof(DDATE)); } }
        private DateTime _DRTODATE; public DateTime DRTODATE { get { return _DRTODATE; } set { SetValue(ref _DRTODATE, value, nameof(DRTODATE)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// Certificate count and quantity are ints that default to 0. Nothing rejects negative
        /// values, and amounts above int.MaxValue cannot be held.
        /// </summary>
        private int _NNOOFCERTIFICATE; public int NNOOFCERTIFICATE { get { return _NNOOFCERTIFICATE; } set { SetValue(ref _NNOOFCERTIFICATE, value, nameof(NNOOFCERTIFICATE)); } }
        private int _NQUANTITY; public int NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        /// <summary>
        /// ROWID is stored as text like the other string members, and this class does not check its
        /// format.
        /// </summary>
        private string _ROWID; public string ROWID { get { return _ROWID; } set { SetValue(ref _ROWID, value, nameof(ROWID)); } }
    }
}
