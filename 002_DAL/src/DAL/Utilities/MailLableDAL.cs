/*
 * Builds mailing-label data by calling TelraVio.Utility over the current database. One method
 * handles a single Bo ID over a date range. The other handles client lists filtered by branch,
 * family code range, name range, client ID range and sort order. Both add the user's branch-login
 * flag, financial year and login name from CurrUserObj, and return the result only when the
 * utility's error field begins with "OK".
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Utilities;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace DAL.Utilities
{
    public sealed class MailLableDAL : DALBase
    {
        public MailLableDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        /// <summary>
        /// Bo Single
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="vBoid"></param>
        /// <returns></returns>
        public DataTable GetBoSingle(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {
            string lcErrorField = "";
            try
            {
                
                TelraVio.Utility lTelraVio = new TelraVio.Utility();

                lTelraVio.OraConnection = currentDatabase;
                // IsBranchLogin is a string, and only the exact value "Y" becomes true, so "y" and
                // "N" both pass false.
                DataTable lMyDataTable = lTelraVio.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lcErrorField);

                // Example: an error field of "  OK" trims to "OK" and returns the table, while a
                // field starting with "ER" returns null.
                if (lcErrorField.Trim().Substring(0, 2) != "OK")
                {
                    return null;

                }
                else
                {
                    return lMyDataTable;
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Client Data
        /// </summary>
        /// <param name="vMailingLabelsParamSC"></param>
        /// <returns></returns>
        public DataSet GetClientData(MailingLabelsParamSC vMailingLabelsParamSC)
        {
            string lcErrorField = "";          
            try
            {

                TelraVio.Utility lTelraVio = new TelraVio.Utility();
                lTelraVio.OraConnection = currentDatabase;
                // Every filter value, including ALPHA, CODE, NONE and UDSClients, is passed
                // through unchanged; no filtering happens in this method.
                DataSet lMyDataSet = lTelraVio.GetClientData(

                 vMailingLabelsParamSC.NFIRMNUMBER, vMailingLabelsParamSC.DFROMDATE, vMailingLabelsParamSC.DTODATE,
                 vMailingLabelsParamSC.CBRANCHCODE, vMailingLabelsParamSC.CFROMFAMILYCODE, vMailingLabelsParamSC.CTOFAMILYCODE,
                 vMailingLabelsParamSC.ALPHA, vMailingLabelsParamSC.CFROMCLIENTNAME, vMailingLabelsParamSC.CTOCLIENTNAME,
                 vMailingLabelsParamSC.CODE, vMailingLabelsParamSC.CFROMCLIENTID, vMailingLabelsParamSC.CTOCLIENTID,
                 vMailingLabelsParamSC.NONE, vMailingLabelsParamSC.UDSClients,vMailingLabelsParamSC.NSORTORDER, vMailingLabelsParamSC.ISPERMENENT, CurrUserObj.IsBranchLogin=="Y"?true:false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, out lcErrorField

               );
                // This is the same two-character "OK" check as GetBoSingle, and a failed check
                // returns null rather than an empty DataSet.
                if (lcErrorField.Trim().Substring(0, 2) != "OK")
                {
                    return null;

                }
                else
                {
                    return lMyDataSet;
                }

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                // Null is also returned if SendException hands control back.
                return null;
            }
        }
 
    }
}
