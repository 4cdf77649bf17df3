/*
 * Supplies the branch listing report. GetBranchData returns the DAL's table unchanged.
 * GetBranchMasterDataPrint unpacks the compressed criteria, fetches the same kind of table, maps
 * each row to a branch record through FillReportBranchMasterSC and returns the list packed in a
 * compressed ListContainer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using CYNENIA.BLLBase;
using CYNENIA.Controls;
using CYNENIA.ErrorHandling;
using DAL.Reports;
using Model.Reports;
using CYNENIA.BLLConverter;

namespace BLL.Reports
{
    public sealed class ReportBranchMasterBLL
    {
        #region Properties
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion
        #region Constructor

        public ReportBranchMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Returns the table straight from the DAL, with no mapping and no empty check, for callers
        /// that bind rows directly.
        /// </summary>
        public DataTable GetBranchData(Model.Reports.RBranchMasterSC vRBranchMasterSC)
        {
            DataTable dt = null;
            ReportBranchMasterDAL objReportBranchMasterDAL=null;
            objReportBranchMasterDAL = new ReportBranchMasterDAL(CurrUserObj);
            dt = objReportBranchMasterDAL.GetBranchData(vRBranchMasterSC);
            return dt;

        }

        public Model.ServiceResponse GetBranchMasterDataPrint(Model.ServiceRequest vServiceRequest)
        {
            Model.Reports.RBranchMasterSC objRBranchMasterSC = BLLCompressor.DeSerialize<Model.Reports.RBranchMasterSC>(vServiceRequest);
            List<Model.Reports.ReportBranchMasterSC> mReportBranchMasterSC = null;
            
            
            System.Data.DataTable dt = new System.Data.DataTable();
            Model.ListContainer container = new Model.ListContainer();
            ReportBranchMasterDAL objReportBranchMasterDAL = new ReportBranchMasterDAL(CurrUserObj);
            dt = objReportBranchMasterDAL.GetBranchData(objRBranchMasterSC);

            // Unlike the setup report, mapping here never returns null. An empty table becomes an
            // empty list, and that is what goes into the container.
            mReportBranchMasterSC = FillReportBranchMasterSC(dt);

            if (dt.Rows.Count == 0)
            { DAL.DALException.SendMessage("No Data found for this criteria."); }

            container.AddCollection(new object[] { mReportBranchMasterSC });

            if (container == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref container);
            }
        }

        //******** For Branch Master
        public static List<Model.Reports.ReportBranchMasterSC> FillReportBranchMasterSC(System.Data.DataTable vDataTable)
        {
            // The list is created before the try, so if reading any row throws, the catch swallows
            // the exception and the method returns this empty list, not a partial one.
            List<Model.Reports.ReportBranchMasterSC> objReportBranchMasterSC = new List<ReportBranchMasterSC>();
            try
            { 
                objReportBranchMasterSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.Reports.ReportBranchMasterSC
                {
                    NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                    CBRANCHADDRESS1 = dr.GetString("CBRANCHADDRESS1"),
                    CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                    CBRANCHNAME = dr.GetString("CBRANCHNAME")
                }).ToList();
            }
            catch (Exception)
            {}
            
            return objReportBranchMasterSC;
        }

    }
}
