/*
 * Turns the DataSet returned by ReportOnLineOffLineDAL into transaction report rows and returns
 * them in a ListContainer serialized by BLLCompressor. For Browser and ExcelXSLX output, each
 * MainTable row gets five section lists, one from each of OnMrkTable, OffMrkTable, InterdepoTable,
 * EarlyPayTable and NscclTable. For any other output, nFiletype picks one of those sub-tables and
 * its flat list is returned. Both paths map rows through FillOnlineOfflineTempSC, which derives
 * display flags and the counter beneficiary id. The mOnLineOffLineSCScreen field carries the
 * chosen flat list from the switch to the final no-data check.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.MISReports;
using DAL.MISReport;
using BLL.MISReports;
using BelmeRa.Model.Reports;

namespace BLL.MISReports
{
    public sealed class ReportOnLineOffLineBLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null. The null check at the end of
        /// GetDataForOnLineOffLine therefore only reacts when a switch case stored the null that
        /// FillOnlineOfflineTempSC returns for an empty table; the Browser/Excel branch never
        /// touches it.
        /// </summary>
        List<OnLineOffLineSC> mOnLineOffLineSCScreen = new List<OnLineOffLineSC>();
        
        public ReportOnLineOffLineBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        public ServiceResponse GetDataForOnLineOffLine(ReportOnLineOffLineParamSC vReportOnLineOffLineParamSC)
        {
            ListContainer mListContainer = new ListContainer();
            ReportOnLineOffLineDAL oReportOnLineOffLineDAL =
                  new ReportOnLineOffLineDAL(CurrUserObj);
            // The DataSet must contain tables with exactly these names, since they are looked up
            // by name here and in the fill methods.
            DataSet mCDSLCorprateActionSC = oReportOnLineOffLineDAL.GetDataForOnLineOffLine(vReportOnLineOffLineParamSC);
            if (vReportOnLineOffLineParamSC.REPORTOUTPUTTYPE == ReportOutputType.Browser ||
                    vReportOnLineOffLineParamSC.REPORTOUTPUTTYPE == ReportOutputType.ExcelXSLX)
            {
                // The nested list is built before the emptiness test, so the mapping runs even
                // when the no-data message is about to be sent.
                List<ReportOnLineOffLineSC> mOnLineOffLineSC =
                FillOnLineOffLineSC(mCDSLCorprateActionSC, vReportOnLineOffLineParamSC.cOption);
                // The message goes out only when all five sub-tables are empty; rows in MainTable
                // alone do not count as data.
                if (mCDSLCorprateActionSC.Tables["OnMrkTable"].Rows.Count == 0 &&
                    mCDSLCorprateActionSC.Tables["OffMrkTable"].Rows.Count == 0 &&
                    mCDSLCorprateActionSC.Tables["InterdepoTable"].Rows.Count == 0 &&
                    mCDSLCorprateActionSC.Tables["EarlyPayTable"].Rows.Count == 0 &&
                    mCDSLCorprateActionSC.Tables["NscclTable"].Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                mListContainer.Add(mOnLineOffLineSC);
            }
            else
            {
                // Values 1 to 5 select OnMrkTable, OffMrkTable, InterdepoTable, EarlyPayTable and
                // NscclTable in that order. Any other value adds nothing, and an empty container
                // is serialized without the no-data message.
                switch (vReportOnLineOffLineParamSC.nFiletype)
                {

                    case 1:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mCDSLCorprateActionSC.Tables["OnMrkTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;

                    case 2:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mCDSLCorprateActionSC.Tables["OffMrkTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;

                    case 3:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mCDSLCorprateActionSC.Tables["InterdepoTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;

                    case 4:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mCDSLCorprateActionSC.Tables["EarlyPayTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;

                    case 5:
                        mOnLineOffLineSCScreen = FillOnlineOfflineTempSC(mCDSLCorprateActionSC.Tables["NscclTable"], vReportOnLineOffLineParamSC.cOption);
                        mListContainer.Add(mOnLineOffLineSCScreen);
                        break;
                }
            }
            
            if (mOnLineOffLineSCScreen == null)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            
        }

        /// <summary>
        /// Builds the nested shape used for Browser and ExcelXSLX output: one ReportOnLineOffLineSC
        /// per MainTable row, holding its NFIRMNUMBER and five section lists.
        /// </summary>
        private List<ReportOnLineOffLineSC> FillOnLineOffLineSC(DataSet mDataSet, string voption)
        {


            List<ReportOnLineOffLineSC> mList = null;
            // Every MainTable row is paired with lists built from the whole of each sub-table, so
            // two MainTable rows carry lists with the same contents. Nothing here filters the
            // transactions by that row's NFIRMNUMBER, and any section list is null when its table
            // is empty.
            mList = (from DataRow dr in mDataSet.Tables["MainTable"].Rows
                     select new ReportOnLineOffLineSC()
                     {
                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                         OnMarketList = FillOnlineOfflineTempSC(mDataSet.Tables["OnMrkTable"], voption),
                         OffMarketList = FillOnlineOfflineTempSC(mDataSet.Tables["OffMrkTable"], voption),
                         InterDepositoryList = FillOnlineOfflineTempSC(mDataSet.Tables["InterdepoTable"], voption),
                         EarlyPayinList = FillOnlineOfflineTempSC(mDataSet.Tables["EarlyPayTable"], voption),
                         NscclList = FillOnlineOfflineTempSC(mDataSet.Tables["NscclTable"], voption),
                     }).ToList(); ;
            return mList;

        }

        /// <summary>
        /// Shared by both output paths. voption is the caller's cOption, and it only affects
        /// COUNTERBENID.
        /// </summary>
        private List<OnLineOffLineSC> FillOnlineOfflineTempSC(DataTable mDataTable, string voption)
        {
            List<OnLineOffLineSC> mList = null;

            // An empty table yields null, not an empty list; the no-data check in
            // GetDataForOnLineOffLine depends on that null.
            if (mDataTable.Rows.Count == 0)
                return null;

            // A CSERIALNO of "0" is shown as "D" and clears DDATEOFISSUE. CSFLAG is "D" for serial
            // "0". Otherwise it is "F" when CCDSLTRANSACTIONNO is null or NQUANTITY differs from
            // NQUANTITYPASSED (100 requested with 80 passed gives "F"), and "S" only for a full
            // pass that has a transaction number. CRECO is "N" when CMSLIP is "0" and "Y"
            // otherwise. CMAINGR joins CFLAG and CSUBFLAG, so "1" and "2" give "12".
            mList = (from DataRow dr in mDataTable.Rows
                     select new OnLineOffLineSC()
                     {
                         // CFLAG "1" is labelled Sale and any other value Purchase. COUNTERBENID
                         // changes only when voption is "2". With a counter DP id present, it is
                         // that id followed by the beneficiary id. Without one, the beneficiary id
                         // is split after its eighth character, so ABCDEFGH12345678 becomes
                         // ABCDEFGH-12345678. That needs at least sixteen characters or Substring
                         // throws ArgumentOutOfRangeException, and characters past the sixteenth
                         // are dropped.
                         FlagName = (BLLConverter.GetString(dr, "CFLAG") == "1") ? "Sale" : "Purchase",
                         NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                         CSERIALNO = (BLLConverter.GetString(dr, "CSERIALNO") == "0") ? "D" : BLLConverter.GetString(dr, "CSERIALNO"),
                         DDATEOFISSUE = (BLLConverter.GetString(dr, "CSERIALNO") == "0") ? null : BLLConverter.GetNullableDateTime(dr, "DDATEOFISSUE"),
                         CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                         CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                         CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                         CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                         NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                         CSETTLENO = BLLConverter.GetString(dr, "CSETTLENO"),
                         DTRANSACTIONDATE = BLLConverter.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                         CCDSLTRANSACTIONNO = BLLConverter.GetString(dr, "CCDSLTRANSACTIONNO"),
                         NENTRYMETHOD = BLLConverter.GetInt32(dr, "NENTRYMETHOD"),
                         CRFLAG = BLLConverter.GetString(dr, "CRFLAG"),
                         CSFLAG = (BLLConverter.GetString(dr, "CSERIALNO") == "0") ? "D" : (((BLLConverter.GetString(dr, "CCDSLTRANSACTIONNO") == null) || BLLConverter.GetDouble(dr, "NQUANTITY") != BLLConverter.GetDouble(dr, "NQUANTITYPASSED")) ? "F" : "S"),
                         CRECO = (BLLConverter.GetString(dr, "CMSLIP") == "0") ? "N" : "Y",
                         CMSLIP = BLLConverter.GetString(dr, "CMSLIP"),
                         NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                         CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                         CRECHECKER = BLLConverter.GetString(dr, "CRECHECKER"),
                         CCMID = BLLConverter.GetString(dr, "CCMID"),
                         NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                         CCOUNTERDPID = BLLConverter.GetString(dr, "CCOUNTERDPID"),
                         COUNTERBENID = voption == "2" ? BLLConverter.GetString(dr, "CCOUNTERDPID") != null ? BLLConverter.GetString(dr, "CCOUNTERDPID") + BLLConverter.GetString(dr, "COUNTERBENID")
                                                                : BLLConverter.GetString(dr, "COUNTERBENID").Substring(0, 8) + '-' + BLLConverter.GetString(dr, "COUNTERBENID").Substring(8, 8) : BLLConverter.GetString(dr, "COUNTERBENID"),
                         CCOUNTERBOID = BLLConverter.GetString(dr, "CCOUNTERBOID"),
                         NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                         NCLVALUE = BLLConverter.GetDouble(dr, "NCLVALUE"),
                         CSTATUSSUCESS = BLLConverter.GetString(dr, "CSTATUSSUCESS"),
                         CERRORDESC1 = BLLConverter.GetString(dr, "CERRORDESC1"),
                         CERRORDESC2 = BLLConverter.GetString(dr, "CERRORDESC2"),
                         CERRORDESC3 = BLLConverter.GetString(dr, "CERRORDESC3"),
                         CERRORDESC4 = BLLConverter.GetString(dr, "CERRORDESC4"),
                         CEARLYPAYINBOID = BLLConverter.GetString(dr, "CEARLYPAYINBOID"),
                         CFLAG = BLLConverter.GetString(dr, "CFLAG"),
                         CSUBFLAG = BLLConverter.GetString(dr, "CSUBFLAG"),
                         NTRANSACTION = BLLConverter.GetInt32(dr, "NTRANSACTION"),
                         NSUBTRANSACTION = BLLConverter.GetInt32(dr, "NSUBTRANSACTION"),
                         NQUANTITYPASSED = BLLConverter.GetDouble(dr, "NQUANTITYPASSED"),
                         cinsttrnfremark = BLLConverter.GetString(dr, "cinsttrnfremark"),
                         CMAINGR = BLLConverter.GetString(dr, "CFLAG") + BLLConverter.GetString(dr, "CSUBFLAG"),
                         CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                         CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                         CGROUPCODE = BLLConverter.GetString(dr, "cgroupcode"),
                         CSLIPNO = BLLConverter.GetString(dr, "cslipno"),
                         CEASIREFNO = BLLConverter.GetString(dr, "CEASIREFNO"),


                     }).ToList(); ;
            return mList;
        }

    }
}
