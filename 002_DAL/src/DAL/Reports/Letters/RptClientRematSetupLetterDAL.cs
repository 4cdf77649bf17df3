/*
 * Supplies remat setup letter data in the same shape as the remat rejection class. Each call
 * creates a fresh RptLetters bound to currentDatabase. Two candidate-list queries filter by firm
 * and dates, and a DataSet query is driven by a parameter object. Each call is scoped by the
 * current user's branch flag, financial year and login name and returns null unless the trimmed
 * status is exactly OK. This class sits in DAL.Reports.Letters rather than DAL.Reports.
 */
#region
using System;
using System.Data;
using Model.Authentication;
using Model.Exceptions;
using Model.Reports.Letters;
#endregion

namespace DAL.Reports.Letters
{
    /// <summary>
    /// Holds no fields of its own; the connection and the user come from DALBase.
    /// </summary>
    public sealed class RptClientRematSetupLetterDAL : DALBase
    {
        public RptClientRematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Takes a long firm number, while the RRN query below takes an int.
        /// </summary>
        public DataTable GetBoSingleClientRematSetupLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetBoSingleClientRematSetupLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// vnsrno goes to RptLetters unchanged, null included, and an empty result is signalled by
        /// null only when the status is not OK.
        /// </summary>
        public DataTable GetRRNForClientRematSetupLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };
            DataTable dtLetters = objRptLetters.GetRRNForClientRematSetupLetter(vFirmnumber, vFromDate, vToDate, vnsrno, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dtLetters;
        }

        /// <summary>
        /// The parameter type is fully qualified because only Model.Reports.Letters is imported
        /// here, not Model.Reports.
        /// </summary>
        public DataSet GetDataForClientRematSetupLetter(Model.Reports.RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            string errMessage = "";
            TelraVio.RptLetters objRptLetters = new TelraVio.RptLetters { OraConnection = currentDatabase };

            // Uses the same argument order as the rejection query through DTODATE, without
            // CDRFSTRINGLIST and IsRejection.
            DataSet dsLetters = objRptLetters.GetDataForClientRematSetupLetterData(vRptClientRematSetupAndRejectionParamSC.NFIRMNUMBER,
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
                                CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out errMessage
                , false);

            if (errMessage.Trim() != "OK")
            {
                return null;
            }
            return dsLetters;
        }

    }
}
