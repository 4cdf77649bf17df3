/*
 * Reads the company master and saves company details through Oracle stored procedures, both issued
 * on the currentDatabase inherited from DALBase. The read registers three output cursors and hands
 * the executed command's result to a caller-supplied BorrowReader instead of returning data. The
 * save sends company and financial-year fields as input parameters and returns the text read from
 * the procedure's result parameter. Each method builds one command per call, passes any exception
 * to DALException.SendException and disposes the command in a finally block, so no command
 * outlives its call.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Admin;

namespace DAL.Admin
{
    /// <summary>
    /// Sealed; all database access goes through currentDatabase from DALBase.
    /// </summary>
    public sealed class CompanyDAL : DALBase
    {
        /// <summary>
        /// Hands the current user straight to DALBase; the class declares no fields of its own.
        /// </summary>
        public CompanyDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #region method GetCompanyMaster
        /***********Start  GET COMPANY MASTER   *******************************/
        /// <summary>
        /// Filling company details in form
        /// </summary>
        /// <param name="vBorrowReader">Return Datareader </param>
        public void GetCompanyMaster(DALBase.BorrowReader vBorrowReader)
        {
            // Declared before the try so the finally block can see it; it stays null when
            // GetStoredProcCommand throws, which is why disposal checks for null.
            DbCommand dbcomm = null;
            try
            {
                dbcomm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_companymaster");

                // Cursor parameter names must match the arguments sp_companymaster declares; they
                // are registered in the order details, DP type, financial year.
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_Details");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_DpType");
                DALDatabase.AddCursor(currentDatabase, dbcomm, "cur_out_financialYear");

                // Any data reaches the caller only through vBorrowReader; the method itself
                // returns nothing.
                DALDatabase.ExecuteReader(currentDatabase, dbcomm, vBorrowReader);
            }
            catch (Exception ex)
            {
                // If SendException returns instead of throwing, the method ends normally after the
                // finally block.
                DALException.SendException(ex);
            }
            finally
            {
                if (dbcomm != null)
                    dbcomm.Dispose();
            }

        }
        /***********End  GET COMPANY MASTER   *******************************/
        #endregion

        #region  method SaveCompanyDetails
        /***********  Save Company Details  *******************************/
        /// <summary>
        /// Saving company details
        /// </summary>
        /// <param name="vCompanyInfo">company info</param>
        /// <returns></returns>
        public string SaveCompanyDetails(Model.Admin.CompanyInfoSC vCompanyInfo, Model.Admin.CompanyFinancialYearSC vFinancialYear, string vUact)
        {
            // If an exception is caught and SendException returns instead of throwing, this empty
            // string is what the method returns.
            string str = string.Empty;
            DbCommand dbcomm = null;
            try
            {
                dbcomm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_company.sp_company");

                DALDatabase.SetResult(currentDatabase, dbcomm);

                // Only the firm number and DP id go as Int32; every other value, dates included,
                // is sent as text.
                currentDatabase.AddInParameter(dbcomm, "infirmnumber", DbType.Int32, vCompanyInfo.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbcomm, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbcomm, "indpid", DbType.Int32, vCompanyInfo.NDPID);
                currentDatabase.AddInParameter(dbcomm, "iccompanyname", DbType.String, vCompanyInfo.CCOMPANYNAME);
                currentDatabase.AddInParameter(dbcomm, "icaddress1", DbType.String, vCompanyInfo.CADDRESS1);
                currentDatabase.AddInParameter(dbcomm, "icaddress2", DbType.String, vCompanyInfo.CADDRESS2);
                currentDatabase.AddInParameter(dbcomm, "icaddress3", DbType.String, vCompanyInfo.CADDRESS3);
                currentDatabase.AddInParameter(dbcomm, "iccity", DbType.String, vCompanyInfo.CCITY);
                currentDatabase.AddInParameter(dbcomm, "icstate", DbType.String, vCompanyInfo.CSTATE);
                currentDatabase.AddInParameter(dbcomm, "icpin", DbType.String, vCompanyInfo.CPIN);
                currentDatabase.AddInParameter(dbcomm, "ictelephone", DbType.String, vCompanyInfo.CTELEPHONE);
                currentDatabase.AddInParameter(dbcomm, "icfax", DbType.String, vCompanyInfo.CFAX);
                currentDatabase.AddInParameter(dbcomm, "icemail", DbType.String, vCompanyInfo.CEMAIL);
                currentDatabase.AddInParameter(dbcomm, "icsebinumber", DbType.String, vCompanyInfo.CSEBINUMBER);
                currentDatabase.AddInParameter(dbcomm, "icfinancialyear", DbType.String, vCompanyInfo.CFINANCIALYEAR);
                // Financial-year dates are formatted as day, month and four-digit year text; in a
                // .NET custom format the '/' is replaced by the current culture's date separator.
                currentDatabase.AddInParameter(dbcomm, "idstartdate", DbType.String, vFinancialYear.DSTARTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbcomm, "idenddate", DbType.String, vFinancialYear.DENDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbcomm, "icitpannumber", DbType.String, vCompanyInfo.CITPANNUMBER);
                currentDatabase.AddInParameter(dbcomm, "icstregnumber", DbType.String, vCompanyInfo.CSTREGNUMBER);
                // The registration date is optional: when DSTREGDDATE has no value, null is passed
                // instead of a formatted string.
                currentDatabase.AddInParameter(dbcomm, "idstregddate", DbType.String, vCompanyInfo.DSTREGDDATE.HasValue ? vCompanyInfo.DSTREGDDATE.Value.ToString("dd/MM/yyyy") : null);
                currentDatabase.AddInParameter(dbcomm, "icwebsite", DbType.String, vCompanyInfo.CWEBSITE);
                currentDatabase.AddInParameter(dbcomm, "icdptype", DbType.String, vCompanyInfo.CDPTYPE);
                currentDatabase.AddInParameter(dbcomm, "iccin", DbType.String, vCompanyInfo.CCIN);
                currentDatabase.AddInParameter(dbcomm, "iclogofile", DbType.String, vCompanyInfo.LOGOFILENAME);
                currentDatabase.ExecuteNonQuery(dbcomm);

                // Read only after ExecuteNonQuery, because the procedure fills its result
                // parameter during execution.
                str = DALDatabase.GetResult(currentDatabase, dbcomm);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbcomm != null)
                    dbcomm.Dispose();
            }
            return str;

        }
        /***********End Save Company Details  *******************************/
        #endregion
    }
}
