/*
 * Builds the data behind two kinds of RTA destat letters, "RTADestatSetupLetter" and
 * "RTADestatRejectionLetter", choosing the matching DAL class from the report name passed to each
 * public method. Each public method takes the same path: the DAL returns a DataTable or DataSet, a
 * private Fill helper maps its rows into model objects, and BLLCompressor.Serialize wraps the
 * result in a ServiceResponse. Any other report name matches no case, so a null list is
 * serialized. The rejection mapping numbers rows through GetSerialNO, which keeps its position in
 * two fields that last as long as the instance, across calls.
 */
#region References
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
#endregion

namespace BLL.Reports.Letters
{
    public sealed class RptRTADestatLettersBLL
    {
        #region Properties
        /// <summary>
        /// User context passed to every DAL constructor in this class.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Last key seen by GetSerialNO; it starts null, so the first non-null key restarts the
        /// count at 1.
        /// </summary>
        private string OldSerialCombination;
        /// <summary>
        /// Counter paired with OldSerialCombination; neither is reset at the start of a public
        /// call, so a reused instance carries its count over when the next first key equals the
        /// last one seen.
        /// </summary>
        private int SRNO = 0; //Serial Number for Items in a Group
        #endregion
        #region Constructors
        public RptRTADestatLettersBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region GetDRNNoListForRTADestatSetupAndRejectionLetters
        /// <summary>
        /// This method is used for get list for regenerate rta destat setup and rejection letter DRN No.
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <param name="vnsrno"></param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetDRNNoListForRTADestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, string vReportName)
        {
            ServiceResponse vServiceResponse = null;
            List<RptRtaDrnSC> vDrnnolist = null;
            ListContainer vListContainer = new ListContainer();
            DataTable dtrtasetup = null;


            // An unmatched vReportName leaves vDrnnolist null, and that null is still added to the
            // container and serialized below.
            switch (vReportName)
            {

                case "RTADestatSetupLetter":
                    RptDestatRTASetupLetDAL vRptDestateLetterDAL = new RptDestatRTASetupLetDAL(CurrUserObj);
                    dtrtasetup = vRptDestateLetterDAL.GetDrnSingleRTADestateSetupLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    // FillDRNList returns null rather than an empty list when the table has no
                    // rows, and this branch has no "No Data found" check, unlike the other two
                    // methods.
                    vDrnnolist = FillDRNList(dtrtasetup);
                    break;
                case "RTADestatRejectionLetter":
                    RptDestatRTARejLetDAL vRptRTArejLetdal = new RptDestatRTARejLetDAL(CurrUserObj);
                    dtrtasetup = vRptRTArejLetdal.GetDrnSingleRTADestateRejectLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    vDrnnolist = FillDRNList(dtrtasetup);
                    break;

            }
            // The container holds one unnamed entry, the DRN list, which may be null.
            vListContainer.Add(vDrnnolist);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }
        #endregion

        #region GetRTAListForDestatSetupAndRejection
        /// <summary>
        /// This method is used for get list for regenerate rta destat setup and rejection letter RTA Name.
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vFromdate"></param>
        /// <param name="vTodate"></param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetRTAListForDestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            ServiceResponse vServiceResponse = null;
            DataTable vDataTable = null;
            List<SelectedRTASC> vRTASCList = null;

            switch (vReportName)
            {

                case "RTADestatSetupLetter":
                    RptDestatRTASetupLetDAL vRptDestatSetupDAL = new RptDestatRTASetupLetDAL(CurrUserObj);
                    vDataTable = vRptDestatSetupDAL.GetRTADestatSetupListSingleData(vFirmnumber, vFromdate, vTodate);
                    // Reports "No Data found for this criteria." through DALException.SendMessage
                    // when the table is null or empty, before the rows are mapped.
                    if (vDataTable == null || vDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRTASCList = FillRTALISTDATASC(vDataTable);
                    break;
                case "RTADestatRejectionLetter":
                    RptDestatRTARejLetDAL vRptDestRejDal = new RptDestatRTARejLetDAL(CurrUserObj);
                    vDataTable = vRptDestRejDal.GetRTADestatRejectListSingleData(vFirmnumber, vFromdate, vTodate);
                    if (vDataTable == null || vDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRTASCList = FillRTALISTDATASC(vDataTable);
                    break;

            }

            // Serializes the list directly rather than inside a ListContainer, unlike the other
            // two public methods.
            vServiceResponse = BLLCompressor.Serialize<List<SelectedRTASC>>(ref vRTASCList);
            return vServiceResponse;
        }
        #endregion

        #region GetRTADestatSetupAndRejectionLetterData
        /// <summary>
        /// This method is used for get data for regenerate rta destat setup and rejection letter.
        /// </summary>
        /// <param name="vRptRTADestatLettersParamSC"></param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetRTADestatSetupAndRejectionLetterData(RptRTADestatLettersParamSC vRptRTADestatLettersParamSC, string vReportName)
        {
           
            List<RptRTADestatLettersSC> vRptRTADestatLettersSC = null;
            ListContainer vListContainer = new ListContainer();
            // Starts as an empty instance, so AddCollection below receives this object even when
            // the DataSet has no signature rows.
            PrintAuthoriseSignNameSC vAuthorised = new PrintAuthoriseSignNameSC();
            vListContainer.AllowIndexing = true;
            DataTable vDataTable = new DataTable();
            DataSet vDataSet = new DataSet();
            ListContainer vLstcontainer = new ListContainer();
            vLstcontainer.AllowIndexing = true;

            switch (vReportName)
            {

                case "RTADestatSetupLetter":
                    RptDestatRTASetupLetDAL vRptDestateLetterDAL = new RptDestatRTASetupLetDAL(CurrUserObj);
                    vDataSet = vRptDestateLetterDAL.GetDataRTADestateSetupLetter(vRptRTADestatLettersParamSC);
                    // The DAL DataSet is read by table name: "TblMain" holds the letter rows and
                    // "TblAuthSign" the optional signature row.
                    vDataTable = vDataSet.Tables["TblMain"];
                    if (vDataTable == null || vDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRptRTADestatLettersSC = FillRTADestatSetupLetterData(vDataTable, vRptRTADestatLettersParamSC);
                    if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        vAuthorised = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                    // The entry key equals the report name, so the caller can find the list under
                    // the same string it passed in.
                    vListContainer.Add("RTADestatSetupLetter", vRptRTADestatLettersSC);
                    // The signature object goes in beside the letter list, whether filled from
                    // TblAuthSign or left empty.
                    vListContainer.AddCollection(vAuthorised);
                    break;
                case "RTADestatRejectionLetter":
                    RptDestatRTARejLetDAL vRptDestatrejDal = new RptDestatRTARejLetDAL(CurrUserObj);
                    vDataSet = vRptDestatrejDal.GetDataRTADestateRejectLetter(vRptRTADestatLettersParamSC);
                    vDataTable = vDataSet.Tables["TblMain"];
                    if (vDataTable == null || vDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    // This mapping calls GetSerialNO for each row, so its numbering depends on the
                    // row order the DAL returns.
                    vRptRTADestatLettersSC = FillRTADestatRejectionLetterData(vDataTable, vRptRTADestatLettersParamSC);
                    if (vDataSet.Tables["TblAuthSign"] != null && vDataSet.Tables["TblAuthSign"].Rows.Count != 0)
                        vAuthorised = FillPrintAuthorisedData(vDataSet.Tables["TblAuthSign"]);
                    vListContainer.Add("RTADestatRejectionLetter", vRptRTADestatLettersSC);
                    vListContainer.AddCollection(vAuthorised);
                    break;

            }
            if (vListContainer == null) return null;
            return BLLCompressor.Serialize<ListContainer>(ref vListContainer);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Numbers consecutive calls that share a key 1, 2, 3 and restarts at 1 when the key
        /// changes; for keys A, A, B, A it returns 1, 2, 1, 1, so only adjacent equal keys form one
        /// run.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {

            if (OldSerialCombination != vNewCombination)
            {
                SRNO = 1;
                OldSerialCombination = vNewCombination;
                return SRNO;
            }
            else
            {
                SRNO = SRNO + 1;
                return SRNO;
            }

        }

        /// <summary>
        /// Maps each row to an RptRtaDrnSC, renaming columns: NRTAID becomes NRTACODE,
        /// CRTAFIRSTNAME becomes CRTANAME and NDRNNUMBER becomes NDEMATREQUESTNUMBER.
        /// </summary>
        private List<RptRtaDrnSC> FillDRNList(DataTable vDataTable)
        {
            List<RptRtaDrnSC> vradrnList = null;

            if (vDataTable.Rows.Count == 0) return null;

            vradrnList = (from DataRow dr in vDataTable.Rows
                          select new RptRtaDrnSC()
                          {
                              // Firm number is read as a 16-bit integer here, while the letter
                              // mappings read the same column as Int32.
                              NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                              NRTACODE = BLLConverter.GetInt64(dr, "NRTAID"),
                              CRTANAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                              NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER")
                          }).ToList();
            return vradrnList;
        }
        /// <summary>
        /// Maps only the code and name columns; a table with no rows gives null, which is what
        /// GetRTAListForDestatSetupAndRejection then serializes.
        /// </summary>
        private static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
        {
            List<SelectedRTASC> vSelectedRTAList = null;

            if (VDataTable.Rows.Count == 0) return null;


            vSelectedRTAList = (from DataRow dr in VDataTable.Rows
                                select new SelectedRTASC()
                                {
                                    NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                                    CRTANAME = BLLConverter.GetString(dr, "CRTANAME")
                                }).ToList();

            return vSelectedRTAList;
        }
        /// <summary>
        /// Builds one setup-letter object per row; it returns null for an empty table so that the
        /// caller's "No Data found" message stays the only reply for that case.
        /// </summary>
        private static List<RptRTADestatLettersSC> FillRTADestatSetupLetterData(DataTable vDataTable, RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            List<RptRTADestatLettersSC> vReportList = null;

            if (vDataTable.Rows.Count == 0) return null;


            vReportList = (from DataRow dr in vDataTable.Rows
                           select new RptRTADestatLettersSC()
                           {
                               // The sort key is plain string concatenation: with NSORTORDER 0 it
                               // is name, id, client name, BO id, such as "ABC" + "12" + "XY" +
                               // "B" = "ABC12XYB", and otherwise id first, "12ABCXYB"; ids compare
                               // as text, so "12" sorts before "9".
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                               SPECIALINDEXFORSORT = vRptRTADestatLettersParamSC.NSORTORDER == 0 ? (BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString()) + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
                               NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                               NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                               NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                               CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                               NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                               DLOCKINEXPIRYDATE = BLLConverter.GetNullableDateTime(dr, "DLOCKINEXPIRYDATE"),
                               CFOLIONUMBER = BLLConverter.GetString(dr, "CFOLIONUMBER"),
                               NTRANSACTION = BLLConverter.GetInt64(dr, "NTRANSACTION"),
                               NSUBTRANSACTION = BLLConverter.GetInt64(dr, "NSUBTRANSACTION"),
                               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                               CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                               CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS"),
                               CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                               CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                               CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                               CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                               CRTACITY = BLLConverter.GetString(dr, "CRTACITY"),
                               CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                               CRTASTATECOUNTRY = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                               CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                               CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " ",
                               CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                               CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                               CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                               CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                               CEMAILADDRESSORIGNAL = " "
                           }).ToList();

            return vReportList;
        }
        /// <summary>
        /// An instance method, unlike the other Fill helpers, because GetSerialNO reads and writes
        /// the instance fields.
        /// </summary>
        private List<RptRTADestatLettersSC> FillRTADestatRejectionLetterData(DataTable vDataTable, RptRTADestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            List<RptRTADestatLettersSC> vReportList = null;

            if (vDataTable.Rows.Count == 0) return null;


            // ToList enumerates the rows in DataTable order, so GetSerialNO sees the BO ids in
            // that order and numbers each run of adjacent equal ids.
            vReportList = (from DataRow dr in vDataTable.Rows
                           select new RptRTADestatLettersSC()
                           {
                               // The sort key uses the same rule as in the setup mapping, built
                               // from the full BO id.
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                               SPECIALINDEXFORSORT = vRptRTADestatLettersParamSC.NSORTORDER == 0 ? (BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString()) + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
                               NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                               NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                               DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                               CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                               NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                               NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                               CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                               CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                               CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                               CRTACITY = BLLConverter.GetString(dr, "CRTACITY"),
                               CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE") + ", " + BLLConverter.GetString(dr, "CRTACOUNTRY"),
                               CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                               CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                               CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " ",
                               CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                               CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                               CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                               NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                               CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                               CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                               CEMAILADDRESSORIGNAL = " ",
                               CBRANCHCODE = " "
                           }).ToList();
            return vReportList;
        }

        /// <summary>
        /// Builds one signature object from the two signature columns through ReaderHelper.Single;
        /// returns null for a null or empty table, though the only caller checks for rows first.
        /// </summary>
        private static PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC vPrintAuthorise = null;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            vPrintAuthorise = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows,
                dr =>
                     new PrintAuthoriseSignNameSC()
                     {
                         CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                         CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY")
                     });
            return vPrintAuthorise;
        }
        #endregion


    }
}
