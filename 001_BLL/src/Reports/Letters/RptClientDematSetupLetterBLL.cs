/*
 * Builds the data for client demat setup letters and for the client and DRN pick lists used to
 * choose them. Each public method asks RptClientDematSetupLetterDAL for rows under the current
 * user, maps them with BLLConverter into model objects, and returns a BLLCompressor-serialized
 * response. The letter method combines the letter rows and the authorised signatory in one indexed
 * ListContainer. Per-client serial numbers come from GetSerialNO. Its OldSerialCombination and
 * SRNO fields are instance state reset at the start of FillDematSetupLetter, so one instance
 * builds one letter set at a time.
 */
using System;
using System.Linq;
using Model.Reports;
using Model.Authentication;
using System.Data;
using System.Collections.Generic;

namespace BLL.Reports.Letters
{
    public sealed class RptClientDematSetupLetterBLL
    {
        /// <summary>
        /// BOID of the previous letter row; null means the next row starts a new run at 1.
        /// </summary>
        private string OldSerialCombination;
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Last serial number handed out by GetSerialNO.
        /// </summary>
        private int SRNO = 0;
        public RptClientDematSetupLetterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Client pick list for the firm and date range. It returns null instead of a serialized
        /// response when the DAL finds no rows.
        /// </summary>
        public ServiceResponse GetBoSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate)
        {
            List<SelectedClientSC> mSelectedClientLst = null;
            DAL.Reports.RptClientDematSetupLetterDAL mRptClientDematSetupLetterDAL = new DAL.Reports.RptClientDematSetupLetterDAL(CurrUserObj);
            DataTable mDataTable = mRptClientDematSetupLetterDAL.GetBoSingleClientDematSetupLetter(vFirmnumber, vFromdate, vTodate);
            mSelectedClientLst = FillBoSingle(mDataTable);

            if (mSelectedClientLst != null) return BLLCompressor.Serialize(ref mSelectedClientLst);
            return null;
        }

        /// <summary>
        /// DRN pick list. Unlike the client list, this always returns a response. It wraps the list
        /// in a ListContainer, and that list is null when there are no rows, so emptiness shows in
        /// the contained list, not in the response.
        /// </summary>
        public ServiceResponse GetDrnSingleClientDematSetupLetter(int vFirmnumber, DateTime vFromdate, DateTime vTodate, long? vNDRNNO)
        {
            ServiceResponse mServiceResponseObj;
            ListContainer mListContainer = new ListContainer();
            List<RptDRNSingleSC> mRptDRNSingleLst = null;
            DAL.Reports.RptClientDematSetupLetterDAL mRptClientDematSetupLetterDAL = new DAL.Reports.RptClientDematSetupLetterDAL(CurrUserObj);
            DataTable mDataTable = mRptClientDematSetupLetterDAL.GetDrnSingleClientDematSetupLetter(vFirmnumber, vFromdate, vTodate, vNDRNNO);
            mRptDRNSingleLst = FillDRNList(mDataTable);
            mListContainer.Add(mRptDRNSingleLst);
            mServiceResponseObj = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponseObj;
        }

        /// <summary>
        /// Builds one setup letter set from TblMain and TblAuthSign. The container gets the letter
        /// rows first and the signatory second, and is then serialized whole.
        /// </summary>
        public ServiceResponse GetDataForDematSetupLetter(RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };
            List<RptClientDematLettersSC> mClientDematLetterLst = null;
            DataTable mLetterDt = null;
            List<RptClientDematLetterParamSC> vRptClientDematLetterParamSCLst = null;
            // Empty default, kept when the signatory table is missing or has no rows, and
            // otherwise replaced by the result of FillPrintAuthorisedData.
            PrintAuthoriseSignNameSC mPrintAuthorisedData = new PrintAuthoriseSignNameSC();
            DAL.Reports.RptClientDematSetupLetterDAL mRptClientDematSetupLetterDAL = new DAL.Reports.RptClientDematSetupLetterDAL(CurrUserObj);
            DataSet mDataSet = mRptClientDematSetupLetterDAL.GetDataForClientDematSetupLetter(vRptClientDematLetterParamSC);
            mLetterDt = mDataSet.Tables["TblMain"];
            if (mDataSet.Tables["TblAuthSign"] != null && mDataSet.Tables["TblAuthSign"].Rows.Count != 0) mPrintAuthorisedData = FillPrintAuthorisedData(mDataSet.Tables["TblAuthSign"]);
            // A missing or empty main table is reported through DALException.SendMessage with a
            // fixed message.
            if (mLetterDt == null || mLetterDt.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
            mClientDematLetterLst = FillDematSetupLetter(mLetterDt, vRptClientDematLetterParamSC);
            mListContainer.Add(mClientDematLetterLst);
            mListContainer.Add(mPrintAuthorisedData);
            return BLLCompressor.Serialize(ref mListContainer);
        }
        /// <summary>
        /// Maps each letter row and returns null for an empty table. CCLIENTCITY trims and joins
        /// only the non-blank parts: city 'Pune', pin '411001', state 'MH' and country 'India' give
        /// 'Pune,  Pin : 411001, MH, India', and a blank country leaves a trailing ', '.
        /// CLOCKINSTATUS is 'Yes' only for exactly 'Y'. QUANTITYINWORD formats NDEMATREQQTY with
        /// three decimals ('150.000'), or a single space for zero. It then adds ' ( ', the
        /// MyNumberConverter text for the integer quantity, and ' Only)'.
        /// </summary>
        private List<RptClientDematLettersSC> FillDematSetupLetter(DataTable mDataTable, RptClientDematLetterParamSC vRptClientDematLetterParamSC)
        {
            // Reset the serial state first, so a BOID that ended the previous set does not
            // continue its count into this one.
            SRNO = 0;
            OldSerialCombination = null;
            List<RptClientDematLettersSC> mList = null;

            if (mDataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // Rows are projected lazily and numbered by GetSerialNO in DataTable order during
                // ToList. The sort key always starts with NRTAID and ends with
                // NDEMATREQUESTNUMBER. In between it holds name+BOID when NSORTORDER is 0 and
                // BOID+name otherwise: RTA 12, 'RAM', BOID '1203320000012345' and request 5 give
                // '12RAM12033200000123455'. CDPID and CLastClientId take BOID characters 0-7 and
                // 8-15, so a BOID shorter than 16 characters makes Substring throw.
                mList = mDataTable.Rows.Cast<DataRow>()
                    .Select(dr => new RptClientDematLettersSC
                    {
                        INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                        NDEMATREQUESTNUMBER = BLLConverter.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                        NRTAID = BLLConverter.GetInt32(dr, "NRTAID"),
                        NDEMATREQQTY = BLLConverter.GetInt32(dr, "NDEMATREQQTY"),
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                        CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                        CDRFNUMBER = BLLConverter.GetString(dr, "CDRFNUMBER"),
                        CDEMATPENDINGSTATUS = BLLConverter.GetString(dr, "CDEMATPENDINGSTATUS"),
                        DDRNSETUPDATE = BLLConverter.GetDateTime(dr, "DDRNSETUPDATE"),
                        NNOOFCERTIFICATES = BLLConverter.GetInt32(dr, "NNOOFCERTIFICATES"),
                        NDRNNUMBER = BLLConverter.GetInt32(dr, "NDRNNUMBER"),
                        CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                        CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                        CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                        CRTAFIRSTNAME = BLLConverter.GetString(dr, "CRTAFIRSTNAME"),
                        CSECURITYDESCRIPTION = BLLConverter.GetString(dr, "CSECURITYDESCRIPTION"),
                        CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                        CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                        CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                        CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                        CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                        CCLIENTTELEPHONENO = (((BLLConverter.GetString(dr, "CCLIENTTELEPHONENO") == " ") ? "" : "Tel No. : " + BLLConverter.GetString(dr, "CCLIENTTELEPHONENO").Trim() + " ") +
                                             (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTFAXNO")) ? "" : "Fax : " + BLLConverter.GetString(dr, "CCLIENTFAXNO").Trim() + " ")),

                        CCLIENTCITY = (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CCLIENTCITY")) ? "" : BLLConverter.GetString(dr, "CCLIENTCITY").Trim() + ", ") +
                                      (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientpincode")) ? "" : " Pin : " + BLLConverter.GetString(dr, "cclientpincode").Trim() + ", ") +
                                      (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientstate")) ? "" : BLLConverter.GetString(dr, "cclientstate").Trim() + ", ") + (string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cclientcountry")) ? "" :
                                      BLLConverter.GetString(dr, "cclientcountry").Trim()),

                        CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                        CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                        CCLIENTSHNAME = string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "cClientShName")) ? "" :  BLLConverter.GetString(dr, "cClientShName") + ", " + BLLConverter.GetString(dr, "cClientThName") ,
                        CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                        CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                        SPECIALINDEXFORSORT = (vRptClientDematLetterParamSC.NSORTORDER == 0) ?
                                                BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "NDEMATREQUESTNUMBER") :
                                                BLLConverter.GetString(dr, "NRTAID") + BLLConverter.GetString(dr, "CCLIENTBOID") + BLLConverter.GetString(dr, "CCLIENTNAME") + BLLConverter.GetString(dr, "NDEMATREQUESTNUMBER"),
                        NSRNO = GetSerialNO(BLLConverter.GetString(dr, "CCLIENTBOID")),
                        CLOCKINSTATUS = BLLConverter.GetString(dr, "CLOCKINSTATUS") == "Y" ? "Yes" : "No",
                        QUANTITYINWORD = string.Format("{0:0.000;-0.000; }", BLLConverter.GetDouble(dr, "NDEMATREQQTY")) + " ( " + MyNumberConverter.Convert(BLLConverter.GetInt32(dr, "NDEMATREQQTY")) + " Only)",
                        CDPID = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(0, 8),
                        CLastClientId = BLLConverter.GetString(dr, "CCLIENTBOID").Substring(8, 8),
                    })
                    .ToList();
                // The list stays in table order; SPECIALINDEXFORSORT is computed here but not
                // applied.
                return mList;
            }
        }

        /// <summary>
        /// Run counter for the letter fill: 1 when the BOID differs from the previous call,
        /// otherwise the previous number plus one. BOIDs A, A, B, B, A give 1, 2, 1, 2, 1.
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
        /// Client pick-list mapping, with the status text taken from cdpstatusdescription; returns
        /// null for no rows.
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
        /// Reduces each DRN row to BOID, name, request number and firm; returns null for an empty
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
        /// Reads the single signatory row through ReaderHelper.Single; returns null when the table
        /// is null or empty.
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
