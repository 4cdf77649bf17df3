/*
 * Builds the data for two restatement letter reports, a setup letter and a rejection letter,
 * choosing between two DAL classes by the exact report name string "RTARestatSetupLetter" or
 * "RTARestatRejectionLetter". Each public method passes its filters to the matching DAL query,
 * maps the returned DataTable rows into model objects with BLLConverter, and serializes the result
 * through BLLCompressor into a ServiceResponse. Three lookups are offered: DRN numbers, the RTA
 * list and the full letter rows. The user object given at construction is handed to every DAL
 * instance this class creates. Rejection letter rows also take a running serial number from
 * counter fields on the instance, so their numbering depends on row order and on earlier calls
 * made through the same instance.
 */
namespace BLL.Reports.Letters
{
    #region Using Directives
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Reports;
    using BelmeRa.Model.Reports.Letters;
    using BelmeRa.DAL.Reports.Letters;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using BelmeRa.Model;
    using BelmeRa.DAL;
    using DAL;
    #endregion
    public sealed class RptRTARestatLettersBLL
    {
        #region Local variables 

        /// <summary>
        /// Serial number most recently handed out by GetSerialNO; it starts at 0 and is kept
        /// between calls, so it is per-instance state.
        /// </summary>
        private int SRNO = 0;
        /// <summary>
        /// Key of the current serial run; it is null until the first call, so the first non-null
        /// key always starts a run at 1.
        /// </summary>
        string OldSerialCombination;

        #endregion

        #region Construvtor
        /// <summary>
        /// Only stores the caller's user object, so the serial counter starts fresh for each new
        /// instance.
        /// </summary>
        public RptRTARestatLettersBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Properties 

        /// <summary>
        /// Passed into the constructor of each DAL class this class creates.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        #endregion

        #region API Methods
        /// <summary>
        /// Returns the DRN numbers found for a firm, a date range and the optional vnsrno filter,
        /// which goes straight to the DAL. The list is wrapped in a ListContainer before
        /// serialization, unlike the RTA list below, which is serialized directly. With a report
        /// name matching neither case, or with no rows, the list stays null and null is what is
        /// added to the container.
        /// </summary>
        public ServiceResponse GetDRNNoListForRTARestatSetupAndRejectionLetters(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vnsrno, string vReportName)
        {
            ServiceResponse _serviceResponse = null;
            List<RptRtaDrnSC> _RptRtaDrnSCList = null;
            ListContainer container = new ListContainer();
            DataTable vdtDRNList = null;
            switch (vReportName)

            {
                case "RTARestatSetupLetter":
                    // Both letter types map through FillDRNList, so the two DAL queries must
                    // return the same column names.
                    vdtDRNList = new RptRestatRTASetupLetDAL(this.CurrUserObj).GetDrnSingleRTARestateSetupLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    _RptRtaDrnSCList = FillDRNList(vdtDRNList);
                    break;

                case "RTARestatRejectionLetter":
                    vdtDRNList = new RptRestatRTARejLetDAL(CurrUserObj).GetDrnSingleRTARestateRejectLetter(vFirmnumber, vFromdate, vTodate, vnsrno);
                    _RptRtaDrnSCList = FillDRNList(vdtDRNList);
                    break;

            }
            container.Add(_RptRtaDrnSCList);
            _serviceResponse = BLLCompressor.Serialize(ref container);
            return _serviceResponse;
        }


        public ServiceResponse GetRTAListForRestatSetupAndRejection(long vFirmnumber, DateTime vFromdate, DateTime vTodate, string vReportName)
        {
            ServiceResponse _serviceResponse = null;
            DataTable _datatable = null;
            List<SelectedRTASC> _SelectedRTASCList = null;

            switch (vReportName)
            {
                case "RTARestatSetupLetter":
                    // Both branches map through FillRTALISTDATASC, so each query must return
                    // NRTACODE and CRTANAME columns.
                    _datatable = new RptRestatRTASetupLetDAL(this.CurrUserObj).GetRTARestatSetupListSingleData(vFirmnumber, vFromdate, vTodate);
                    if (_datatable == null || _datatable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                    _SelectedRTASCList = FillRTALISTDATASC(_datatable);
                    break;
                case "RTARestatRejectionLetter":
                    _datatable = new RptRestatRTARejLetDAL(this.CurrUserObj).GetRTARestatRejectListSingleData(vFirmnumber, vFromdate, vTodate);
                    if (_datatable == null || _datatable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                    _SelectedRTASCList = FillRTALISTDATASC(_datatable);
                    break;
                default:
                    break;
            }
            // The list itself is serialized here, not wrapped in a ListContainer.
            _serviceResponse = BLLCompressor.Serialize(ref _SelectedRTASCList);
            return _serviceResponse;
        }


        /// <summary>
        /// Loads the full letter rows using the parameter object, which also supplies NSORTORDER
        /// for the sort key built during mapping. The container allows indexing and stores the list
        /// under the report name as its key, so the consumer must look it up by that same string.
        /// </summary>
        public ServiceResponse GetRTARestatSetupAndRejectionLetterData(RptRTARestatLettersParamSC vRptRTARestatLettersParamSC, string vReportName)
        {

            List<RptRTARestatLettersSC> _RptRTARestatLettersSCList = null;
            DataTable _dataTable = null;
            ListContainer container = new ListContainer { AllowIndexing = true };
            switch (vReportName)
            {
                case "RTARestatSetupLetter":
                    // The setup query must return every column read in
                    // FillRTARestatSetupLetterData, including all RTA address fields and the BOID.
                    _dataTable = new RptRestatRTASetupLetDAL(this.CurrUserObj).GetDataRTARestateSetupLetter(vRptRTARestatLettersParamSC);
                    if (_dataTable == null || _dataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                    _RptRTARestatLettersSCList = FillRTARestatSetupLetterData(_dataTable, vRptRTARestatLettersParamSC);
                    container.Add("RTARestatSetupLetter", _RptRTARestatLettersSCList);
                    break;
                case "RTARestatRejectionLetter":
                    _dataTable = new RptRestatRTARejLetDAL(this.CurrUserObj).GetDataRTARestateRejectLetter(vRptRTARestatLettersParamSC);
                    if (_dataTable == null || _dataTable.Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                    _RptRTARestatLettersSCList = FillRTARestatRejectionLetterData(_dataTable, vRptRTARestatLettersParamSC);
                    container.Add("RTARestatRejectionLetter", _RptRTARestatLettersSCList);
                    break;

            }

            // For a report name matching neither case, the container is serialized empty.
            return BLLCompressor.Serialize(ref container);

        }
        #endregion

        #region Up Letter Related Methods 
        /// <summary>
        /// Numbers rows within runs of the same key: a new key restarts at 1, a repeat of the last
        /// key adds 1. Keys A, A, B, A give 1, 2, 1, 1, because only consecutive repeats continue a
        /// run, so rows must arrive grouped by key for the numbers to count per key. The fields
        /// outlive the call, so a later report on the same instance whose first key equals the last
        /// key seen continues from the old count.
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

        #region Methods 
        /// <summary>
        /// Maps DRN rows into RptRtaDrnSC objects, with NRTAID feeding NRTACODE and CRTAFIRSTNAME
        /// feeding CRTANAME. A table with no rows yields null rather than an empty list.
        /// </summary>
        private List<RptRtaDrnSC> FillDRNList(DataTable vDataTable)
        {
            List<RptRtaDrnSC> _RptRtaDrnSCList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                _RptRtaDrnSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                    select new RptRtaDrnSC
                                    {
                                        NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                                        NRTACODE = BLLConverter.GetInt64(dr, "NRTAID"),
                                        CRTANAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                        NDEMATREQUESTNUMBER = BLLConverter.GetInt64(dr, "NDRNNUMBER"),
                                    }).ToList();
                return _RptRtaDrnSCList;

            }
        }

        /// <summary>
        /// Maps RTA rows to code and name pairs; a table with no rows yields null, not an empty
        /// list.
        /// </summary>
        private static List<SelectedRTASC> FillRTALISTDATASC(DataTable VDataTable)
        {
            List<SelectedRTASC> _SelectedRTALISTDATAList = null;
            if (VDataTable.Rows.Count == 0)
                return null;
            else
            {
                _SelectedRTALISTDATAList = (from dr in VDataTable.Rows.Cast<DataRow>()
                                            select new SelectedRTASC
                                            {
                                                NRTACODE = BLLConverter.GetInt64(dr, "NRTACODE"),
                                                CRTANAME = BLLConverter.GetString(dr, "CRTANAME")

                                            }).ToList();
                return _SelectedRTALISTDATAList;

            }
        }

        /// <summary>
        /// Static, so it never touches the serial counter and leaves NSERIALNO unset; setup letter
        /// rows carry no serial number.
        /// </summary>
        private static List<RptRTARestatLettersSC> FillRTARestatSetupLetterData(DataTable vDataTable, RptRTARestatLettersParamSC vRptRTADestatLettersParamSC)
        {
            List<RptRTARestatLettersSC> vRptRTARestatLettersSCList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // The BOID column is split by position: the first 8 characters become CDPID, and
                // characters 8 to 15 replace CCLIENTBOID, while INDEX and the sort key still use
                // the full value. Substring(8, 8) needs at least 16 characters or it throws
                // ArgumentOutOfRangeException. A phone of exactly one space becomes empty;
                // otherwise it is trimmed and wrapped as "Tel No. :" plus the number plus a space.
                // CRTACITYPIN joins city and zip, so "CityA" and "400001" give "CityA, Pin
                // 400001".
                vRptRTARestatLettersSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                              select new RptRTARestatLettersSC
                                              {
                                                  // SPECIALINDEXFORSORT concatenates fields in an
                                                  // order chosen by NSORTORDER: 0 puts the RTA name
                                                  // before the RTA id, any other value puts the id
                                                  // first, and both end with client name and then
                                                  // BOID. For RTA name "R", id 12, client "C" and BOID
                                                  // "B", 0 gives "R12CB" and 1 gives "12RCB".
                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                  SPECIALINDEXFORSORT = vRptRTADestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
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
                                                  CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8)

                                              }).ToList();

                return vRptRTARestatLettersSCList;
            }

        }

        /// <summary>
        /// An instance method because it advances the shared serial counter. NDRNNUMBER is read as
        /// a 64-bit value, as in the setup letter.
        /// </summary>
        private List<RptRTARestatLettersSC> FillRTARestatRejectionLetterData(DataTable vDataTable, RptRTARestatLettersParamSC vRptRTARestatLettersParamSC)
        {
            List<RptRTARestatLettersSC> vRptRTARestatLettersSCList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // DCLOSEDATE is read as a non-nullable date here, while the setup letter reads its
                // lock-in date as nullable.
                vRptRTARestatLettersSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                              select new RptRTARestatLettersSC
                                              {
                                                  // INDEX and the sort key are built as in the setup
                                                  // letter. Here CCLIENTBOID keeps the full value, and
                                                  // its two 8-character halves go to CDPID and
                                                  // CCLIENTID. NSERIALNO calls GetSerialNO once per
                                                  // row as ToList enumerates, in table row order,
                                                  // keyed on the full BOID, so consecutive rows of one
                                                  // client are numbered 1, 2, 3 and the numbering
                                                  // resets when the next client starts.
                                                  INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                  SPECIALINDEXFORSORT = vRptRTARestatLettersParamSC.NSORTORDER == 0 ? BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetInt32(dr, "NRTAID").ToString() + BLLConverter.GetString(dr, "CRTAFIRSTNAME") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID"),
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
                                                  CRTASTATE = BLLConverter.GetString(dr, "CRTASTATE"),
                                                  CRTACOUNTRY = BLLConverter.GetString(dr, "CRTACOUNTRY"),
                                                  CRTACITYPIN = BLLConverter.GetString(dr, "CRTACITY") + ", Pin " + BLLConverter.GetString(dr, "CRTAZIP"),
                                                  CRTAPHONE1 = BLLConverter.GetString(dr, "CRTAPHONE1") == " " ? "" : "Tel No. :" + BLLConverter.GetString(dr, "CRTAPHONE1").Trim() + " ",
                                                  CRTAPHONE2 = BLLConverter.GetString(dr, "CRTAPHONE2"),
                                                  CRTAZIP = BLLConverter.GetString(dr, "CRTAZIP"),
                                                  CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                  CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                                                  NSERIALNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                                                  CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                                                  CCLIENTID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8)
                                              }).ToList();

                return vRptRTARestatLettersSCList;
            }
        }

        #endregion
    }
}
