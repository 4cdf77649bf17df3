/*
 * Retrieves destatementisation rejection letter data, creating a new TelraVio.RptLetters per
 * call on the DALBase connection. The two DataTable methods list candidates by firm and date
 * range, and the second is narrowed by an optional serial number. GetDataClientDestatRejection
 * builds the letter DataSet from a parameter object. Each call adds the signed-in user's branch
 * flag, financial year and login name, and returns null unless the out status trims to exactly OK.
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
    public sealed class RptClientDestatRejectionLetterDAL : DALBase
    {
        public RptClientDestatRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Takes the firm number as a long, while the serial-number variant below takes an int, so
        /// a caller holding a long must convert it for that one.
        /// </summary>
        public DataTable GetBoSingleClientDestatRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetBoSingleClientDestatRejection(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// vnsrno is passed to RptLetters as given, null included.
        /// </summary>
        public DataTable GetSingleDrnClientDestatRejection(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetSingleDrnClientDestatRejection(vFirmnumber, vFromDate, vToDate, vnsrno, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        public DataSet GetDataClientDestatRejection(RptClientDestatLettersParamSC vRptClientDestatLettersParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };

            // Unlike the destat setup query, this call also forwards CDRFSTRINGLIST and
            // IsRejection after the date range. The positional order is client code and id range,
            // then names, NONE, UDSClients, the DRN range, sort order and the dates.
            DataSet dsLetters = objRptLetters.GetDataClientDestatRejectionData(vRptClientDestatLettersParamSC.NFIRMNUMBER,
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
                vRptClientDestatLettersParamSC.CDRFSTRINGLIST, vRptClientDestatLettersParamSC.IsRejection, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage
                , false);

            // A status of "OK " passes after trimming, but "OK: done" does not and gives null.
            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dsLetters;
        }

    }
}
