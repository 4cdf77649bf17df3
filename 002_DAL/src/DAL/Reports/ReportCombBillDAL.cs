/*
 * Fetches the combined client bill report by calling the external TelraVio MainReport class
 * over this object's Oracle connection. The single method forwards every filter, sort and date
 * field of GlobalBillSC. It adds the logged-in user's branch flag, financial year and login name.
 * It accepts the result only when the returned message starts with OK.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using DAL.Exceptions;
using Model.Reports;
using Model.Authentication;
using Oracle.ManagedDataAccess.Client;
using TelraVio;
namespace DAL.Reports
{
    public sealed class ReportCombBillDAL : DALBase
    {
        public ReportCombBillDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        public System.Data.DataSet GetCombBillReport(GlobalBillSC vRCombBillSC)
        {
            
            DataSet vDataSet = null;
            string vReturnMessage = "";
            DbCommand vDbCommand = null;
            try
            {
                vDataSet = new DataSet();
                TelraVio.MainReport vLdCDSLDLL = new TelraVio.MainReport();
                vLdCDSLDLL.OraConnection = this.currentDatabase;

                // The arguments are positional, so their order must match the parameter order of
                // MainReport.GetCombBillReport. The output type goes in as the name of its enum
                // value.
                DataSet vResultDataSet = vLdCDSLDLL.GetCombBillReport(vRCombBillSC.NFIRMNUMBER,vRCombBillSC.cSortOrder
                    , vRCombBillSC.CBRANCHCODE, vRCombBillSC.CGROUPCODE, vRCombBillSC.CFROMFAMILYCODE, vRCombBillSC.CTOFAMILYCODE
                    , vRCombBillSC.CFROMCLIENTNAME
                    , vRCombBillSC.CTOCLIENTNAME, vRCombBillSC.ALPHA, vRCombBillSC.CFROMCLIENTID
                    , vRCombBillSC.CTOCLIENTID, vRCombBillSC.CODE, vRCombBillSC.UDSClients, vRCombBillSC.NONE
                    , CurrUserObj.IsBranchLogin
                    , CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName
                    , vRCombBillSC.REPORTOUTPUTTYPE.ToString(), " ", vRCombBillSC.DLDSTARTDATE, vRCombBillSC.DLDENDDATE,
                    vRCombBillSC.DFROMDATE, vRCombBillSC.DTODATE, vRCombBillSC.dFromHoldingdate, vRCombBillSC.dToHoldingdate
                    , vRCombBillSC.DENDDATE, vRCombBillSC.IsGst, out vReturnMessage, true);
                // A trimmed message shorter than two characters makes Substring throw, which leads
                // to the catch. Any message not starting with OK gives null.
                if (vReturnMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                else
                {
                    return vResultDataSet;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
            
        }

        public DateTime startTime { get; set; }


    }
}
