/*
 * Serves the power-of-attorney instruction list screens: the issue dates for a firm and file type,
 * the slip serial numbers with exchange, settlement and CM ID details, the instruction report
 * itself, and the automatic batch export log. Each public method creates a
 * ReportPoaNormalInstListDAL for the stored user and maps the returned table or data set through
 * the static FILL methods. It then adds the lists to a ListContainer and returns it compressed by
 * BLLCompressor. The file type number decides which column fills CCMID and which caption goes into
 * CLBLPOALIST.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using Model;
using DAL;
using Model.Reports;
using Model.DataEntity;
using DAL.TableEntity;
using Model.Reports.Main_Reports;
using DAL.Reports.Main_Reports;
using Model.Authentication;
using Utility;
using System.Data.SqlClient;
using BLL;
using BLL.Reports;
using System.Windows.Forms;

namespace BLL.Reports.Main_Reports
{
    /*
     BLL class which encapsulates all the data logic necessary to view 
     details of POA instruction lists.
    */

    public sealed class ReportPoaNormalInstListBLL
    {
        #region Constructor

        public ReportPoaNormalInstListBLL(Model.Authentication.UserSC vCurrUserObject)
        {
            // Every DAL object this class creates receives this user. GetDataForPoaNormalReport
            // also copies the branch flag, financial year and login name from it.
            CurrUserObject = vCurrUserObject;
        }

        #endregion

        #region Property
        private UserSC CurrUserObject { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Written by every GetDataForPoaNormalReport call: 23 for the "POA-MARKET" form option, 0
        /// for anything else. Being instance state, it holds the value from the latest call until
        /// the next one.
        /// </summary>
        private int vOption = 0;

        #region FILL
        /// <summary>
        /// Picks the column that becomes CCMID for a file type. Types 3 and 10 read CCMID, 4 reads
        /// CCOUNTERDPID, 5 reads CCOUNTERCDSLBOID, and any other type falls back to CCMID. For
        /// example, file type 4 gives the counter DP ID, which matches the "Count. Dp / Bo Id"
        /// caption put into CLBLPOALIST for that type.
        /// </summary>
        private static string FillCMID(int vFileType, DataRow dr)
        {
            switch (vFileType)
            {
                case 3: return BLLConverter.GetString(dr, "CCMID");
                case 10: return BLLConverter.GetString(dr, "CCMID");
                case 4: return BLLConverter.TryGetString(dr, "CCOUNTERDPID");
                case 5: return BLLConverter.TryGetString(dr, "CCOUNTERCDSLBOID");

            }
            return BLLConverter.GetString(dr, "CCMID");
        }
        #endregion

       

        /// <summary>
        /// Returns the issue dates for a firm, file type and form option as one list of firm number
        /// and formatted date pairs.
        /// </summary>
        public ServiceResponse GetDates(int vFirmnumber,int vFiletype,string vFormOption)
        {
            List<ReportPOAInstListDateSC> ReportDateSC = null;
            ListContainer resultList = new ListContainer();
            System.Data.DataTable dataTable = new System.Data.DataTable();
            ReportPoaNormalInstListDAL POAIssueDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            dataTable = POAIssueDAL.GetListforPoaIssueDate(vFirmnumber, vFiletype,vFormOption);
            // Mapping happens before the empty check, and FillReportDateSC has no empty-table rule
            // of its own. So for an empty table the list added to the container is empty, not
            // null.
            ReportDateSC = FillReportDateSC(dataTable);
            if (dataTable.Rows.Count == 0)
                DALException.SendMessage("No Issue Date Found for this criteria.");
            resultList.Add(ReportDateSC);
            if (resultList == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize<ListContainer>(ref resultList);
            }
        }
        

        /// <summary>
        /// Returns one or two lists in a single container: first the slip serial details from the
        /// first table, then the exchange, settlement type and CM ID details from the second table,
        /// but only for file types 3 and 10. A caller must therefore expect the second list only
        /// for those types; for file type 4 the container holds just the slip list.
        /// </summary>
        public ServiceResponse GetListforSerialnoAndExchAndSettlementAndCmId(int vFirmnumber, int vFiletype, DateTime vFromdate, DateTime vTodate,string vFormOption)
        {
            ListContainer resultList = new ListContainer();
            DataSet dataSet = new DataSet();
            ReportPoaNormalInstListDAL POAIssueDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            List<ReportPOANormalSlipDetailSC> ReportPOANormalSlipDetailSC = null;
            List<ReportPOANormalExecCMSettleDetailSC> ReportPOANormalExecCMSettleDetailSC = null;
            dataSet = POAIssueDAL.GetListforSerialnoAndExchAndSettlementAndCmId(vFirmnumber, vFiletype, vFromdate, vTodate,vFormOption);
            if (dataSet.Tables[0]!=null)
            {
                ReportPOANormalSlipDetailSC = FillSlipDetails(dataSet.Tables[0]);
                resultList.Add(ReportPOANormalSlipDetailSC);
            }
            if (dataSet.Tables[1] != null && (vFiletype == 3 || vFiletype == 10 ))
            {
                ReportPOANormalExecCMSettleDetailSC = FillExecCMSettleDetail(dataSet.Tables[1]);
                resultList.Add(ReportPOANormalExecCMSettleDetailSC);
            }
            if (resultList == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize<ListContainer>(ref resultList);
            }
        }


        /// <summary>
        /// Before the DAL call, the request is stamped with the session user's branch flag (true
        /// only when it is "Y"), financial year and login name. These values therefore come from
        /// the stored user, whatever the caller put in them.
        /// </summary>
        public ServiceResponse GetDataForPoaNormalReport(RPOANormalInstListSC vRPOANormalInstListSC,string vFormOption)
        {
            List<ReportPOANormalInstListSC> mReportPOANormalInstData = null;
            ListContainer resultList = new ListContainer();
            System.Data.DataTable dataTable = new System.Data.DataTable();
            vRPOANormalInstListSC.IsBranchLogin = CurrUserObject.IsBranchLogin == "Y" ? true : false;
            vRPOANormalInstListSC.CFINANCIALYEAR = CurrUserObject.CFINANCIALYEAR;
            vRPOANormalInstListSC.UserName = CurrUserObject.LoginName;
            ReportPoaNormalInstListDAL POAIssueDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            dataTable = POAIssueDAL.GetDataForPoaNormalReport(vRPOANormalInstListSC, vFormOption);
            // With form option "POA-MARKET" (vOption 23), each row becomes its own
            // ReportPOANormalInstListSC. Any other option gives a list with a single
            // ReportPOANormalInstListSC whose SuccessResponceList holds all rows. For example,
            // three rows give three records in the first case and one wrapper with three entries
            // in the second. On the market path an empty table makes the mapping return null, and
            // that null is added as it is.
            vOption = vFormOption == "POA-MARKET" ? 23 : 0;
            if (vOption == 23)
            mReportPOANormalInstData = FillReportPOANormalInstData(dataTable, vRPOANormalInstListSC.NFILETYPE, vOption);
            else
            {
                mReportPOANormalInstData = new List<ReportPOANormalInstListSC>();
                ReportPOANormalInstListSC SuccessResSC = new ReportPOANormalInstListSC();
                // The window type is passed on because it decides whether CCMID is read directly
                // or chosen by file type through FillCMID.
                SuccessResSC.SuccessResponceList = FillSuccessResponseList(dataTable, vRPOANormalInstListSC.NFILETYPE, vRPOANormalInstListSC.CurrWindowType);
                if (SuccessResSC.SuccessResponceList == null)
                    DALException.SendMessage("No Data found for this criteria.");
                mReportPOANormalInstData.Add(SuccessResSC);
            }
            resultList.Add(mReportPOANormalInstData);
            return BLLCompressor.Serialize<ListContainer>(ref resultList);
        }


        /// <summary>
        /// Returns the automatic batch export log rows for the given criteria and firm number as
        /// one list in the container.
        /// </summary>
        public ServiceResponse GetDataForAutobatchReport(ReportAutoBatchSc vReportAutoBatchSC, int lnFirmNumber)
        {
            ListContainer resultList = new ListContainer();
            System.Data.DataTable dataTable = new System.Data.DataTable();
            ReportPoaNormalInstListDAL POAIssueDAL = new ReportPoaNormalInstListDAL(CurrUserObject);
            List<ReportAutoBatchSc> mReportAutoBatchSC = null;
            dataTable = POAIssueDAL.GetDataForAutobatchReport(vReportAutoBatchSC, lnFirmNumber);
            mReportAutoBatchSC = fillAutoBatch(dataTable);
            resultList.Add(mReportAutoBatchSC);
            if (mReportAutoBatchSC == null || mReportAutoBatchSC.Count == 0)
            {
                DALException.SendMessage("No Data found for this criteria.");
                return null;
            }
            else
                return BLLCompressor.Serialize<ListContainer>(ref resultList);

            
            
        }


        #region FILL

        /// <summary>
        /// Copies each export log row into one ReportAutoBatchSc, keeping row order with no
        /// filtering or sorting. Because the list comes from ToList, an empty table yields an empty
        /// list.
        /// </summary>
        public static List<ReportAutoBatchSc> fillAutoBatch(System.Data.DataTable vDataTable)
        {
            List<ReportAutoBatchSc> mReportAutoBatchSC = new List<ReportAutoBatchSc>();
            mReportAutoBatchSC = vDataTable.Rows.Cast<DataRow>().Select
                                 (dr => new ReportAutoBatchSc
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
                                     CUSER = BLLConverter.GetString(dr, "CUSER"),

                                 }).ToList();
            return mReportAutoBatchSC;
        }

        /// <summary>
        /// Turns each issue-date row into a firm number and a date string in dd/MM/yyyy form. For
        /// example, day 5 of month 3 becomes text starting "05/03/" followed by the four-digit
        /// year. The date is stored as text, so later sorting by CDATE is by string order, not by
        /// date.
        /// </summary>
        public static List<ReportPOAInstListDateSC> FillReportDateSC(System.Data.DataTable vDataTable)
        {
            List<ReportPOAInstListDateSC> mReportPOAInstListDateSC = new List<ReportPOAInstListDateSC>();
            mReportPOAInstListDateSC = vDataTable.Rows.Cast<DataRow>().Select
                                (dr => new ReportPOAInstListDateSC
                                {
                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "nfirmnumber"),
                                    CDATE = BLLConverter.GetDateTime(dr, "ddateofissue").ToString("dd/MM/yyyy")

                                }).ToList();
            return mReportPOAInstListDateSC;
        }

        /// <summary>
        /// Maps slip rows and then sorts them by CSERIALNO. Serials are read without trimming and
        /// compared as strings, so the order is textual: "10" sorts before "9", and any surrounding
        /// whitespace takes part in the comparison. CSERIALNO2 is read from the CSERIAL column.
        /// </summary>
        public static List<ReportPOANormalSlipDetailSC> FillSlipDetails(System.Data.DataTable vDataTable)
        {
            List<ReportPOANormalSlipDetailSC> mReportPOANormalSlipDetailSC = new List<ReportPOANormalSlipDetailSC>();
            mReportPOANormalSlipDetailSC = vDataTable.Rows.Cast<DataRow>().Select
                                (dr => new ReportPOANormalSlipDetailSC
                                {
                                    CSERIALNO = BLLConverter.GetStringWithoutTrim(dr, "CSERIALNO"),
                                    CSERIALNO2 = BLLConverter.GetStringWithoutTrim(dr, "CSERIAL"),
                                    CINSTRUCTIONREFERENCENO = BLLConverter.GetString(dr, "CINSTRUCTIONREFERENCENO"),
                                    CSTATUSFLAG = BLLConverter.GetString(dr, "CSTATUSFLAG")


                                }).ToList();
            return mReportPOANormalSlipDetailSC.OrderBy(x => x.CSERIALNO).ToList();
        }


        /// <summary>
        /// Maps each exchange, settlement and CM row in row order, reading each value together with
        /// its second column (CEXCHANGEID2, CSETTLEMENTTYPE2, CCMID2). The exchange ID is read as a
        /// non-nullable Int64.
        /// </summary>
        public static List<ReportPOANormalExecCMSettleDetailSC> FillExecCMSettleDetail(System.Data.DataTable vDataTable)
        {
            List<ReportPOANormalExecCMSettleDetailSC> mReportPOANormalExecCMSettleDetailSC = new List<ReportPOANormalExecCMSettleDetailSC>();
            mReportPOANormalExecCMSettleDetailSC = vDataTable.Rows.Cast<DataRow>().Select
                                (dr => new ReportPOANormalExecCMSettleDetailSC
                                {
                                    NEXCHANGEID = BLLConverter.GetInt64(dr, "NEXCHANGEID"),
                                    CEXCHANGEID2 = BLLConverter.GetString(dr, "CEXCHANGEID2"),
                                    CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                    CSETTLEMENTTYPE2 = BLLConverter.GetString(dr, "CSETTLEMENTTYPE2"),
                                    CCMID = BLLConverter.GetString(dr, "CCMID"),
                                    CCMID2 = BLLConverter.GetString(dr, "CCMID2"),


                                }).ToList();
            return mReportPOANormalExecCMSettleDetailSC;
        }

        /// <summary>
        /// Mapping for the "POA-MARKET" path; it returns null for an empty table. CCMID is always
        /// read from the CCMID column here whatever the file type, while CLBLPOALIST still follows
        /// the file type.
        /// </summary>
        public static List<ReportPOANormalInstListSC> FillReportPOANormalInstData(System.Data.DataTable vDataTable, int vFileType, int option)
        {
            List<ReportPOANormalInstListSC> mReportPOANormalInstListSC;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mReportPOANormalInstListSC = new List<ReportPOANormalInstListSC>();
                // QtyInWord is built from the absolute quantity, so -500 and 500 give the same
                // text while NQUANTITY keeps the sign. CLBLPOALIST is "CM ID" for file types 3 and
                // 10, "Count. Dp / Bo Id" for 4, "Count. BO-ID" for 5, and an empty string
                // otherwise.
                mReportPOANormalInstListSC = vDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new ReportPOANormalInstListSC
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
                                         NEXCHANGEID = BLLConverter.GetNullableInt64(dr, "NEXCHANGEID"),
                                         CSETTLEMENTTYPE = BLLConverter.GetString(dr, "CSETTLEMENTTYPE"),
                                         CCMID = BLLConverter.GetString(dr, "CCMID"),
                                         CMARKETTYPE = BLLConverter.GetString(dr, "CMARKETTYPE"),
                                         NVALUE = BLLConverter.GetNullableDouble(dr, "NVALUE"),
                                         CPOAINSTRUCTION = BLLConverter.GetString(dr, "CPOAINSTRUCTION"),
                                         CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                                         CEXCHANGECODE = BLLConverter.GetString(dr, "CEXCTDESC"),
                                         nconsiderationamt = BLLConverter.GetDouble(dr, "nconsiderationamt"),
                                         CLBLPOALIST= vFileType == 3 || vFileType == 10 ? "CM ID" : vFileType == 4 ? "Count. Dp / Bo Id" : vFileType == 5 ? "Count. BO-ID" : ""
                                     }).ToList();
                return mReportPOANormalInstListSC;
            }
        }

        /// <summary>
        /// Builds the per-instruction rows of the non-market report and returns null for an empty
        /// table, which the caller answers with the no-data message. CCMID comes straight from the
        /// CCMID column for the POANORMALREPORT window, and from FillCMID by file type for every
        /// other window. For example, file type 5 in another window shows CCOUNTERCDSLBOID.
        /// </summary>
        private static List<SuccessResponseSC> FillSuccessResponseList(System.Data.DataTable mDataTable, int vFileType,WindowType vWindowType)
        {
            List<SuccessResponseSC> mSuccessResponseSC = new List<SuccessResponseSC>();
            mSuccessResponseSC = new List<SuccessResponseSC>();
            if (mDataTable.Rows.Count == 0)
                return null;
            else
            {
                // The issue date, passed and difference quantities, exchange ID, market type,
                // error code, counterparty columns, transaction number and exchange description
                // are read through the Try variants of BLLConverter. The remaining columns use the
                // Get variants. The CLBLPOALIST caption rule matches FillReportPOANormalInstData.
                mSuccessResponseSC = mDataTable.Rows.Cast<DataRow>().Select
                                     (dr => new SuccessResponseSC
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
                                         NEXCHANGEID = BLLConverter.TryGetInt32(dr, "NEXCHANGEID"),
                                         CCMID = vWindowType == WindowType.POANORMALREPORT ? (BLLConverter.GetString(dr, "CCMID")) : FillCMID(vFileType, dr),
                                         CMARKETTYPE = BLLConverter.TryGetString(dr, "CMARKETTYPE"),
                                         CERRORCODE = BLLConverter.TryGetString(dr, "CERRORCODE"),
                                         CCOUNTERDPID = BLLConverter.TryGetString(dr, "CCOUNTERDPID"),
                                         CCOUNTERCDSLBOID = BLLConverter.TryGetString(dr, "CCOUNTERCDSLBOID"),
                                         NTRANSACTION = BLLConverter.TryGetInt32(dr, "NTRANSACTION"),
                                         CEXCHANGECODE = BLLConverter.TryGetString(dr, "CEXCTDESC"),
                                         CLBLPOALIST = vFileType == 3 || vFileType == 10 ? "CM ID" : vFileType == 4 ? "Count. Dp / Bo Id" : vFileType == 5 ? "Count. BO-ID" : ""

                                     }).ToList();
                return mSuccessResponseSC;
            }
        }


        #endregion
        #endregion
    }
}
