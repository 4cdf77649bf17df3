/*
 * Gets GST tax payable report data by giving the report parameters and the base class database to
 * an external MISReports object. It returns that object's table only when the status text it
 * passes back starts with "OK".
 */
#region NameSpaces
using System;
using DAL;
using System.Data;
using Model;
using Model.Reports;
using Model.Reports.Main_Reports;
using System.Data.Common;
#endregion

namespace BelmeRa.DAL.Reports
{
    public sealed class ReportGSTTaxPayableDAL : DALBase
    {
        public ReportGSTTaxPayableDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetData
        /// <summary>
        /// Returns null instead of throwing, both for a status that does not start with "OK" and
        /// for any exception, which is first reported through DALException. Branch login and user
        /// name come from the parameter object, not from the current user. A status shorter than
        /// two characters makes Substring throw, which also ends in null.
        /// </summary>
        public DataTable getGSTTaxPayabledetails(GSTTaxPayableParamSC vGSTTaxPayableParamSC)
        {
            // Declare Variables

            string strErrorMsg = "";

            try
            {
                TelraVio.MISReports objLdcDP = new TelraVio.MISReports();
                // Gives the external report object the base class database to run its query
                // against.
                objLdcDP.OraConnection = currentDatabase;
                DataTable dtTaxPayableData = objLdcDP.GstTaxpayable(vGSTTaxPayableParamSC.NFIRMNUMBER,
                                            vGSTTaxPayableParamSC.DFROMDATE, vGSTTaxPayableParamSC.DTODATE,
                                            vGSTTaxPayableParamSC.CFINANCIALYEAR, vGSTTaxPayableParamSC.IsZeroBill,
                                            vGSTTaxPayableParamSC.IsBranchLogin, vGSTTaxPayableParamSC.UserName,
                                            ref strErrorMsg, false);

                // Check processing OK
                if (strErrorMsg.Trim().Substring(0, 2) != "OK")
                    return null;

                return dtTaxPayableData;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;

            }


        }
        #endregion
    }
}
