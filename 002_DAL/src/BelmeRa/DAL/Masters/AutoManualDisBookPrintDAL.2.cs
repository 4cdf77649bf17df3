/*
 * Fetches print data for a firm and date range through a Master object bound to this DAL's
 * connection. The table is returned only when the status string passed back by ref starts with
 * "OK".
 */
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using TelraVio;
using System;
using System.Data;

namespace BelmeRa.DAL.Masters
{
    public sealed class AutoManualDisBookPrintDAL : DALBase
    {
        public AutoManualDisBookPrintDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            // CurrUserObj is not declared in this sealed class, so this sets the member it
            // inherits from DALBase.
            this.CurrUserObj = vCurrUserObj;
        }

        public DataTable PrintAutoDISClientDetails(PrintAutoDISClientParamSC mPrintAutoDISClientParamSC)
        {   
            string lvReturn = string.Empty;
            try
            {
                DataTable lDataTable;                            

                Master lMaster = new Master();
                lMaster.OraConnection = currentDatabase;

                // lvReturn is passed by ref, and Master fills it with the status of the call.
                lDataTable = lMaster.PrintAutoDISClientDetails(mPrintAutoDISClientParamSC.NFIRMNUMBER, mPrintAutoDISClientParamSC.DFROMDATE, mPrintAutoDISClientParamSC.DTODATE,mPrintAutoDISClientParamSC.coption, ref lvReturn, false);

                // A status shorter than two characters after trimming makes Substring throw, and a
                // null status throws too. Either exception lands in the catch block, and the
                // method returns null.
                if (lvReturn.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return lDataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                // Callers get null both for a non-OK status and for a handled exception, so they
                // cannot tell the two apart.
                return null;
            }
        }
       
    }
}
