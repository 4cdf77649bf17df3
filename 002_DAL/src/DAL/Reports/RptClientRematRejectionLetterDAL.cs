/*
 * Returns remat rejection letter data, creating one TelraVio.RptLetters per call on the DALBase
 * connection. The signed-in user's branch flag, financial year and login name are appended to
 * every call, and null is returned whenever the out status is not exactly OK once trimmed.
 * Candidates come either from a BO list by firm and dates or from an RRN list with an optional
 * number. The DataSet comes from a RptClientRematSetupAndRejectionParamSC.
 */
#region using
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
    public sealed class RptClientRematRejectionLetterDAL : DALBase
    {
        public RptClientRematRejectionLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Takes a long firm number, while the RRN variant below takes an int.
        /// </summary>
        public DataTable GetBoSingleClientRematRejectionLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetBoSingleClientRematRejectionLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// vnRNNno is nullable and forwarded as is.
        /// </summary>
        public DataTable GetRRNForClientRematRejectionLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnRNNno)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetRRNForClientRematRejectionLetter(vFirmnumber, vFromDate, vToDate, vnRNNno, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        public DataSet GetDataForClientRematRejectionLetter(RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };

            // The RRN range CRRNFROM and CRRNTO sits where the destat classes pass DRN numbers.
            // CDRFSTRINGLIST and IsRejection follow the dates, and the remat setup query does not
            // send them.
            DataSet dsLetters = objRptLetters.GetDataForClientRematRejectionLetterData(vRptClientRematSetupAndRejectionParamSC.NFIRMNUMBER,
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
                vRptClientRematSetupAndRejectionParamSC.CDRFSTRINGLIST, vRptClientRematSetupAndRejectionParamSC.IsRejection, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage
                , false);

            // Accepts only an exact OK, so any longer status text discards the DataSet.
            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dsLetters;
        }

    }
}
