/*
 * Loads the client finance report by passing the request parameters, the user's financial year and
 * branch-login flag, and the inherited database to MainReport.GetData. Its DataSet is returned
 * only when the out message starts with OK. Any other message, or an exception, which is handed to
 * DALException.SendException, yields null.
 */
#region
using System;
using System.Data;
using TelraVio;
using Model.Authentication;
using Model.Reports.Main_Reports;

#endregion

namespace DAL.Reports
{
    public sealed class ClientFinanceDAL : DALBase
    {
        public ClientFinanceDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        public DataSet GetData(ClientFinanceParamSC vClientFinanceParamSC)
        {
            var vMessage = "";
            try
            {
                var objCl = new MainReport {OraConnection = currentDatabase};

                DataSet ds=objCl.GetData(vClientFinanceParamSC.NFIRMNUMBER,
                    vClientFinanceParamSC.DFROMDATE,
                    vClientFinanceParamSC.DTODATE,
                    vClientFinanceParamSC.dHoldDate,
                    vClientFinanceParamSC.DMARKETDATE,
                    vClientFinanceParamSC.DSTARTDATE,
                    vClientFinanceParamSC.CBRANCHCODE,
                    vClientFinanceParamSC.CFROMFAMILYCODE,
                    vClientFinanceParamSC.nOption,
                    CurrUserObj.CFINANCIALYEAR,
                    vClientFinanceParamSC.IsNillBalance,
                    CurrUserObj.IsBranchLogin,
                    out vMessage);


                // The message is trimmed and only its first two characters are compared, so " OK"
                // and "OK - done" both count as success.
                if (vMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return ds;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
