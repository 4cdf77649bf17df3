/*
 * Reads and saves a firm's financial years through FinancialYearDAL, using the session user from
 * the constructor. GetFinancialYear hands the DAL a callback that turns the reader into a list of
 * CompanyFinancialYearSC. That list is added to a ListContainer, and the container is serialized
 * into the response. SaveFinancialYear forwards the year, the firm number and the action code to
 * the DAL and returns its result string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL.Admin;
using Model.Admin;
using System.Data.Common;
using DAL.DALBase;

namespace BLL.Admin
{
    public sealed class FinancialYearBLL
    {
        #region Properties

        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion Properties

        #region Constructor

        public FinancialYearBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        #region Get Finanical Year

        public ServiceResponse GetFinancialYear(int vFirmNumber)
        {
            ServiceResponse Response = null;
            FinancialYearDAL LocalDALobj = null;

            ListContainer mListContainer = null;

            LocalDALobj = new FinancialYearDAL(CurrUserObj);
            mListContainer = new ListContainer();
            // The container is created before the call because the callback adds to it. The list
            // it adds is null when the reader has no rows.
            LocalDALobj.GetFinancialYear(vFirmNumber, ((vReader) =>
            {
                mListContainer.Add(FillFinancialYear(vReader));
            }));
            Response = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return Response;
        }

        #endregion Get Finanical Year

        #region Save Financial Year
        public string SaveFinancialYear(int vFirmNumber, CompanyFinancialYearSC vCompFinYear, string vUact)
        {
            string vResult = string.Empty;
            FinancialYearDAL LocalDALobj = null;
            LocalDALobj = new FinancialYearDAL(CurrUserObj);
            // The DAL takes the year first and the firm number second, which is the reverse of
            // this method's own parameter order.
            vResult = LocalDALobj.SaveFinancialYear(vCompFinYear, vFirmNumber, vUact);
            return vResult;
        }
        #endregion Save Financial Year
        #region Method

        private static List<CompanyFinancialYearSC> FillFinancialYear(DbDataReader vDbDataReader)
        {

            List<CompanyFinancialYearSC> vReportHeadingsSC = null;

            if (!vDbDataReader.HasRows) return null;

            vReportHeadingsSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new CompanyFinancialYearSC
                                {
                                    // Each row becomes one year entry. The firm number is read as
                                    // an integer, and the start and end dates come from the
                                    // DstartDate and Denddate columns.
                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                    CFINANCIALYEAR = ReaderHelper.GetString(dr, "CFINANCIALYEAR"),
                                    DSTARTDATE = ReaderHelper.GetDateTime(dr, "DstartDate"),
                                    DENDDATE = ReaderHelper.GetDateTime(dr, "Denddate"),
                                }).ToList();

            return vReportHeadingsSC;
        }


        #endregion Method
    }
}
