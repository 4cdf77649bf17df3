/*
 * Turns registrar-letter query results into typed row lists and returns each one compressed
 * through BLLCompressor.Serialize. Every public method switches on the report name,
 * "RTARestatSetupLetter" or "RTARestatRejectionLetter", to choose the setup or rejection
 * data-access class, and each class is built with the user given to the constructor. The usual
 * order is to list registrars, then request numbers, then fetch the letter rows for the chosen
 * parameters. Private fill methods map DataTable rows to model objects. The rejection mapping also
 * numbers its rows through a counter kept in instance fields, so those serial numbers depend on
 * row order and on the instance's earlier calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using BelmeRa.DAL.Reports.Letters;
using BelmeRa.DAL.Masters;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Reports.Letters;
using BelmeRa.DAL.Authentication;

namespace BLL.Reports.Letters
{
    public sealed class RptRTARestatLettersBLL
    {
        #region Declarations

        /// <summary>
        /// Last key seen by GetSerialNO. It starts null, so the first call restarts the count at 1
        /// unless its key is also null.
        /// </summary>
        private String OldSerialCombination;
        /// <summary>
        /// Running serial within the current key, meaningful only together with
        /// OldSerialCombination.
        /// </summary>
        private int SRNO = 0;

        /// <summary>
        /// User context passed to every data-access object this class creates. The constructor sets
        /// it once.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public RptRTARestatLettersBLL(UserSC vCurrUserObj)
        {
            // Every later DAL call uses this user, so it must be set before any public method
            // runs.
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Get DrnList

        /// <summary>
        /// GetDRNNo List For RTA Restat
        /// </summary>
        /// <param name="vFirmnumber">int</param>
        /// <param name="vFromdate">DateTime</param>
        /// <param name="vTodate">DateTime</param>
        /// <param name="vReportName">string</param>
        /// <returns></returns>
        public ServiceResponse GetDRNNoListForRTARestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, string vReportName)
        {

            ServiceResponse vServiceResponse = null;
            List<RptRtaDrnSC> vRTARestatDrnList = null;
            ListContainer vContainer = new ListContainer();
            DataTable vDrnList = null;
            // The report name picks the data-access class, and both receive the same firm, date
            // range and optional vnsrno. Any other name leaves vRTARestatDrnList null.
            switch (vReportName)
            {
                case "RTARestatSetupLetter":
                    vDrnList = new RptRestatRTASetupLetDAL(CurrUserObj).GetDrnSingleRTARestateSetupLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    vRTARestatDrnList = FillDRNList(vDrnList);
                    break;
                case "RTARestatRejectionLetter":
                    vDrnList = new RptRestatRTARejLetDAL(CurrUserObj).GetDrnSingleRTARestateRejectLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    vRTARestatDrnList = FillDRNList(vDrnList);
                    break;
            }
            // The list is added without a key, and it is still added when null: FillDRNList
            // returns null for an empty table, and the list also stays null for an unknown report
            // name.
            vContainer.Add(vRTARestatDrnList);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }
        #endregion

        #region Get RTAList

        /// <summary>
        /// Returns the registrars, as code and name, for the firm and date range. Unlike the other
        /// two public methods, it serializes a bare list rather than a ListContainer, and an
        /// unrecognised report name serializes a null list.
        /// </summary>
        public ServiceResponse GetRTAListForRestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            ServiceResponse vServiceResponse = null;
            DataTable vRTAList = null;
            List<SelectedRTASC> vRTASCCollection = null;

            switch (vReportName)
            {
                case "RTARestatSetupLetter":
                    vRTAList = new RptRestatRTASetupLetDAL(CurrUserObj).GetRTARestatSetupListSingleData(vFirmnumber, vFromdate, vTodate);
                    // Before mapping, a null or empty table is reported through
                    // DAL.DALException.SendMessage with the no-data message. The rejection branch
                    // below does the same.
                    if (vRTAList == null || vRTAList.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRTASCCollection = FillRTALISTDATASC(vRTAList);
                    break;

                case "RTARestatRejectionLetter":
                    vRTAList = new RptRestatRTARejLetDAL(CurrUserObj).GetRTARestatRejectListSingleData(vFirmnumber, vFromdate, vTodate);
                    if (vRTAList == null || vRTAList.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRTASCCollection = FillRTALISTDATASC(vRTAList);
                    break;

            }


            vServiceResponse = BLLCompressor.Serialize<List<SelectedRTASC>>(ref vRTASCCollection);
            return vServiceResponse;
        }
       
        #endregion
         
        #region GetDatas
        /// <summary>
        /// Get RTARestat Letter Datas
        /// </summary>
        /// <param name="vRptRTARestatLettersParamSC"></param>
        /// <param name="vReportName"></param>
        /// <returns></returns>
        public ServiceResponse GetRTARestatSetupAndRejectionLetterData(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC, String vReportName)
        {
            List<RptRTARestatLettersSC> vRptRTARestatLettersSCCollection = null;
            DataTable vRTARestatSetupLetterData = null;
            ListContainer vContainer = new ListContainer();
            // Entries are added under names rather than by position, so the reader picks the
            // letter rows by report name.
            vContainer.AllowIndexing = true;
            switch (vReportName)
            {
                case "RTARestatSetupLetter":
                    vRTARestatSetupLetterData = new RptRestatRTASetupLetDAL(CurrUserObj).GetDataRTARestateSetupLetter(vRptRTARestatLettersParamSC);
                    if (vRTARestatSetupLetterData == null || vRTARestatSetupLetterData.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRptRTARestatLettersSCCollection = FillRTARestatSetupLetterData(vRTARestatSetupLetterData, vRptRTARestatLettersParamSC);
                    // The key equals vReportName, so the caller can look the rows up with the same
                    // string it sent.
                    vContainer.Add("RTARestatSetupLetter", vRptRTARestatLettersSCCollection);
                    break;
                case "RTARestatRejectionLetter":
                    vRTARestatSetupLetterData = new RptRestatRTARejLetDAL(CurrUserObj).GetDataRTARestateRejectLetter(vRptRTARestatLettersParamSC);
                    if (vRTARestatSetupLetterData == null || vRTARestatSetupLetterData.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    vRptRTARestatLettersSCCollection = FillRTARestatRejectionLetterData(vRTARestatSetupLetterData, vRptRTARestatLettersParamSC);
                    vContainer.Add("RTARestatRejectionLetter", vRptRTARestatLettersSCCollection);
                    break;
            }
            // When the report name matches neither case, an empty container is serialized.
            return BLLCompressor.Serialize<ListContainer>(ref vContainer);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Numbers consecutive rows that share a key: a new key restarts at 1 and a repeated key
        /// adds 1. For example, keys A, A, B, A give 1, 2, 1, 1, so a key's rows get one unbroken
        /// run only when they are adjacent. The count lives in fields, so it carries over between
        /// calls on the same instance.
        /// </summary>
        private int GetSerialNO(string vNewCombination)
        {
            if (this.OldSerialCombination != vNewCombination)
            {
                this.SRNO = 1;
                this.OldSerialCombination = vNewCombination;
                return this.SRNO;
            }
            else
            {
                this.SRNO++;
                return this.SRNO;
            }
        }

        /// <summary>
        /// Fill DRN List
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        private List<RptRtaDrnSC> FillDRNList(DataTable vDataTable)
        {
            List<RptRtaDrnSC> vReturnValue = null;

            // An empty table yields null rather than an empty list, and
            // GetDRNNoListForRTARestatSetupAndRejectionLetters puts that null in its container.
            if (vDataTable.Rows.Count == 0) return null;

            vReturnValue = (from dr in vDataTable.Rows.Cast<DataRow>()
                            select new RptRtaDrnSC
                            {
                                // Column and property names differ here: NRTAID fills NRTACODE,
                                // CRTAFIRSTNAME fills CRTANAME and NDRNNUMBER fills
                                // NDEMATREQUESTNUMBER. The firm number is read as a 16-bit
                                // integer.
                                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                                NRTACODE =  BLLConverter.GetInt64(dr,"NRTAID"),
                                CRTANAME =  BLLConverter.GetString(dr,"CRTAFIRSTNAME"),                          
                                NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),

                            }).ToList();
            return vReturnValue;
        }

        /// <summary>
        /// Fill RTAList SC
        /// </summary>
        /// <param name="VDataTable"></param>
        /// <returns></returns>
        private static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
        {
            List<SelectedRTASC> vReturnValue = null;
            // An empty table returns null, which GetRTAListForRestatSetupAndRejection then
            // serializes as its whole result.
            if (VDataTable.Rows.Count == 0) return null;

            vReturnValue = (from dr in VDataTable.Rows.Cast<DataRow>()
                            select new SelectedRTASC
                            {
                                NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                                CRTANAME = BLLConverter.GetString(dr, "CRTANAME"),
                            }).ToList();

            return vReturnValue;
        }

        /// <summary>
        /// Fill RtaRestat Setup Data
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        private static List<RptRTARestatLettersSC> FillRTARestatSetupLetterData(DataTable vDataTable, RptRTARestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            // Uses no instance state, so it is static. CRTAPHONE1 is blanked only when the stored
            // value is exactly one space. Any other value becomes "Tel No. :" plus the trimmed
            // number plus a trailing space, so " 12345 " gives "Tel No. :12345 ".
            List<RptRTARestatLettersSC> vReturnValue = null;
            // An empty table returns null. The public caller has already sent its no-data message
            // before calling here.
            if (vDataTable.Rows.Count == 0) return null;
            // CCLIENTBOID is split by position. Characters 0–7 become CDPID, and characters 8–15
            // replace CCLIENTBOID itself, so every BO ID needs at least 16 characters or Substring
            // throws ArgumentOutOfRangeException. For example, "1234567800012345" gives CDPID
            // "12345678" and CCLIENTBOID "00012345".
            vReturnValue = (from dr in vDataTable.Rows.Cast<DataRow>()
                            select new RptRTARestatLettersSC
                            {
                                // SPECIALINDEXFORSORT joins registrar id, registrar name, client
                                // name and BO ID as text. A non-zero NSORTORDER puts the id first,
                                // and zero puts the name first. For example, id 42, name "ABC",
                                // client "CLIENT" and BO ID "X" give "42ABCCLIENTX" or
                                // "ABC42CLIENTX". The id is plain decimal text, so "100…" sorts
                                // before "42…".
                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                SPECIALINDEXFORSORT = vRptRTADestatLettersParamSC.NSORTORDER != 0 ? BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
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
                                CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE"),
                                CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " ",
                                CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                                CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                                CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
								CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
								CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                                CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                            }).ToList();
            return vReturnValue;
        }

        /// <summary>
        /// Not static, because NSERIALNO calls GetSerialNO, which updates this object's fields.
        /// Unlike the setup mapping, CCLIENTBOID keeps the full ID, while CDPID and CCLIENTID take
        /// its first and second eight characters. That needs the same 16-character minimum, or
        /// Substring throws.
        /// </summary>
        private List<RptRTARestatLettersSC> FillRTARestatRejectionLetterData(DataTable vDataTable, RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            List<RptRTARestatLettersSC> vReturnValue = null;
            // An empty table returns null, so the caller stores null under the rejection key.
            if (vDataTable.Rows.Count == 0) return null;
            // ToList runs the query once, in table order, so GetSerialNO sees the rows in the
            // order the data-access layer returned them. NSERIALNO restarts at 1 whenever the BO
            // ID differs from the previous row's.
            vReturnValue = (from dr in vDataTable.Rows.Cast<DataRow>()
                            select new RptRTARestatLettersSC
                            {

                                // The sort key and phone text follow the setup-letter rules.
                                // CRTACITYPIN joins city and zip, so "Pune" and "411001" give
                                // "Pune, Pin 411001".
                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                SPECIALINDEXFORSORT = vRptRTARestatLettersParamSC.NSORTORDER != 0 ? BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                NDEMATREJECTEDQTY = BLLConverter.GetDouble(dr, "NDEMATREJECTEDQTY"),
                                DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                                CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                                CCLIENTBOID= BLLConverter.GetString(dr, "CCLIENTBOID"),
                                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                                NDRNNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                CRTAADDRESS1 = BLLConverter.GetString(dr, "CRTAADDRESS1"),
                                CRTAADDRESS2 = BLLConverter.GetString(dr, "CRTAADDRESS2"),
                                CRTAADDRESS3 = BLLConverter.GetString(dr, "CRTAADDRESS3"),
                                CRTACITY = BLLConverter.GetString(dr, "CRTACITY"),
                                CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE"),
                                CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                                CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " ",
                                CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                                CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0,8),
                                CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8,8),

                            }).ToList();
            // The list has one entry per table row in table order, with serials already assigned.
            // The caller stores it under "RTARestatRejectionLetter".
            return vReturnValue;
        }
        #endregion

    }
}
