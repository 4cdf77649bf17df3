/*
 * Builds the opening balance master report: the raw byte payload is deserialized with
 * SerializationHelper into ReportOpeningBalanceMasterParamSC, the filters go to
 * ReportOpeningBalanceMasterDAL, and each row becomes a ReportOpeningBalanceMasterSC with account
 * and branch columns plus debit and credit amounts. The records are wrapped in a ListContainer,
 * and the requested output type decides how it is packed. For PDF and Excel, the response's
 * DataStream is filled by SerializationHelper. Every other type goes through BLLCompressor, as the
 * other master reports do.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Model;
using DAL.Reports;
using Model.Reports;
using Model.Authentication;

namespace BLL.Reports
{
    public sealed class ReportOpeningBalanceMasterBLL
    {
        #region Properties

        private UserSC _CurrUserObj;
        private UserSC CurrUserObj { get { return _CurrUserObj; } set { this._CurrUserObj = value; } }

        #endregion Properties

        #region Constructors

        public ReportOpeningBalanceMasterBLL(UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }

        #endregion Constructors

        #region Selection

        /// <summary>
        /// Takes the parameter object as a byte array rather than a ServiceRequest, so it is read
        /// with SerializationHelper.DeSerialize instead of BLLCompressor.DeSerialize.
        /// </summary>
        public ServiceResponse GetDataForOpeningBalanceMasterReport(byte[] vReportOpeningBalanceMasterParamSC)
        {

            ReportOpeningBalanceMasterParamSC objReportOpeningBalanceMasterParamSC = Model.SerializationHelper.DeSerialize<ReportOpeningBalanceMasterParamSC>(vReportOpeningBalanceMasterParamSC);


            List<ReportOpeningBalanceMasterSC> objReportConsolidatedBalanceSheetSC = null;

            ListContainer objListContainer = new global::Model.ListContainer();


            ReportOpeningBalanceMasterDAL objReportOpeningBalanceMasterDAL = new ReportOpeningBalanceMasterDAL(this.CurrUserObj);

            // The arguments are positional, and their order must match the DAL signature;
            // FinancialYear fills the slot that the general master report fills from
            // CFINANCIALYEAR.
            DataTable objDataTable = objReportOpeningBalanceMasterDAL.GetDataForOpeningBalanceMasterReport
                                                        (
                                                            objReportOpeningBalanceMasterParamSC.NFIRMNUMBER,
                                                            objReportOpeningBalanceMasterParamSC.ALPHA,
                                                            objReportOpeningBalanceMasterParamSC.CFROMDESC,
                                                            objReportOpeningBalanceMasterParamSC.CTODESC,
                                                            objReportOpeningBalanceMasterParamSC.CODE,
                                                            objReportOpeningBalanceMasterParamSC.CFROMCODE,
                                                            objReportOpeningBalanceMasterParamSC.CTOCODE,
                                                            objReportOpeningBalanceMasterParamSC.NONE,
                                                            objReportOpeningBalanceMasterParamSC.UDSOTHERS,
                                                            objReportOpeningBalanceMasterParamSC.FinancialYear,
                                                            objReportOpeningBalanceMasterParamSC.NSORTORDER
                                                        );
            // Mapping happens before the empty check; for zero rows the fill returns null, and
            // that null is what AddCollection receives.
            objReportConsolidatedBalanceSheetSC = FillReportOpeningBalanceMasterSC(objDataTable);
            if (objDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            objListContainer.AddCollection(objReportConsolidatedBalanceSheetSC);
            // There are two packing paths: PDF or Excel output gets a new ServiceResponse carrying
            // only the SerializationHelper stream, while any other REPORTOUTPUTTYPE falls through
            // to BLLCompressor.Serialize.
            if (objReportOpeningBalanceMasterParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF || objReportOpeningBalanceMasterParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.Excel)
            {
                ServiceResponse objServiceResponse = new ServiceResponse();
                objServiceResponse.DataStream = Model.SerializationHelper.Serialize(objListContainer);
                return objServiceResponse;
            }
            return BLLCompressor.Serialize(ref objListContainer);

        }

        #endregion Selection

        #region Conversion (Fill Methods)

        private List<ReportOpeningBalanceMasterSC> FillReportOpeningBalanceMasterSC(DataTable vDataTable)
        {
            List<ReportOpeningBalanceMasterSC> objReportConsolidatedBalanceSheetSC = null;
            if (vDataTable.Rows.Count == 0) return null;

            // Creates one record per row in table order; debit and credit come through as separate
            // doubles with no netting, so a row with NDEBIT 500 and NCREDIT 200 keeps both values.
            objReportConsolidatedBalanceSheetSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new ReportOpeningBalanceMasterSC
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    NDEBIT = BLLConverter.GetDouble(dr, "NDEBIT"),
                    NCREDIT = BLLConverter.GetDouble(dr, "NCREDIT")
                }
            ).ToList();

            return objReportConsolidatedBalanceSheetSC;
        }

        #endregion Conversion (Fill Methods)
    }
}
