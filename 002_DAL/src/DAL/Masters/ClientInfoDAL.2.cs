/*
 * Reads a client's profile and related records from an Oracle database for display, one data set
 * or reader per call. GetClientInfo runs a packaged procedure that returns eleven cursors as named
 * tables, and can add a ledger balance table. GetClientInfoType picks one section, such as
 * holdings, transactions, fees, pledges or freezes, and gets its SQL in one of three ways: it
 * builds the text itself, borrows it from report DAL classes, or hands several SQL texts to a
 * shared procedure that returns them as cursors. GetAllClientDetails and GetClientCode stream
 * client lists into a caller's BorrowReader, and GetClientInfoDISZoom lists issued slip
 * instructions within a slip-number range. Each data method creates its own command, disposes it
 * in finally and passes exceptions to DALException.SendException. Client ids, login names and slip
 * numbers spliced into SQL here go through SqlText, which doubles single quotes.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using DAL.Reports;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Reports;
using TelraVio;

namespace DAL.Masters
{
    /// <summary>
    /// Data access for the client information screen, built on DALBase, whose currentDatabase (an
    /// Enterprise Library Database) and CurrUserObj the methods here use.
    /// </summary>
    public sealed class ClientInfoDAL : DALBase
    {
        /// <summary>
        /// Hands the current user to DALBase; later queries read the login name, branch-login flag
        /// and financial year back through CurrUserObj.
        /// </summary>
        public ClientInfoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        /// <summary>
        /// Loads the main client profile in one round trip: a packaged procedure fills eleven named
        /// tables, and when vShowLdLedgerBal is "Y" a second procedure adds TblLdLedgerBal to the
        /// same DataSet. vResult receives the procedure status text. On an exception the DataSet
        /// may be partly filled or empty; it is still returned after SendException unless that call
        /// throws.
        /// </summary>
        public DataSet GetClientInfo(int vFirmnumber, string vClientBoid ,string vFinancialyear,string vStartdate,string vEnddate , string vShowLdLedgerBal , string vGetfacevalue, string vcUserID, out string vResult)

        {
            
            string cHold = string.Empty;
            StringBuilder cAllTran1 = null;
            StringBuilder cAllTran2A = null;
            StringBuilder cAllTran2B = null;
            StringBuilder cAllTran3 = null;
            StringBuilder cAllTran4 = null;
            DataSet dTstResult = null;
            DbCommand cmd = null;
              
            // An out parameter must be assigned on every path, including the catch path, so it
            // starts empty here.
            vResult = string.Empty;
            string cLedger = string.Empty;
            StringBuilder cLedgerBalSQL = null;
            try
            {
                StringBuilder cString_NoHold = new StringBuilder();
                StringBuilder cString_Hold = new StringBuilder();
                cLedgerBalSQL = new StringBuilder();
                dTstResult = new DataSet();
                // Schema and package qualified procedure name; cmd is reassigned later, so the
                // finally block disposes whichever command is current at that point.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientinformationnew.sp_clientinformation");

                // SetResult is called on this command before the inputs are added, and GetResult
                // later reads the status back from the same command, so both calls must see the
                // same cmd object.
                DALDatabase.SetResult(currentDatabase, cmd);

                // vFirmnumber is an int but is sent as Int64, which widens it without loss.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBoid);
                currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vFinancialyear);
                currentDatabase.AddInParameter(cmd, "icStartdate", DbType.String, vStartdate);
                currentDatabase.AddInParameter(cmd, "icEnddate", DbType.String, vEnddate);
                currentDatabase.AddInParameter(cmd, "icstringhold", DbType.String, cString_Hold);
                currentDatabase.AddInParameter(cmd, "icstringNoHold", DbType.String, cString_NoHold);
                currentDatabase.AddInParameter(cmd, "icstringalltran1", DbType.String, cAllTran1);
                currentDatabase.AddInParameter(cmd, "icstringalltran2A", DbType.String, cAllTran2A);
                currentDatabase.AddInParameter(cmd, "icstringalltran2B", DbType.String, cAllTran2B);
                currentDatabase.AddInParameter(cmd, "icstringalltran3", DbType.String, cAllTran3);
                currentDatabase.AddInParameter(cmd, "icstringalltran4", DbType.String, cAllTran4);
                currentDatabase.AddInParameter(cmd, "icstringLedger", DbType.String, cLedgerBalSQL);
                currentDatabase.AddInParameter(cmd, "icUser", DbType.String, vcUserID);

                // Eleven output cursors. LoadDataSet names result sets by position, so this list
                // and sTableName must keep the same length and matching order: cur_out_22 becomes
                // TblClientFees and cur_out_23 becomes TblClosure.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_1_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_2_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_3_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_4_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_5_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_6_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_7_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_8_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_9_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_22_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_23_table");
                string[] sTableName = new string[] { "TblClientDetail", "TblDorment",
                    "TBLCDSLLEDGER","TblBillDate","TblTranDate",
                    "BoSignature","TblHoldingDate","TblClientHoldingBlank","TblTranStDate","TblClientFees","TblClosure"
                };
                // The named tables are added to dTstResult; the ledger call below loads into the
                // same DataSet instead of replacing it.
                currentDatabase.LoadDataSet(cmd, dTstResult, sTableName);

                // The status is read right after the first load, because the optional ledger call
                // below overwrites vResult.
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
                string vctstStatus = string.Empty;
                string vcBOType = string.Empty;
                string vcOccupationCode = string.Empty;


                // The status text is split on '|', and parts 1 to 3 go into vctstStatus, vcBOType
                // and vcOccupationCode; part 0 is not read. For "S|A|B|C" that gives A, B and C. A
                // status with fewer than four parts makes the indexing throw, which lands in the
                // catch below.
                string[] res = vResult.Split('|');
                if (res != null)
                {
                    vctstStatus = res[1];
                    vcBOType = res[2];
                    vcOccupationCode = res[3];
                }
                // The table array is reused for the ledger call, whose single cursor becomes
                // TblLdLedgerBal.
                sTableName = new string[] { "TblLdLedgerBal" };
                // Case-sensitive match: only "Y" triggers the ledger call; "y" or an empty value
                // skips it, and the DataSet keeps its eleven tables.
                if (vShowLdLedgerBal == "Y")
                {
                    // The first command is disposed before cmd is reassigned, since the finally
                    // block can only dispose the last one.
                    cmd.Dispose();
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");
                    DALDatabase.SetResult(currentDatabase, cmd);

                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBoid);
                    currentDatabase.AddInParameter(cmd, "icurrentyear", DbType.String, vFinancialyear);
                    currentDatabase.AddInParameter(cmd, "icShowBal", DbType.String, vShowLdLedgerBal);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_1_table");
                    currentDatabase.LoadDataSet(cmd, dTstResult, sTableName);
                    // vResult now holds the ledger procedure's status, replacing the first status,
                    // which was already parsed above.
                    vResult = DALDatabase.GetResult(currentDatabase, cmd);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to DALException.SendException; if it returns, the method returns
                // the DataSet as far as it was loaded, with vResult as last set.
                DALException.SendException(ex);
            }
            finally
            {
                // Runs on success and on failure, and disposes only the command cmd refers to
                // last.
                if (cmd != null) cmd.Dispose();
            }

            return dTstResult;

        }

        /// <summary>
        /// Fetches one section of client detail, chosen by vClientInfoType, as a DataSet. Sections
        /// use different inputs: holdings use the last holding and market dates, transactions the
        /// transaction date range, and the financial statement the finance date range; most others
        /// use only firm and client. A type with no case here returns the empty DataSet created at
        /// the start, and OffBuyerMaster can return null.
        /// </summary>
        public DataSet GetClientInfoType(ClientInfoType vClientInfoType, int vFirmnumber, string vClientBoid, string vFinancialyear, string vTranStDate, string vTranEnDate, string vFinanceStDate, string vFinanceEnDate, string vLastHoldDate, string vLastMarketDate)
        {
            DataSet dDataSet = null;
            DbCommand cmd = null;

            StringBuilder cReportStr1 = null;
            StringBuilder cReportStr2A = null;
            StringBuilder cReportStr2B = null;
            StringBuilder cReportStr3 = null;
            StringBuilder cReportStr4 = null;
            StringBuilder cReportStr = null;
            string locClause = string.Empty;
            string sTrNo = string.Empty;
            string sRange = string.Empty;
            // Created before the switch so the cases that call LoadDataSet have a DataSet to fill,
            // and so an unmatched type returns an empty DataSet rather than null.
            dDataSet = new DataSet();


            // Declared outside the switch; only the Transaction case assigns it.
            DAL.Reports.ReportTranStDAL ReportTranStDAL;

            try
            {
                // Cases follow three patterns. Some run a single SQL string with ExecuteDataSet,
                // whose tables get the adapter's default names Table, Table1 and so on. Some call
                // another DAL class. The rest feed three SQL strings to sp_getclientbillquery and
                // load its cursors into named tables.
                switch (vClientInfoType)
                {
                    case ClientInfoType.Holding:
                        DAL.Reports.ReportHoldingDAL ReportHoldingDAL = null;
                        StringBuilder ReportStr1 = new StringBuilder();
                        StringBuilder ReportStr2 = new StringBuilder();
                        string[] sTableName = null;

                        // The firm's parameter row supplies cgetlastclrate, cgetfacevalue and the
                        // pledgee-holding flag, which are passed to the holding query builder. If
                        // the firm has no row, Rows[0] throws and the outer catch handles it.
                        string strSqlquery = string.Format("select TBLCDSLPARAMETER.cgetlastclrate,cgetfacevalue,nvl(TBLCDSLPARAMETER.cshowpledgeeholding,'N') as cshowpledgeeholding from TBLCDSLPARAMETER where nfirmnumber= {0} ", vFirmnumber);
                        DataTable dTable = new DataTable();
                        cmd = currentDatabase.GetSqlStringCommand(strSqlquery.ToString());
                        dTable = currentDatabase.ExecuteDataSet(cmd).Tables[0];
                        // The parameter command is disposed here because cmd is reassigned below
                        // for the holding query.
                        cmd.Dispose();
                        string cGetLastClRate = dTable.Rows[0]["cgetlastclrate"].ToString();
                        string cGetFaceValue = dTable.Rows[0]["cgetfacevalue"].ToString();
                        // nvl in the query turns a missing flag into 'N', so only a stored 'Y'
                        // enables pledgee holdings.
                        bool isShowPledgeeHolding = (dTable.Rows[0]["cshowpledgeeholding"].ToString() == "Y") ? true : false;


                        // The filter limits the holding query to this client and drops the client
                        // if TBLCDSLCLMASTHide has a row for the same firm and client under the
                        // current login name.
                        locClause = string.Format(" and TBLCDSLCLMAST.cclientboid = '{0}'  ", SqlText(vClientBoid));
                        locClause += string.Format(" and not exists (select 'x' from TBLCDSLCLMASTHide where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLMASTHide.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLMASTHide.cclientboid and  TBLCDSLCLMASTHide.Cuser = '{0}' ) ", SqlText(base.CurrUserObj.LoginName));
                        ReportHoldingDAL = new DAL.Reports.ReportHoldingDAL(CurrUserObj);
                        // Clientholdingquery is given both builders, and the code after it reads
                        // them back as SQL text; the literal flags and blanks are positional
                        // settings of that method.
                        ReportHoldingDAL.Clientholdingquery(ReportStr2, ReportStr1, true, " ", vFirmnumber, vLastMarketDate, vLastHoldDate, "11", ReportOutputType.Screen.ToString(), isShowPledgeeHolding, false, false, locClause, " Order By cclientboid ", "HoldingNewCLINFO"
                        , vFinancialyear, vFinanceEnDate, false, " ", " ", false, 0, " ", " ", cGetFaceValue, cGetLastClRate);

                        cReportStr = new StringBuilder();
                        // The two parts are joined as ReportStr2 and then ReportStr1 to form one
                        // statement.
                        cReportStr.AppendFormat(ReportStr2.ToString() + ReportStr1.ToString());

                        cmd = currentDatabase.GetSqlStringCommand(cReportStr.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);

                        break;
                    case ClientInfoType.Transaction:

                        cReportStr1 = new StringBuilder();
                        cReportStr2A = new StringBuilder();
                        cReportStr2B = new StringBuilder();
                        cReportStr3 = new StringBuilder();
                        cReportStr4 = new StringBuilder();

                        cReportStr = new StringBuilder();
                        // The transaction filter limits only by client id; unlike the holding
                        // filter, it has no hide-table check.
                        locClause = string.Format(" and TBLCDSLCLMAST.cclientboid = '{0}' ", SqlText(vClientBoid));
                        ReportTranStDAL = new ReportTranStDAL(CurrUserObj);

                        // ClientTranstquery fills five builders, which are joined below in the
                        // order 2A, 2B, 3, 4, 1; sTrNo and sRange pass empty strings.
                        ReportTranStDAL.ClientTranstquery(cReportStr2A, cReportStr2B, cReportStr3, cReportStr4, cReportStr1, locClause, "", " ", vFirmnumber, vTranEnDate, vTranStDate, false, sTrNo, sRange, false, vFinancialyear, false, 0, " ", " ", "Screen", "TranNew", CurrUserObj.LoginName);

                        cReportStr.AppendFormat(cReportStr2A.ToString() + cReportStr2B.ToString() + cReportStr3.ToString() + cReportStr4.ToString() + cReportStr1.ToString());
                        cmd = currentDatabase.GetSqlStringCommand(cReportStr.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);

                        break;



                    case ClientInfoType.FinancialSt:

                        ReportFinancialStDAL ReportFinancialDAL = null;
                        string criteria = string.Empty;
                        StringBuilder ReportString = null;
                        ReportString = new StringBuilder();
                        ReportFinancialDAL = new ReportFinancialStDAL(CurrUserObj);
                        // Financial statement rows are filtered by an account code equal to the
                        // client id, and criteria stays empty.
                        ReportFinancialDAL.ClientFinancialStquery(ReportString, criteria, string.Format(" and TBLCDSLGENERALACCT.caccountcode = '{0}' ", SqlText(vClientBoid)),
                              vFinanceStDate, vFinanceEnDate, vFinancialyear, vFirmnumber, 1,
                              true, 0, "FinancialSTNew");

                        cmd = currentDatabase.GetSqlStringCommand(ReportString.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);

                        break;



                    // Fee lines of the client's current fee plan. The innermost subquery finds the
                    // latest TBLCDSLCUSTFEE start date on or before today, the middle one returns
                    // that row's cfeesmaincode, and the outer query lists the vwcldpfees rows for
                    // that code, ordered by fee code and start date.
                    case ClientInfoType.FeesDet:
                        StringBuilder cOtherFees = new StringBuilder();

                        cOtherFees.AppendFormat(@" select nfeescode, dpfees, nfixedamount, nminimum, nmaximum, npercentage, npercertificate, dfromdate, dtodate, ");
                        cOtherFees.AppendFormat(@" csetasdefault, dlastmodifieddate, nfreeinstructions, cincludecdslchgsinrate ");
                        cOtherFees.AppendFormat(@" from vwcldpfees where nfirmnumber = '" + vFirmnumber + "'  and cfeesmaincode = ");
                        cOtherFees.AppendFormat(@" (select TBLCDSLCUSTFEE.cfeesmaincode  from TBLCDSLCUSTFEE  where TBLCDSLCUSTFEE.nfirmnumber = '" + vFirmnumber + "' ");
                        cOtherFees.AppendFormat(@" and cclientboid = '" + SqlText(vClientBoid) + "' and TBLCDSLCUSTFEE.dfromdate = (select max(TBLCDSLCUSTFEE.dfromdate) ");
                        cOtherFees.AppendFormat(@" from TBLCDSLCUSTFEE  where TBLCDSLCUSTFEE.nfirmnumber = '" + vFirmnumber + "'   and TBLCDSLCUSTFEE.cclientboid = '" + SqlText(vClientBoid) + "' ");
                        // to_char followed by to_date drops the time part of sysdate. Example: at
                        // 15:30 on some day the bound becomes 00:00 of that day, so a plan whose
                        // dfromdate is stored at midnight of that day still passes the <= test.
                        cOtherFees.AppendFormat(@" and TBLCDSLCUSTFEE.dfromdate <= to_date(to_char(sysdate, 'dd/mm/yyyy'), 'dd/mm/yyyy'))) ");
                        cOtherFees.AppendFormat(@" order by cfeesmaincode, nfeescode, dfromdate ");

                        cmd = currentDatabase.GetSqlStringCommand(cOtherFees.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);

                        break;

                    // POA holders of the client, joined to their assignment on firm and master POA
                    // id. This is an inner join, so a holder without a matching
                    // TBLCDSLPOAASSIGNMENT row is not returned.
                    case ClientInfoType.POAHOLDER:
                        StringBuilder cPOADetails = new StringBuilder();

                        // dsetupdate is selected twice, once aliased dpoasetupdate, so the result
                        // carries both column names.
                        cPOADetails.AppendFormat(@" select TBLCDSLBOPOAHOLDER.cholder, TBLCDSLBOPOAHOLDER.cmasterpoaid, TBLCDSLBOPOAHOLDER.cpoaid, TBLCDSLBOPOAHOLDER.dsetupdate as dpoasetupdate,  ");
                        cPOADetails.AppendFormat(@" TBLCDSLBOPOAHOLDER.deffectivefromdate, TBLCDSLBOPOAHOLDER.deffectiveenddate, TBLCDSLBOPOAHOLDER.cpoatooperateaccount,  ");
                        cPOADetails.AppendFormat(@" TBLCDSLBOPOAHOLDER.cgpabpaflag, TBLCDSLBOPOAHOLDER.cpoastatus, TBLCDSLPOAASSIGNMENT.caccountname,  ");
                        cPOADetails.AppendFormat(@" TBLCDSLBOPOAHOLDER.cremarks,  ");
                        cPOADetails.AppendFormat(@" TBLCDSLBOPOAHOLDER.dsetupdate  ");
                        cPOADetails.AppendFormat(@" from TBLCDSLBOPOAHOLDER, TBLCDSLPOAASSIGNMENT   ");
                        cPOADetails.AppendFormat(@" where TBLCDSLBOPOAHOLDER.nfirmnumber = " + vFirmnumber + "  ");
                        cPOADetails.AppendFormat(@" and TBLCDSLBOPOAHOLDER.cclientboid = '" + SqlText(vClientBoid) + "' ");
                        cPOADetails.AppendFormat(@" and TBLCDSLBOPOAHOLDER.nfirmnumber = TBLCDSLPOAASSIGNMENT.nfirmnumber  ");
                        cPOADetails.AppendFormat(@" and TBLCDSLBOPOAHOLDER.cmasterpoaid = TBLCDSLPOAASSIGNMENT.cmasterpoaid  ");
                        cPOADetails.AppendFormat(@" order by TBLCDSLBOPOAHOLDER.cclientboid,TBLCDSLBOPOAHOLDER.cholder,TBLCDSLBOPOAHOLDER.deffectivefromdate,TBLCDSLPOAASSIGNMENT.cmasterpoaid  ");


                        cmd = currentDatabase.GetSqlStringCommand(cPOADetails.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);

                        break;


                    // Slip information comes entirely from
                    // ReportOtherDAL.GetClientSlipInformation.
                    case ClientInfoType.DISInfo:
                        ReportOtherDAL vReportOtherDAL1 = null;
                        vReportOtherDAL1 = new ReportOtherDAL(CurrUserObj);
                        dDataSet = vReportOtherDAL1.GetClientSlipInformation(vFirmnumber, vClientBoid);

                        break;

                    // Three result tables for physical-to-demat records, passed through
                    // sp_getclientbillquery: DematSetup from cClientAddress, DematSetupDet from
                    // cholding1 and DematRejectDet from cholding2.
                    case ClientInfoType.DematDet:
                        StringBuilder cClientAddress = new StringBuilder();
                        // The command is created before the SQL text is built, but parameters are
                        // added only after all three strings are complete.
                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                        // First branch: TBLCDSLPHYSHARE rows that have no TBLCDSLPHYSICALTODEMAT
                        // row for the same firm, client and cdrfnumber, with quantities summed per
                        // group and tagged 'BackOff'.
                        cClientAddress.AppendFormat(@" select distinct TBLCDSLPHYSHARE.dentrydate, TBLCDSLPHYSHARE.cdrfnumber, TBLCDSLPHYSHARE.ndrnnumber, TBLCDSLPHYSHARE.cisincode, ");
                        cClientAddress.AppendFormat(@" TBLCDSLISIN.cisinshortname, sum(nquantity) as nquantity, TBLCDSLISIN.nisinpaidupval, ");
                        cClientAddress.AppendFormat(@" tblcdslisinsectype.csecuritytypedescription, ");
                        cClientAddress.AppendFormat(@" to_char(TBLCDSLPHYSHARE.ddispatchdate, 'dd/mm/yyyy') as ddispatchdate, 'BackOff' as csource ");
                        cClientAddress.AppendFormat(@" from TBLCDSLPHYSHARE, TBLCDSLISIN,tblcdslisinsectype ");
                        cClientAddress.AppendFormat(@" where nfirmnumber = " + vFirmnumber + "  and cclientboid = '" + SqlText(vClientBoid) + "'  ");
                        // (+) is Oracle's outer-join marker on the optional side, so an ISIN with
                        // no security type row still appears, with a null description.
                        cClientAddress.AppendFormat(@" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSHARE.cisincode = TBLCDSLISIN.cisincode ");
                        // This not exists makes the two union all branches disjoint by cdrfnumber,
                        // so no record is counted in both.
                        cClientAddress.AppendFormat(@" and not exists (select 'X' ");
                        cClientAddress.AppendFormat(@" from TBLCDSLPHYSICALTODEMAT   where TBLCDSLPHYSICALTODEMAT.nfirmnumber = " + vFirmnumber + " ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber ");
                        cClientAddress.AppendFormat(@"      and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid ");
                        cClientAddress.AppendFormat(@"      and TBLCDSLPHYSICALTODEMAT.cdrfnumber=TBLCDSLPHYSHARE.cdrfnumber) ");
                        cClientAddress.AppendFormat(@" group by TBLCDSLPHYSHARE.dentrydate, TBLCDSLPHYSHARE.cdrfnumber, TBLCDSLPHYSHARE.ndrnnumber, TBLCDSLPHYSHARE.cisincode, ");
                        cClientAddress.AppendFormat(@" TBLCDSLISIN.cisinshortname, tblcdslisinsectype.csecuritytypedescription, TBLCDSLISIN.nisinpaidupval, ");
                        cClientAddress.AppendFormat(@" TBLCDSLPHYSHARE.ddispatchdate ");
                        // Union all keeps every row. Both branches list the same ten columns in
                        // the same order, which the union requires.
                        cClientAddress.AppendFormat(@" union all ");
                        // Second branch: every TBLCDSLPHYSICALTODEMAT row of the client,
                        // outer-joined to TBLCDSLPHYSHARE so that it appears even with no physical
                        // share row (the dispatch date is then null). The accepted quantity is
                        // reported as nquantity, and the row is tagged 'ALL'.
                        cClientAddress.AppendFormat(@" select distinct TBLCDSLPHYSICALTODEMAT.ddrnsetupdate as dentrydate, TBLCDSLPHYSICALTODEMAT.cdrfnumber, ");
                        cClientAddress.AppendFormat(@"   TBLCDSLPHYSICALTODEMAT.ndematrequestnumber as ndrnnumber, TBLCDSLPHYSICALTODEMAT.cisincode, ");
                        cClientAddress.AppendFormat(@"  TBLCDSLISIN.cisinshortname, TBLCDSLPHYSICALTODEMAT.ndematacceptedqty as nquantity, TBLCDSLISIN.nisinpaidupval, ");
                        cClientAddress.AppendFormat(@"       tblcdslisinsectype.csecuritytypedescription, ");
                        cClientAddress.AppendFormat(@"       to_char(TBLCDSLPHYSHARE.ddispatchdate, 'dd/mm/yyyy') as ddispatchdate, 'ALL' as csource ");
                        cClientAddress.AppendFormat(@" from TBLCDSLPHYSICALTODEMAT, TBLCDSLISIN, TBLCDSLPHYSHARE, tblcdslisinsectype ");
                        cClientAddress.AppendFormat(@" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = " + vFirmnumber + " ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cclientboid = '" + SqlText(vClientBoid) + "'  ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cisincode = TBLCDSLISIN.cisincode ");
                        cClientAddress.AppendFormat(@" and TBLCDSLISIN.csecuritytype = tblcdslisinsectype.csecuritytype(+)  ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+)  ");
                        cClientAddress.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cdrfnumber=TBLCDSLPHYSHARE.cdrfnumber(+) ");
                        // Certificate-level detail, built the same two ways: share rows without a
                        // demat row, then demat rows with their share rows if any.
                        StringBuilder cholding1 = new StringBuilder();
                        // The constant 0 as ndematacceptedqty gives the first branch the same
                        // seven columns as the second.
                        cholding1.AppendFormat(@" select distinct TBLCDSLPHYSHARE.cdrfnumber, TBLCDSLPHYSHARE.nquantity, 0 as ndematacceptedqty, ");
                        cholding1.AppendFormat(@" TBLCDSLPHYSHARE.cfolionumber, TBLCDSLPHYSHARE.ccertificatenumber, TBLCDSLPHYSHARE.cstartdistinctiveno, ");
                        cholding1.AppendFormat(@" TBLCDSLPHYSHARE.cenddistinctiveno ");
                        cholding1.AppendFormat(@" from TBLCDSLPHYSHARE  ");
                        cholding1.AppendFormat(@" where TBLCDSLPHYSHARE.nfirmnumber = " + vFirmnumber + " ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSHARE.cclientboid = '" + SqlText(vClientBoid) + "'  ");
                        cholding1.AppendFormat(@" and not exists ");
                        cholding1.AppendFormat(@" (select 'X' from TBLCDSLPHYSICALTODEMAT where TBLCDSLPHYSICALTODEMAT.nfirmnumber =" + vFirmnumber + " ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber  and TBLCDSLPHYSHARE.cclientboid = '" + SqlText(vClientBoid) + "' ) ");
                        cholding1.AppendFormat(@" union all select distinct TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSHARE.nquantity, TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, ");
                        cholding1.AppendFormat(@" TBLCDSLPHYSHARE.cfolionumber, TBLCDSLPHYSHARE.ccertificatenumber, TBLCDSLPHYSHARE.cstartdistinctiveno, ");
                        cholding1.AppendFormat(@" TBLCDSLPHYSHARE.cenddistinctiveno ");
                        cholding1.AppendFormat(@" from TBLCDSLPHYSICALTODEMAT,TBLCDSLPHYSHARE  ");
                        cholding1.AppendFormat(@" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = " + vFirmnumber + " ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cclientboid = '" + SqlText(vClientBoid) + "'  ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.nfirmnumber = TBLCDSLPHYSHARE.nfirmnumber(+) ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cclientboid = TBLCDSLPHYSHARE.cclientboid(+) ");
                        cholding1.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cdrfnumber = TBLCDSLPHYSHARE.cdrfnumber(+)  ");
                        // Request status and rejection detail. The outer join on crejectioncode
                        // keeps requests that have no rejection, with a null crejectionreason.
                        StringBuilder cholding2 = new StringBuilder();
                        cholding2.AppendFormat(@" select TBLCDSLPHYSICALTODEMAT.cdrfnumber, TBLCDSLPHYSICALTODEMAT.nrtaid, TBLCDSLPHYSICALTODEMAT.ndematreqqty, ");
                        cholding2.AppendFormat(@" TBLCDSLPHYSICALTODEMAT.ndematacceptedqty, TBLCDSLPHYSICALTODEMAT.ndematrejectedqty, ");
                        cholding2.AppendFormat(@" TBLCDSLPHYSICALTODEMAT.cdematpendingstatus, TBLCDSLPHYSICALTODEMAT.dclosedate, ");
                        cholding2.AppendFormat(@" TBLCDSLPHYTODEMATREJCODE.crejectionreason, TBLCDSLPHYSICALTODEMAT.cclientboid, ");
                        cholding2.AppendFormat(@" TBLCDSLPHYSICALTODEMAT.crejectioncode ");
                        cholding2.AppendFormat(@" from TBLCDSLPHYSICALTODEMAT, TBLCDSLPHYTODEMATREJCODE ");
                        cholding2.AppendFormat(@" where TBLCDSLPHYSICALTODEMAT.nfirmnumber = " + vFirmnumber + " ");
                        cholding2.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.cclientboid = '" + SqlText(vClientBoid) + "'  ");
                        cholding2.AppendFormat(@" and TBLCDSLPHYSICALTODEMAT.crejectioncode = TBLCDSLPHYTODEMATREJCODE.crejectioncode(+)  ");
                        // The three strings fill the procedure's icclientaddr, icholdingsql1 and
                        // icholdingsql2 slots, whatever the slot names say, and the three cursors
                        // are loaded in that order.
                        currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, cClientAddress);
                        currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, cholding1);
                        currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, cholding2);
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                        // Three names for three cursors, by position. sTableName was declared in
                        // the Holding case; a switch block shares one scope, so later cases can
                        // assign it.
                        sTableName = new string[] { "DematSetup", "DematSetupDet", "DematRejectDet" };
                        currentDatabase.LoadDataSet(cmd, dDataSet, sTableName);
                        break;
                    // Pledges where the client is the pledgor: header rows, ISIN lines per serial
                    // number and unpledge lines, loaded as TblPledgeMain, TblPledgeDet and
                    // TblUnPledgeDet.
                    case ClientInfoType.PledgeDet:

                        StringBuilder vCommandStr = new StringBuilder();

                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                        vCommandStr = new StringBuilder();
                        // Header rows are ordered by pledge date, then serial number; nserialno
                        // links them to the detail lines.
                        vCommandStr.AppendFormat(" select distinct TBLCDSLPLEDGEDTL.dtransactiondate, TBLCDSLPLEDGEDTL.ddateofpledge, TBLCDSLPLEDGEDTL.nserialno,  ");
                        vCommandStr.AppendFormat(" TBLCDSLPLEDGEDTL.cpledgeeboid, TBLCDSLPLEDGEDTL.cagreementno, TBLCDSLPLEDGEDTL.dpledgeexpdate   ");
                        vCommandStr.AppendFormat(" from TBLCDSLPLEDGEDTL  ");
                        vCommandStr.AppendFormat(" where TBLCDSLPLEDGEDTL.nfirmnumber = " + vFirmnumber + " ");
                        vCommandStr.AppendFormat(" and TBLCDSLPLEDGEDTL.cpledgorboid = '" + SqlText(vClientBoid) + "'   ");
                        vCommandStr.AppendFormat(" order by TBLCDSLPLEDGEDTL.ddateofpledge, TBLCDSLPLEDGEDTL.nserialno   ");
                        // ISIN lines are joined to TBLCDSLISIN for the short name, so a line whose
                        // ISIN has no master row is not returned.
                        StringBuilder vHoldingSQL1 = new StringBuilder();
                        vHoldingSQL1.AppendFormat(" select distinct  TBLCDSLPLEDGEDTL.nserialno,  ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLPLEDGEDTL.npledgesequenceno, TBLCDSLPLEDGEDTL.cisincode,TBLCDSLPLEDGEDTL.nquantity,  ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLPLEDGEDTL.npledgevalue,TBLCDSLISIN.cisinshortname    ");
                        vHoldingSQL1.AppendFormat(" from TBLCDSLPLEDGEDTL, TBLCDSLISIN  ");
                        vHoldingSQL1.AppendFormat(" where TBLCDSLPLEDGEDTL.nfirmnumber = " + vFirmnumber + " ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLPLEDGEDTL.cpledgorboid = '" + SqlText(vClientBoid) + "'   ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode  ");
                        vHoldingSQL1.AppendFormat(" order by  TBLCDSLPLEDGEDTL.nserialno   ");
                        // Unpledge lines, also filtered by the client as pledgor and ordered by
                        // transaction date.
                        StringBuilder vHoldingSQL2 = new StringBuilder();
                        vHoldingSQL2.AppendFormat(" select TBLCDSLUNPLEDGEDTL.nserialno, TBLCDSLUNPLEDGEDTL.npledgesequenceno, TBLCDSLUNPLEDGEDTL.dtransactiondate,  ");
                        vHoldingSQL2.AppendFormat(" TBLCDSLUNPLEDGEDTL.cisincode, TBLCDSLUNPLEDGEDTL.nquantity, TBLCDSLUNPLEDGEDTL.npledgevalue, TBLCDSLISIN.cisinshortname  ");
                        vHoldingSQL2.AppendFormat(" from TBLCDSLUNPLEDGEDTL, TBLCDSLISIN  ");
                        vHoldingSQL2.AppendFormat(" where TBLCDSLUNPLEDGEDTL.nfirmnumber = " + vFirmnumber + " ");
                        vHoldingSQL2.AppendFormat(" and TBLCDSLUNPLEDGEDTL.cpledgorboid = '" + SqlText(vClientBoid) + "'   ");
                        vHoldingSQL2.AppendFormat(" and TBLCDSLUNPLEDGEDTL.cisincode = TBLCDSLISIN.cisincode  ");
                        vHoldingSQL2.AppendFormat(" order by TBLCDSLUNPLEDGEDTL.dtransactiondate   ");

                        currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vCommandStr);
                        currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, vHoldingSQL1);
                        currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, vHoldingSQL2);
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                        sTableName = new string[] { "TblPledgeMain", "TblPledgeDet", "TblUnPledgeDet" };
                        currentDatabase.LoadDataSet(cmd, dDataSet, sTableName);

                        break;
                    // Same three-table layout as PledgeDet, but read from the external pledge
                    // tables, and the client is matched as pledgee (cpledgeeboid) instead of
                    // pledgor.
                    case ClientInfoType.ExtPledgeDet:
                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                        // vCommandStr, vHoldingSQL1 and vHoldingSQL2 were declared in the
                        // PledgeDet case. The shared switch scope lets this case reassign them,
                        // and each gets a new builder before use, so no text carries over.
                        vCommandStr = new StringBuilder();
                        vCommandStr.AppendFormat(" select distinct TBLCDSLEXTERNALPLEDGOR.dtransactiondate, TBLCDSLEXTERNALPLEDGOR.ddateofpledge,  ");
                        // The pledgor master is outer-joined, so a pledgor without a name row
                        // still appears, with a null cpledgorname.
                        vCommandStr.AppendFormat(" TBLCDSLEXTERNALPLEDGOR.ntransaction, TBLCDSLEXTERNALPLEDGOR.cpledgeeboid,tblcdslexternalpledgor.cpledgorboid,tblcdslpledgormast.cpledgorname, TBLCDSLEXTERNALPLEDGOR.cagreementno, ");
                        vCommandStr.AppendFormat(" TBLCDSLEXTERNALPLEDGOR.dpledgeexpdate  ");
                        vCommandStr.AppendFormat(" from TBLCDSLEXTERNALPLEDGOR,tblcdslpledgormast ");
                        vCommandStr.AppendFormat(" where TBLCDSLEXTERNALPLEDGOR.nfirmnumber = " + vFirmnumber + " ");
                        vCommandStr.AppendFormat(" and TBLCDSLEXTERNALPLEDGOR.cpledgeeboid = '" + SqlText(vClientBoid) + "' ");
                        vCommandStr.AppendFormat(" and tblcdslexternalpledgor.cpledgorboid = tblcdslpledgormast.cpledgorboid(+) ");
                        vCommandStr.AppendFormat(" order by TBLCDSLEXTERNALPLEDGOR.ddateofpledge, TBLCDSLEXTERNALPLEDGOR.ntransaction  ");
                        vHoldingSQL1 = new StringBuilder();
                        vHoldingSQL1.AppendFormat(" select  ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLEXTERNALPLEDGOR.ntransaction,   ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLEXTERNALPLEDGOR.npledgesequenceno, ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLEXTERNALPLEDGOR.cisincode, TBLCDSLEXTERNALPLEDGOR.nquantity, TBLCDSLEXTERNALPLEDGOR.npledgevalue, ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLISIN.cisinshortname ");
                        vHoldingSQL1.AppendFormat(" from TBLCDSLEXTERNALPLEDGOR, TBLCDSLISIN ");
                        vHoldingSQL1.AppendFormat(" where TBLCDSLEXTERNALPLEDGOR.nfirmnumber = " + vFirmnumber + " ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLEXTERNALPLEDGOR.cisincode = TBLCDSLISIN.cisincode ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLEXTERNALPLEDGOR.cpledgeeboid = '" + SqlText(vClientBoid) + "' ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLEXTERNALPLEDGOR.cisincode = TBLCDSLISIN.cisincode ");
                        vHoldingSQL1.AppendFormat(" order by TBLCDSLEXTERNALPLEDGOR.ddateofpledge, TBLCDSLEXTERNALPLEDGOR.ntransaction  ");
                        vHoldingSQL2 = new StringBuilder();
                        // Unpledge lines of the external pledges, ordered by unpledge date.
                        vHoldingSQL2.AppendFormat(" select TBLCDSLEXTERNALUNPLEDGOR.ntransaction, TBLCDSLEXTERNALUNPLEDGOR.ddateofunpledge, ");
                        vHoldingSQL2.AppendFormat(" TBLCDSLEXTERNALUNPLEDGOR.npledgesequenceno, TBLCDSLEXTERNALUNPLEDGOR.cisincode, TBLCDSLEXTERNALUNPLEDGOR.nquantity, ");
                        vHoldingSQL2.AppendFormat(" TBLCDSLEXTERNALUNPLEDGOR.nunpledgevalue, TBLCDSLISIN.cisinshortname ");
                        vHoldingSQL2.AppendFormat(" from TBLCDSLEXTERNALUNPLEDGOR, TBLCDSLISIN ");
                        vHoldingSQL2.AppendFormat(" where TBLCDSLEXTERNALUNPLEDGOR.nfirmnumber = " + vFirmnumber + " ");
                        vHoldingSQL2.AppendFormat(" and TBLCDSLEXTERNALUNPLEDGOR.cpledgeeboid ='" + SqlText(vClientBoid) + "'  ");
                        vHoldingSQL2.AppendFormat(" and TBLCDSLEXTERNALUNPLEDGOR.cisincode = TBLCDSLISIN.cisincode ");
                        vHoldingSQL2.AppendFormat(" order by TBLCDSLEXTERNALUNPLEDGOR.ddateofunpledge  ");

                        currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vCommandStr);
                        currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, vHoldingSQL1);
                        currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, vHoldingSQL2);
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                        sTableName = new string[] { "TblExtPledgeMain", "TblExtPledgeDet", "TblExtUnPledgeDet" };
                        currentDatabase.LoadDataSet(cmd, dDataSet, sTableName);

                        break;
                    // Freeze history: freeze records with readable labels, then each freeze with
                    // its unfreeze date if it has one.
                    case ClientInfoType.ClientFreezeUnFreeze:

                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                        vCommandStr = new StringBuilder();
                        // cfreezereasoncode is selected twice, so the first copy is aliased
                        // cfreezereasoncode1 to keep the column names distinct.
                        vCommandStr.AppendFormat(" select TBLCDSLCLFREEZE.cfreezeintrefno, TBLCDSLCLFREEZE.nfreezeid,TBLCDSLCLFREEZE.dfreezeinitdate  as dfreezeinitdate,TBLCDSLCLFREEZE.dfreezeactdate as dfreezeactdate, TBLCDSLCLFREEZE.cfreezereasoncode as cfreezereasoncode1,  ");
                        // Initiator codes '1', '2' and '3' (after trim) become the labels written
                        // here; the else returns any other value unchanged.
                        vCommandStr.AppendFormat("     case when trim(TBLCDSLCLFREEZE.cfreezeinitiatedby) = '1' then 'Bo' ");
                        vCommandStr.AppendFormat("  when trim(TBLCDSLCLFREEZE.cfreezeinitiatedby) = '2' then  'CDs' ");
                        vCommandStr.AppendFormat(" when trim(TBLCDSLCLFREEZE.cfreezeinitiatedby) = '3' then 'DP' ");
                        vCommandStr.AppendFormat("  else  TBLCDSLCLFREEZE.Cfreezeinitiatedby end as Cfreezeinitiatedby, ");
                        vCommandStr.AppendFormat("  TBLCDSLCLFREEZE.dexpirydate  as dexpirydate, ");
                        vCommandStr.AppendFormat("TBLCDSLCLFREEZE.cfreezestatus, ");
                        // Numeric and four-letter codes map to the same labels, so '1' and 'CRNT'
                        // both show as Current. The four-letter codes are compared without trim.
                        // With no else, an unmatched value yields null.
                        vCommandStr.AppendFormat(" case ");
                        vCommandStr.AppendFormat(" when trim(TBLCDSLCLFREEZE.cfreezeacttype) = '1' then 'Current' ");
                        vCommandStr.AppendFormat(" when trim(TBLCDSLCLFREEZE.cfreezeacttype) = '2' then 'Future' ");
                        vCommandStr.AppendFormat("    when TBLCDSLCLFREEZE.cfreezeacttype = 'CRNT' then ");
                        vCommandStr.AppendFormat("     'Current' ");
                        vCommandStr.AppendFormat("    when TBLCDSLCLFREEZE.cfreezeacttype = 'FUTR' then ");
                        vCommandStr.AppendFormat("     'Future' ");
                        vCommandStr.AppendFormat(" end as cfreezeacttype, ");
                        // Same scheme for the sub-option: '1' or 'LIEN' gives Lien, '2' or 'STAT'
                        // gives Statutory, and anything else gives null.
                        vCommandStr.AppendFormat(" case ");
                        vCommandStr.AppendFormat(" when trim(TBLCDSLCLFREEZE.cfreezesuboption) = '1' then 'Lien' ");
                        vCommandStr.AppendFormat("  when trim(TBLCDSLCLFREEZE.cfreezesuboption) = '2' then 'Statutory' ");
                        vCommandStr.AppendFormat("    when TBLCDSLCLFREEZE.cfreezesuboption = 'LIEN' then ");
                        vCommandStr.AppendFormat("      'Lien' ");
                        vCommandStr.AppendFormat("     when TBLCDSLCLFREEZE.cfreezesuboption = 'STAT' then ");
                        vCommandStr.AppendFormat("     'Statutory' ");
                        // The reason description comes from tblcdslfreezereason through an outer
                        // join, so an unknown reason code leaves CFREEZEREASONDESC null.
                        vCommandStr.AppendFormat(" end as cfreezesuboption,TBLCDSLCLFREEZE.cfreezereasoncode,tblcdslfreezereason.cfreezereason as CFREEZEREASONDESC, TBLCDSLCLFREEZE.coperator ");
                        vCommandStr.AppendFormat(" from TBLCDSLCLFREEZE,tblcdslfreezereason ");
                        vCommandStr.AppendFormat(" where TBLCDSLCLFREEZE.nfirmnumber =  " + vFirmnumber + " ");
                        vCommandStr.AppendFormat(" and TBLCDSLCLFREEZE.cfreezereasoncode=tblcdslfreezereason.cfreezereasoncode(+) ");
                        vCommandStr.AppendFormat(" and TBLCDSLCLFREEZE.cclientboid = '" + SqlText(vClientBoid) + "' ");
                        vCommandStr.AppendFormat(" order by TBLCDSLCLFREEZE.dfreezeinitdate ");
                        // Each freeze row is outer-joined to TBLCDSLCLUNFREEZE on firm, client,
                        // reference number and freeze id; a freeze with no unfreeze row has a null
                        // dunfreezedate.
                        vHoldingSQL1 = new StringBuilder();
                        vHoldingSQL1.AppendFormat(" select  ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLCLFREEZE.cfreezeintrefno, TBLCDSLCLFREEZE.nfreezeid,  ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLCLFREEZE.dfreezeinitdate as dfreezeinitdate, ");
                        vHoldingSQL1.AppendFormat(" TBLCDSLCLUNFREEZE.dunfreezedate as dunfreezedate, TBLCDSLCLFREEZE.coperator ");
                        vHoldingSQL1.AppendFormat("  from TBLCDSLCLFREEZE, TBLCDSLCLUNFREEZE ");
                        vHoldingSQL1.AppendFormat(" where TBLCDSLCLFREEZE.nfirmnumber =  " + vFirmnumber + " ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLCLFREEZE.cclientboid = '" + SqlText(vClientBoid) + "' ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLCLFREEZE.cclientboid = TBLCDSLCLUNFREEZE.cclientboid(+) ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLCLFREEZE.nfirmnumber = TBLCDSLCLUNFREEZE.nfirmnumber(+) ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLCLFREEZE.cfreezeintrefno = TBLCDSLCLUNFREEZE.cfreezeintrefno(+) ");
                        vHoldingSQL1.AppendFormat(" and TBLCDSLCLFREEZE.Nfreezeid=TBLCDSLCLUNFREEZE.Nfreezeid(+) order by TBLCDSLCLFREEZE.dfreezeinitdate ");
                        vHoldingSQL2 = new StringBuilder();
                        // The procedure still takes a third SQL string, so the one-row query
                        // 'select 1 from dual' fills that slot.
                        vHoldingSQL2.AppendFormat(" select 1 from dual  ");
                        currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, vCommandStr);
                        currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, vHoldingSQL1);
                        currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, vHoldingSQL2);
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                        // Two names for three cursors: the first two cursors become the freeze
                        // tables, and the third is not named here.
                        sTableName = new string[] { "TBLCDSLCLFREEZESC", "TBLCDSLCLUNFREEZESC" };
                        currentDatabase.LoadDataSet(cmd, dDataSet, sTableName);

                        break;

                    // Off-market buyer data comes from MainReport, which is given this same
                    // database object. This case has its own catch, so its failures do not reach
                    // the outer catch, and the method goes on to return dDataSet.
                    case ClientInfoType.OffBuyerMaster:
                        try
                        {
                            // cErrmsg is passed by ref and holds the status text after the call.
                            string cErrmsg = "";
                            MainReport vMainReport = new MainReport();
                            vMainReport.OraConnection = currentDatabase;
                            dDataSet = vMainReport.OffmktBuyersData(vFirmnumber, vClientBoid, CurrUserObj.IsBranchLogin, CurrUserObj.CFINANCIALYEAR,
                            CurrUserObj.LoginName, ref cErrmsg, true);
                            // A status that does not begin with "OK" after trimming returns null
                            // to the caller. Example: " OK done" trims to "OK done" and passes,
                            // while "ERR" returns null. A message shorter than two characters
                            // makes Substring throw, and the inner catch receives it.
                            if (cErrmsg.Trim().Substring(0, 2) != "OK")
                            {
                                return null;
                            }
                        }
                        catch (Exception ex)
                        {
                            DALException.SendException(ex);
                        }


                        break;
                    // UCC links of the client, ordered by the same five key columns that are
                    // selected first.
                    case ClientInfoType.UCC:
                        StringBuilder cUCCLink = new StringBuilder();

                        cUCCLink.AppendFormat(@" select CUCC,CEXCHANGEID,CSEGMENTCODE,CCMID,CTMID,NCONSENTFLAG,CLINKSTATUS from tblcdslclucc ");
                        cUCCLink.AppendFormat(@" where tblcdslclucc.nfirmnumber = " + vFirmnumber + "  ");
                        cUCCLink.AppendFormat(@" and tblcdslclucc.cclientboid = '" + SqlText(vClientBoid) + "' ");
                        cUCCLink.AppendFormat(@" order by CUCC,CEXCHANGEID,CSEGMENTCODE,CCMID,CTMID   ");

                        cmd = currentDatabase.GetSqlStringCommand(cUCCLink.ToString());
                        dDataSet = currentDatabase.ExecuteDataSet(cmd);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures from every case except OffBuyerMaster land here; the method then
                // returns dDataSet as last assigned.
                DALException.SendException(ex);
            }
            finally
            {
                // Disposes only the last command cmd pointed to; the Holding case disposes its
                // first command itself.
                if (cmd != null) cmd.Dispose();
            }
            return dDataSet;

        }



        /// <summary>
        /// Streams the client list of one firm, or of all firms when vFirmnumber is 0 or less, into
        /// the caller's BorrowReader. Branch logins see only clients whose firm and branch pair
        /// appears in an inline view of the branches allowed for that login. Nothing is returned;
        /// results reach the caller only through vBorrowReader.
        /// </summary>
        public void GetAllClientDetails(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            string ClientDetailsSQL = string.Empty;

            try
            {

                // The base select joins client master, status and details. The where clause is
                // appended only after the optional inline view, because that view must join the
                // from list before where starts.
                ClientDetailsSQL = "select TBLCDSLCLMAST.cclientboid as CCLIENTBOID " +
                                           " ,CCLIENTNAME as CCLIENTNAME,TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,TBLCDSLCLMAST.cbranchcode as CBRANCHCODE,cfamilycode as CFAMILYCODE" +
                                   " ,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLMAST.nfirmnumber" +
                                   " from TBLCDSLCLMAST,TBLCDSLDPSTATUS,TBLCDSLCLDETAILS ";
                // Only the exact value "Y" marks a branch login; any other value skips the branch
                // restriction entirely.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    if (vFirmnumber > 0)
                    {
                      
                        // With a firm given, allowed pairs come from tblCdslInetuser for the
                        // current financial year and login, plus the TBLCDSLIESUBBRANCH rows for
                        // that login with Callowdplogin 'Y'.
                        ClientDetailsSQL += string.Format(@" ,( select  tblCdslInetuser.nfirmnumber,tblCdslInetuser.cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                        // Union rather than union all removes duplicate firm and branch pairs, so
                        // a branch listed in both sources does not repeat its clients in the join.
                        ClientDetailsSQL += string.Format(@" union  select TBLCDSLIESUBBRANCH.nfirmnumber,TBLCDSLIESUBBRANCH.cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) tempbruser ", vFirmnumber, SqlText(CurrUserObj.LoginName));

                    }
                    else
                    {
                        // Without a firm, the same two sources are joined to TBLCDSLCOMPANY
                        // instead of being fixed to one firm, which covers every firm that has a
                        // company row.
                        ClientDetailsSQL += string.Format(@" ,( select  tblCdslInetuser.nfirmnumber,tblCdslInetuser.cbranchcode from tblCdslInetuser,TBLCDSLCOMPANY where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber and tblCdslInetuser.cOperator='{1}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), SqlText(CurrUserObj.LoginName));
                        ClientDetailsSQL += string.Format(@" union  select TBLCDSLIESUBBRANCH.nfirmnumber,TBLCDSLIESUBBRANCH.cbranchcode from TBLCDSLIESUBBRANCH,TBLCDSLCOMPANY where TBLCDSLIESUBBRANCH.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber  and TBLCDSLIESUBBRANCH.cOperator='{0}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) tempbruser ",  SqlText(CurrUserObj.LoginName));
 
                    }
                }
                // The leading ' where' attaches to whatever the from clause ended with: either the
                // three base tables or the tempbruser view.
                ClientDetailsSQL += " where TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus  and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid ";
                // A firm number of 0 or less means no firm filter.
                if (vFirmnumber > 0)
                    ClientDetailsSQL += string.Format(@" and TBLCDSLCLMAST.nfirmnumber={0}   ", vFirmnumber);

                // The join to tempbruser on both firm and branch sits under the same "Y" test as
                // the view itself, since tempbruser is in the from clause only then.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    ClientDetailsSQL += string.Format(@" and TBLCDSLCLMAST.nfirmnumber=tempbruser.nfirmnumber ");
                    ClientDetailsSQL += string.Format(@" and TBLCDSLCLMAST.cbranchcode=tempbruser.cbranchcode ");

                }
                // Only the first SQL string carries the query; the other two slots get 'select 1
                // from dual', so each of the three cursors has a statement.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, ClientDetailsSQL);
                currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, "select 1 from dual");
                currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, "select 1 from dual");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                // DALDatabase.ExecuteReader hands the results to vBorrowReader; the command is
                // disposed in finally once that call returns.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }
        
      

        /// <summary>
        /// Searches clients by one key chosen by vOption: "BoId" matches the end of the id, and
        /// "Pan" and "LdCode" match a prefix. Any other option applies no key filter and lists all
        /// clients of the firm, or of all firms when vFirmnumber is 0 or less. Results stream into
        /// vBorrowReader.
        /// </summary>
        public void GetClientCode(int vFirmnumber, string vClientcode, string vOption, BorrowReader vBorrowReader)
        {
            string clientCode = vClientcode;
            DbCommand cmd = null;
            // For a BO id search the input is left-padded with zeros to eight characters: "123"
            // becomes "00000123", and input of eight or more characters is unchanged. This step
            // runs before the try block.
            if (vOption == "BoId")
                clientCode = Convert.ToString(vClientcode).PadLeft(8, '0');
            string cQry1 = string.Empty;
            try
            {

                // Same columns and joins as GetAllClientDetails, but without the branch-login
                // restriction.
                cQry1 = "select TBLCDSLCLMAST.CCLIENTBOID as CCLIENTBOID ,TBLCDSLCLMAST.CCLIENTNAME as CCLIENTNAME" +
                                    " ,TBLCDSLCLMAST.cdpinternalreferenceno as cdpinternalreferenceno,TBLCDSLCLMAST.cbranchcode as CBRANCHCODE,TBLCDSLCLMAST.cfamilycode as CFAMILYCODE,TBLCDSLDPSTATUS.cdpstatusdescription as cdpstatusdescription" +
                                    " ,TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLMAST.cldclientcode,TBLCDSLCLDETAILS.daccountopeningdate,TBLCDSLCLMAST.nfirmnumber" +
                                "  from TBLCDSLCLMAST,TBLCDSLDPSTATUS" +
                                ",TBLCDSLCLDETAILS where TBLCDSLCLMAST.cclientstatus=TBLCDSLDPSTATUS.cdpstatus " +
                                " and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ";

                if (vFirmnumber > 0)
                    cQry1 += string.Format(" and TBLCDSLCLMAST.nfirmnumber={0}   ", vFirmnumber);

                // like '%00000123' matches any client id that ends in those eight characters, so
                // the full id need not be typed; trim strips trailing spaces of the input, which
                // end the pattern.
                if (vOption == "BoId")
                    cQry1 += string.Format(" and TBLCDSLCLMAST.cclientboid like trim('%{0}')   ", SqlText(clientCode));
                // PAN search matches from the start: "ABCDE" matches any PAN beginning with ABCDE.
                // trim covers the whole pattern, so only leading spaces of the input are stripped;
                // trailing ones sit before the % and stay.
                if (vOption == "Pan")
                    cQry1 += string.Format(" and TBLCDSLCLDETAILS.citpannumber like trim('{0}%')  ", SqlText(clientCode));
                // Ledger client code search, using the same prefix match as PAN.
                if (vOption == "LdCode")
                    cQry1 += string.Format(" and TBLCDSLCLMAST.cldclientcode like trim('{0}%')  ", SqlText(clientCode));


                // Same three-slot procedure call as GetAllClientDetails, with 'select 1 from dual'
                // in the two other slots.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(cmd, "icclientaddr", DbType.String, cQry1);
                currentDatabase.AddInParameter(cmd, "icholdingsql1", DbType.String, "select 1 from dual");
                currentDatabase.AddInParameter(cmd, "icholdingsql2", DbType.String, "select 1 from dual");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

       
        /// <summary>
        /// Lists the client's issued instructions whose slip numbers fall within the range in
        /// vIssueInstructionBookSC: on-market, off-market, interdepository or early pay-in, or all
        /// four combined when vOption is "All". A slip number is read as a four-character prefix
        /// followed by a serial number. The result is one DataTable; on failure, the empty
        /// DataTable created first is returned after SendException, unless that call throws.
        /// </summary>
        public DataTable GetClientInfoDISZoom(long vFirmNumber, string vClientCode, IssueInstructionBookSC vIssueInstructionBookSC,
                                              string vOption)
        {
            DataTable dtSlip = new DataTable();
            DbCommand cmd = null;
            StringBuilder cAllMktQry = new StringBuilder();
            try
            {
                // Each block appends one select. With "All", each of the first three blocks ends
                // with Union so that the next select joins on, and the last block adds none, so no
                // Union is left before the order clause.
                if (vOption == "OnMarket" || vOption=="All")
                {
                    // cSerialno: a negative serial shows as 'Closure'; otherwise it is the slip
                    // prefix, trimmed and padded to four characters, followed by the serial
                    // zero-padded to twelve digits. Example: prefix "AB1" and serial 45 give "AB1
                    // 000000000045", and a null prefix gives four spaces.
                    cAllMktQry.AppendLine(" Select decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure' ,");
                    cAllMktQry.AppendLine(" nvl(rpad(trim(TBLCDSLONMARKET.cslipno), 4, ' '), '    ') ");
                    cAllMktQry.AppendLine(" || lpad(trim(to_char(TBLCDSLONMARKET.nserialno)), 12, '0')) as cSerialno, ");
                    // Concatenating chr(160) with the date turns the date column into text,
                    // formatted by the session's date settings.
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLONMARKET.dDateofissue as ddateofissue, ");
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLONMARKET.dExecutiondate as dexecutiondate, ");
                    cAllMktQry.AppendLine(" TBLCDSLONMARKET.cIsincode, ");
                    // The instrument name comes from dpcdsl.fn_getname, called for each row with
                    // the firm and the ISIN.
                    cAllMktQry.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLONMARKET.cIsincode, 'Isin') as Isinname, ", vFirmNumber));
                    cAllMktQry.AppendLine(" TBLCDSLONMARKET.nquantity, 'On Market' as instructiontype ");
                    cAllMktQry.AppendLine(" from TBLCDSLONMARKET ");
                    cAllMktQry.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmNumber));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.cclientboid = '{0}' ", SqlText(vClientCode)));
                    // On-market and early pay-in rows share TBLCDSLONMARKET and are told apart
                    // only by nFiletype: 3 here and 10 in the early pay-in block.
                    cAllMktQry.AppendLine(" and TBLCDSLONMARKET.nFiletype = 3 ");
                    // Range bounds use the slip number from its fifth character on, compared with
                    // nserialno. Example: start "AB12000000000045" gives "000000000045", so
                    // serials from 45 upward qualify, and Oracle converts the text for the numeric
                    // comparison.
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.nserialno >= substr('{0}' ,5 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.nserialno <= substr('{0}' , 5 )", SqlText(vIssueInstructionBookSC.CENDSLIPNUMBER)));
                    cAllMktQry.AppendLine(" and TBLCDSLONMARKET.cPoainstruction = 'N' ");
                    // The slip prefix must equal the first four characters of the start slip
                    // number ("AB12" in the example above); the end slip number's prefix is not
                    // compared.
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.cslipno = substr('{0}', 1 , 4 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    // Besides joining the selects, Union removes duplicate rows across them.
                    if(vOption=="All") cAllMktQry.AppendLine(" Union ");
                }
                if(vOption =="OffMarket" || vOption =="All")
                {
                    cAllMktQry.AppendLine("  Select decode(sign(TBLCDSLOFFMARKET.NSERIALNO),-1,'Closure', ");
                    cAllMktQry.AppendLine(" nvl(rpad(trim(TBLCDSLOFFMARKET.cslipno), 4, ' '), '    ') ");
                    cAllMktQry.AppendLine(" || lpad(trim(to_char(TBLCDSLOFFMARKET.nserialno)), 12, '0')) as cSerialno, ");
                    cAllMktQry.AppendLine(" chr(160) ||TBLCDSLOFFMARKET.dDateofissue as ddateofissue, ");
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLOFFMARKET.dExecutiondate as dexecutiondate, ");
                    cAllMktQry.AppendLine(" TBLCDSLOFFMARKET.cIsincode, ");
                    cAllMktQry.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLOFFMARKET.cIsincode, 'Isin') as Isinname, ", vFirmNumber));
                    cAllMktQry.AppendLine(" TBLCDSLOFFMARKET.nQuantity, 'Off Market'" +
                                         " as instructiontype ");
                    cAllMktQry.AppendLine(" From TBLCDSLOFFMARKET ");
                    cAllMktQry.AppendLine(string.Format(" where TBLCDSLOFFMARKET.nfirmnumber = {0} ", vFirmNumber));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLOFFMARKET.cclientboid = '{0}' ", SqlText(vClientCode)));
                    // Off-market rows use nFiletype 5.
                    cAllMktQry.AppendLine(" and TBLCDSLOFFMARKET.nFiletype = 5 ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLOFFMARKET.nserialno >= substr('{0}' ,5 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLOFFMARKET.nserialno <= substr('{0}' , 5 )", SqlText(vIssueInstructionBookSC.CENDSLIPNUMBER)));
                    cAllMktQry.AppendLine(" and TBLCDSLOFFMARKET.cPoainstruction = 'N' ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLOFFMARKET.cslipno = substr('{0}', 1 , 4 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    if (vOption == "All") cAllMktQry.AppendLine(" Union ");
                }

                if (vOption == "Interdepository" || vOption == "All")
                {
                    cAllMktQry.AppendLine("  Select decode(sign(TBLCDSLINTERDEPOSITORY.NSERIALNO),-1,'Closure', ");
                    cAllMktQry.AppendLine(" nvl(rpad(trim(TBLCDSLINTERDEPOSITORY.cslipno), 4, ' '), '    ') ");
                    cAllMktQry.AppendLine(" || lpad(trim(to_char(TBLCDSLINTERDEPOSITORY.nserialno)), 12, '0')) as cSerialno, ");
                    cAllMktQry.AppendLine(" chr(160) ||TBLCDSLINTERDEPOSITORY.dDateofissue as ddateofissue, ");
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLINTERDEPOSITORY.dExecutiondate as dexecutiondate, ");
                    cAllMktQry.AppendLine(" TBLCDSLINTERDEPOSITORY.cIsincode, ");
                    cAllMktQry.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLINTERDEPOSITORY.cIsincode, 'Isin') as Isinname, ", vFirmNumber));
                    cAllMktQry.AppendLine(" TBLCDSLINTERDEPOSITORY.nQuantity, 'Interdepository'" +
                                         " as instructiontype ");
                    cAllMktQry.AppendLine(" From TBLCDSLINTERDEPOSITORY ");
                    cAllMktQry.AppendLine(string.Format(" where TBLCDSLINTERDEPOSITORY.nfirmnumber = {0} ", vFirmNumber));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.cclientboid = '{0}' ", SqlText(vClientCode)));
                    // Interdepository rows use nFiletype 4.
                    cAllMktQry.AppendLine(" and TBLCDSLINTERDEPOSITORY.nFiletype = 4 ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.nserialno >= substr('{0}' ,5 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.nserialno <= substr('{0}' , 5 )", SqlText(vIssueInstructionBookSC.CENDSLIPNUMBER)));
                    cAllMktQry.AppendLine(" and TBLCDSLINTERDEPOSITORY.cPoainstruction = 'N' ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLINTERDEPOSITORY.cslipno = substr('{0}', 1 , 4 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    if (vOption == "All") cAllMktQry.AppendLine(" Union ");
                }

                // Early pay-in reuses TBLCDSLONMARKET with nFiletype 10 and its own label; as the
                // last block, it appends no Union.
                if (vOption == "EarlyPayin" || vOption == "All")
                {
                    cAllMktQry.AppendLine(" Select decode(sign(TBLCDSLONMARKET.NSERIALNO),-1,'Closure', ");
                    cAllMktQry.AppendLine(" nvl(rpad(trim(TBLCDSLONMARKET.cslipno), 4, ' '), '    ') ");
                    cAllMktQry.AppendLine(" || lpad(trim(to_char(TBLCDSLONMARKET.nserialno)), 12, '0')) as cSerialno, ");
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLONMARKET.dDateofissue as ddateofissue, ");
                    cAllMktQry.AppendLine(" chr(160) || TBLCDSLONMARKET.dExecutiondate as dexecutiondate, ");
                    cAllMktQry.AppendLine(" TBLCDSLONMARKET.cIsincode, ");
                    cAllMktQry.AppendLine(string.Format(" dpcdsl.fn_getname({0}, TBLCDSLONMARKET.cIsincode, 'Isin') as Isinname, ", vFirmNumber));
                    cAllMktQry.AppendLine(" TBLCDSLONMARKET.nquantity, 'Early PayIn' as instructiontype ");
                    cAllMktQry.AppendLine(" from TBLCDSLONMARKET ");
                    cAllMktQry.AppendLine(string.Format(" where TBLCDSLONMARKET.nfirmnumber = {0} ", vFirmNumber));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.cclientboid = '{0}' ", SqlText(vClientCode)));
                    cAllMktQry.AppendLine(" and TBLCDSLONMARKET.nFiletype = 10 ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.nserialno >= substr('{0}' ,5 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.nserialno <= substr('{0}' , 5 )", SqlText(vIssueInstructionBookSC.CENDSLIPNUMBER)));
                    cAllMktQry.AppendLine(" and TBLCDSLONMARKET.cPoainstruction = 'N' ");
                    cAllMktQry.AppendLine(string.Format(" and TBLCDSLONMARKET.cslipno = substr('{0}', 1 , 4 )", SqlText(vIssueInstructionBookSC.CSTARTSLIPNUMBER)));
                }
                // Positional ordering: column 1 is cSerialno and column 5 is Isinname.
                cAllMktQry.AppendLine(" order by 1,5");
                cmd = currentDatabase.GetSqlStringCommand(cAllMktQry.ToString());
                // DALDatabase.ExecuteDataTable runs the text with "Table1" as the table name, and
                // its result replaces the empty table made at the start.
                dtSlip = DALDatabase.ExecuteDataTable(currentDatabase, cmd, "Table1");

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return dtSlip;
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside a quoted SQL literal: AB'C becomes
        /// AB''C. Non-string values are converted with ToString first. Null returns null, which
        /// string.Format and concatenation render as empty, giving ''.
        /// </summary>
        private static string SqlText(object vValue)
        {
            return vValue == null ? null : vValue.ToString().Replace("'", "''");
        }
    }
}
