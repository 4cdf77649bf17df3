/*
 * Supplies the data for client dematerialization rejection letters. Two lookups return candidate
 * rows for a firm and date range, one of them optionally narrowed by a DRN number. A third method
 * returns the full letter data set, driven by a parameter object. Each method creates a fresh
 * RptLetters on the inherited currentDatabase and adds the user's branch flag as a bool, the
 * financial year and the login name. It then reads the status string that RptLetters returns by
 * reference, and returns null when that status is not OK. There is no exception handling here, so
 * errors raised by RptLetters reach the caller.
 */
using System;
using System.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Each method builds its own RptLetters, so calls share no state apart from the connection and
    /// user held by DALBase.
    /// </summary>
    public sealed class RptClientDematRejectionLetterDAL : DALBase
    {
        /// <summary>
        /// Constructor for RptClientDematRejectionLetterDAL
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptClientDematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Get Bo Single For Client Dematerialization Rejection Letter
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <returns>DataTable</returns>
        public DataTable GetBoSingleForDematClientRejection(int vFirmnumber,
                                                           DateTime vFromdate,
                                                           DateTime vTodate)
        {
            // RptLetters fills this in through the ref argument, and the result is kept only when
            // it reads OK.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // IsBranchLogin is a string flag, and only the exact value "Y" becomes true. For
            // example, "y" and "N" both pass false as the branch-login argument.
            DataTable dataTable = objRptLetters.GetBoSingleForDematClientRejection(vFirmnumber,
                                                                              vFromdate,
                                                                              vTodate,
                                                                              this.CurrUserObj.IsBranchLogin == "Y",
                                                                              this.CurrUserObj.CFINANCIALYEAR,
                                                                              this.CurrUserObj.LoginName,
                                                                              ref returnMsg);
            // The trimmed status must equal "OK" exactly. " OK " passes, while "OK - 4 rows" does
            // not and the table is dropped in favour of null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }

        /// <summary>
        /// Get DRN Details For Client Dematerialization Rejection Letter
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="vNDRNNO"></param>
        /// <returns>DataTable</returns>
        public DataTable GetDRNDetailsForDematClientRejection(        int vFirmNumber,
                                                                      DateTime vFromdate, 
                                                                      DateTime vTodate, 
                                                                      long? vNDRNNO = null)
        {
            // vNDRNNO defaults to null when the caller leaves it out. It is forwarded unchanged,
            // and RptLetters decides how a null number affects the selection.
            string returnMsg = "";

            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;

            // The DRN number sits between the date range and the user-derived arguments. Because
            // several neighbouring parameters share a type, keeping this order is what keeps each
            // value in its intended slot.
            DataTable dataTable = objRptLetters.GetDRNDetailsForDematClientRejection(     vFirmNumber,
                                                                                          vFromdate,
                                                                                          vTodate,
                                                                                          vNDRNNO,
                                                                                          this.CurrUserObj.IsBranchLogin == "Y",
                                                                                          this.CurrUserObj.CFINANCIALYEAR,
                                                                                          this.CurrUserObj.LoginName,
                                                                                          ref returnMsg);
            // Same exact-match rule as the single-BO lookup: anything other than a trimmed "OK"
            // yields null.
            if (returnMsg.Trim() != "OK")
            {
                return null;
            }
            return dataTable;
        }
        /// <summary>
        /// Returns the Data for Client Dematerialization Rejection Letter
        /// </summary>
        /// <param name="vRptClientDematLetterParamSC"></param>
        /// <returns>DataSet</returns>
        public DataSet GetDematClientRejection(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            // Gathers the full letter data. It sends the name, code and client-ID ranges, the UDS
            // list, the date range, the DRN number range, the sort order, the DRF string list and
            // both rejection flags, plus the output type in its string form.
            string returnMsg = "";
            RptLetters objRptLetters = new RptLetters();
            objRptLetters.OraConnection = this.currentDatabase;
            
            // The arguments follow the parameter order of RptLetters.GetDematClientRejectionData,
            // not the layout of the parameter object. Swapping two same-typed ranges here would
            // shift values without any compile error. The trailing true is passed as a fixed
            // argument after the status reference.
            DataSet DsReturn = objRptLetters.GetDematClientRejectionData(											vRptClientDematLetterParamSC.NFIRMNUMBER,													vRptClientDematLetterParamSC.ALPHA,
                                                                        vRptClientDematLetterParamSC.CFROMCLIENTNAME,
                                                                        vRptClientDematLetterParamSC.CTOCLIENTNAME,
                                                                        vRptClientDematLetterParamSC.CODE,
                                                                        vRptClientDematLetterParamSC.CFROMCLIENTID,
                                                                        vRptClientDematLetterParamSC.CTOCLIENTID,
                                                                        vRptClientDematLetterParamSC.NONE,
                                                                        vRptClientDematLetterParamSC.UDSClients,
                                                                        vRptClientDematLetterParamSC.DFROMDATE,
                                                                        vRptClientDematLetterParamSC.DTODATE,
                                                                        vRptClientDematLetterParamSC.cDrnNoFrom,
                                                                        vRptClientDematLetterParamSC.cDrnNoTo,
                                                                        vRptClientDematLetterParamSC.NSORTORDER,
                                                                        vRptClientDematLetterParamSC.CDRFSTRINGLIST,
                                                                        vRptClientDematLetterParamSC.IsRejection,
                                                                        vRptClientDematLetterParamSC.IsRejectByCDSL,
                                                                        this.CurrUserObj.IsBranchLogin == "Y",
                                                                        this.CurrUserObj.CFINANCIALYEAR,
                                                                        this.CurrUserObj.LoginName,
                                                                        vRptClientDematLetterParamSC.REPORTOUTPUTTYPE.ToString(),
                                                                        ref returnMsg,
                                                                        true);
            // Only the first two characters of the trimmed status are checked, so "OK" followed by
            // extra text still returns the data set. This is looser than the exact match used by
            // the two table lookups in this class.
            if (returnMsg.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            return DsReturn;
        }
    }
}
