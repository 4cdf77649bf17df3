/*
 * Produces the opening balance master report. The parameters arrive as a raw byte array and are
 * deserialized with SerializationHelper rather than BLLCompressor, then their fields are passed
 * one by one to the DAL. The rows are mapped to ReportOpeningBalanceMasterSC objects holding
 * account, branch, debit and credit values. The list goes into a ListContainer, which is returned
 * either as a plain serialized stream or compressed, depending on REPORTOUTPUTTYPE.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model = BelmeRa.Model;
using Model_DTO = BelmeRa.Model;
using DAL.Reports;
using BL_SC = BelmeRa.Model.Reports;
using BL_RPT = BelmeRa.Model.Reports;

namespace BLL.Reports
{
    public  sealed class ReportOpeningBalanceMasterBLL
    {
        /// <summary>
        /// Handed to the DAL object created in the report method, so the query runs for this user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

       

        public ReportOpeningBalanceMasterBLL(Model.Authentication.UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }



        /// <summary>
        /// The byte array must hold a serialized ReportOpeningBalanceMasterParamSC, since it is
        /// read back with SerializationHelper.DeSerialize for that type.
        /// </summary>
        public Model.ServiceResponse GetDataForOpeningBalanceMasterReport(byte[] vReportOpeningBalanceMasterParamSC)
        {
            BL_SC.ReportOpeningBalanceMasterParamSC lReportOpeningBalanceMasterParamSC = BelmeRa.Model.SerializationHelper.DeSerialize<BL_RPT.ReportOpeningBalanceMasterParamSC>(vReportOpeningBalanceMasterParamSC);
            List<BL_RPT.ReportOpeningBalanceMasterSC> lReportOpeningBalanceMasterScList = null;
            BelmeRa.Model.ListContainer lServiceReponseListContainer = new BelmeRa.Model.ListContainer();
            ReportOpeningBalanceMasterDAL ldalReportOpeningBalanceMaster = new ReportOpeningBalanceMasterDAL(CurrUserObj);

            // The arguments are positional and must follow the DAL signature. This report passes
            // the FinancialYear property where the general master report passes CFINANCIALYEAR.
            DataTable ldtbl = ldalReportOpeningBalanceMaster.GetDataForOpeningBalanceMasterReport(lReportOpeningBalanceMasterParamSC.NFIRMNUMBER, lReportOpeningBalanceMasterParamSC.ALPHA, lReportOpeningBalanceMasterParamSC.CFROMDESC, lReportOpeningBalanceMasterParamSC.CTODESC, lReportOpeningBalanceMasterParamSC.CODE, lReportOpeningBalanceMasterParamSC.CFROMCODE, lReportOpeningBalanceMasterParamSC.CTOCODE, lReportOpeningBalanceMasterParamSC.NONE, lReportOpeningBalanceMasterParamSC.UDSOTHERS, lReportOpeningBalanceMasterParamSC.FinancialYear, lReportOpeningBalanceMasterParamSC.NSORTORDER);

            lReportOpeningBalanceMasterScList = FillReportOpeningBalanceMasterSC(ldtbl);

            // When the table is empty, the mapping above has already returned null, and that null
            // is added to the container after the message.
            if (ldtbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            lServiceReponseListContainer.AddCollection(lReportOpeningBalanceMasterScList);

            // DATASET and UNSPECIFIED return the container serialized with SerializationHelper in
            // DataStream. Other output types get BLLCompressor.Serialize.
            if (lReportOpeningBalanceMasterParamSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.DATASET || lReportOpeningBalanceMasterParamSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.UNSPECIFIED)
            {

                BelmeRa.Model.ServiceResponse lSC = new BelmeRa.Model.ServiceResponse();
                lSC.DataStream = BelmeRa.Model.SerializationHelper.Serialize(lServiceReponseListContainer);
                return lSC;
            }

            return BLLCompressor.Serialize<BelmeRa.Model.ListContainer>(ref lServiceReponseListContainer);

        }
        /// <summary>
        /// Returns null rather than an empty list when the table has no rows.
        /// </summary>
        private List<BL_RPT.ReportOpeningBalanceMasterSC> FillReportOpeningBalanceMasterSC(DataTable vDataTable)
        {
            List<BL_RPT.ReportOpeningBalanceMasterSC> lReportOpeningBalanceMasterScList = null;

            if (vDataTable.Rows.Count == 0)
                return null;

            lReportOpeningBalanceMasterScList =
               (from dr in vDataTable.Rows.Cast<DataRow>()
                select new BL_RPT.ReportOpeningBalanceMasterSC()
                {
                    // NDEBIT and NCREDIT are read with GetDouble instead of the nullable variant
                    // used for amounts in the bank reconciliation mapping.
                    CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    NDEBIT =BLLConverter.GetDouble(dr,"NDEBIT"),
                    NCREDIT=BLLConverter.GetDouble(dr,"NCREDIT"),
                }).ToList();

            return lReportOpeningBalanceMasterScList;
        }
    }
}
