/*
 * Builds the alert summary report and its per-alert drill-down for the current user, and saves an
 * uploaded drill-down back through the data layer. Each public method creates a
 * ReportAlertSummaryDAL with the stored user, hands it a BorrowReader callback that maps rows into
 * model lists, and packs those lists into a ListContainer that BLLCompressor serializes into the
 * ServiceResponse. The summary rows carry NALERTNUMBER, and GetZoomAlertSummary takes the same
 * ReportAlertSummarySC type and switches on that field to pick which columns of the detail result
 * set are read. The drill-down reads two result sets in order, so its callback must consume the
 * first before moving to the second.
 */
using BelmeRa.Model;
using BelmeRa.Model.InspectionReports;
using System.Linq;
using BLL;
using System.Data.Common;
using System.Collections.Generic;
using DAL.InspectionReports;
using static DAL.DALBase;
using DAL;

namespace BLL.InspectionReports
{
    /// <summary>
    /// Holds no state beyond the user it was built with, so one instance can serve several calls;
    /// every call opens its own DAL object.
    /// </summary>
    public class ReportAlertSummaryBLL
    {
        /// <summary>
        /// Set only by the constructor and passed unchanged to every ReportAlertSummaryDAL this
        /// class creates.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// The user object is stored as given; no null check is made here, so whatever the DAL does
        /// with a null user applies.
        /// </summary>
        public ReportAlertSummaryBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        /// <summary>
        /// Returns the summary rows, one per alert type with its pending, generated, closed and
        /// reported counts, serialized as a single collection. The search criteria object is passed
        /// straight to the DAL without changes.
        /// </summary>
        public ServiceResponse GetReportAlertSummaryList(ReportAlertSummarySC vReportAlertSummarySC)
        {

            ServiceResponse lServiceResponse = null;
            List<ReportAlertSummarySC> mlistSC = null;
            ListContainer mListContainer = null;
            ReportAlertSummaryDAL mobjDAL = null;
            mobjDAL = new ReportAlertSummaryDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The list is assigned inside the callback and read right after this call, so the
            // method depends on the DAL running the callback before GetReportAlertSummaryList
            // returns; if the callback never runs, mlistSC stays null and the empty check below is
            // taken.
            mobjDAL.GetReportAlertSummaryList(vReportAlertSummarySC, new BorrowReader(vReader =>
            {
                // FillReportAlertSummary returns null, not an empty list, when the result set has
                // no rows, which is why the check below tests for both null and zero count.
                mlistSC = FillReportAlertSummary(vReader);
            }));
            // Reports "No Data Found" through DALException.SendMessage for both a null list and an
            // empty one; the drill-down method below makes no such check.
            if (mlistSC == null || mlistSC.Count == 0)
                DALException.SendMessage("No Data Found");
            // The summary list is the only collection added, so callers find it as the first and
            // sole collection in the container.
            mListContainer.AddCollection(mlistSC);
            // The container is passed by reference to the serializer, and the resulting
            // ServiceResponse is what the caller receives.
            lServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return lServiceResponse;

        }

        /// <summary>
        /// Maps each summary row to a ReportAlertSummarySC. The counts are read as doubles and the
        /// alert number as an Int32; that alert number is later sent back in a zoom request to
        /// choose the detail mapper.
        /// </summary>
        private static List<ReportAlertSummarySC> FillReportAlertSummary(DbDataReader vReader)
        {
            List<ReportAlertSummarySC> mReportAlertSummarySC = null;
            // An empty result set yields null rather than an empty list; callers have to handle
            // both.
            if (!vReader.HasRows)
                return null;

            // The query enumerates the forward-only reader as DbDataRecord items, and ToList reads
            // it to the end in one pass, so the reader cannot be enumerated again for the same
            // result set.
            mReportAlertSummarySC = (from DbDataRecord dr in vReader
                                          select new ReportAlertSummarySC
                                          {
                                              // Column names must match the stored result set
                                              // exactly; each value is read through ReaderHelper
                                              // by name, so column order does not matter.
                                              CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                              NPENDINGBOQ= ReaderHelper.GetDouble(dr, "NPENDINGBOQ"),
                                              NGENERATED= ReaderHelper.GetDouble(dr, "NGENERATED"),
                                              NCLOSED= ReaderHelper.GetDouble(dr, "NCLOSED"),
                                              NREPORTED= ReaderHelper.GetDouble(dr, "NREPORTED"),
                                              NPENDINGEOQ= ReaderHelper.GetDouble(dr, "NPENDINGEOQ"),
                                              NALERTNUMBER= ReaderHelper.GetInt32(dr, "NALERTNUMBER")



                                          }).ToList();
            // Each element is a new object, so changing the list does not touch the reader.
            return mReportAlertSummarySC;
        }

        /// <summary>
        /// Returns the drill-down for one alert: a list of alert statuses from the first result set
        /// and a list of detail rows from the second, serialized together. Which detail mapper runs
        /// depends only on vReportAlertSummary.NALERTNUMBER.
        /// </summary>
        public ServiceResponse GetZoomAlertSummary(ReportAlertSummarySC vReportAlertSummary)
        {
            ServiceResponse lServiceResponse = null;
            List<AlertDtlsSC> mAlertDtlsSC = null;
            List<ZoomAlertDtlsSC> mZoomAlertDtlsSC = null;
            // The container is created up front because both lists are added to it after the
            // callback finishes, even when either list is null.
            ListContainer mListContainer = new ListContainer();

            ReportAlertSummaryDAL mobjDAL = new ReportAlertSummaryDAL(CurrUserObj);
            // Both lists are assigned inside this callback and read after the call, so the DAL has
            // to invoke the callback before GetZoomAlertSummary returns.
            mobjDAL.GetZoomAlertSummary(vReportAlertSummary, new BorrowReader(vReader =>
            {
                // The first result set is read fully here, before the reader moves on; reversing
                // this order would map the status rows with a detail mapper.
                mAlertDtlsSC = FillAlertDtls(vReader);
                // Moves the reader to the second result set, which holds the detail rows; its
                // boolean result is not checked, so the mapper below reads whatever the reader
                // offers next.
                vReader.NextResult();
                // Alert numbers map to mappers as follows: 1 to the PAN mapper, 2 and 14 to mapper
                // 2, 3 and 15 to mapper 3, 5 and 13 to mapper 5, 7 to 11 and 19 and 20 to mapper
                // 7, 16 and 17 to their own mappers, and 4, 6, 12 and every other value to mapper
                // 4. For example, 18 matches no branch and falls to the final else, so its rows
                // are read with mapper 4 and only the dividend bank account column is added to the
                // shared fields.
                if (vReportAlertSummary.NALERTNUMBER == 1)
                    mZoomAlertDtlsSC = FillZoomAlertPANDtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 2)
                    mZoomAlertDtlsSC = FillZoomAlert2Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 3)
                    mZoomAlertDtlsSC = FillZoomAlert3Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 4)
                    mZoomAlertDtlsSC = FillZoomAlert4Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 5)
                    mZoomAlertDtlsSC = FillZoomAlert5Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 6)
                    mZoomAlertDtlsSC = FillZoomAlert4Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 7)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 8)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 9)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 10)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 11)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 12)
                    mZoomAlertDtlsSC = FillZoomAlert4Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 13)
                    mZoomAlertDtlsSC = FillZoomAlert5Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 14)
                    mZoomAlertDtlsSC = FillZoomAlert2Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 15)
                    mZoomAlertDtlsSC = FillZoomAlert3Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 16)
                    mZoomAlertDtlsSC = FillZoomAlert16Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 17)
                    mZoomAlertDtlsSC = FillZoomAlert17Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 19)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else if (vReportAlertSummary.NALERTNUMBER == 20)
                    mZoomAlertDtlsSC = FillZoomAlert7Dtls(vReader);
                else
                    mZoomAlertDtlsSC = FillZoomAlert4Dtls(vReader);
            }));

            // The status list is passed before the detail list; neither is checked for null or
            // empty here, so either can be null when its result set has no rows.
            mListContainer.AddCollection(mAlertDtlsSC, mZoomAlertDtlsSC);
            // Serialization happens once both lists are in place; the ServiceResponse it produces
            // is the return value.
            lServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Maps the first drill-down result set to status number and description pairs; returns
        /// null when there are no rows.
        /// </summary>
        private static List<AlertDtlsSC> FillAlertDtls(DbDataReader vReader)
        {
            List<AlertDtlsSC> lstAlertDtlsSC = null;
            if (!vReader.HasRows)
                return null;
            // Reads the current result set to its end, leaving the reader ready for NextResult in
            // the caller.
            lstAlertDtlsSC = (from DbDataRecord dr in vReader
                              select new AlertDtlsSC
                              {
                                  NALERTSTATUS = ReaderHelper.GetInt32(dr, "NALERTSTATUS"),
                                  CALERTSTATUSDESC = ReaderHelper.GetString(dr, "CALERTSTATUSDESC"),

                              }).ToList();
            return lstAlertDtlsSC;



        }

        /// <summary>
        /// Detail mapper used for alert number 1: reads the shared detail fields plus the PAN
        /// column CITPANNUMBER. Returns null when the result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlertPANDtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertPANDtlsSC = null;
            if (!vReader.HasRows)
                return null;
            // Dates such as DALERTDATE and DSTATUSDATE are read as strings, so whatever format the
            // result set produces is passed on unchanged.
            lstZoomAlertPANDtlsSC = (from DbDataRecord dr in vReader
                                     select new ZoomAlertDtlsSC
                                     {
                                         // The shared detail fields, firm number through the
                                         // mobile column, are also read by mappers 2, 3, 4, 5 and
                                         // 7; mappers 16 and 17 read only part of them.
                                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                         CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                         DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                         NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                         CITPANNUMBER = ReaderHelper.GetString(dr, "CITPANNUMBER"),
                                         CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                         CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                         DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                         CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                         CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                         CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                         CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG"),
                                         CEMAILOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                                         CMOBILEOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                                     }).ToList();
            return lstZoomAlertPANDtlsSC;



        }

        /// <summary>
        /// Detail mapper used for alert numbers 2 and 14: the shared fields plus CEMAILADDRESS.
        /// Returns null when the result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert2Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls2SC = null;
            if (!vReader.HasRows)
                return null;
            // Each row becomes one ZoomAlertDtlsSC; properties this mapper does not read keep
            // their default values.
            lstZoomAlertDtls2SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                       CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                       CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                       CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG"),
                                       CEMAILOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                                       CMOBILEOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                                   }).ToList();
            return lstZoomAlertDtls2SC;
        }

        /// <summary>
        /// Detail mapper used for alert numbers 3 and 15: the shared fields plus
        /// CCLIENTTELEPHONENO. Returns null when the result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert3Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls3SC = null;
            if (!vReader.HasRows)
                return null;
            // A result set that lacks any of the named columns makes the ReaderHelper lookup for
            // that column run against a missing name, so the stored result set must carry all of
            // them.
            lstZoomAlertDtls3SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                       CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                       CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                       CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG"),
                                       CEMAILOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                                       CMOBILEOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                                   }).ToList();
            return lstZoomAlertDtls3SC;
        }

        /// <summary>
        /// Detail mapper used for alert numbers 4, 6 and 12 and for every number with no branch of
        /// its own: the shared fields plus CDIVIDENDBANKACNO. Returns null when the result set is
        /// empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert4Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls4SC = null;
            if (!vReader.HasRows)
                return null;
            // Because this mapper is the fallback, a new alert number added without its own branch
            // is read with these columns.
            lstZoomAlertDtls4SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                       CDIVIDENDBANKACNO = ReaderHelper.GetString(dr, "CDIVIDENDBANKACNO"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                       CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                       CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG"),
                                       CEMAILOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                                       CMOBILEOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                                   }).ToList();
            return lstZoomAlertDtls4SC;
        }

        /// <summary>
        /// Detail mapper used for alert numbers 5 and 13: the shared fields plus CCLIENTADDRESS1.
        /// Returns null when the result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert5Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls5SC = null;
            if (!vReader.HasRows)
                return null;
            // The columns are the same set as mapper 4 except that CCLIENTADDRESS1 replaces the
            // dividend bank account column.
            lstZoomAlertDtls5SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                       CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                       CFAMILYFLAG = ReaderHelper.GetString(dr, "CFAMILYFLAG"),
                                       CEMAILOF = ReaderHelper.GetString(dr, "CEMAILOF"),
                                       CMOBILEOF = ReaderHelper.GetString(dr, "CMOBILEOF"),
                                   }).ToList();
            return lstZoomAlertDtls5SC;
        }
        /// <summary>
        /// Detail mapper used for alert numbers 7 to 11, 19 and 20: the shared fields plus
        /// telephone, email, CAIDESCRIPTION, CCOUNTERCDSLBOID, CDESCRIPTION and two amounts.
        /// Returns null when the result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert7Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls7SC = null;
            if (!vReader.HasRows)
                return null;
            // NCONAMT and NAMT are read as doubles; the rest of the added columns are strings.
            lstZoomAlertDtls7SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       CSERIALNO = ReaderHelper.GetString(dr, "CSERIALNO"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                       CFAMILYCODE = ReaderHelper.GetString(dr, "CFAMILYCODE"),
                                       CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                                       CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                                       CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                                       CAIDESCRIPTION = ReaderHelper.GetString(dr, "CAIDESCRIPTION"),
                                       CCOUNTERCDSLBOID = ReaderHelper.GetString(dr, "CCOUNTERCDSLBOID"),
                                       CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION"),
                                       NCONAMT = ReaderHelper.GetDouble(dr, "NCONAMT"),
                                       NAMT = ReaderHelper.GetDouble(dr, "NAMT"),
                                   }).ToList();
            return lstZoomAlertDtls7SC;
        }

        /// <summary>
        /// Detail mapper used only for alert number 16: the core alert fields plus CASNAME, without
        /// the branch, family, client code, email and mobile columns. Returns null when the result
        /// set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert16Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls7SC = null;
            if (!vReader.HasRows)
                return null;
            // Properties this mapper skips, such as CBRANCHCODE, stay at their default values in
            // every row it returns.
            lstZoomAlertDtls7SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       CASNAME = ReaderHelper.GetString(dr, "CASNAME"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                   }).ToList();
            return lstZoomAlertDtls7SC;
        }

        /// <summary>
        /// Detail mapper used only for alert number 17: the core alert fields plus CMASTERPOAID,
        /// without the branch, family, client code, email and mobile columns. Returns null when the
        /// result set is empty.
        /// </summary>
        private static List<ZoomAlertDtlsSC> FillZoomAlert17Dtls(DbDataReader vReader)
        {
            List<ZoomAlertDtlsSC> lstZoomAlertDtls7SC = null;
            if (!vReader.HasRows)
                return null;
            // Reads the same core columns as mapper 16, with CMASTERPOAID in place of CASNAME.
            lstZoomAlertDtls7SC = (from DbDataRecord dr in vReader
                                   select new ZoomAlertDtlsSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                       CALERTDESC = ReaderHelper.GetString(dr, "CALERTDESC"),
                                       DALERTDATE = ReaderHelper.GetString(dr, "DALERTDATE"),
                                       CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                       CSTATUS = ReaderHelper.GetString(dr, "CSTATUS"),
                                       CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                                       DSTATUSDATE = ReaderHelper.GetString(dr, "DSTATUSDATE"),
                                       NALERTTRANNO = ReaderHelper.GetInt32(dr, "NALERTTRANNO"),
                                   }).ToList();
            return lstZoomAlertDtls7SC;
        }

        /// <summary>
        /// Saves an uploaded drill-down: the byte array is deserialized to text, the text is
        /// written through UploadFileBLL.GenerateCSVFile, and the returned file name goes to the
        /// DAL with the firm number. Returns the DAL's message string.
        /// </summary>
        public string SaveZoomAlertSummary(byte[] lcFileContent, int vFirmNumber)
        {
            string msg = string.Empty;
            string filename = string.Empty;
            // The "as" cast gives null when the deserialized object is not a string, and that null
            // is passed on to GenerateCSVFile.
            string dobj = Serialization.Server.Deserialize(lcFileContent) as string;
            // The file name returned here is the only link between the uploaded content and the
            // save call below.
            filename = UploadFileBLL.GenerateCSVFile(dobj);
            // A new DAL object is created for this call with the stored user, as in the other
            // public methods.
            msg = new ReportAlertSummaryDAL(CurrUserObj).SaveZoomAlertSummary(vFirmNumber, filename);
            // The message comes back from the DAL unchanged; this method adds no status of its
            // own.
            return msg;

        }



    }
}
