/*
 * Fetches client modification letter data. GetClientListForClientModifyLetter lists clients for a
 * firm and date range, and GetDataClientModifyLetter returns the letter DataSet selected by a
 * RptInternalRejectionAndClientModifyLetterParamSC. Each call makes its own TelraVio.RptLetters
 * on the DALBase connection and adds the current user's branch flag, financial year and login
 * name. The two methods judge the out status differently: the list needs exactly OK after
 * trimming, while the data fetch accepts any status that begins with OK.
 */
#region using

using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports;

#endregion

namespace DAL.Reports
{
    public sealed class RptClientModifyLetterDAL : DALBase
    {
        public RptClientModifyLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) {}

        /// <summary>
        /// Takes an int firm number and returns null, not an empty table, when the trimmed status
        /// is anything but OK.
        /// </summary>
        public DataTable GetClientListForClientModifyLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};
            // Counts IsBranchLogin as a branch login only when it equals an uppercase "Y".
            DataTable dtClientModifyLetter =
                objRptLetters.GetClientListForClientModifyLetter(vFirmnumber, vFromDate, vToDate,
                                                                 CurrUserObj.IsBranchLogin == "Y",
                                                                 CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName,
                                                                 out errMessage, false);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtClientModifyLetter;
        }

        public DataSet GetDataClientModifyLetter(RptInternalRejectionAndClientModifyLetterParamSC vRptInternalRejectionAndClientModifyLetterParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};

            // The positional order is firm, date range, client name range and ALPHA, client id
            // range and CODE, UDSClients, NONE and sort order, followed by the user fields. Dates
            // come before the client filters here.
            DataSet dsLetters = objRptLetters.GetDataClientModifyLetterData(vRptInternalRejectionAndClientModifyLetterParamSC.NFIRMNUMBER,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.DFROMDATE,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.DTODATE,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.
                                                                                CFROMCLIENTNAME,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.CTOCLIENTNAME,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.ALPHA,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.
                                                                                CFROMCLIENTID,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.CTOCLIENTID,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.CODE,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.UDSClients,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.NONE,
                                                                            vRptInternalRejectionAndClientModifyLetterParamSC.NSORTORDER,
                                                                            CurrUserObj.IsBranchLogin == "Y",
                                                                            CurrUserObj.CFINANCIALYEAR,
                                                                            CurrUserObj.LoginName, out errMessage, false);
            // This is a prefix match, so "OK" and "OK - 3 rows" both pass. With no try block, a
            // status shorter than two characters lets Substring's ArgumentOutOfRangeException
            // reach the caller instead of a null.
            if (errMessage.Trim().Substring(0, 2) != "OK")
            {
                return null;
            }
            return dsLetters;
        }
    }
}
