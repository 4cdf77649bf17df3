/*
 * Fetches the combined bill report by passing every field of a GlobalBillSC, plus the current
 * user's branch flag, financial year and login name, to MainReport.GetCombBillReport on this DAL's
 * current database. The callee reports its outcome through a ref message string. Only a message
 * starting with "OK" lets the DataSet through. Any other message, or any exception, yields null,
 * and exceptions are first passed to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Reports;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed DAL for the combined bill report; the constructor only forwards the current user to
    /// DALBase, whose CurrUserObj and currentDatabase the method below reads.
    /// </summary>
    public sealed class ReportCombBillDAL : DALBase
    {
        #region Constructors
        public ReportCombBillDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion

        public DateTime startTime { get; set; }

        #region Functions
        /// <summary>
        /// Function to Get Combined Bill Data
        /// </summary>
        /// <param name="vRCombBillSC">GlobalBillSC Object</param>
        /// <returns>DataSet object to be used as DataSource</returns>
        public DataSet GetCombBillReport(BelmeRa.Model.Reports.GlobalBillSC vRCombBillSC)
        {
            DataSet objreturnset = null;
            DbCommand dbCommand = null;
            try
            {
                objreturnset = new DataSet();
                string vMessage = "";

                MainReport objReport = new MainReport();
                // The report object is pointed at this DAL's current database before the call, so
                // the report runs on this DAL's connection.
                objReport.OraConnection = currentDatabase;

                // Arguments are positional and must stay in the callee's parameter order; the
                // literal single space sits between the output type and the ledger dates, and the
                // final true is passed through unchanged.
                DataSet p_out_DataSet = objReport.GetCombBillReport(vRCombBillSC.NFIRMNUMBER
                                                                , vRCombBillSC.cSortOrder
                                                                , vRCombBillSC.CBRANCHCODE
                                                                , vRCombBillSC.CGROUPCODE
                                                                , vRCombBillSC.CFROMFAMILYCODE
                                                                , vRCombBillSC.CTOFAMILYCODE
                                                                , vRCombBillSC.CFROMCLIENTNAME
                                                                , vRCombBillSC.CTOCLIENTNAME
                                                                , vRCombBillSC.ALPHA
                                                                , vRCombBillSC.CFROMCLIENTID
                                                                , vRCombBillSC.CTOCLIENTID
                                                                , vRCombBillSC.CODE
                                                                , vRCombBillSC.UDSClients
                                                                , vRCombBillSC.NONE
                                                                , CurrUserObj.IsBranchLogin
                                                                , CurrUserObj.CFINANCIALYEAR
                                                                , CurrUserObj.LoginName
                                                                , vRCombBillSC.REPORTOUTPUTTYPE.ToString()
                                                                 , " "
                                                                 , vRCombBillSC.DLDSTARTDATE
                                                                 , vRCombBillSC.DLDENDDATE
                                                                 , vRCombBillSC.DFROMDATE
                                                                 , vRCombBillSC.DTODATE
                                                                 , vRCombBillSC.dFromHoldingdate
                                                                 , vRCombBillSC.dToHoldingdate
                                                                , vRCombBillSC.DENDDATE
                                                               , vRCombBillSC.IsGst
                                                                , ref vMessage
                                                                , true);

                // The message is trimmed and its first two characters are compared with "OK", so "
                // OK done" passes while "ERR..." returns null. A message shorter than two
                // characters after trimming makes Substring throw, and that includes the initial
                // empty value if the callee never sets it. The catch below turns that into a null
                // result as well.
                if (vMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return  p_out_DataSet;
            }
            catch (Exception e)
            {
                // Errors are reported, not rethrown, so callers only see a null DataSet and must
                // check for it.
                DALException.SendException(e);
                
                return null;
            }
           
        }

        #endregion
    }
}
