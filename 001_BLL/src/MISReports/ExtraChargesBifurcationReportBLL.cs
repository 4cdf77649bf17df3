/*
 * Produces the extra-charges breakdown report. One DAL query returns rows that fillList maps to
 * ExtraChargesBifurcationReportSC. Each object carries branch, family and client identity, bill
 * and transaction dates, the individual charge heads, the service-tax and GST components, client
 * GST and state data, customer status and stamp duty. The list is added to a ListContainer, the
 * no-data message is sent when the table is null or empty, and the container is always compressed
 * into the returned ServiceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using BLL;
using DAL.MISReport;
using Model.MISReports;
using Model.Authentication;

namespace BLL.MISReports
{
    #region "Constructor"
    public sealed class ExtraChargesBifurcationReportBLL
    {
        public ExtraChargesBifurcationReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region "Private Method Variable"

        /// <summary>
        /// User context from the constructor; it is passed to the ExtraChargesBifurcationReportDAL
        /// created for each request.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region" Public Method"

        /// <summary>
        /// Mapping and container filling happen before the no-data check. Serialization is
        /// unconditional, unlike the income report, where the response is built only when rows
        /// exist.
        /// </summary>
        public ServiceResponse GetDataForExtrachg(ExtraChargesBifurcationReportParamSC vExtraChargesBifurcationReportParamSC)
        {
            ServiceResponse ResponseForExtrachg = null;
            ListContainer ListContainerForExtrachg = new ListContainer();
            List<Model.MISReports.ExtraChargesBifurcationReportSC> ResultListForExtrachg = null;
            DataTable dataTableReportExtraChargesBifurcationReport = null;
            ExtraChargesBifurcationReportDAL DALObjForExtrachg = new ExtraChargesBifurcationReportDAL(CurrUserObj);
            dataTableReportExtraChargesBifurcationReport = DALObjForExtrachg.GetDataForExtrachg(vExtraChargesBifurcationReportParamSC);            

            ResultListForExtrachg = fillList(dataTableReportExtraChargesBifurcationReport);

            ListContainerForExtrachg.Add(ResultListForExtrachg);

            // Only reports the empty case. Nothing in this method branches on it, so the next line
            // runs either way.
            if (dataTableReportExtraChargesBifurcationReport == null || dataTableReportExtraChargesBifurcationReport.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            
            // The container passed by ref holds the single mapped list, which is null when the
            // table had no rows.
            ResponseForExtrachg = BLLCompressor.Serialize<ListContainer>(ref ListContainerForExtrachg);

            return ResponseForExtrachg;
        }
        #endregion

        #region "Method"

        /// <summary>
        /// Turns each row into one report object. An empty table returns null rather than an empty
        /// list.
        /// </summary>
        private List<Model.MISReports.ExtraChargesBifurcationReportSC> fillList(DataTable mDataTable)
        {

            List<Model.MISReports.ExtraChargesBifurcationReportSC> vExtraChargesReport = null;


            if (mDataTable.Rows.Count == 0)
                return null;
            // The amounts mostly use GetNullableDouble, while NHOLDINGVALUE and NSTAMPDUTY use
            // GetDouble. When moving a column between the two getters, keep the model property
            // type in step. Several quoted column names differ from the properties:
            // CCUSTOMERSTATUS reads CCUSTSTATUS, CCUSTOMERSUBSTATUS reads CCUSTSUBSTASTUS, and
            // NSTAMPDUTY reads Nstampduty. These quoted names must stay exactly as the DAL returns
            // them.
            vExtraChargesReport = mDataTable.Rows.Cast<DataRow>().Select
                                    (dr => new Model.MISReports.ExtraChargesBifurcationReportSC()
                                    {
                                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                        CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                        DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                        NAMCCHG = BLLConverter.GetNullableDouble(dr, "NAMCCHG"),
                                        NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                        NBILLNUMBER = BLLConverter.GetNullableDouble(dr, "NBILLNUMBER"),
                                        NCDSLCHG = BLLConverter.GetNullableDouble(dr, "NCDSLCHG"),
                                        NPOACHG = BLLConverter.GetNullableDouble(dr, "NPOACHG"),
                                        NCOURIERCHG = BLLConverter.GetNullableDouble(dr, "NCOURIERCHG"),
                                        NDOCCHG = BLLConverter.GetNullableDouble(dr, "NDOCCHG"),
                                        NSERVICETAX = BLLConverter.GetNullableDouble(dr, "NSERVICETAX"),
                                        NSERVICETAXII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXII"),
                                        NSERVICETAXIII = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIII"),
                                        NSERVICETAXIV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXIV"),
                                        NSERVICETAXV = BLLConverter.GetNullableDouble(dr, "NSERVICETAXV"),
                                        NCGSTSTAX = BLLConverter.GetNullableDouble(dr, "NCGSTSTAX"),
                                        NSGSTSTAX = BLLConverter.GetNullableDouble(dr, "NSGSTSTAX"),
                                        NIGSTSTAX = BLLConverter.GetNullableDouble(dr, "NIGSTSTAX"),
                                        NUGSTSTAX = BLLConverter.GetNullableDouble(dr, "NUGSTSTAX"),
                                        NSERVICETAXKERALA = BLLConverter.GetNullableDouble(dr, "NSERVICETAXKERALA"),
                                        CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                                        CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                                        CCLIENTSERVICESTATE = BLLConverter.GetString(dr, "CCLIENTSERVICESTATE"),
                                        Ndiffchg = BLLConverter.GetNullableDouble(dr, "Ndiffchg"),
                                        NTOTBILLAMT = BLLConverter.GetNullableDouble(dr, "NTOTBILLAMT"),
                                        CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                                        CBSDAACCOUNT = BLLConverter.GetString(dr, "CBSDAACCOUNT"),
                                        DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                        DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                        NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"), // for client wise holding value
                                        CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                        CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTSTATUS"),
                                        CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTSUBSTASTUS")
                                       ,NSTAMPDUTY = BLLConverter.GetDouble(dr,"Nstampduty") 

                                    }).ToList<Model.MISReports.ExtraChargesBifurcationReportSC>();
            return vExtraChargesReport;
        }
        #endregion
    }
}
