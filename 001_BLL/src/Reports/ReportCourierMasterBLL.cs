/*
 * Supplies the courier listing report. GetDataForCourierMaster unpacks the compressed parameters
 * and fetches the courier table from the DAL. It maps each row through FillReportCourierMasterSC
 * and always returns a compressed ListContainer holding that list as its single collection.
 */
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
    /// <summary>
    /// This is a Spectific BLL class of CourierMaster Module
    /// </summary>
    public sealed class ReportCourierMasterBLL
    {
        #region "Properties"

        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region "Constructor"

        public ReportCourierMasterBLL(Model.Authentication.UserSC CurrUserObj)
        {
            this.CurrUserObj = CurrUserObj;
        }

        #endregion

        #region "Methods"

        public Model.ServiceResponse GetDataForCourierMaster(Model.ServiceRequest vServiceRequest)
        {
            Model.Reports.ReportCourierMasterParamSC objReportCourierMasterParamSC = BLLCompressor.DeSerialize<Model.Reports.ReportCourierMasterParamSC>(vServiceRequest);
            List<Model.Reports.ReportCourierMasterSC> mReportCourierMasterSC = null;
            Model.ListContainer container = new Model.ListContainer();

            DAL.Reports.ReportCourierMasterDAL objReportCourierMasterDAL = new DAL.Reports.ReportCourierMasterDAL(CurrUserObj);
            System.Data.DataTable dt = objReportCourierMasterDAL.GetDataForCourierMaster(objReportCourierMasterParamSC);

            // FillReportCourierMasterSC returns null for an empty table. The null is then added to
            // the container after the no-data message is sent.
            mReportCourierMasterSC = FillReportCourierMasterSC(dt);

            if (dt.Rows.Count == 0)
            { DAL.DALException.SendMessage("No Data found for this criteria."); }

            container.AddCollection(new object[] { mReportCourierMasterSC });

            // There is no null check on the container here, unlike the other print methods, and
            // the response is always serialized.
            return BLLCompressor.Serialize<Model.ListContainer>(ref container);

        }

        /// <summary>
        /// CCOURIERPHONEFAX is read from the column CCOURIERPHONEFAXMAIL. Every other field reads
        /// the column with its own name.
        /// </summary>
        private List<Model.Reports.ReportCourierMasterSC> FillReportCourierMasterSC(DataTable vDataTable)
        {
            List<Model.Reports.ReportCourierMasterSC> lstReportCourierMasterSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;

            lstReportCourierMasterSC = vDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.Reports.ReportCourierMasterSC
            {
                CCOURIERCODE = dr.GetString("CCOURIERCODE"),
                CCOURIERNAME = dr.GetString("CCOURIERNAME"),
                CCOURIERADDRESS1 = dr.GetString("CCOURIERADDRESS1"),
                CCOURIERCITYPIN = dr.GetString("CCOURIERCITYPIN"),
                CCOURIERPHONEFAX = dr.GetString("CCOURIERPHONEFAXMAIL")
            }).ToList();

            return lstReportCourierMasterSC;
        }

        /// <summary>
        /// Neither static field is used by any method in this class.
        /// </summary>
        static long result = 0;
        static string OldName = string.Empty;
        #endregion
    }
}
