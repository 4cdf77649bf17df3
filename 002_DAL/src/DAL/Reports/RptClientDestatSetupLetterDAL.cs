/*
 * Follows the destat rejection class, but for setup letters. Each call creates its own RptLetters
 * on the DALBase connection. Two candidate-list queries filter by firm and dates, and a DataSet
 * fetch is driven by a parameter object. All calls are scoped by the current user's branch flag,
 * financial year and login name, and all return null unless the out status is exactly OK after
 * trimming.
 */
#region
using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports;
using Model.Reports.Letters;
using TelraVio;

#endregion

namespace DAL.Reports
{
    public sealed class RptClientDestatSetupLetterDAL : DALBase
    {
        public RptClientDestatSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Takes a long firm number, whereas GetSingleDrnClientDestatSetup takes an int.
        /// </summary>
        public DataTable GetBoSingleClientDestatSetup(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetBoSingleClientDestatSetup(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// An optional serial number narrows the list, and it reaches RptLetters unchanged even
        /// when null.
        /// </summary>
        public DataTable GetSingleDrnClientDestatSetup(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetSingleDrnClientDestatSetup(vFirmnumber, vFromDate, vToDate, vnsrno, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        public DataSet GetDataClientDestatSetup(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };

            // Keeps the same positional order as the rejection query up to DTODATE but sends no
            // CDRFSTRINGLIST or IsRejection, so the user fields follow the dates directly.
            DataSet dsLetters = objRptLetters.GetDataClientDestatSetupData(vRptClientDestatLettersParamSC.NFIRMNUMBER,
                vRptClientDestatLettersParamSC.CODE,
                vRptClientDestatLettersParamSC.CFROMCLIENTID,
                vRptClientDestatLettersParamSC.CTOCLIENTID,
                vRptClientDestatLettersParamSC.ALPHA,
                vRptClientDestatLettersParamSC.CFROMCLIENTNAME,
                vRptClientDestatLettersParamSC.CTOCLIENTNAME,
                vRptClientDestatLettersParamSC.NONE,
                vRptClientDestatLettersParamSC.UDSClients,
                vRptClientDestatLettersParamSC.cDrnNoFrom,
                 vRptClientDestatLettersParamSC.cDrnNoTo,
                                vRptClientDestatLettersParamSC.NSORTORDER,
                vRptClientDestatLettersParamSC.DFROMDATE,
                vRptClientDestatLettersParamSC.DTODATE,
                                CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage
                , false);

            // Any status other than a trimmed OK, an empty one included, discards the DataSet and
            // returns null.
            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dsLetters;
        }

    }
}
