/*
 * Fetches corporate-action rows for securities through CAISNDetailsReportDAL, maps each reader row
 * into a CAISNDetailsReportSC, and returns the list in a ListContainer passed through
 * BLLCompressor.Serialize. The DAL receives a callback that does the mapping while it holds the
 * reader, so the list is built inside that callback and picked up after the DAL call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Reports.Main_Reports;
using BelmeRa.DAL.Reports;
using Model;
using DAL;
using Model.Authentication;

namespace BLL.Reports.Main_Reports
{
    public class CAISNDetailsReportBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CAISNDetailsReportBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetCaisinDetailsReport(CAISNDetailsReportParam vCAISNDetailsReportParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            // Starts as an empty list and is replaced only inside the callback, so if the DAL
            // never invokes it the container gets this empty list, and for a reader with no rows
            // it gets null from FillCaisinDetails.
            List<CAISNDetailsReportSC> mCAISNDetailsReportSC = new List<CAISNDetailsReportSC>();
            CAISNDetailsReportDAL mCAISNDetailsReportDAL = new CAISNDetailsReportDAL(CurrUserObj);

            mCAISNDetailsReportDAL.GetCaisinDetailsReport(vCAISNDetailsReportParam, new DALBase.BorrowReader
            (
                delegate(System.Data.Common.DbDataReader vReader)
                {
                    // FillCaisinDetails materialises the rows with ToList before NextResult moves
                    // the reader on; a lazily enumerated query would otherwise read from the next
                    // result set.
                    mCAISNDetailsReportSC = FillCaisinDetails(vReader);
                    vReader.NextResult();
                }
                )
           );

            mListContainer.AddCollection(mCAISNDetailsReportSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        public static List<CAISNDetailsReportSC> FillCaisinDetails(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<CAISNDetailsReportSC> mlstCAISNDetailsReportSC = new List<CAISNDetailsReportSC>();
            // An empty reader yields null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;

            // An end date equal to the 01/01/0001 sentinel becomes an empty string, and any other
            // date becomes text such as "15/03/2012"; the column is read twice for this.
            mlstCAISNDetailsReportSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                               select new CAISNDetailsReportSC
                               {
                                   NCASEQUENCE = ReaderHelper.GetInt32(dr, "NCASEQUENCE"),
                                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                   CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                   DSETUPDATE = ReaderHelper.GetDateTime(dr, "DSETUPDATE"),
                                   NCATYPE = ReaderHelper.GetInt32(dr, "NCATYPE"),
                                   CCATYPEDESC = ReaderHelper.GetString(dr, "CCATYPEDESC"),
                                   DBCSTARTDATE = ReaderHelper.GetDateTime(dr, "DBCSTARTDATE"),
                                   DBCENDDATE = (ReaderHelper.GetDateTime(dr, "DBCENDDATE") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "DBCENDDATE").ToString("dd/MM/yyyy")),
                                   CISINSECTYPE = ReaderHelper.GetString(dr, "CISINSECTYPE"),
                                   CISINISSUERNAME = ReaderHelper.GetString(dr, "CISINISSUERNAME"),
                                   CRTANAME = ReaderHelper.GetString(dr, "CRTANAME"),
                                   NDIVINTAMT = ReaderHelper.GetInt32(dr, "NDIVINTAMT"),
                                   DBENPOSDATE = ReaderHelper.GetDateTime(dr, "DBENPOSDATE"),
                                   CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                               }).ToList();

            return mlstCAISNDetailsReportSC;
        }
    }
}
