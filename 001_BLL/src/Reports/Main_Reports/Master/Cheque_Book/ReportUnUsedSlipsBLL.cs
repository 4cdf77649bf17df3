/*
 * Builds the unused cheque slip report. The request parameters are stamped with the current user's
 * branch-login flag, login name and financial year. The data layer then returns a DataSet, and the
 * rows of its "Table1" are mapped one-to-one into ReportUnUsedSlipDetailsSC records. The list is
 * serialized into a ServiceResponse. The user object given to the constructor is the only state,
 * and both the data-layer object and the parameter stamping read from it.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Reports;
using DAL;
using DAL.Reports;
using Model.Authentication;

namespace BLL.Reports.Main_Reports.Master.Cheque_Book
{
    public sealed class ReportUnUsedSlipsBLL
    {
        /// <summary>
        /// Set once by the constructor. Every call reads the login flag, name and financial year
        /// from it, so it must be non-null before GetDataForUnusedSlip runs.
        /// </summary>
        private UserSC CurrUserObject { get; set; }

        public ReportUnUsedSlipsBLL(UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }

        public ServiceResponse GetDataForUnusedSlip(ReportUnusedSlipParamSC vReportUnusedSlipParamSC)
        {
            List<ReportUnUsedSlipDetailsSC> lReportUnUsedSlipDetailsSC = null;
            ReportUnusedSlipDAL lReportUnusedSlipDAL = null;
            ServiceResponse lServiceResponse = null;
            lReportUnusedSlipDAL = new ReportUnusedSlipDAL(CurrUserObject);

            // These three values overwrite whatever the caller put in the parameter object.
            // IsBranchLogin becomes true only for the exact string "Y"; "y", "N" or null all give
            // false.
            vReportUnusedSlipParamSC.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y" ? true : false;
            vReportUnusedSlipParamSC.UserName = CurrUserObject.LoginName;
            vReportUnusedSlipParamSC.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;

            var lDataSupplyCertificateForMfData = lReportUnusedSlipDAL.GetDataForUnusedSlip(vReportUnusedSlipParamSC);

            // Only the table named "Table1" in the returned set is used, both for this empty check
            // and for the mapping below.
            if (lDataSupplyCertificateForMfData.Tables["Table1"].Rows.Count == 0)
                DALException.SendMessage("No Data Found For this Criteria");

            lReportUnUsedSlipDetailsSC = FillUnusedSlipsData(lDataSupplyCertificateForMfData.Tables["Table1"]);

            lServiceResponse = BLLCompressor.Serialize(ref lReportUnUsedSlipDetailsSC);

            return lServiceResponse;
        }

        private static List<ReportUnUsedSlipDetailsSC> FillUnusedSlipsData(System.Data.DataTable vDataTable)
        {
            // An empty table yields null rather than an empty list.
            if (vDataTable.Rows.Count == 0) return null;

            List<ReportUnUsedSlipDetailsSC> lReportUnUsedSlipDetailsSC = null;

            lReportUnUsedSlipDetailsSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr =>
                                               new ReportUnUsedSlipDetailsSC
                                               {
                                                   CCLIENTBOID = dr.GetString("CCLIENTBOID"),

                                                   CCLIENTNAME = dr.GetString("CCLIENTNAME"),

                                                   NBOOKNUMBER = dr.GetInt64("NBOOKNUMBER"),

                                                   NSTARTCHEQUENO = dr.GetInt64("NSTARTCHEQUENO"),

                                                   NTOTALCHEQUES = dr.GetInt64("NTOTALCHEQUES"),

                                                   DISSUEDATE = dr.GetDateTime("DISSUEDATE"),

                                                   NENDCHEQUENO = dr.GetInt64("NENDCHEQUENO"),

                                                   CSLIPNO = dr.GetString("CSLIPNO")
                                               }).ToList();

            return lReportUnUsedSlipDetailsSC;
        }
    }
}
