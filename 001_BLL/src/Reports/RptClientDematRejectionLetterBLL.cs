/*
 * Builds the data for client demat rejection letters and for the client and DRN pick lists used to
 * choose them. Each public method creates a RptClientDematRejectionLetterDAL for the current user
 * and gets back a DataTable or DataSet. It maps the rows into model objects through BLLConverter
 * and returns them serialized by BLLCompressor. The letter method also reads the authorised
 * signatory row and packs both results into one ListContainer. Each letter row gets a serial
 * number that counts up within a consecutive run of the same BOID. The two instance fields holding
 * that count are reset by the fill method before each run, so one instance builds one letter set
 * at a time.
 */
using System;
using System.Linq;
using Model.Reports;
using Model.Authentication;
using System.Data;
using System.Collections.Generic;

namespace BLL.Reports
{
    public sealed class RptClientDematRejectionLetterBLL
    {
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// BOID of the previous letter row seen by GetSerialNO. It is null before the first row, so
        /// the first row always starts a new run.
        /// </summary>
        private string OldSerialCombination = null;
        /// <summary>
        /// Last serial number handed out by GetSerialNO; it means something only together with
        /// OldSerialCombination.
        /// </summary>
        private int SRNO = 0;
        public RptClientDematRejectionLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns 1 when vNewCombination differs from the value of the previous call, and counts
        /// up while the value repeats. Numbering therefore restarts for each consecutive run, not
        /// for each distinct value: BOIDs A, A, B, A give 1, 2, 1, 1. Rows have to arrive grouped
        /// by BOID for each client's letters to be numbered 1..n.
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
                SRNO++;
                return SRNO;
            }
        }
        /// <summary>
        /// Client pick list for the firm and date range. FillBoSingle maps an empty table to null,
        /// so no rows gives a null return, not an empty serialized response.
        /// </summary>
        public ServiceResponse GetBoSingleForDematClientRejection(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            List<SelectedClientSC> mSelectedClientLst = null;
            DAL.Reports.RptClientDematRejectionLetterDAL mRptClientDematRejectionLetterDAL = new DAL.Reports.RptClientDematRejectionLetterDAL(CurrUserObj);
            DataTable mDataTable = null;
            mDataTable = mRptClientDematRejectionLetterDAL.GetBoSingleForDematClientRejection(vFirmnumber, vFromdate, vTodate);
            mSelectedClientLst = FillBoSingle(mDataTable);

            if (mSelectedClientLst != null) return BLLCompressor.Serialize(ref mSelectedClientLst);
            return null;
        }
        /// <summary>
        /// DRN pick list for the same range. vNDRNNO reaches the DAL unchanged and is null by
        /// default. As with the client list, no rows gives a null return.
        /// </summary>
        public ServiceResponse GetDRNDetailsForDematClientRejection(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO = null)
        {
            DataTable mDataTable = null;
            List<RptDRNSingleSC> mRptDRNSingleLst = null;
            DAL.Reports.RptClientDematRejectionLetterDAL mRptClientDematRejectionLetterDAL = new DAL.Reports.RptClientDematRejectionLetterDAL(CurrUserObj);
            mDataTable = mRptClientDematRejectionLetterDAL.GetDRNDetailsForDematClientRejection(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            mRptDRNSingleLst = FillDRNList(mDataTable);

            if (mRptDRNSingleLst != null) return BLLCompressor.Serialize(ref mRptDRNSingleLst);
            return null;
        }

        /// <summary>
        /// Builds one rejection letter set: TblMain holds the letter rows and TblAuthSign holds the
        /// signatory. Both go into an indexed ListContainer, letter rows first and signatory
        /// second, and the whole container is serialized as one response.
        /// </summary>
        public ServiceResponse GetRptClientDematRejectionData(RptClientDematLetterParamSC vRRptRTADematRejLetSC)
        {
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };
            List<RptClientDematLetterParamSC> vRRptRTADematRejLetSCLst = null;
            DataSet mDataSet = null;
            DataTable mDataTable = null;
            List<RptClientDematLettersSC> mClientDematRejectionLetterLst = null;
            // Starts as an empty object. It is replaced by the result of FillPrintAuthorisedData
            // only when TblAuthSign exists and has rows.
            PrintAuthoriseSignNameSC mPrintAuthorisedData = new PrintAuthoriseSignNameSC();
            DAL.Reports.RptClientDematRejectionLetterDAL mRptClientDematRejectionLetterDAL = new DAL.Reports.RptClientDematRejectionLetterDAL(CurrUserObj);
            mDataSet = mRptClientDematRejectionLetterDAL.GetDematClientRejection(vRRptRTADematRejLetSC);
            mDataTable = mDataSet.Tables["TblMain"];
            if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0) mPrintAuthorisedData = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
            // A missing or empty main table is reported through DALException.SendMessage with a
            // fixed message.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            mClientDematRejectionLetterLst = FillClientDematRejectionLetter(mDataTable, vRRptRTADematRejLetSC);
            mListContainer.Add(mClientDematRejectionLetterLst);
            mListContainer.Add(mPrintAuthorisedData);
            return BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// Maps each main-table row to a letter row and returns null for an empty table. Text
        /// fields are prebuilt for printing: remarks get ' Dp Remarks : ' and the trimmed reason
        /// gets 'CDSL Reason : ', while blank values become empty. The phone part is dropped only
        /// when it is exactly one space, the fax part whenever it is blank: phone '022 1234' with
        /// no fax gives 'Tel No. : 022 1234 '. CCLIENTCITY joins CCLIENTCITYPIN, state and country
        /// untrimmed with ', ', keeping the separators for blank parts. CCLIENTSHNAME is 'Sh, Th'
        /// when cClientShName is not blank.
        /// </summary>
        private List<RptClientDematLettersSC> FillClientDematRejectionLetter(DataTable vDataTable, RptClientDematLetterParamSC vRRptRTADematRejLetSC)
        {
            // Reset the serial state so numbering from an earlier call on this instance does not
            // carry into this set. If the last BOID there matched the first BOID here, the first
            // row would otherwise continue the old count instead of getting 1.
            OldSerialCombination = null;
            SRNO = 0;
            List<RptClientDematLettersSC> mList = null;

            if (vDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Select is lazy, so GetSerialNO runs once per row in DataTable order while ToList
                // enumerates. SPECIALINDEXFORSORT is name+BOID when NSORTORDER is 0 and BOID+name
                // for any other value: 'RAM' and '1203320000012345' give 'RAM1203320000012345'.
                // CDPID and CLastClientId take the first eight and next eight BOID characters
                // ('12033200', '00012345'), so every BOID needs at least 16 characters or
                // Substring throws.
                mList = vDataTable.Rows.Cast<DataRow>()
                    .Select(dr => new RptClientDematLettersSC
                    {
                        INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                        NDEMATACCEPTEDQTY = BLLConverter.GetInt32(dr, "NDEMATACCEPTEDQTY"),
                        NDEMATREJECTEDQTY = BLLConverter.GetInt32(dr, "NDEMATREJECTEDQTY"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        NAGEINGPERIOD = BLLConverter.GetInt32(dr, "NAGEINGPERIOD"),
                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                        CDRNSTATUS = BLLConverter.GetString(dr, "CDRNSTATUS"),
                        NREJECTIONCODE = BLLConverter.GetInt32(dr, "NREJECTIONCODE"),
                        DLASTUPDATE = BLLConverter.GetDateTime(dr, "DLASTUPDATE"),
                        DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                        CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                        DCLOSEDATE = BLLConverter.GetDateTime(dr, "DCLOSEDATE"),
                        CREMARKS = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREMARKS")) ? " Dp Remarks : " + BLLConverter.GetString(dr, "CREMARKS") : ""),
                        CREJECTIONREASON = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CREJECTIONREASON")) ? "CDSL Reason : " + BLLConverter.GetString(dr, "CREJECTIONREASON").Trim() : ""),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        CCLIENTSTATUS = BLLConverter.GetString(dr, "CCLIENTSTATUS"),
                        CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                        CCLIENTTELEPHONENO = (((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " ") ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                            (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),
                        CCLIENTCITY = (BLLConverter.GetString(dr, "CCLIENTCITYPIN") + ", " + BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "cclientcountry")),
                        CCLIENTSTATE = (BLLConverter.GetString(dr, "CCLIENTSTATE") + ", " + BLLConverter.GetString(dr, "cclientcountry")),
                        CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                        CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                        CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                        SPECIALINDEXFORSORT = (vRRptRTADematRejLetSC.NSORTORDER == 0) ?
                                                BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") : BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME"),
                        NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                        CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                        CLastClientId = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                        ADDRESS = BLLHelper.FormatAddress(BLLConverter.GetString(dr, "CCLIENTADDRESS1"), BLLConverter.GetString(dr, "CCLIENTADDRESS2"), BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                                                        BLLConverter.GetString(dr, "CCLIENTCITYPIN"), BLLConverter.GetString(dr, "CCLIENTSTATE") + ", "),
                        CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                        CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" :  BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName")
                    })
                    .ToList();
                // The list keeps DataTable row order; SPECIALINDEXFORSORT is only computed here,
                // not applied.
                return mList;
            }
        }
        /// <summary>
        /// Maps pick-list rows, taking the shown client status from the cdpstatusdescription
        /// column. It returns null rather than an empty list when there are no rows, and the caller
        /// turns that into a null response.
        /// </summary>
        private static  List<SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<SelectedClientSC> mList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mList = vDataTable.Rows.Cast<DataRow>()
                                    .Select(dr => new SelectedClientSC
                                    {
                                        nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                        cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                        cClientName = BLLConverter.GetString(dr, "cClientName"),
                                        cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                        cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                        cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                                        cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                                    })
                                   .ToList();
                return mList;
            }
        }
        /// <summary>
        /// Keeps only BOID, name, request number and firm from each row; returns null for an empty
        /// table.
        /// </summary>
        private List<RptDRNSingleSC> FillDRNList(DataTable vDataTable)
        {
            List<RptDRNSingleSC> mList = null;
            if (vDataTable.Rows.Count == 0) return null;
            else
            {
                mList = vDataTable.Rows.Cast<DataRow>()
                                          .Select(dr => new RptDRNSingleSC
                                          {
                                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                              NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                                              NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                          })
                                         .ToList();
                return mList;
            }
        }
        /// <summary>
        /// Builds the signatory from TblAuthSign through ReaderHelper.Single. It returns null for a
        /// null or empty table, so the container can carry a null signatory.
        /// </summary>
        private static  PrintAuthoriseSignNameSC FillPrintAuthorisedData(DataTable vDataTable)
        {
            PrintAuthoriseSignNameSC msc=null;
            if (vDataTable == null || vDataTable.Rows.Count == 0) return null;
            else
            {
                msc = ReaderHelper.Single<PrintAuthoriseSignNameSC>(vDataTable.Rows,
                                dr => new PrintAuthoriseSignNameSC
                                {
                                    CPRINTSIGNATURE = BLLConverter.GetString(dr, "CPRINTSIGNATURE"),
                                    CAUTHORISEDSIGNATORY = BLLConverter.GetString(dr, "CAUTHORISEDSIGNATORY"),
                                });
                return msc;
            }
        }
    }
}
