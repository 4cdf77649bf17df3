/*
 * Fetches the data behind client demat setup letters through TelraVio.RptLetters, creating a
 * fresh RptLetters object for each call on the connection held in currentDatabase. Two methods
 * return DataTables of candidates for a firm and date range, one by BO and one also by an optional
 * DRN number. GetDataForClientDematSetupLetter returns the letter DataSet built from a parameter
 * object. Every call adds the signed-in user's branch-login flag, financial year and login name,
 * and any out status other than OK turns the result into null.
 */
#region

using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports;

#endregion

namespace DAL.Reports
{
    /// <summary>
    /// Holds no fields of its own; the user and the connection both come from DALBase.
    /// </summary>
    public sealed class RptClientDematSetupLetterDAL : DALBase
    {
        /// <summary>
        /// The user object is handed to DALBase, and CurrUserObj, which every method below reads,
        /// supplies the branch flag, financial year and login name sent with each query.
        /// </summary>
        public RptClientDematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) {}

        public DataTable GetBoSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};
            // IsBranchLogin must equal an uppercase "Y" exactly, so "y", "N" or null all send
            // false.
            DataTable dtLetters = objRptLetters.GetBoSingleClientDematSetupLetter(vFirmnumber, vFromdate,
                                                                                  vTodate, CurrUserObj.IsBranchLogin == "Y",
                                                                                  CurrUserObj.CFINANCIALYEAR,
                                                                                  CurrUserObj.LoginName,
                                                                                  out errMessage);

            // Trim strips padding, so " OK " counts as success. Any other text, including an empty
            // status, returns null, and the status text itself is not passed on.
            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// Uses the same firm and date filter as the BO list, plus a DRN number that is forwarded
        /// unchanged even when it is null.
        /// </summary>
        public DataTable GetDrnSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};
            DataTable dtLetters = objRptLetters.GetDrnSingleClientDematSetupLetter(vFirmnumber, vFromdate,
                                                                                   vTodate, vNDRNNO,
                                                                                   CurrUserObj.IsBranchLogin == "Y",
                                                                                   CurrUserObj.CFINANCIALYEAR,
                                                                                   CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        public DataSet GetDataForClientDematSetupLetter(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters {OraConnection = currentDatabase};

            // Arguments are positional and must follow the callee's order. Here ALPHA and the
            // client name range come before CODE and the client id range, then NONE, UDSClients,
            // the dates, the DRN range and sort order. This order differs from the destat and
            // remat letter classes.
            DataSet dsLetters = objRptLetters.GetDataForClientDematSetupLetterData(vRptClientDematLetterParamSC.
                                                                                       NFIRMNUMBER,
                                                                                   vRptClientDematLetterParamSC.ALPHA,
                                                                                   vRptClientDematLetterParamSC.
                                                                                       CFROMCLIENTNAME,
                                                                                   vRptClientDematLetterParamSC.
                                                                                       CTOCLIENTNAME,
                                                                                   vRptClientDematLetterParamSC.CODE,
                                                                                   vRptClientDematLetterParamSC.
                                                                                       CFROMCLIENTID,
                                                                                   vRptClientDematLetterParamSC.
                                                                                       CTOCLIENTID,
                                                                                   vRptClientDematLetterParamSC.NONE,
                                                                                   vRptClientDematLetterParamSC.UDSClients,
                                                                                   vRptClientDematLetterParamSC.DFROMDATE,
                                                                                   vRptClientDematLetterParamSC.DTODATE,
                vRptClientDematLetterParamSC.cDrnNoFrom, vRptClientDematLetterParamSC.cDrnNoTo, vRptClientDematLetterParamSC.NSORTORDER,
                          CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR,
                                                                                   CurrUserObj.LoginName, out errMessage
                                                                                   , false);
            // Uses the same exact OK match as the list methods, so a null DataSet is the only
            // failure signal the caller gets.
            if (errMessage.Trim() != "OK")
            {
                return null;
            }

            return dsLetters;
        }
    }
}
