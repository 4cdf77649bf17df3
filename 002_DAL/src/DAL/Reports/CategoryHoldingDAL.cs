/*
 * Fetches category-wise holding report data through MainReport, using this object's database
 * connection for each call. Every method follows the same pattern. It creates a new MainReport,
 * assigns currentDatabase to OraConnection and calls the matching report method with a ref status
 * string. It returns that method's table only when the status starts with "OK". Any exception goes
 * to DALException.SendException and becomes a null result, so null stands for both a failed status
 * and an exception. The two holding methods take the same parameter object and append the current
 * user's IsBranchLogin, LoginName and CFINANCIALYEAR.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
    public sealed class CategoryHoldingDAL : DALBase
    {
        #region Constructor
        public CategoryHoldingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        /// <summary>
        /// Returns the category type table; no filter is passed, so the result depends only on the
        /// connection and on the status MainReport reports.
        /// </summary>
        public DataTable GetCatagoryTypeDetails()
        {
            string _Err = string.Empty;

            try
            {
                MainReport _MainReportObj = new MainReport();
                // The connection must be set before the report call, because a new MainReport is
                // created for each call and does not keep a connection between methods.
                _MainReportObj.OraConnection = currentDatabase;
                System.Data.DataTable _DataTable = _MainReportObj.GetCatagoryTypeDetails(ref _Err, false);

                // Only the first two characters of the trimmed status are compared, so a status
                // such as "OK" followed by extra text still counts as success.
                if (_Err.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return _DataTable;
            }
            catch (Exception ex)
            {
                // The exception is reported rather than rethrown, so the caller only sees the null
                // return.
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Summary variant: passes twelve fields of the parameter object, from NFIRMNUMBER to
        /// NSORTORDER, and then three values from CurrUserObj. Every value is positional, so
        /// swapping two values of the same type would still compile.
        /// </summary>
        public DataTable GetDataForCatagorywiseHoldingSummary(CategoryWiseHoldingParamSC vCategoryWiseHoldingParamSC)
        {
            string _Err = string.Empty;

            try
            {
                MainReport _MainReportObj = new MainReport();
                _MainReportObj.OraConnection = currentDatabase;
                System.Data.DataTable _DataTable = _MainReportObj.GetDataForCatagorywiseHoldingSummary(vCategoryWiseHoldingParamSC.NFIRMNUMBER, vCategoryWiseHoldingParamSC.DHOLDINGDATE, vCategoryWiseHoldingParamSC.SHOWVALUE, vCategoryWiseHoldingParamSC.DCLOSINGDATE, vCategoryWiseHoldingParamSC.NCUSTOMERPRODUCTNO, vCategoryWiseHoldingParamSC.CFROMCLIENTNAME, vCategoryWiseHoldingParamSC.CTOCLIENTNAME, vCategoryWiseHoldingParamSC.CFROMCLIENTID, vCategoryWiseHoldingParamSC.CTOCLIENTID, vCategoryWiseHoldingParamSC.ALPHA, vCategoryWiseHoldingParamSC.CODE, vCategoryWiseHoldingParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref _Err, false);

                if (_Err.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return _DataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

        /// <summary>
        /// Detail variant with the same argument list as the summary call; IsBranchLogin is passed
        /// as it stands, whereas the letter DALs first turn it into a bool by comparing it with
        /// "Y".
        /// </summary>
        public DataTable GetDataForCatagorywiseHolding(CategoryWiseHoldingParamSC vCategoryWiseHoldingParamSC)
        {
            string _Err = string.Empty;

            try
            {
                MainReport _MainReportObj = new MainReport();
                _MainReportObj.OraConnection = currentDatabase;
                System.Data.DataTable _DataTable = _MainReportObj.GetDataForCatagorywiseHolding(vCategoryWiseHoldingParamSC.NFIRMNUMBER, vCategoryWiseHoldingParamSC.DHOLDINGDATE, vCategoryWiseHoldingParamSC.SHOWVALUE, vCategoryWiseHoldingParamSC.DCLOSINGDATE, vCategoryWiseHoldingParamSC.NCUSTOMERPRODUCTNO, vCategoryWiseHoldingParamSC.CFROMCLIENTNAME, vCategoryWiseHoldingParamSC.CTOCLIENTNAME, vCategoryWiseHoldingParamSC.CFROMCLIENTID, vCategoryWiseHoldingParamSC.CTOCLIENTID, vCategoryWiseHoldingParamSC.ALPHA, vCategoryWiseHoldingParamSC.CODE, vCategoryWiseHoldingParamSC.NSORTORDER, CurrUserObj.IsBranchLogin, CurrUserObj.LoginName, CurrUserObj.CFINANCIALYEAR, ref _Err, false);

                if (_Err.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return _DataTable;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
    }
}
