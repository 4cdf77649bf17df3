/*
 * Reads client pledge report data from TelraVio.MainReport over the connection held in
 * currentDatabase. Each method passes its filters along with the user's branch-login flag,
 * financial year and login name, then checks the status string MainReport returns by reference.
 * Unlike the other report DALs, an exception does not give null. Control falls through to return
 * whatever table vDt holds at that point.
 */
using System;
using System.Data;
using BelmeRa.Model.Reports.Main_Reports;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;

namespace DAL.Reports
{
    public sealed class RptClPledgeDetDAL : DALBase
    {
        #region constructors

        public RptClPledgeDetDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region public methods

        /// <summary>
        /// Lists pledge data for one client BOID over a date range. A non-OK status gives null, but
        /// an exception gives a DataTable instead.
        /// </summary>
        public DataTable GetSingleClientListForClPledge(long vFirmnumber, string vClientBOID, DateTime vFromdate, DateTime vTodate)
        {
            // vDt starts as an empty table, so a failure inside MainReport's call returns that
            // empty table rather than null.
            DataTable vDt = new DataTable();

            try
            {
                vDt = new DataTable();
                string vError = "";
                TelraVio.MainReport oMainReport = new TelraVio.MainReport();
                oMainReport.OraConnection = currentDatabase;

                vDt = oMainReport.GetSingleClientListForClPledge(
                                            vFirmnumber,
                                            vClientBOID,
                                            vFromdate,
                                            vTodate,
                                            CurrUserObj.IsBranchLogin,
                                            CurrUserObj.CFINANCIALYEAR,
                                            CurrUserObj.LoginName,
                                            ref vError, false);

                oMainReport = null;
                // The check runs after the call, so a trimmed status not starting "OK" returns
                // null, while a status shorter than two characters throws into the catch.
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // The catch block does not return, so the method goes on to return vDt. That is
                // the empty table if the query threw, or the fetched table if only the status
                // check threw.
                DALException.SendException(Ex);
            }
            finally
            {

            }
            return vDt;
        }

        /// <summary>
        /// Passes branch, family-code, group, ISIN and date ranges straight through. A null
        /// vMarketdate is forwarded as is, and vIsdetails is passed unchanged to MainReport.
        /// </summary>
        public DataTable GetDataForClientPledge(long vFirmnumber, string vPledgerBoid, string vBranchcode, string vFamilyfromcode, string vFamilytocode, string vGrpuopcode, string vFromIsin, string vToIsin, DateTime vFromdate, DateTime vTodate, DateTime? vMarketdate, bool vIsdetails)
        {
            DataTable vDt = new DataTable();

            try
            {
                vDt = new DataTable();
                string vError = "";
                TelraVio.MainReport oMainReport = new TelraVio.MainReport();
                oMainReport.OraConnection = currentDatabase;

                vDt = oMainReport.GetDataForClientPledge(vFirmnumber,
                                                        vPledgerBoid,
                                                        vBranchcode,
                                                        vFamilyfromcode,
                                                        vFamilytocode,
                                                        vGrpuopcode,
                                                        vFromIsin,
                                                        vToIsin,
                                                        vFromdate,
                                                        vTodate,
                                                        vMarketdate,
                                                        vIsdetails,
                                                        CurrUserObj.IsBranchLogin,
                                                        CurrUserObj.CFINANCIALYEAR,
                                                        CurrUserObj.LoginName,
                                                        ref vError,
                                                        false);

                oMainReport = null;
                if (vError.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
            }
            catch (Exception Ex)
            {
                // As in the single-client method, control reaches the final return, so callers see
                // an empty or filled table rather than null after an exception.
                DALException.SendException(Ex);
            }
            finally
            {

            }
            return vDt;
        }

        #endregion
    }
}
