/*
 * Builds the general account master report: the request is unpacked into
 * ReportGeneralMasterParamSC, its filter fields are passed one by one to ReportGeneralMasterDAL,
 * and each row of the result becomes a ReportGeneralMasterSC holding account, branch and group
 * columns plus the firm number. The list is placed in a ListContainer and packed by BLLCompressor
 * into the service response. When the query returns no rows, DALException.SendMessage is called
 * with the no-data message, after the mapping step.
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
    public sealed class ReportGeneralMasterBLL
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor and passed to each DAL instance this class creates.
        /// </summary>
        private UserSC _CurrUserObj;
        private UserSC CurrUserObj { get { return _CurrUserObj; } set { this._CurrUserObj = value; } }

        #endregion Properties

        #region Constructors

        public ReportGeneralMasterBLL(UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }

        #endregion Constructors

        #region Selection

        public ServiceResponse GetDataForGeneralMasterReport(ServiceRequest vServiceRequest)
        {
            ReportGeneralMasterParamSC objR2064ParamSC = BLLCompressor.DeSerialize<ReportGeneralMasterParamSC>(vServiceRequest);

            List<ReportGeneralMasterSC> objReportGeneralMasterSC = null;

            ListContainer objListContainer = new global::Model.ListContainer();


            ReportGeneralMasterDAL objReportGeneralMasterDAL = new ReportGeneralMasterDAL(this.CurrUserObj);

            // The arguments are positional, so their order (firm, alpha range, code range, none,
            // others, financial year, sort order) must stay in step with the DAL method's
            // parameter list.
            DataTable objDataTable = objReportGeneralMasterDAL.GetDataForGeneralMasterReport
                                                        (
                                                            objR2064ParamSC.NFIRMNUMBER,
                                                            objR2064ParamSC.ALPHA,
                                                            objR2064ParamSC.CFROMDESC,
                                                            objR2064ParamSC.CTODESC,
                                                            objR2064ParamSC.CODE,
                                                            objR2064ParamSC.CFROMCODE,
                                                            objR2064ParamSC.CTOCODE,
                                                            objR2064ParamSC.NONE,
                                                            objR2064ParamSC.UDSOTHERS,
                                                            objR2064ParamSC.CFINANCIALYEAR,
                                                            objR2064ParamSC.NSORTORDER
                                                        );
            // For zero rows this fill method returns null rather than an empty list, so when there
            // is no data the container is given null.
            objReportGeneralMasterSC = FillReportCourierMasterSC(objDataTable);
            if (objDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            objListContainer.AddCollection(objReportGeneralMasterSC);
            return BLLCompressor.Serialize(ref objListContainer);

        }

        #endregion Selection

        #region Conversion (Fill Methods)

        private List<ReportGeneralMasterSC> FillReportCourierMasterSC(DataTable vDataTable)
        {
            List<ReportGeneralMasterSC> objReportGeneralMasterSC = null;
            // Returns early for an empty table, and the caller gets null here, unlike the family
            // report's fill, which returns an empty list.
            if (vDataTable.Rows.Count == 0) return null;

            // Creates one record per row in table order, reading the upper-case column names below
            // from the query result.
            objReportGeneralMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new ReportGeneralMasterSC
                {
                    CACCOUNTCODE = BLLConverter.GetString(dr, "CACCOUNTCODE"),
                    CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                    CGROUPTYPE = BLLConverter.GetString(dr, "CGROUPTYPE"),
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                }
            ).ToList();

            return objReportGeneralMasterSC;
        }

        #endregion Conversion (Fill Methods)
    }
}
