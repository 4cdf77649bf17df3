/*
 * Runs the client freeze/unfreeze report for a firm, branch and date range through a MainReport
 * bound to the inherited connection. It returns the table when the error text begins with "OK". It
 * returns null on any other message, or after an exception has been passed to
 * DALException.SendException.
 */
using System;
using BelmeRa.Model.Authentication;
using System.Data;
using BelmeRa.Model.Reports;


namespace DAL.Reports
{
    public class FreezeUnFreezeClientsDAL : DALBase
    {
        public FreezeUnFreezeClientsDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {}

        public DataTable GetClientFreezeUnFreezeData(FreezeUnFreezeClientsSC vFreezeUnFreezeClientsSC)
        {
            string vErrorMessage = "";
            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;
                // The branch-login flag becomes a bool here. Only the exact string "Y" gives true,
                // so "y", "N" or null all give false.
                DataTable vdtbl_ClientFreezeUnFreezeData = vMainReport.ClientFreezeUnFreezeData(vFreezeUnFreezeClientsSC.NFIRMNUMBER, vFreezeUnFreezeClientsSC.CBRANCHCODE, vFreezeUnFreezeClientsSC.DFROMDATE, vFreezeUnFreezeClientsSC.DTODATE,(CurrUserObj.IsBranchLogin=="Y"), CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref vErrorMessage, false);
                if (vErrorMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                vMainReport = null;
                return vdtbl_ClientFreezeUnFreezeData;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
