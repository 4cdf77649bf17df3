/*
 * Prints the list of automatically issued instruction-slip books. It hands the firm, date range
 * and option to the Master class over the same database connection, and returns the resulting
 * table only when the status text starts with "OK".
 */
using DAL;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Masters;
using Model.Reports;
using System;
using System.Data;
using System.Data.Common;


namespace BelmeRa.DAL.Masters
{
    public sealed class AutoManualDisBookPrintDAL : DALBase
    {
        public AutoManualDisBookPrintDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
            // Stores the current user on this instance after the base constructor has run.
            this.CurrUserObj = vCurrUserObj;
        }

        #region Report

        /// <summary>
        /// Print Auto DIS Client Details
        /// </summary>
        /// <param name="mPrintAutoDISClientParamSC">The print parameters.</param>
        /// <returns></returns>
        public DataTable PrintAutoDISClientDetails(PrintAutoDISClientParamSC mPrintAutoDISClientParamSC)
        {
            // The Master call fills this through its ref parameter, and the outcome is judged from
            // it.
            string strError = "";
            try
            {
                // Master is given this object's currentDatabase, so the report runs on the same
                // connection as the rest of this layer.
                Master mMemberReports = new Master();
                mMemberReports.OraConnection = currentDatabase;
                DataTable dtResult = mMemberReports.PrintAutoDISClientDetails(mPrintAutoDISClientParamSC.NFIRMNUMBER, mPrintAutoDISClientParamSC.DFROMDATE, mPrintAutoDISClientParamSC.DTODATE, mPrintAutoDISClientParamSC.coption, ref strError, false);
                // Only the first two characters of the trimmed status are compared, so "OK"
                // followed by any text counts as success. A status shorter than two characters
                // makes Substring throw, and that ends in the catch block.
                if (strError.Trim().Substring(0, 2) != "OK")
                {
                    // Any status not starting with "OK" gives null, and the table is discarded.
                    return null;
                }
                else
                {
                    return dtResult;
                }
            }
            catch (Exception exception)
            {
                DALException.SendException(exception);
                // After the exception is handed to SendException, the caller gets null, the same
                // as for a status that is not OK.
                return null;
            }
        }
        #endregion
    }
}
