/*
 * Wraps three RptLetters queries for client remat setup letters. The first returns a single-client
 * table for a firm and date range. The second returns an RRN table for a firm, date range and
 * optional serial number. The third returns the full letter dataset built from a criteria object.
 * Each method points a fresh RptLetters at the inherited currentDatabase and adds the user's
 * branch flag, financial year and login name. The result is returned only if the trimmed status
 * message is exactly OK.
 */
using Oracle.ManagedDataAccess.Client;
using System.Data;
using BelmeRa.Model;
using System;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;

namespace DAL.Reports.Letters
{
    public sealed class RptClientRematSetupLetterDAL : DALBase
    {
        public RptClientRematSetupLetterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public DataTable GetBoSingleClientRematSetupLetter(long vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            string sMessage = "";
            RptLetters oRptLetters = new RptLetters();
            oRptLetters.OraConnection = currentDatabase;
            DataTable oDataTable = oRptLetters.GetBoSingleClientRematSetupLetter(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sMessage);
            // This test requires the trimmed status to equal "OK" exactly, so any extra text makes
            // the method return null. No try block surrounds the call, so exceptions from
            // RptLetters reach the caller.
            if (sMessage.Trim() != "OK")
            {
                return null;
            }
            return oDataTable;
        }

        public DataTable GetRRNForClientRematSetupLetter(int vFirmnumber, DateTime vFromDate, DateTime vToDate, long? vnsrno)
        {
            string sMessage = "";
            RptLetters oRptLetters = new RptLetters();
            oRptLetters.OraConnection = currentDatabase;
            DataTable oDataTable = oRptLetters.GetRRNForClientRematSetupLetter(vFirmnumber, vFromDate, vToDate, vnsrno, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref sMessage);
            if (sMessage.Trim() != "OK")
            {
                return null;
            }
            return oDataTable;
        }
        public DataSet GetDataForClientRematSetupLetter(RptClientRematSetupAndRejectionParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            string sMessage = "";
            RptLetters oRptLetters = new RptLetters();
            oRptLetters.OraConnection = currentDatabase;
            // The call passes the client, name, RRN and date ranges along with the selection
            // flags. The chosen output type is passed as its ToString text, so RptLetters receives
            // the name of the REPORTOUTPUTTYPE value.
            DataSet oDataSet = oRptLetters.GetDataForClientRematSetupLetterData(vRptClientRematSetupAndRejectionParamSC.NFIRMNUMBER, vRptClientRematSetupAndRejectionParamSC.CODE, vRptClientRematSetupAndRejectionParamSC.CFROMCLIENTID, vRptClientRematSetupAndRejectionParamSC.CTOCLIENTID,
                                            vRptClientRematSetupAndRejectionParamSC.ALPHA, vRptClientRematSetupAndRejectionParamSC.CFROMCLIENTNAME, vRptClientRematSetupAndRejectionParamSC.CTOCLIENTNAME, vRptClientRematSetupAndRejectionParamSC.NONE, vRptClientRematSetupAndRejectionParamSC.UDSClients,
                                            vRptClientRematSetupAndRejectionParamSC.CRRNFROM, vRptClientRematSetupAndRejectionParamSC.CRRNTO, vRptClientRematSetupAndRejectionParamSC.NSORTORDER, vRptClientRematSetupAndRejectionParamSC.DFROMDATE, vRptClientRematSetupAndRejectionParamSC.DTODATE, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, vRptClientRematSetupAndRejectionParamSC.REPORTOUTPUTTYPE.ToString(),
                ref sMessage, false);
            if (sMessage.Trim() != "OK")
            {
                return null;
            }
            return oDataSet;
        }
    }

}
