/*
 * Supplies data for failed-instruction letters through RptLetters, using this object's connection.
 * It gets a client list for a firm and date range, and the full letter dataset for a filter
 * object. Both methods turn the user's IsBranchLogin text into a bool by testing for exactly "Y",
 * pass the financial year and login name, and require the trimmed status to equal "OK". A status
 * other than "OK" or an exception gives null, and exceptions are reported through
 * DALException.SendException.
 */
using System;
using System.Data;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Reports
{
    public sealed class FailedInstructionsLetterDAL : DALBase
    {
        #region Constructor
        public FailedInstructionsLetterDAL(UserSC vCurrUserObj): base(vCurrUserObj)
        {
        }
        #endregion

        public DataTable GetClientListForFailInst(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {            
            // Replaced by the RptLetters result on the success path, and every other path returns
            // null, so this empty table never reaches the caller.
            DataTable _DataTable = new DataTable();

           string ex = string.Empty;

            try
            {
                RptLetters _RptLettersObj = new RptLetters();
                _RptLettersObj.OraConnection = currentDatabase;

                // IsBranchLogin is a string; any value other than exactly "Y", including "y" or
                // null, becomes false.
                _DataTable = _RptLettersObj.GetClientListForFailInst(vFirmnumber, vFromdate, vTodate, CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref ex);
                // The whole trimmed status must equal "OK", so a status with trailing text fails
                // here, although the prefix checks in the other DALs would accept it.
                if (ex.Trim() != "OK")
                {
                    return null;
                }
                _RptLettersObj = null;

            }
            catch (Exception ex1)
            {
                DALException.SendException(ex1);
                return null;
            }
            finally
            {
            }
            return _DataTable;
        }

        /// <summary>
        /// This parameter type is also used by the client fees letter. Sixteen of its fields, from
        /// NFIRMNUMBER to NSORTORDER, are passed positionally, followed by the three user values.
        /// </summary>
        public DataSet GetReportDataForFailInstLetterData(RptInternalRejectionAndClientModifyLetterParamSC vRptFailInstLetterParamSC)
        {
            string _Err = string.Empty;
            
            try
            {
                RptLetters _RptRptFailInstLettersObj = new RptLetters();
                _RptRptFailInstLettersObj.OraConnection = currentDatabase;

                DataSet _DataSet = _RptRptFailInstLettersObj.GetReportDataForFailInstLetterData(vRptFailInstLetterParamSC.NFIRMNUMBER, vRptFailInstLetterParamSC.CBRANCHCODE, vRptFailInstLetterParamSC.CGROUPCODE, vRptFailInstLetterParamSC.CFROMFAMILYCODE, vRptFailInstLetterParamSC.CTOFAMILYCODE, vRptFailInstLetterParamSC.UDSClients, vRptFailInstLetterParamSC.CODE , vRptFailInstLetterParamSC.CFROMCLIENTID , vRptFailInstLetterParamSC.CTOCLIENTID , vRptFailInstLetterParamSC.ALPHA , vRptFailInstLetterParamSC.CFROMCLIENTNAME , vRptFailInstLetterParamSC.CTOCLIENTNAME , vRptFailInstLetterParamSC.NONE , vRptFailInstLetterParamSC.DFROMDATE , vRptFailInstLetterParamSC.DTODATE , vRptFailInstLetterParamSC.NSORTORDER  , CurrUserObj.IsBranchLogin == "Y" ? true : false, CurrUserObj.CFINANCIALYEAR, CurrUserObj.LoginName, ref _Err, false);
                
                // An exact match is needed here as well; the exception path reports the error and
                // returns null, so null stands for both outcomes.
                if (_Err.Trim() != "OK")
                {
                    return null;
                }

                return _DataSet;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }

    }
}
