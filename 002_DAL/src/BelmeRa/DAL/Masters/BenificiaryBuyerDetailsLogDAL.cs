/*
 * Reads off-market buyer registration data for a firm and client id through a MainReport bound to
 * this DAL's connection. The current user's branch-login flag, financial year and login name are
 * passed along with them. The table is returned only when the status string filled by ref starts
 * with "OK".
 */
using DAL;
using BelmeRa.Model.Authentication;
using TelraVio;
using System;
using System.Data;

namespace BelmeRa.DAL.Masters
{
    public sealed class BenificiaryBuyerDetailsLogDAL : DALBase
    {
        public BenificiaryBuyerDetailsLogDAL(UserSC vCurrUserobj)
            : base(vCurrUserobj)
        {
        }

        public DataTable GetOffmktBuyersRegData(int tnfirmnumber,string tcClientBoid)
        {            
            string lvReturn = string.Empty;
            try
            {
                // This empty table is replaced by the table the report call returns.
                DataTable lDataTable = new DataTable();

                MainReport lMaster = new MainReport();
                lMaster.OraConnection = currentDatabase;

                lDataTable = lMaster.OffmktBuyersRegData(tnfirmnumber, tcClientBoid, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR,CurrUserObj.LoginName, ref lvReturn, true);

                // A null status, or one shorter than two characters after trimming, throws here;
                // the catch block then returns null, the same as for a non-OK status.
                if (lvReturn.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

    }
}
