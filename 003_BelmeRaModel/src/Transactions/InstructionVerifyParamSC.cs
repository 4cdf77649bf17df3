/*
 * The instruction verification request: firm, instruction type, issue date, slip range, exchange,
 * settlement, CM ID, branch/family selection and the verify options.
 */
using System;
using BelmeRa.Model.Masters;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Each property passes its backing field by reference and its nameof name to the inherited
    /// SetValue. InstructionType is typed by Instructions from the masters namespace, which is why
    /// that using directive is present.
    /// </summary>
    public class InstructionVerifyParamSC : ModelBase<InstructionVerifyParamSC>
    {
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CBULKVERIFY; public string CBULKVERIFY { get { return _CBULKVERIFY; } set { SetValue(ref _CBULKVERIFY, value, nameof(CBULKVERIFY)); } }
        private string _CCMID; public string CCMID { get { return _CCMID; } set { SetValue(ref _CCMID, value, nameof(CCMID)); } }
        /// <summary>
        /// CEXCHANGEID is an int, unlike the string fields on either side of it, and reads 0 until
        /// set.
        /// </summary>
        private int _CEXCHANGEID; public int CEXCHANGEID { get { return _CEXCHANGEID; } set { SetValue(ref _CEXCHANGEID, value, nameof(CEXCHANGEID)); } }
        private string _CFAMILYCODE; public string CFAMILYCODE { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value, nameof(CFAMILYCODE)); } }
        /// <summary>
        /// COPTION, CRESTRICT and CBULKVERIFY are strings with no set of allowed values in this
        /// class.
        /// </summary>
        private string _COPTION; public string COPTION { get { return _COPTION; } set { SetValue(ref _COPTION, value, nameof(COPTION)); } }
        private string _CRESTRICT; public string CRESTRICT { get { return _CRESTRICT; } set { SetValue(ref _CRESTRICT, value, nameof(CRESTRICT)); } }
        /// <summary>
        /// CSELECTBRANCH, CSELECTBRANCHFAMILY, CSELECTEXCHANGECRITERIS, CSELECTFAMILY and
        /// CSELECTSLIPCRITERIA are separate strings, and the class lays down no rule about which
        /// combinations may be set together.
        /// </summary>
        private string _CSELECTBRANCH; public string CSELECTBRANCH { get { return _CSELECTBRANCH; } set { SetValue(ref _CSELECTBRANCH, value, nameof(CSELECTBRANCH)); } }
        private string _CSELECTBRANCHFAMILY; public string CSELECTBRANCHFAMILY { get { return _CSELECTBRANCHFAMILY; } set { SetValue(ref _CSELECTBRANCHFAMILY, value, nameof(CSELECTBRANCHFAMILY)); } }
        private string _CSELECTEXCHANGECRITERIS; public string CSELECTEXCHANGECRITERIS { get { return _CSELECTEXCHANGECRITERIS; } set { SetValue(ref _CSELECTEXCHANGECRITERIS, value, nameof(CSELECTEXCHANGECRITERIS)); } }
        private string _CSELECTFAMILY; public string CSELECTFAMILY { get { return _CSELECTFAMILY; } set { SetValue(ref _CSELECTFAMILY, value, nameof(CSELECTFAMILY)); } }
        private string _CSELECTSLIPCRITERIA; public string CSELECTSLIPCRITERIA { get { return _CSELECTSLIPCRITERIA; } set { SetValue(ref _CSELECTSLIPCRITERIA, value, nameof(CSELECTSLIPCRITERIA)); } }
        private string _CSETTLEMENTTYPE; public string CSETTLEMENTTYPE { get { return _CSETTLEMENTTYPE; } set { SetValue(ref _CSETTLEMENTTYPE, value, nameof(CSETTLEMENTTYPE)); } }
        /// <summary>
        /// This is a plain DateTime, so an issue date left unset reads DateTime.MinValue,
        /// 0001-01-01, rather than null.
        /// </summary>
        private DateTime _DDATEOFISSUE; public DateTime DDATEOFISSUE { get { return _DDATEOFISSUE; } set { SetValue(ref _DDATEOFISSUE, value, nameof(DDATEOFISSUE)); } }
        private Instructions _InstructionType; public Instructions InstructionType { get { return _InstructionType; } set { SetValue(ref _InstructionType, value, nameof(InstructionType)); } }
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        /// <summary>
        /// NSLIPFROM and NSLIPTO are stored exactly as given and both read 0 until set. Nothing
        /// here orders them, so a range such as 500 to 100 is kept as is.
        /// </summary>
        private long _NSLIPFROM; public long NSLIPFROM { get { return _NSLIPFROM; } set { SetValue(ref _NSLIPFROM, value, nameof(NSLIPFROM)); } }
        private long _NSLIPTO; public long NSLIPTO { get { return _NSLIPTO; } set { SetValue(ref _NSLIPTO, value, nameof(NSLIPTO)); } }
    }
}
