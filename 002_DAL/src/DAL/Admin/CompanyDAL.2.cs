/*
 * Reads and saves the company master record. GetCompanyMaster takes no inputs; it calls
 * pk_executequeryutils.sp_companymaster and fills the caller's BorrowReader from the cursors
 * cur_out_Details, cur_out_DpType and cur_out_financialYear. SaveCompanyDetails merges a
 * CompanyInfoSC with the start and end dates of a CompanyFinancialYearSC into one call to
 * pk_company.sp_company. It converts every date to dd/MM/yyyy text and returns the procedure's
 * result string. Both methods build and dispose their own command and pass exceptions to
 * DALException.SendException.
 */
using System;
using System.Globalization;
using System.Data.Common;
using System.Data;
using System.Windows;
using System.Data.SqlTypes;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class CompanyDAL : DALBase
    {
        public CompanyDAL(UserSC vCurrUserObj) : base(@vCurrUserObj) { }   //Constructor

        /*
         * Function                 : Get Company master records
         * Function Description     : Function to get Company master records
         * Gets                     : BorrowReader object
         * Sets                     : None
         * Returns                  : None
         */
        public void GetCompanyMaster( BorrowReader vBorrowReader)
        {
            DbCommand vDbCommand = null;


            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_companymaster");
                // The three cursors are added in this order and are all read by the one
                // ExecuteReader call into vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_Details");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_DpType");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_financialYear");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader);


            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
        }

        /*
       * Function                 : SaveCompanyDetails
       * Function Description     : Function to SaveCompanyDetails
       * Gets                     : CompanyInfoSC, CompanyFinancialYearSC, action
       * Sets                     : None
       * Returns                  : string
       */
        public string SaveCompanyDetails(CompanyInfoSC vCompanyInfo, CompanyFinancialYearSC vFinancialYear, string vUact)
        {
            string vResult = string.Empty;

            DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_company.sp_company");
                DALDatabase.SetResult(currentDatabase, vDbCommand);
                // The firm number and DP id both come from vCompanyInfo, and vUact is passed
                // through unchanged as the action code.
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int32, vCompanyInfo.NFIRMNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(vDbCommand, "indpid", DbType.Int32, vCompanyInfo.NDPID);
                currentDatabase.AddInParameter(vDbCommand, "iccompanyname", DbType.String, vCompanyInfo.CCOMPANYNAME);
                currentDatabase.AddInParameter(vDbCommand, "icaddress1", DbType.String, vCompanyInfo.CADDRESS1);
                currentDatabase.AddInParameter(vDbCommand, "icaddress2", DbType.String, vCompanyInfo.CADDRESS2);
                currentDatabase.AddInParameter(vDbCommand, "icaddress3", DbType.String, vCompanyInfo.CADDRESS3);
                currentDatabase.AddInParameter(vDbCommand, "iccity", DbType.String, vCompanyInfo.CCITY);
                currentDatabase.AddInParameter(vDbCommand, "icstate", DbType.String, vCompanyInfo.CSTATE);
                currentDatabase.AddInParameter(vDbCommand, "icpin", DbType.String, vCompanyInfo.CPIN);
                currentDatabase.AddInParameter(vDbCommand, "ictelephone", DbType.String, vCompanyInfo.CTELEPHONE);
                currentDatabase.AddInParameter(vDbCommand, "icfax", DbType.String, vCompanyInfo.CFAX);
                currentDatabase.AddInParameter(vDbCommand, "icemail", DbType.String, vCompanyInfo.CEMAIL);
                currentDatabase.AddInParameter(vDbCommand, "icsebinumber", DbType.String, vCompanyInfo.CSEBINUMBER);
                // The financial year text comes from vCompanyInfo, while its start and end dates
                // come from the separate vFinancialYear object; the two are not checked against
                // each other here.
                currentDatabase.AddInParameter(vDbCommand, "icfinancialyear", DbType.String, vCompanyInfo.CFINANCIALYEAR);
                // Dates are sent as strings, not as date types. InvariantCulture keeps / as the
                // separator whatever the machine culture, so day 3 of month 11 is always written
                // 03/11 followed by the four-digit year.
                currentDatabase.AddInParameter(vDbCommand, "idstartdate", DbType.String, vFinancialYear.DSTARTDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(vDbCommand, "idenddate", DbType.String, vFinancialYear.DENDDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(vDbCommand, "icitpannumber", DbType.String, vCompanyInfo.CITPANNUMBER);
                currentDatabase.AddInParameter(vDbCommand, "icstregnumber", DbType.String, vCompanyInfo.CSTREGNUMBER);
                // The registration date is nullable: with a value it is formatted like the other
                // dates, and without one the value passed is null.
                currentDatabase.AddInParameter(vDbCommand, "idstregddate", DbType.String, (vCompanyInfo.DSTREGDDATE.HasValue) ? vCompanyInfo.DSTREGDDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : null);
                currentDatabase.AddInParameter(vDbCommand, "icwebsite", DbType.String, vCompanyInfo.CWEBSITE);
                currentDatabase.AddInParameter(vDbCommand, "icdptype", DbType.String, vCompanyInfo.CDPTYPE);
                currentDatabase.AddInParameter(vDbCommand, "iccin", DbType.String, vCompanyInfo.CCIN);
            // Only the logo's file name, LOGOFILENAME, is sent; no file content is bound.
            currentDatabase.AddInParameter(vDbCommand, "iclogofile", DbType.String, vCompanyInfo.LOGOFILENAME);
                currentDatabase.ExecuteNonQuery(vDbCommand);
                // vResult stays empty if an error reached SendException and control returned;
                // otherwise it holds GetResult's text.
                vResult = DALDatabase.GetResult(currentDatabase, vDbCommand);
            }
            catch (Exception err)
            {
                DALException.SendException(err);
            }
            finally
            {
                if (vDbCommand != null) vDbCommand.Dispose();
            }
            return vResult;
        }

    }
}
