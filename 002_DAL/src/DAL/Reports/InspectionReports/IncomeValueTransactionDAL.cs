/*
 * Gets income value transaction inspection data by handing the search criteria and the current
 * user's details to an external InspectionRptConnection object. It returns that object's table
 * only when the status message it passes back starts with "OK", and otherwise returns null.
 */
#region NameSpaces
using System;
using System.Data ;
using Model;
using Model.Reports.InspectionReports;
using TelraVio;
#endregion

namespace DAL.Reports.InspectionReports
{
    public sealed class IncomeValueTransactionDAL : DALBase
    {
        public IncomeValueTransactionDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region GetData

        /// <summary>
        /// Null means either a status that does not start with "OK" or an exception, so callers
        /// must check for null rather than catch errors. A status shorter than two characters makes
        /// Substring throw, which the catch also turns into null.
        /// </summary>
        public DataTable GetDataForIncomeValueTransaction(IncomeValueTransactionSC vIncomeValueTransactionSC)
        {
            string strErrMsg = ""; 

            try
            {
                InspectionRptConnection objLdc;
                objLdc = new InspectionRptConnection();
                // The report object runs against the same database connection as this class.
                objLdc.OraConnection = currentDatabase;

                // Branch login, financial year and login name come from the current user, not from
                // the criteria object.
                DataTable dtIncomeValueTransData = objLdc.GetDataForIncomeTransaction(
                                                                                                                     vIncomeValueTransactionSC.NFIRMNUMBER,
                                                                                                                      vIncomeValueTransactionSC.DFROMDATE,
                                                                                                                    vIncomeValueTransactionSC.DTODATE,
                                                                                                                    vIncomeValueTransactionSC.CBRANCHCODE,
                                                                                                                    vIncomeValueTransactionSC.CGROUPCODE,
                                                                                                                    vIncomeValueTransactionSC.CFROMFAMILYCODE,
                                                                                                                    vIncomeValueTransactionSC.CTOFAMILYCODE,
                                                                                                                    vIncomeValueTransactionSC.NSORTORDER,
                                                                                                                    vIncomeValueTransactionSC.nTransactionValue,
                                                                                                                    (CurrUserObj.IsBranchLogin == "Y" ? true : false),
                                                                                                                    CurrUserObj.CFINANCIALYEAR,
                                                                                                                    CurrUserObj.LoginName,
                                                                                                                    ref strErrMsg,
                                                                                                                    true);

               
                // Check processing OK
                if (strErrMsg.Trim().Substring(0, 2) != "OK")
                    return null;

                return dtIncomeValueTransData;

            }
            catch (Exception ex)
            {
                // The exception is reported and then swallowed, so nothing propagates to the
                // caller.
                DALException.SendException(ex);
                return null;

            }

        }

        #endregion

    }
}
