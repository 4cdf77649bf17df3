/*
 * Produces the BLNG report for one firm and date range. The data layer runs the query and passes
 * an open reader to a callback, which maps each row to a report object. The resulting list is
 * wrapped and serialized into a compressed ServiceResponse. The date bounds are passed on as
 * strings and are not parsed here.
 */
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.MISReports
{
    public sealed class BLNGReportBLL
    {
        private UserSC CurrUserObj { get; set; }
        public BLNGReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDataForBLNG(int nFirmnuber,string cAcfromdate,string cActodate)
        {
            ServiceResponse ssret = null;
            List<BLNGReportSC> mBLNGReportDtlsSC = null;
            ListContainer list = new ListContainer();
            DAL.MISReport.BLNGReportDAL objDal = null;
            objDal = new DAL.MISReport.BLNGReportDAL(CurrUserObj);

            // The list is assigned only inside the callback, so it stays null if the data layer
            // never calls it; AddCollection then receives null.
            objDal.GetBLNGReport(nFirmnuber, cAcfromdate, cActodate, vReader =>
            {
                mBLNGReportDtlsSC = FillBLNGReport(vReader);
            });
            list.AddCollection(mBLNGReportDtlsSC);
            ssret = BLLCompressor.Serialize(ref list);
            return ssret;
        }
        /// <summary>
        /// Public and static, so any reader with these columns can be mapped. It returns null when
        /// the reader has no rows. Otherwise it reads the reader forward-only, so the same reader
        /// cannot be mapped twice. NHOLDER is read as a double and DUPDATEDON as a date.
        /// </summary>
        public static List<BLNGReportSC> FillBLNGReport(DbDataReader vDbDataReader)
        {
            List<BLNGReportSC> lReportDataSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            lReportDataSC = vDbDataReader.Cast<DbDataRecord>()
                               .Select(dr => new BLNGReportSC()
                               {
                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                    NHOLDER = ReaderHelper.GetDouble(dr, "NHOLDER"),
                                    CMISSINGNAME = ReaderHelper.GetString(dr, "CMISSINGNAME"),
                                    CMISSINGADDRESS = ReaderHelper.GetString(dr, "CMISSINGADDRESS"),
                                    CMISSINGPAN = ReaderHelper.GetString(dr, "CMISSINGPAN"),
                                    CMISSINGMOBILE = ReaderHelper.GetString(dr, "CMISSINGMOBILE"),
                                    CMISSINGEMAIL = ReaderHelper.GetString(dr, "CMISSINGEMAIL"),
                                    CMISSINGINCOMERANGE = ReaderHelper.GetString(dr, "CMISSINGINCOMERANGE"),
                                    DUPDATEDON = ReaderHelper.GetDateTime(dr, "DUPDATEDON"),
                                    CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                    CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                    CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                               }).ToList<BLNGReportSC>();
            return lReportDataSC;
        }
    }
}
