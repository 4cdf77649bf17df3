/*
 * Fetches the client finance report as a DataSet from TelraVio.MainReport over the connection held
 * in currentDatabase. The filter values come from a ClientFinanceParamSC, and the financial year
 * and branch-login flag come from the current user. A status string returned by reference decides
 * whether the data set or null is returned, and exceptions are forwarded to
 * DALException.SendException.
 */
using System;
using BelmeRa.Model.Reports.Main_Reports;
using System.Data;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class ClientFinanceDAL : DALBase
    {
        #region constructors

        public ClientFinanceDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns a DataSet rather than a single table, so a caller may receive several tables
        /// from one call.
        /// </summary>
        public DataSet GetData(ClientFinanceParamSC vClientFinanceParamSC)
        {
            string vError = "";

            try
            {
                TelraVio.MainReport vMainReport = new TelraVio.MainReport();
                vMainReport.OraConnection = currentDatabase;

                // IsBranchLogin is passed as its raw string here, not turned into a bool as in the
                // voucher DAL, so MainReport gets whatever text the user object holds.
                DataSet vDt = vMainReport.GetData(vClientFinanceParamSC.NFIRMNUMBER,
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
                                                   ref vError,
                                                   true);

                // Only a trimmed status beginning "OK" returns the data. Any other status gives
                // null, and a status shorter than two characters throws into the catch, which also
                // gives null.
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return vDt;
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
                return null;
            }
        }

        #endregion
    }
}
