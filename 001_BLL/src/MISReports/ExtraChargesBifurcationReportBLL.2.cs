/*
 * Produces the extra charges bifurcation report. The single public method fetches a DataTable from
 * ExtraChargesBifurcationReportDAL using the current user and converts each row into an
 * ExtraChargesBifurcationReportSC. It adds the list to a ListContainer and returns it compressed
 * through BLLCompressor. The rows are mapped and added to the container before the no-data check
 * runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using BelmeRa.Model;
using DAL.MISReport;
using DAL;
using System.Data;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Authentication;

namespace BLL.MISReports
{
    public sealed class ExtraChargesBifurcationReportBLL
    {
        /// <summary>
        /// User set by the constructor and passed to a new DAL object on each call.
        /// </summary>
        UserSC CurrUserObj
        {
            get;
            set;
        }


        //constructor
        public ExtraChargesBifurcationReportBLL(UserSC   vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDataForExtrachg(ExtraChargesBifurcationReportParamSC vExtraChargesBifurcationReportParamSC)
        {
            ServiceResponse rslt = null;
            ListContainer mresult = new ListContainer();
            List<ExtraChargesBifurcationReportSC> mExtraChargesBifurcationReportSC = null;
            DataTable mdt = null;
            ExtraChargesBifurcationReportDAL mExtraChargesBifurcationReportDAL = new ExtraChargesBifurcationReportDAL(CurrUserObj);
            mdt = mExtraChargesBifurcationReportDAL.GetDataForExtrachg(vExtraChargesBifurcationReportParamSC);
            // Mapping and adding come before the empty-result check below. For a zero-row table
            // fillList returns null, and that null is what gets added to the container.
            mExtraChargesBifurcationReportSC = fillList(mdt);
            mresult.Add(mExtraChargesBifurcationReportSC);
            // DALException.SendMessage receives the fixed no-data text when the DAL returned null
            // or a table without rows.
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            rslt = BLLCompressor.Serialize(ref mresult);
            return rslt;
        }

        /// <summary>
        /// Method to fill the Extra Charges Bifurcation Report in the DataGrid
        /// </summary>
        /// <param name="mDataTable"></param>
        private List<ExtraChargesBifurcationReportSC> fillList(DataTable mDataTable)
        {
            List<ExtraChargesBifurcationReportSC> mlistSC = null;
            // Zero rows give null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;


            // Most charge, tax and amount columns are read with GetNullableDouble into nullable
            // fields, while NHOLDINGVALUE and NSTAMPDUTY (from Nstampduty) use GetDouble. The bill
            // date and both transaction dates use GetDateTime. Some property names differ from
            // their columns: CCUSTOMERSTATUS reads CCUSTSTATUS and CCUSTOMERSUBSTATUS reads
            // CCUSTSUBSTASTUS, so the column strings must match the DAL output exactly.
            mlistSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new ExtraChargesBifurcationReportSC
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

                NHOLDINGVALUE = BLLConverter.GetDouble(dr, "NHOLDINGVALUE"),

                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),

                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTSTATUS"),

                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTSUBSTASTUS"),

                // To Show STAMPDUTY values
                NSTAMPDUTY = BLLConverter.GetDouble(dr, "Nstampduty")
                          
            }).ToList();
            return mlistSC;
        }
    }
}
