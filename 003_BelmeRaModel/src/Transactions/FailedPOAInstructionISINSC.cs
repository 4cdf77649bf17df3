/*
 * One row of a POA instruction CSV import that failed: client, ISIN, quantity, counterparty, UCC/CM details and the record status.
 */
using System;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Many members share names with InstructionISINSC (CCMID, CCMIDBOID, CCMIDNAME, CNSDLDPID,
    /// CNSDLCLIENTID, CUCC, CSEGMENTCODE, CTMID, CIdentifier, CCUSPAFLAG, CCUSPABOID,
    /// NCLOSINGVALUE). The UCC exchange, however, is the int NUCCEXCHANGEID here and the string
    /// CUCCEXCHANGEID there. Moving a failed row into an instruction line therefore needs a
    /// conversion, such as 1 to "1".
    /// </summary>
    public class FailedPOAInstructionISINSC : ModelBase<FailedPOAInstructionISINSC>
    {
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        /// <summary>
        /// The quantity and closing value are independent doubles. NCLOSINGVALUE is not derived
        /// from NQUANTITY in this class, so changing one leaves the other as it was.
        /// </summary>
        private double _NQUANTITY; public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, nameof(NQUANTITY)); } }
        private string _CCMIDBOID; public string CCMIDBOID { get { return _CCMIDBOID; } set { SetValue(ref _CCMIDBOID, value, nameof(CCMIDBOID)); } }
        private string _CCMIDNAME; public string CCMIDNAME { get { return _CCMIDNAME; } set { SetValue(ref _CCMIDNAME, value, nameof(CCMIDNAME)); } }
        private string _CNSDLDPID; public string CNSDLDPID { get { return _CNSDLDPID; } set { SetValue(ref _CNSDLDPID, value, nameof(CNSDLDPID)); } }
        private string _CNSDLCLIENTID; public string CNSDLCLIENTID { get { return _CNSDLCLIENTID; } set { SetValue(ref _CNSDLCLIENTID, value, nameof(CNSDLCLIENTID)); } }
        /// <summary>
        /// The exchange id defaults to 0 when never assigned, so an absent exchange reads as 0
        /// rather than null.
        /// </summary>
        private int _NUCCEXCHANGEID; public int NUCCEXCHANGEID { get { return _NUCCEXCHANGEID; } set { SetValue(ref _NUCCEXCHANGEID, value, nameof(NUCCEXCHANGEID)); } }
        private string _CUCC; public string CUCC { get { return _CUCC; } set { SetValue(ref _CUCC, value, nameof(CUCC)); } }
        private string _CSEGMENTCODE; public string CSEGMENTCODE { get { return _CSEGMENTCODE; } set { SetValue(ref _CSEGMENTCODE, value, nameof(CSEGMENTCODE)); } }
        private string _CTMID; public string CTMID { get { return _CTMID; } set { SetValue(ref _CTMID, value, nameof(CTMID)); } }
        private string _CIdentifier; public string CIdentifier { get { return _CIdentifier; } set { SetValue(ref _CIdentifier, value, nameof(CIdentifier)); } }
        private string _CCUSPAFLAG; public string CCUSPAFLAG { get { return _CCUSPAFLAG; } set { SetValue(ref _CCUSPAFLAG, value, nameof(CCUSPAFLAG)); } }
        /// <summary>
        /// CCUSPAFLAG and CCUSPABOID are set independently, and nothing here clears the BO id when
        /// the flag changes.
        /// </summary>
        private string _CCUSPABOID; public string CCUSPABOID { get { return _CCUSPABOID; } set { SetValue(ref _CCUSPABOID, value, nameof(CCUSPABOID)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        private double _NCLOSINGVALUE; public double NCLOSINGVALUE { get { return _NCLOSINGVALUE; } set { SetValue(ref _NCLOSINGVALUE, value, nameof(NCLOSINGVALUE)); } }
        /// <summary>
        /// CRECORDSTATUS and CSTATUS are two separate status strings. Setting one leaves the other
        /// untouched, so each must be set where it is needed.
        /// </summary>
        private string _CRECORDSTATUS; public string CRECORDSTATUS { get { return _CRECORDSTATUS; } set { SetValue(ref _CRECORDSTATUS, value, nameof(CRECORDSTATUS)); } }
        private string _CSTATUS; public string CSTATUS { get { return _CSTATUS; } set { SetValue(ref _CSTATUS, value, nameof(CSTATUS)); } }
    }
}
