/*
 * Builds the data behind registrar letters for rematerialisation requests that were set up or
 * rejected. A caller first lists registrars for a firm and date range, then request numbers, then
 * fetches the letter rows. Each public method picks the set-up or rejection data access class from
 * the report name. It maps the returned DataTable rows to model objects and hands them to
 * BLLCompressor for the service response. Letter rows get a serial number from instance fields
 * that remember the previous row's key, and a sort index from static fields shared by every
 * instance, so both depend on the order in which rows arrive.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using DAL.Reports;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.StoredProcedure;

namespace BLL.Reports.Letters
{
    /// <summary>
    /// Each instance carries serial-number state from row to row, so calls that build letter rows
    /// on one instance must not overlap.
    /// </summary>
    public sealed class RptRTARematSetupAndRejectionLetterBLL
    {

        #region Properties
        /// <summary>
        /// User context passed to every data access object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Key of the previous row seen by GetSerialNO; a row with a different key restarts the
        /// numbering at 1.
        /// </summary>
        private string OldSerialCombination;
        /// <summary>
        /// Running serial number within the current run of equal keys; set back to 0 at the start
        /// of FillRTARematSetupLetter.
        /// </summary>
        private int SRNO = 0;
        #endregion

        #region Constructor
        public RptRTARematSetupAndRejectionLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Methods


        #region GetRTAListForRematSetupAndRejectionLetter
        /// <summary>
        /// Returns the compressed list of registrars, as code and name, that have set-up or
        /// rejected requests for the firm between the two dates.
        /// </summary>
        public ServiceResponse GetRTAListForRematSetupAndRejectionLetter(long vFirmnumber,
                DateTime vFromdate, DateTime vTodate, string vReportName)
        {

            var vSelectedRTASCList = new List<SelectedRTASC>();
            DataTable mDataTable = null;

            // Only these two report names select a data source; for any other name the table stays
            // null.
            if (vReportName == "RTARematSetupLetter")
            {
                var vProxy = new RptRTARematSetupLetterDAL(CurrUserObj);
                mDataTable = vProxy.GetRTAListForRTARematSetupLetter(vFirmnumber, vFromdate, vTodate);
            }

            else if (vReportName == "RTARematRejectionLetter")
            {
                var vProxy = new RptRTARematRejectionLetterDAL(CurrUserObj);
                mDataTable = vProxy.GetRTAListForRTARematRejectionLetter(vFirmnumber, vFromdate, vTodate);
            }

            // FillRTASingle returns null for an empty table, and that null is passed on as a null
            // response rather than an empty list.
            vSelectedRTASCList = FillRTASingle(mDataTable);
            return vSelectedRTASCList != null ? BLLCompressor.Serialize(ref vSelectedRTASCList) : null;
        }




        #endregion

        #region GetRRNForRTARematSetupAndRejectionLetter
        /// <summary>
        /// Lists request numbers with their registrar and firm for the chosen letter type; vNDRNNO
        /// goes unchanged to the data access call to narrow the result.
        /// </summary>
        public ServiceResponse GetRRNForRTARematSetupAndRejectionLetter(string vReportName,
            int vFirmnumber, DateTime vFromdate, DateTime vTodate, int?vNDRNNO)
        {
            ServiceResponse vServiceResponse;
            var vListContainer = new ListContainer();
            DataTable vDataTable = null;
            List<RptRRNSingleSC> vRptRRNSingleSCList = null;

            if (vReportName == "RTARematSetupLetter")
            {
                var vProxy = new RptRTARematSetupLetterDAL(CurrUserObj);
                vDataTable = vProxy.GetRRNForRTARematSetupLetter(vFirmnumber, vFromdate, vTodate,vNDRNNO);
            }
            else if (vReportName == "RTARematRejectionLetter")
            {
                var vProxy = new RptRTARematRejectionLetterDAL(CurrUserObj);
                vDataTable = vProxy.GetRRNForRTARematRejectionLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            }

            // An empty or missing result is reported as "No Data Found" through DALException
            // before any row is mapped.
            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data Found");

            vRptRRNSingleSCList = FillRRNList(vDataTable);

            // The list is added without a name, unlike the keyed entries built for the letter
            // data.
            vListContainer.Add(vRptRRNSingleSCList);
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        #endregion




        #region GetDataForRTARematSetupAndRejectionLetter
        /// <summary>
        /// Builds the letter rows for the requests described by the parameter object, adds the
        /// authorised signatory, and returns both in one compressed container.
        /// </summary>
        public ServiceResponse GetDataForRTARematSetupAndRejectionLetter(
            RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC, string vReportName)
        {
            List<RptRTARematSetupAndRejectionLetterSC> vRptRTARematSetupAndRejectionLetterSCList = null;
            var vListContainer = new ListContainer{AllowIndexing = true};

            var vPrintAuthoriseSignNameSC = new PrintAuthoriseSignNameSC();
            var vDataTable = new DataTable();
            var vDataSet = new DataSet();


            if (vReportName == "RTARematSetupLetter")
            {
                var vProxy = new RptRTARematSetupLetterDAL(CurrUserObj);
                vDataSet = vProxy.GetDataForRTARematSetupLetter(vRptRTARematSetupAndRejectionLetterParamSC);
                // Letter rows come from the table named TblMain; the set-up mapper also takes the
                // parameter object for its NSORTORDER value.
                vDataTable = vDataSet.Tables["TblMain"];
                vRptRTARematSetupAndRejectionLetterSCList = FillRTARematSetupLetter(vDataTable, vRptRTARematSetupAndRejectionLetterParamSC);
                if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                    vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);

            }


            else if (vReportName == "RTARematRejectionLetter")
            {
                var vProxy = new RptRTARematRejectionLetterDAL(CurrUserObj);
                vDataSet = vProxy.GetDataForRTARematRejectionLetter(vRptRTARematSetupAndRejectionLetterParamSC);
                vDataTable = vDataSet.Tables["TblMain"];
                vRptRTARematSetupAndRejectionLetterSCList = FillRTARematRejectionLetter(vDataTable, vRptRTARematSetupAndRejectionLetterParamSC);

            }
            
            // The message names the filter criteria; it is sent when neither mapper produced a
            // row.
            if (vRptRTARematSetupAndRejectionLetterSCList == null || vRptRTARematSetupAndRejectionLetterSCList.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");



            // Rows are stored under the key RTARematSetupLetter, or RTARematRejection for any
            // other report name, so the report layout must read that exact key.
            vListContainer.Add(vReportName == "RTARematSetupLetter" ? "RTARematSetupLetter" : "RTARematRejection",
                vRptRTARematSetupAndRejectionLetterSCList);

            // The signatory is read from TblAuthSign for both letter types;
            // FillPrintAuthorisedData yields null for an empty table, which replaces the empty
            // default object created above.
            if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                vPrintAuthoriseSignNameSC = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
            vListContainer.AddCollection(vPrintAuthoriseSignNameSC);


            return BLLCompressor.Serialize(ref vListContainer);
        }
        #endregion


        #endregion






        #region Private Methods


        #region FillRTASingle
        /// <summary>
        /// Maps each row to a registrar code and name; returns null, not an empty list, when the
        /// table has no rows.
        /// </summary>
        private static List<SelectedRTASC> FillRTASingle(
            DataTable vDataTable)
        {
            List<SelectedRTASC> mSelectedRTAList = null;

            if (vDataTable.Rows.Count == 0) return null;

            mSelectedRTAList = (from DataRow dr in vDataTable.Rows
                select new SelectedRTASC
                {
                    NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                    CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),

                }).ToList();

            return mSelectedRTAList;
        }
        #endregion



        #region FillRRNList
        /// <summary>
        /// Maps each row to registrar id, registrar first name, request number and firm number;
        /// returns null when the table has no rows.
        /// </summary>
        private List<RptRRNSingleSC> FillRRNList(
            DataTable vDataTable)
        {
            List<RptRRNSingleSC> mRptRRNSingleSCList = null;

            if (vDataTable.Rows.Count == 0) return null;

            mRptRRNSingleSCList = (from DataRow dr in vDataTable.Rows
                                           select new RptRRNSingleSC
                                            {
                                                nrtaid = BLLConverter.GetInt32(dr, "nrtaid"),
                                                crtafirstname = BLLConverter.GetString(dr, "crtafirstname"),
                                                NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER")
                                            }).ToList();
            return mRptRRNSingleSCList;
        }
        #endregion



        #region FillRTARematSetupLetter
        /// <summary>
        /// Turns each set-up row into a letter row, formatting the registrar address and phone
        /// lines and giving each row a serial number and a sort index in row order.
        /// </summary>
        private List<RptRTARematSetupAndRejectionLetterSC> FillRTARematSetupLetter(
                                                 DataTable mDataTable, RptRTARematSetupAndRejectionLetterParamSC vRptRTARematSetupAndRejectionLetterParamSC)
        {
            // Serial state is cleared first because GetSerialNO compares each row with the one
            // before it; without this the first row could continue the count left by an earlier
            // call on the same instance.
            SRNO = 0;
            OldSerialCombination = string.Empty;
            List<RptRTARematSetupAndRejectionLetterSC> vRptRTARematSetupAndRejectionLetterSCList = null;

            if (mDataTable.Rows.Count == 0) return null;

            // The 16-character BOID is split: its first eight characters become CDPID and its last
            // eight are kept as CCLIENTBOID, so a shorter value makes Substring throw
            // ArgumentOutOfRangeException. CRTACITY and CRTACITYPIN both read as city plus ", Pin
            // " plus zip, for example "Pune, Pin 411001", and CRTASTATE becomes state plus ", "
            // plus country. CRTAPHONE1 is null when the first phone is null. Otherwise it reads
            // "Telephone : 2222 , 3333" from both phones, leaving a trailing " , " when the second
            // phone is empty.
            vRptRTARematSetupAndRejectionLetterSCList = (from DataRow dr in mDataTable.Rows
                                 select new RptRTARematSetupAndRejectionLetterSC
                                 {
                                     // NSRNO numbers consecutive rows that share the same BOID and
                                     // request number, so keys K, K, K, L give 1, 2, 3, 1.
                                     // SPECIALINDEXFORSORT comes from GetSpecialIndex over
                                     // registrar name, registrar id, client name, BOID, request
                                     // number and ISIN, so it rises by one each time that
                                     // combination differs from the row before. Both values depend
                                     // on the row order returned by the data access layer.
                                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                     NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                                     NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                     NQUANTITY = BLLConverter.GetInt32(dr, "NQUANTITY"),
                                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                                     //the boid is is of 16 character out of that 8 we dont use
                                     CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                     DLOCKINRELEASEDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINRELEASEDATE"),
                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                     ISINDESC = BLLConverter.GetString(dr, "ISINDESC"),
                                     CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                     CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                                     CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                                     CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                                     CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                                     CRTACITY = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                                     CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                     CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                     CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == null ? null :( "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2")),
                                     CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                                     CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                                     CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                                     CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                                     CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                     //Added for sorting 
                                     NSRNO =
                                         GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID") +
                                             BLLConverter.GetInt32(dr, "NRRNNUMBER")),
                                     SPECIALINDEXFORSORT =
                                         vRptRTARematSetupAndRejectionLetterParamSC.NSORTORDER == 0
                                             ? GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") +
                                                         BLLConverter.GetString(dr, "NRTAID") +
                                                         BLLConverter.GetString(dr, "CCLIENTNAME") +
                                                         BLLConverter.GetString(dr, "CCLIENTBOID") +
                                                         BLLConverter.GetInt32(dr, "NRRNNUMBER") +
                                                         BLLConverter.GetString(dr, "CISINCODE"))
                                             : GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") +
                                                         BLLConverter.GetString(dr, "NRTAID") +
                                                         BLLConverter.GetString(dr, "CCLIENTNAME") +
                                                         BLLConverter.GetString(dr, "CCLIENTBOID") +
                                                         BLLConverter.GetInt32(dr, "NRRNNUMBER") +
                                                         BLLConverter.GetString(dr, "CISINCODE")),


                                     CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP")

                                 }).ToList();           
            return vRptRTARematSetupAndRejectionLetterSCList;
        }
        #endregion



        #region FillRTARematRejectionLetter
        /// <summary>
        /// Builds rejection letter rows in the same shape as the set-up letters, with rejected
        /// quantity and close date in place of holding and lock-in details.
        /// </summary>
        private List<RptRTARematSetupAndRejectionLetterSC> FillRTARematRejectionLetter(
                                  DataTable vDataTable,RptRTARematSetupAndRejectionLetterParamSC vRptClientRematSetupAndRejectionParamSC)
        {
            List<RptRTARematSetupAndRejectionLetterSC> vRptRTARematSetupAndRejectionLetterSCList = null;

            // Returns null for an empty table, which the caller reports as no data for the
            // criteria.
            if (vDataTable.Rows.Count == 0) return null;

            // Here NSRNO counts consecutive rows with the same registrar name, registrar id and
            // full BOID, so several requests for one client under one registrar are numbered 1, 2,
            // 3. The sort key uses registrar name, registrar id, client name, BOID and first
            // address line, without request number or ISIN. DCLOSEDATE is read with GetDateTime,
            // not the nullable reader used for the set-up lock-in date.
            vRptRTARematSetupAndRejectionLetterSCList =
               (from DataRow dr in vDataTable.Rows
                                 select new RptRTARematSetupAndRejectionLetterSC
                                 {
                                     // As in the set-up letter, the BOID's first eight characters
                                     // go to CDPID and its last eight to CCLIENTBOID. City, state
                                     // and phone lines are built with the same concatenations.
                                     INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                                     CRRFNUMBER = BLLConverter.GetString(dr, "CRRFNUMBER"),
                                     CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                     NDEMATREJECTEDQTY = BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY"),
                                     DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                     CCLIENTBOID =
                                         BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                                     //the boid is is of 16 character out of that 8 we dont use
                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                     NRRNNUMBER = BLLConverter.GetInt32(dr, "NRRNNUMBER"),
                                     CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                                     CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                                     CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                                     CRTACITY =
                                         BLLConverter.GetString(dr, "CRTACITY") + ", Pin " +
                                         BLLConverter.GetString(dr, "CRTAZIP"),
                                     CRTASTATE =
                                         BLLConverter.GetString(dr, "CRTASTATE") + ", " +
                                         BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                     CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                     CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == null ? null :( "Telephone : " + BLLConverter.GetString(dr, "CRTAPHONE1") + " , " + BLLConverter.GetString(dr, "CRTAPHONE2")),
                                     CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                                     CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                                     NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                     CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + 
                                     BLLConverter.GetString(dr, "CRTAZIP"),
                                     CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                     CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                     CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                     //the boid is of 16 character out of that 8 we use for cdpid
                                     NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CRTAFIRSTNAME") +
                                     BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID")),
                                     SPECIALINDEXFORSORT =
                                        vRptClientRematSetupAndRejectionParamSC.NSORTORDER == 0
                                            ? GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") +
                                                        BLLConverter.GetString(dr, "NRTAID") +
                                                        BLLConverter.GetString(dr, "CCLIENTNAME") +
                                                        BLLConverter.GetString(dr, "CCLIENTBOID") +
                                                        BLLConverter.GetString(dr, "CRTAADDRESS1"))
                                            : GetSpecialIndex(BLLConverter.GetString(dr, "CRTAFIRSTNAME") +
                                                        BLLConverter.GetString(dr, "NRTAID") +
                                                        BLLConverter.GetString(dr, "CCLIENTNAME") +
                                                        BLLConverter.GetString(dr, "CCLIENTBOID") +
                                                        BLLConverter.GetString(dr, "CRTAADDRESS1"))
                                 }).ToList();
            return vRptRTARematSetupAndRejectionLetterSCList;
        }
        #endregion


        #region GetSerialNO
        /// <summary>
        /// Returns 1 when the key differs from the previous call's key and stores the new key;
        /// otherwise it increments and returns the running count. Keys A, A, B, B, B give 1, 2, 1,
        /// 2, 3. Only adjacent equal keys share a count, so A, B, A gives 1, 1, 1.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            SRNO = SRNO + 1;
            return SRNO;
        }
        #endregion


        #region GetSpecialIndex
        /// <summary>
        /// Static per thread, so the previous key and the counter are shared by every instance and
        /// every call on the same thread, and nothing in this class resets them.
        /// </summary>
        [ThreadStatic]
        private static string OldCombination = null;
        [ThreadStatic]
        private static int SpecialIndex = 0;
        /// <summary>
        /// Raises the counter by one whenever the key differs from the previous key, and returns it
        /// unchanged for a repeated key. Starting fresh, keys A, A, B, A give 1, 1, 2, 3. Because
        /// the counter is never reset, a later report continues from the last value: the numbers
        /// keep rows in order but do not start at 1.
        /// </summary>
        public static int GetSpecialIndex(string vCombination)
        {
            if (OldCombination != vCombination)
            {
                OldCombination = vCombination;
                SpecialIndex++;
                return SpecialIndex;
            }
            return SpecialIndex;
        }
        #endregion


        #region FillPrintAuthorisedData

        /// <summary>
        /// Builds one signatory object, holding the print-signature setting and the signatory name,
        /// through ReaderHelper.Single over the rows. Returns null when the table is missing or
        /// empty.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthoriseSignNameSC = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;

            vPrintAuthoriseSignNameSC = ReaderHelper.Single(vDataTable.Rows,
             delegate (DataRow dr)
             {

                 var rObj = new PrintAuthoriseSignNameSC
                 {
                     CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                     CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")

                 };

                 return rObj;
             });
            return vPrintAuthoriseSignNameSC;

        }
        #endregion


        #endregion



    }
}
