/*
 * Turns POA instruction report queries into serialized list containers for the client. Each public
 * method builds a ReportPoaNormalInstListDAL with the current user, takes its DataTable or
 * DataSet, maps the rows to report model lists through the static Fill helpers, adds them to a
 * ListContainer and compresses it with BLLCompressor. Empty results are reported through
 * DALException.SendMessage with a no-data text. The file type value chooses which counterparty
 * column fills CCMID and which caption goes into CLBLPOALIST. The instruction list call copies
 * branch login, financial year and login name from the user into the request before querying, and
 * records in vOption whether the market form was asked for.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using BelmeRa.Model;
using BelmeRa.Model.Reports.Main_Reports;
using DAL.Reports.Main_Reports;


namespace BLL.Reports.Main_Reports
{
    public sealed class ReportPoaNormalInstListBLL
    {
        /// <summary>
        /// Instance state written by GetDataForPoaNormalReport on each call: 23 when the form
        /// option is "POA-MARKET", otherwise 0. The same call then reads it to choose between the
        /// market mapping and the success-response mapping.
        /// </summary>
        int vOption = 0;
        /// <summary>
        /// Set by the constructor. Every DAL object created here receives it, and
        /// GetDataForPoaNormalReport copies its branch flag, financial year and login name into the
        /// request.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        public ReportPoaNormalInstListBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {

            CurrUserObject = vCurrUserObject;
        }

        /// <summary>
        /// Picks the column that feeds CCMID from the file type. POA, NPOA and any unlisted type
        /// read CCMID; COUNTERDP reads CCOUNTERDPID and COUNTERCDSL reads CCOUNTERCDSLBOID, both
        /// through TryGetString. Called per row by FillSuccessResponseList only when the window is
        /// not POANORMALREPORT.
        /// </summary>
        private static string FillCMID(int vFileType, DataRow dr)
        {
            switch (vFileType)
            {
                case (int)BelmeRa.Model.POAFileType.POA:
                case (int)BelmeRa.Model.POAFileType.NPOA:
                    return BLLConverter.GetString(dr, "CCMID");
                case (int)BelmeRa.Model.POAFileType.COUNTERDP:
                    return BLLConverter.TryGetString(dr, "CCOUNTERDPID");
                case (int)BelmeRa.Model.POAFileType.COUNTERCDSL:
                    return BLLConverter.TryGetString(dr, "CCOUNTERCDSLBOID");
                default:
                    return BLLConverter.GetString(dr, "CCMID");
            }


        }
        #region  GetDates
        /// <summary>
        /// Returns the issue dates available for a firm, file type and form option as one list of
        /// formatted date strings in a serialized container. An empty query result triggers the
        /// no-issue-date message.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetDates(int vFirmnumber, int vFiletype, string vFormOption)
        {

            List<ReportPOAInstListDateSC> mReportPOAInstListDateSC = null;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = new DataTable();
            ReportPoaNormalInstListDAL mReportPoaNormalInstListDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            mDataTable = mReportPoaNormalInstListDAL.GetListforPoaIssueDate(vFirmnumber, vFiletype, vFormOption);
            // The table is mapped before the row count is checked, so an empty table still yields
            // an empty list for the container.
            mReportPOAInstListDateSC = FillReportDateSC(mDataTable);
            if (mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Issue Date Found for this criteria.");
            mListContainer.Add(mReportPOAInstListDateSC);
            return mListContainer == null ? null : BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }
        #endregion GetDates
        #region  GetGivenInformationforReportform2
        /// <summary>
        /// Reads a DataSet for the date range: table 0 holds the slip serial numbers and table 1
        /// the exchange, settlement type and CM ID pairs. The slip list is added first when table 0
        /// is present. The exchange list is added second only for POA and NPOA file types, so for
        /// counter file types the container holds at most one list.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetListforSerialnoAndExchAndSettlementAndCmId(int vFirmnumber, int vFiletype, DateTime vFromdate, DateTime vTodate, string vFormOption)
        {
            ListContainer mListContainer = new ListContainer();
            DataSet mDataTable = new DataSet();
            ReportPoaNormalInstListDAL mReportPoaNormalInstListDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            List<ReportPOANormalSlipDetailSC> mReportPOANormalSlipDetailSC = null;
            List<ReportPOANormalExecCMSettleDetailSC> mReportPOANormalExecCMSettleDetailSC = null;
            mDataTable = mReportPoaNormalInstListDAL.GetListforSerialnoAndExchAndSettlementAndCmId(vFirmnumber, vFiletype, vFromdate, vTodate, vFormOption);
            if (mDataTable.Tables[0] != null)
            {
                mReportPOANormalSlipDetailSC = FillSlipDetails(mDataTable.Tables[0]);
                mListContainer.Add(mReportPOANormalSlipDetailSC);
            }

            if (mDataTable.Tables[1] != null && (vFiletype == (int)BelmeRa.Model.POAFileType.POA || vFiletype == (int)BelmeRa.Model.POAFileType.NPOA))
            {
                mReportPOANormalExecCMSettleDetailSC = FillExecCMSettleDetail(mDataTable.Tables[1]);
                mListContainer.Add(mReportPOANormalExecCMSettleDetailSC);
            }

            return mListContainer == null ? null : BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }

        #endregion GetGivenInformationforReportform2

        #region Report POA Normal Instruction List
        /// <summary>
        /// Builds the instruction list report. The request is filled from the current user before
        /// the DAL call so the query sees the branch flag ("Y" maps to true), financial year and
        /// login name; the caller's object is changed in place. With form option "POA-MARKET" the
        /// container gets one ReportPOANormalInstListSC per row. Otherwise it gets a one-element
        /// list whose SuccessResponceList carries the rows.
        /// </summary>
        public         BelmeRa.Model.ServiceResponse GetDataForPoaNormalReport(RPOANormalInstListSC vRPOANormalInstListSC, string vFormOption)
        {
            List<BelmeRa.Model.Reports.Main_Reports.ReportPOANormalInstListSC> mRPOANormalInstListSC = null;
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = new DataTable();

            vRPOANormalInstListSC.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y" ? true : false;
            vRPOANormalInstListSC.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            vRPOANormalInstListSC.UserName = CurrUserObject.LoginName;
            ReportPoaNormalInstListDAL mReportPOANormalInstListDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            mDataTable = mReportPOANormalInstListDAL.GetDataForPoaNormalReport(vRPOANormalInstListSC, vFormOption);
            vOption = vFormOption == "POA-MARKET" ? 23 : 0;

            // On the market path, an empty table makes FillReportPOANormalInstData return null, and
            // the no-data message is then sent, as on the other path.
            if (vOption == 23)
            {
                mRPOANormalInstListSC = FillReportPOANormalInstData(mDataTable, vRPOANormalInstListSC.NFILETYPE, vOption);
                if (mRPOANormalInstListSC == null)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
            }
            else
            {
                // Rows go into a single wrapper object rather than one entry per row.
                // CurrWindowType decides inside FillSuccessResponseList whether CCMID comes
                // straight from the CCMID column or through FillCMID.
                mRPOANormalInstListSC = new List<BelmeRa.Model.Reports.Main_Reports.ReportPOANormalInstListSC>();
                BelmeRa.Model.Reports.Main_Reports.ReportPOANormalInstListSC mReportPOANormalInstListSC = new BelmeRa.Model.Reports.Main_Reports.ReportPOANormalInstListSC();
                mReportPOANormalInstListSC.SuccessResponceList = FillSuccessResponseList(mDataTable, vRPOANormalInstListSC.NFILETYPE, vRPOANormalInstListSC.CurrWindowType);
                if (mReportPOANormalInstListSC.SuccessResponceList == null)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                mRPOANormalInstListSC.Add(mReportPOANormalInstListSC);
            }
            mListContainer.Add(mRPOANormalInstListSC);
            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }
        #endregion

        #region Report Settings

        #region AutoBatchFiles
        /// <summary>
        /// Maps the auto batch export log for the firm and filter into ReportAutoBatchSc entries
        /// and serializes them in one container.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetDataForAutobatchReport(ReportAutoBatchSc vReportAutoBatchSC, int lnFirmNumber)
        {
            ListContainer mListContainer = new ListContainer();
            DataTable mDataTable = new DataTable();

            ReportPoaNormalInstListDAL mReportPOANormalInstListDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            List<ReportAutoBatchSc> mReportAutoBatchSc = null;

            mDataTable = mReportPOANormalInstListDAL.GetDataForAutobatchReport(vReportAutoBatchSC, lnFirmNumber);
            mReportAutoBatchSc = fillAutoBatch(mDataTable);
            mListContainer.Add(mReportAutoBatchSc);
            if (mReportAutoBatchSc == null)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
                return null;
            }
            
            return  BLLCompressor.Serialize<ListContainer>(ref mListContainer);
        }
        #endregion

        #region fillAutoBatch
        /// <summary>
        /// Maps each row to one ReportAutoBatchSc in table order, reading export date, batch
        /// number, record count, export and response file names and statuses, upload date and user.
        /// An empty table gives an empty list, not null.
        /// </summary>
        public static List<ReportAutoBatchSc> fillAutoBatch(DataTable vDataTable)
        {
            List<ReportAutoBatchSc> mReportAutoBatchSc = new List<ReportAutoBatchSc>();


            mReportAutoBatchSc = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportAutoBatchSc
            {
                DEXPORTDATE = BLLConverter.GetDateTime(dr, "DEXPORTDATE"),
                CINSTRUCTIONTYPE = BLLConverter.GetString(dr, "CINSTRUCTIONTYPE"),
                NBATCHNO = BLLConverter.GetInt32(dr, "NBATCHNO"),
                NEXPRECORDS = BLLConverter.GetInt32(dr, "NEXPRECORDS"),
                CEXPORTFILE = BLLConverter.GetString(dr, "CEXPORTFILE"),
                CEXPORTSTATUS = BLLConverter.GetString(dr, "CEXPORTSTATUS"),
                CEXPORTDESC = BLLConverter.GetString(dr, "CEXPORTDESC"),
                CRESPFILE = BLLConverter.GetString(dr, "CRESPFILE"),
                CRESPSTATUS = BLLConverter.GetString(dr, "CRESPSTATUS"),
                DUPLOADDATE = BLLConverter.GetDateTime(dr, "DUPLOADDATE"),
                CUSER = BLLConverter.GetString(dr, "CUSER")
            }).ToList();

            return mReportAutoBatchSc;
        }
        #endregion
        #endregion



        #region Fill

        #region FillReportDateSC
        /// <summary>
        /// Maps each row to a firm number and the issue date formatted with "dd/MM/yyyy". In .NET
        /// the / in that pattern is the current culture's date separator, so the text follows the
        /// server culture while day, month and year keep that order.
        /// </summary>
        public static List<ReportPOAInstListDateSC> FillReportDateSC(DataTable vDataTable)
        {
            List<ReportPOAInstListDateSC> mReportPOAInstListDateSC = new List<ReportPOAInstListDateSC>();

            mReportPOAInstListDateSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportPOAInstListDateSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                CDATE = BLLConverter.GetDateTime(dr, "ddateofissue").ToString("dd/MM/yyyy")
            }).ToList();
            
            return mReportPOAInstListDateSC;
        }
        #endregion FillReportDateSC
        #region  FillSlipDetails
        /// <summary>
        /// Keeps CSERIALNO and CSERIAL untrimmed, then sorts by CSERIALNO as strings. This means
        /// "10" sorts before "9", and any padding kept by the untrimmed read takes part in the
        /// comparison.
        /// </summary>
        public static List<ReportPOANormalSlipDetailSC> FillSlipDetails(DataTable vDataTable)
        {
            List<ReportPOANormalSlipDetailSC> mReportPOANormalSlipDetailSC = new List<ReportPOANormalSlipDetailSC>();
            mReportPOANormalSlipDetailSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportPOANormalSlipDetailSC
            {
                CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                CSERIALNO2 = BLLConverter.GetStringWithoutTrim(dr, "CSERIAL"),
                CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG")
            }).ToList();
            return mReportPOANormalSlipDetailSC.OrderBy(x => x.CSERIALNO).ToList();
        }

        #endregion FillSlipDetails
        #region  FillExecCMSettleDetail
        /// <summary>
        /// Maps each row to paired exchange, settlement type and CM ID values (the plain column and
        /// the 2 column of each), keeping table order. Only called for POA and NPOA file types.
        /// </summary>
        public static List<ReportPOANormalExecCMSettleDetailSC> FillExecCMSettleDetail(DataTable vDataTable)
        {
            List<ReportPOANormalExecCMSettleDetailSC> mReportPOANormalExecCMSettleDetailSC = new List<ReportPOANormalExecCMSettleDetailSC>();
            mReportPOANormalExecCMSettleDetailSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportPOANormalExecCMSettleDetailSC
            {
                CEXCHANGEID = BLLConverter.GetString(dr, "CEXCHANGEID"),
                CEXCHANGEID2 = BLLConverter.GetString(dr, "CEXCHANGEID2"),
                CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                CSETTLEMENTTYPE2 = BLLConverter.GetString(dr, "CSETTLEMENTTYPE2"),
                CCMID = BLLConverter.GetString(dr, "CCMID"),
                CCMID2 = BLLConverter.GetString(dr, "CCMID2"),
            }).ToList();
            return mReportPOANormalExecCMSettleDetailSC;
        }

        #endregion FillExecCMSettleDetail


        #region  FillReportPOANormalInstData
        /// <summary>
        /// Returns null for an empty table, which GetDataForPoaNormalReport treats as no data.
        /// QtyInWord spells out the absolute quantity, so a row with NQUANTITY -150 keeps -150 in
        /// NQUANTITY but gets the words for 150. CLBLPOALIST holds the column caption for the file
        /// type, the same on every row: "CM ID" for POA and NPOA, "Count. Dp / Bo Id" for
        /// COUNTERDP, "Count. BO-ID" for COUNTERCDSL, and empty for any other type.
        /// </summary>
        public static List<ReportPOANormalInstListSC> FillReportPOANormalInstData(DataTable vDataTable, int vFileType, int option)
        {
            if (vDataTable.Rows.Count == 0) return null ;
            List<ReportPOANormalInstListSC> mRPOANormalInstListSC = new List<ReportPOANormalInstListSC>();

            mRPOANormalInstListSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportPOANormalInstListSC
            {
                CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                DISSUEDATE = BLLConverter.GetDateTime(dr, "DDATEOFISSUE"),
                DEXECDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                QtyInWord = MyNumberConverter.Convert(Math.Abs(BLLConverter.GetDouble(dr, "NQUANTITY"))),
                CINSTREFNO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CEXCHANGEID = BLLConverter.GetString(dr, "CEXCHANGEID"),
                CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                CCMID = BLLConverter.GetString(dr, "CCMID"),
                CMARKETTYPE = BLLConverter.GetString(dr, "CMARKETTYPE"),
                NVALUE = BLLConverter.GetNullableDouble(dr, "NVALUE"),
                CPOAINSTRUCTION = BLLConverter.GetString(dr, "CPOAINSTRUCTION"),
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                CEXCHANGECODE = BLLConverter.GetString(dr, "CEXCTDESC"),
                nconsiderationamt = BLLConverter.GetDouble(dr, "nconsiderationamt"),
                CLBLPOALIST = (vFileType == (int)BelmeRa.Model.POAFileType.POA || vFileType == (int)BelmeRa.Model.POAFileType.NPOA) ? "CM ID" :
                              (vFileType == (int)BelmeRa.Model.POAFileType.COUNTERDP) ? "Count. Dp / Bo Id" :
                              (vFileType == (int)BelmeRa.Model.POAFileType.COUNTERCDSL) ? "Count. BO-ID" : "",
            }).ToList();
            return mRPOANormalInstListSC;
        }
        #endregion FillReportPOANormalInstData

        #region FillSuccessResponseList
        /// <summary>
        /// Returns null for an empty table; the list allocated before the check is not used in that
        /// case. For POANORMALREPORT windows, CCMID is read from the CCMID column whatever the file
        /// type. For other windows, FillCMID picks the column, so a COUNTERDP row gets
        /// CCOUNTERDPID. Besides the quantity, NQTYPASS and NQTYDIFF are read for each row, and the
        /// caption rule matches FillReportPOANormalInstData.
        /// </summary>
        private static List<BelmeRa.Model.Reports.Main_Reports.SuccessResponseSC> FillSuccessResponseList(DataTable mDataTable, int vFileType, BelmeRa.Model.WindowType vWindowType)
        {
            List<BelmeRa.Model.Reports.Main_Reports.SuccessResponseSC> mSuccessResponseList = new List<BelmeRa.Model.Reports.Main_Reports.SuccessResponseSC>();
            if (mDataTable.Rows.Count == 0) return null;
            mSuccessResponseList = mDataTable.Rows.Cast<DataRow>().Select(dr => new BelmeRa.Model.Reports.Main_Reports.SuccessResponseSC
            {
                CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                DISSUEDATE = BLLConverter.TryGetDateTime(dr, "DDATEOFISSUE"),
                DEXECDATE = BLLConverter.GetDateTime(dr, "DEXECUTIONDATE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NQTYPASS = BLLConverter.TryGetdouble(dr, "NQTYPASS"),
                NQTYDIFF = BLLConverter.TryGetdouble(dr, "NQTYDIFF"),
                CINSTREFNO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                CEXCHANGEID = BLLConverter.GetString(dr, "CEXCHANGEID"),
                CCMID = vWindowType == BelmeRa.Model.WindowType.POANORMALREPORT ? BLLConverter.GetString(dr, "CCMID") : FillCMID(vFileType, dr),
                CMARKETTYPE = BLLConverter.TryGetString(dr, "CMARKETTYPE"),
                CERRORCODE = BLLConverter.TryGetString(dr, "CERRORCODE"),
                CCOUNTERDPID = BLLConverter.TryGetString(dr, "CCOUNTERDPID"),
                CCOUNTERCDSLBOID = BLLConverter.TryGetString(dr, "CCOUNTERCDSLBOID"),
                NTRANSACTION = BLLConverter.TryGetInt32(dr, "NTRANSACTION"),
                CEXCHANGECODE = BLLConverter.TryGetString(dr, "CEXCTDESC"),
                CLBLPOALIST = (vFileType == (int)BelmeRa.Model.POAFileType.POA || vFileType == (int)BelmeRa.Model.POAFileType.NPOA) ? "CM ID" :
                              (vFileType == (int)BelmeRa.Model.POAFileType.COUNTERDP) ? "Count. Dp / Bo Id" :
                              (vFileType == (int)BelmeRa.Model.POAFileType.COUNTERCDSL) ? "Count. BO-ID" : "",
            }).ToList();
            return mSuccessResponseList;
        }
        #endregion FillSuccessResponseList

        #endregion
    }
}
