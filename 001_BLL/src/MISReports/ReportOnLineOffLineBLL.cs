/*
 * Builds the online/offline transfer reports for the current user from one DAL DataSet that holds
 * a MainTable plus five transfer tables (on-market, off-market, inter-depository, early pay-in and
 * clearing corporation). PDF and Word output gets one record per MainTable row, each carrying all
 * five transfer lists. Every other output type gets the single transfer list picked by nFiletype.
 * Each table is turned into OnLineOffLineSC rows by the same mapper, which also derives display
 * flags. The result is wrapped in a ListContainer and packed by BLLCompressor.Serialize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Model.Authentication;
using Model.Common;
using Model.MISReports;
using Model.Reports;
using DAL;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// ReportOnLineOffLineBLL Class. Class for  BLL for All type of Online Offline Other transaction Reports
    /// </summary>
    public sealed class ReportOnLineOffLineBLL
    {
        /// <summary>
        /// Local variable for storing the CurrUserObj
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// List for all the OnLineOffLine Objects for the Screen
        /// </summary>
        private List<OnLineOffLineSC> mOnLineOffLineSCScreen = new List<OnLineOffLineSC>();

        /// <summary>
        /// Constructor
        /// </summary>
        public ReportOnLineOffLineBLL(UserSC vCurrUserObject)
        {
            // Every ReportOnLineOffLineDAL this class creates receives this user, so it must be
            // set before GetDataForOnLineOffLine runs.
            CurrUserObj = vCurrUserObject;
        }

        /// <summary>
        /// Gets Data (Screen, Rdlc, Excel, Pdf, Word) for OnLine, OffLine, InterDep, Pledge, NSCCL
        /// </summary>
        public ServiceResponse GetDataForOnLineOffLine(ReportOnLineOffLineParamSC vReportOnLineOffLineParamSC)
        {
            // The container receives exactly one list, the bundled records or one transfer list,
            // before it is serialized.
            ListContainer mListContainer = new ListContainer();
            ReportOnLineOffLineDAL mReportOnLineOffLineDAL = new ReportOnLineOffLineDAL(CurrUserObj);
            // The later steps look tables up by name, so the DataSet is expected to hold
            // MainTable, OnMrkTable, OffMrkTable, InterdepoTable, EarlyPayTable and NscclTable.
            // DataSet.Tables[name] returns null for a missing name, and reading Rows on it would
            // throw.
            DataSet mDataSet = mReportOnLineOffLineDAL.GetDataForOnLineOffLine(vReportOnLineOffLineParamSC);

            // PDF and DOC get the bundled per-firm records with every transfer type; all other
            // output types get one transfer type, chosen by nFiletype.
            if (vReportOnLineOffLineParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF ||
                vReportOnLineOffLineParamSC.REPORTOUTPUTTYPE == ReportOutputType.DOC)
            {
                // The records are built before the empty check, so the five tables are converted
                // even when the no-data message follows.
                List<ReportOnLineOffLineSC> mReportOnLineOffLineSCList = FillOnLineOffLineSC(mDataSet, vReportOnLineOffLineParamSC.cOption);
                // The message is raised only when all five transfer tables are empty; one
                // non-empty table is enough to go on.
                if ((mDataSet.Tables["OnMrkTable"].Rows.Count == 0) &&
                    (mDataSet.Tables["OffMrkTable"].Rows.Count == 0) &&
                    (mDataSet.Tables["InterdepoTable"].Rows.Count == 0) &&
                    (mDataSet.Tables["EarlyPayTable"].Rows.Count == 0) &&
                    (mDataSet.Tables["NscclTable"].Rows.Count == 0))
                    DALException.SendMessage("No Data found for this criteria.");
                mListContainer.Add(mReportOnLineOffLineSCList);
            }
            else
            {
                // nFiletype 1 to 5 maps to on-market, off-market, inter-depository, early pay-in
                // and clearing corporation in that order. Any other value adds nothing to the
                // container.
                switch (vReportOnLineOffLineParamSC.nFiletype)
                {
                    case 1:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mDataSet.Tables["OnMrkTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;
                    case 2:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mDataSet.Tables["OffMrkTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen); 
                        break;
                    case 3:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mDataSet.Tables["InterdepoTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen); 
                        break;
                    case 4:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mDataSet.Tables["EarlyPayTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;
                    case 5:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mDataSet.Tables["NscclTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;
                }
            }
            // In the single-table branch the mapper returns null for an empty table, so this is
            // where an empty selected table raises the no-data message.
            if (mOnLineOffLineSCScreen == null)
                DALException.SendMessage("No Data found for this criteria.");

            // Both branches end here with the container packed into the ServiceResponse sent to
            // the client.
            return BLLCompressor.Serialize(ref mListContainer);
        }

        /// <summary>
        /// Loads the OnLineOffLine SC for the rdlc, word, PDF
        /// </summary>
        /// <param name="mDataSet"></param> 
		 private List<ReportOnLineOffLineSC> FillOnLineOffLineSC(DataSet mDataSet, string voption)
        {
            // Every MainTable row gets lists built from the whole of each transfer table, with no
            // filter by NFIRMNUMBER. With two MainTable rows, each transfer table is converted
            // twice and both records carry the same rows. Lists for empty tables are null, not
            // empty.
            List<ReportOnLineOffLineSC> mOnlineOfflineListSC = null;
            {

                mOnlineOfflineListSC = (from DataRow dr in mDataSet.Tables["MainTable"].Rows
                                        select new ReportOnLineOffLineSC
                                        {
                                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                            OnMarketList = FillOnlineOfflineTempSC(mDataSet.Tables["OnMrkTable"],voption),
                                            OffMarketList = FillOnlineOfflineTempSC(mDataSet.Tables["OffMrkTable"],voption),
                                            InterDepositoryList = FillOnlineOfflineTempSC(mDataSet.Tables["InterdepoTable"],voption),
                                            EarlyPayinList = FillOnlineOfflineTempSC(mDataSet.Tables["EarlyPayTable"],voption),
                                            NscclList = FillOnlineOfflineTempSC(mDataSet.Tables["NscclTable"],voption)
                                        }).ToList();
            }
            return mOnlineOfflineListSC;
        }

        /// <summary>
        /// Loads the OnLineOffLine SC for the screen
        /// </summary>
        /// <param name="mDataTable"></param>
        private List<OnLineOffLineSC> FillOnlineOfflineTempSC(DataTable mDataTable,string voption)
        {
            // Returns null instead of an empty list for a table with no rows.
            // GetDataForOnLineOffLine relies on that null to detect no data.
            List<OnLineOffLineSC> mOnlineOfflineListSC = null;
            if (mDataTable.Rows.Count.Equals(0))
                return null;
            else
                mOnlineOfflineListSC = (from DataRow dr in mDataTable.Rows
                                        select new OnLineOffLineSC
                                        {
                                            // A CFLAG of exactly "1" reads as Sale; every other
                                            // value, including null, reads as Purchase.
                                            FlagName = BLLConverter.GetString(dr, "CFLAG") == "1" ? "Sale" : "Purchase",
                                            NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                            CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO") == "0" ? "D" : BLLConverter.GetString(dr, "CSERIALNO"),
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                            CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                            CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                            NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                                            CSETTLENO = BLLConverter.GetString(dr, "CSETTLENO"),
                                            CCDSLTRANSACTIONNO = BLLConverter.GetString(dr, "CCDSLTRANSACTIONNO"),
                                            CSFLAG = BLLConverter.GetString(dr, "CSERIALNO") == "0" ? "D" : ((BLLConverter.GetString(dr, "CCDSLTRANSACTIONNO") != null &&
                                                BLLConverter.GetDouble(dr, "NQUANTITY") == BLLConverter.GetDouble(dr, "NQUANTITYPASSED"))? "S" : "F"),
                                            CCMID = BLLConverter.GetString(dr, "CCMID"),
                                            CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                                            COUNTERBENID = voption != "2" ? BLLConverter.GetString(dr, "COUNTERBENID") :
                                                            BLLConverter.GetString(dr, "CCOUNTERDPID") != null ? BLLConverter.GetString(dr, "CCOUNTERDPID") + BLLConverter.GetString(dr, "COUNTERBENID") :
                                                            (BLLConverter.GetString(dr, "COUNTERBENID") ?? "").Length < 16 ? BLLConverter.GetString(dr, "COUNTERBENID") :
                                                            BLLConverter.GetString(dr, "COUNTERBENID").Substring(0, 8) + '-' + BLLConverter.GetString(dr, "COUNTERBENID").Substring(8, 8),
                                            CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                                            CEARLYPAYINBOID = BLLConverter.GetString(dr, "CEARLYPAYINBOID"),
                                            DDATEOFISSUE = BLLConverter.GetString(dr,  "CSERIALNO") == "0" ? (DateTime?)null :
                                                           BLLConverter.GetNullableDateTime(dr, "DDATEOFISSUE"),
                                            DTRANSACTIONDATE = BLLConverter.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                                            NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                                            CRFLAG = BLLConverter.GetString(dr, "CRFLAG"),
                                            CRECO = BLLConverter.GetString(dr, "CMSLIP") == "0" ? "N" : "Y",
                                            CMSLIP = BLLConverter.GetString(dr, "CMSLIP"),
                                            NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                                            CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                            CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                                            CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                                            NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                                            NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                                            NCLVALUE = BLLConverter.GetDouble(dr, "NCLVALUE"),

                                            CSTATUSSUCESS = BLLConverter.GetString(dr, "CSTATUSSUCESS"),
                                            CERRORDESC1 = BLLConverter.GetString(dr, "CERRORDESC1"),
                                            CERRORDESC2 = BLLConverter.GetString(dr, "CERRORDESC2"),
                                            CERRORDESC3 = BLLConverter.GetString(dr, "CERRORDESC3"),
                                            CERRORDESC4 = BLLConverter.GetString(dr, "CERRORDESC4"),
                                            CFLAG = BLLConverter.GetString(dr, "CFLAG"),
                                            CSUBFLAG = BLLConverter.GetString(dr, "CSUBFLAG"),
                                            NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                                            NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                                            NQUANTITYPASSED = BLLConverter.GetDouble(dr, "NQUANTITYPASSED"),
                                            cinsttrnfremark = BLLConverter.GetString(dr, "cinsttrnfremark"),
                                            CMAINGR = BLLConverter.GetString(dr, "CFLAG") + BLLConverter.GetString(dr, "CSUBFLAG")
                                        }).ToList();
            return mOnlineOfflineListSC;
        }
    }
}
