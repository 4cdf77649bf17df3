/*
 * Builds the family master report: the request is unpacked into RFamilyMasterSC filters,
 * ReportFamilyMasterDAL runs the query under the current user, and each returned row becomes a
 * ReportFamilyMasterSC record. GetFamilyMasterDataPrint returns those records packed in a
 * ListContainer for the service reply. GetFamilyMasterReportData hands back the raw DataTable for
 * callers that shape it themselves, and because FillReportFamilyMasterSC is public static, those
 * callers can reuse the same mapping.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Model;
using DAL.Reports;
using Model.Reports;
using Model.Authentication;

namespace BLL.Reports
{
    public sealed class ReportFamilyMasterBLL
    {
        #region Properties

        /// <summary>
        /// User given at construction; every DAL instance created in this class is built with it,
        /// so each query runs under that user.
        /// </summary>
        private UserSC _CurrUserObj;
        private UserSC CurrUserObj { get { return this._CurrUserObj; } set { this._CurrUserObj = value; } }
        #endregion Properties

        #region Constructors

        public ReportFamilyMasterBLL(UserSC vCurrUserObj)
        {
           CurrUserObj=vCurrUserObj;
        }
        #endregion Constructors

        public Model.ServiceResponse GetFamilyMasterDataPrint(Model.ServiceRequest vServiceRequest)
        {
            RFamilyMasterSC objRFamilyMasterSC = BLLCompressor.DeSerialize<RFamilyMasterSC>(vServiceRequest);

            List<ReportFamilyMasterSC> objReportFamilyMasterSC = null;

            DataTable objDataTable = new DataTable();

            ListContainer objListContainer = new ListContainer();

            ReportFamilyMasterDAL objReportFamilyMasterDAL = new ReportFamilyMasterDAL(this.CurrUserObj);

            objDataTable = objReportFamilyMasterDAL.GetFamilyData(objRFamilyMasterSC);
            // Mapping runs before the empty check, and with zero rows the Select yields an empty
            // list rather than null, so the container always receives a list.
            objReportFamilyMasterSC = FillReportFamilyMasterSC(objDataTable);

            if (objDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

            objListContainer.AddCollection(objReportFamilyMasterSC);
            if (objListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize(ref objListContainer);
            }
        }

        public DataTable GetFamilyMasterReportData(RFamilyMasterSC vRFamilyMasterSC)
        {
            DataTable objDataTable = null;
            ReportFamilyMasterDAL objReportFamilyMasterDAL = new ReportFamilyMasterDAL(this.CurrUserObj);
            // There is no row-count check here, so an empty table reaches the caller as it is and
            // no no-data message is sent.
            objDataTable = objReportFamilyMasterDAL.GetFamilyData(vRFamilyMasterSC);
            return objDataTable;
        }

        #region Conversion (Fill Methods)

        public static List<ReportFamilyMasterSC> FillReportFamilyMasterSC(DataTable vDataTable)
        {
            List<ReportFamilyMasterSC> objReportFamilyMasterSC = new List<ReportFamilyMasterSC>();
            // Creates one record per row, in table order, and looks columns up by the lower-case
            // names below, which must match what GetFamilyData returns.
            objReportFamilyMasterSC = vDataTable.Rows.Cast<DataRow>().Select(dr =>
                new ReportFamilyMasterSC
                {
                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                    CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                    CFAMILYNAME = BLLConverter.GetString(dr, "cfamilyname"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                    CBRANCHNAME = BLLConverter.GetString(dr, "cbranchname"),
                    CFAMILYADDRESS1 = BLLConverter.GetString(dr, "cfamilyaddress1")
                }
            ).ToList();

            return objReportFamilyMasterSC;
        }

        #endregion Conversion (Fill Methods)
    }
}
