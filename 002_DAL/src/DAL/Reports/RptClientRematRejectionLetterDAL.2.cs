/*
 * Fetches the data behind client remat rejection letters by giving each request to an RptLetters
 * object bound to the inherited currentDatabase. All three methods follow one pattern. Each builds
 * a fresh RptLetters, sets its OraConnection and passes the filters along with the current user's
 * branch-login flag, financial year and login name. A status string comes back through a ref
 * parameter, and any status other than "OK" after trimming turns the result into null. No method
 * here catches exceptions, so anything thrown by RptLetters reaches the caller. The methods keep
 * no state between calls and can run in any order.
 */
#region USING DIRECTIVES

using System;
using System.Data;

using Microsoft.Practices.EnterpriseLibrary.Data;
using Oracle.ManagedDataAccess.Client;
using DAL;

using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using TelraVio;

#endregion

namespace DAL.Reports
{
    /// <summary>
    /// Declares no fields of its own; currentDatabase and CurrUserObj come from DALBase.
    /// </summary>
    public sealed class RptClientRematRejectionLetterDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase, and each method below reads CurrUserObj for its branch
        /// flag, financial year and login name on every call.
        /// </summary>
        public RptClientRematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        ///  To fetch client remat rejection letters
        /// </summary>
        /// <param name="vFirmnumber">Firm Number</param>
        /// <param name="vFromdate">From Date</param>
        /// <param name="vTodate">To Date</param>
        /// <returns>DataTable</returns>
        public DataTable GetBoSingleClientRematRejectionLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            // Declare local variables.
            string lsCError = "";

            // Create a new transaction object
            RptLetters tran = new RptLetters();

            // Set Database for this Tranaction
            tran.OraConnection = currentDatabase;

            //call the business tier method
            DataTable lCTable = tran.GetBoSingleClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate,
                (CurrUserObj.IsBranchLogin == "Y"), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lsCError);

            // Exact match after trimming: "OK " passes, but a status such as "OK - 5 rows" fails
            // and gives null. The status text is dropped, so callers cannot tell an empty fetch
            // from a failed one.
            if (lsCError.Trim() != "OK") return null;
            else return lCTable;
        }

        /// <summary>
        /// Follows the same flow as the single-letter fetch, narrowed by a nullable RRN number that
        /// is passed on unchanged. The firm number is int here, where the fetch above takes long.
        /// </summary>
        public DataTable GetRRNForClientRematRejectionLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnRNNno)
        {
            // Declare local variables.
            string lsCError = "";

            // Create a new transaction object
            RptLetters tran = new RptLetters();

            // Set Database for this Tranaction
            tran.OraConnection = currentDatabase;

            //call the business tier method
            DataTable lCTable = tran.GetRRNForClientRematRejectionLetter(vFirmnumber,
                                                vFromDate, vToDate, vnRNNno, (CurrUserObj.IsBranchLogin == "Y"),
                                                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref lsCError);

            // Only a trimmed status of exactly "OK" returns the table.
            if (lsCError.Trim() != "OK") return null;
            else return lCTable;
        }

        /// <summary>
        /// Unpacks the parameter object field by field, so the argument order must match
        /// GetDataForClientRematRejectionLetterData. The report output type is passed in its string
        /// form, and the trailing false is fixed here rather than taken from the parameter.
        /// </summary>
        public DataSet GetDataForClientRematRejectionLetter(RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            // Declare local variables.
            string lsCError = "";

            // Create a new transaction object
            RptLetters tran = new RptLetters();

            // Set Database for this Tranaction
            tran.OraConnection = currentDatabase;

            //call the business tier method
            DataSet lDSet = tran.GetDataForClientRematRejectionLetterData(
                      vRptClientRematSetupAndRejectionParamSC.NFIRMNUMBER,
                      vRptClientRematSetupAndRejectionParamSC.CODE,
                      vRptClientRematSetupAndRejectionParamSC.CFROMCLIENTID,
                      vRptClientRematSetupAndRejectionParamSC.CTOCLIENTID,
                      vRptClientRematSetupAndRejectionParamSC.ALPHA,
                      vRptClientRematSetupAndRejectionParamSC.CFROMCLIENTNAME,
                      vRptClientRematSetupAndRejectionParamSC.CTOCLIENTNAME,
                      vRptClientRematSetupAndRejectionParamSC.NONE,
                      vRptClientRematSetupAndRejectionParamSC.UDSClients,
                      vRptClientRematSetupAndRejectionParamSC.CRRNFROM,
                      vRptClientRematSetupAndRejectionParamSC.CRRNTO,
                      vRptClientRematSetupAndRejectionParamSC.NSORTORDER,
                      vRptClientRematSetupAndRejectionParamSC.DFROMDATE,
                      vRptClientRematSetupAndRejectionParamSC.DTODATE,
                      vRptClientRematSetupAndRejectionParamSC.CDRFSTRINGLIST,
                      vRptClientRematSetupAndRejectionParamSC.IsRejection,
                (CurrUserObj.IsBranchLogin == "Y"),
                CurrUserObj.CFINANCIALYEAR,
                CurrUserObj.LoginName,
                        vRptClientRematSetupAndRejectionParamSC.REPORTOUTPUTTYPE.ToString(),
                ref lsCError, false);

            // Returns the whole DataSet only on a trimmed "OK"; any other status discards it.
            if (lsCError.Trim() != "OK")
                return null;

            else
                return lDSet;
        }
    }
}
