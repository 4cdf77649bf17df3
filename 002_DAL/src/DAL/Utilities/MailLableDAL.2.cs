/*
 * Fetches mailing-label data by delegating to TelraVio.Utility, which is bound to the DALBase
 * connection before each call. Both methods pass the user's branch-login flag, financial year and
 * login name along with their filters. They read a status code back through a ref parameter and
 * return null unless that code starts with "OK". Exceptions go to DALException.SendException, and
 * the method then returns null.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;


namespace DAL.Utilities
{
    /// <summary>
    /// Mailing-label data, fetched through TelraVio.Utility on the current connection.
    /// </summary>
    public sealed class MailLableDAL : DALBase
    {
        public MailLableDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }



        public DataTable GetBoSingle(int vFirmnumber, DateTime vFromdate, DateTime vTodate, string vBoid)
        {
            string oStatusCode = "";

            try
            {
                // A new Utility is made for each call and bound to currentDatabase, so it uses the
                // same connection as the rest of this DAL.
                Utility vUtility = new Utility();
                vUtility.OraConnection = currentDatabase;

                // IsBranchLogin is a string flag, and only the exact value "Y" becomes true here.
                DataTable data = vUtility.GetBoSingle(vFirmnumber, vFromdate, vTodate, vBoid, CurrUserObj.IsBranchLogin == "Y", CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref oStatusCode, false);

                // Only the first two characters of the trimmed status are compared, so both "OK"
                // and "OK - done" pass. A status shorter than two characters makes Substring
                // throw, which lands in the catch and yields null.
                if (oStatusCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return data;
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
                return null; ;
            }


        }



        public DataSet GetClientData(MailingLabelsParamSC vMailingLabelsParamSC)
        {

            string oStatusCode = "";

            try
            {
                TelraVio.Utility vUtility = new TelraVio.Utility();
                vUtility.OraConnection = currentDatabase;

                // All filter values come straight from the parameter object, in the order
                // Utility.GetClientData takes them. They are not checked here.
                DataSet ds = vUtility.GetClientData(vMailingLabelsParamSC.NFIRMNUMBER, vMailingLabelsParamSC.DFROMDATE,
                                                                vMailingLabelsParamSC.DTODATE, vMailingLabelsParamSC.CBRANCHCODE,
                                                                vMailingLabelsParamSC.CFROMFAMILYCODE, vMailingLabelsParamSC.CTOFAMILYCODE,
                                                                vMailingLabelsParamSC.ALPHA, vMailingLabelsParamSC.CFROMCLIENTNAME, vMailingLabelsParamSC.CTOCLIENTNAME, vMailingLabelsParamSC.CODE,
                                                                vMailingLabelsParamSC.CFROMCLIENTID, vMailingLabelsParamSC.CTOCLIENTID, vMailingLabelsParamSC.NONE, vMailingLabelsParamSC.UDSClients,
                                                                vMailingLabelsParamSC.NSORTORDER, vMailingLabelsParamSC.ISPERMENENT, CurrUserObj.IsBranchLogin == "Y",
                                                                CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref oStatusCode, true);

                if (oStatusCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return ds;
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
                return null; ;
            }


        }

    }
}
