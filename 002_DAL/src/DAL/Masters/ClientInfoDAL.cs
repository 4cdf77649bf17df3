/*
 * Reads client account data from an Oracle database through Enterprise Library commands and
 * returns it as DataSets or DataTables, or streams it to a caller-supplied BorrowReader. Each
 * public method builds either a stored-procedure call or plain SQL text. It runs that on the
 * currentDatabase inherited from DALBase and uses CurrUserObj for login name, branch flag and
 * financial year. Several branches reuse the procedure sp_getclientbillquery, which takes three
 * SQL texts and returns three cursors; "select 1 from dual" fills any slot a caller has no query
 * for. Client codes and user names are passed through SqlText before being embedded in SQL text.
 * Failures go to DALException.SendException, and the last command created is disposed in each
 * method's finally block.
 */
#region Assembly and Namespace Imports

#region Imports

using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Text;

using Model.Masters;
using Model.Authentication;
using Model.Reports;

using BelmeRaAccess;
#endregion

#endregion

#region NameSpace
namespace DAL.Masters
{


    /// <summary>
    /// Data access class for the client information screens; it holds no fields of its own and
    /// relies on DALBase for the database handle and the current user.
    /// </summary>
    public sealed class ClientInfoDAL : DALBase
    {
        /// <summary>
        /// Hands the user object to DALBase; later methods read CurrUserObj (LoginName,
        /// IsBranchLogin, CFINANCIALYEAR) from the base, so the object passed here decides which
        /// clients and branches the queries can return.
        /// </summary>
        public ClientInfoDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #region General Methods

        /// <summary>
        /// Loads the main client detail set with one call to
        /// pk_clientinformationnew.sp_clientinformation, which returns eleven named tables. When
        /// vShowLdLedgerBal is "Y", it also adds a ledger balance table from sp_ldledgerbal into
        /// the same DataSet. vResult carries back the result text of the last procedure run.
        /// vGetfacevalue is accepted but not passed to either procedure.
        /// </summary>
        public DataSet GetClientInfo(int vFirmnumber, string vClientBoid, string vFinancialyear, string vStartdate, string vEnddate,
                                    string vShowLdLedgerBal, string vGetfacevalue, string vcUserID,
                                      out string vResult)
        {
            string vResultValue = string.Empty;
            StringBuilder sVandd = null;

            // These five builders stay null and are passed unchanged as the icstringalltran*
            // parameters below; nothing in this method appends to them.
            StringBuilder sBuilder = null;
            StringBuilder sBuilder1 = null;
            StringBuilder sBuilder2 = null;
            StringBuilder sBuilder3 = null;
            StringBuilder sBuilder4 = null;

            DataSet dSet = null;
            DbCommand DbCmd = null;

            vResult = string.Empty;


            string vHoldingreeze = string.Empty;
            StringBuilder sledger = null;
            try
            {
                // svd, sVandd and sledger are created empty and bound as the hold, no-hold and
                // ledger string parameters, so the procedure receives no prebuilt text from this
                // method.
                sVandd = new StringBuilder();
                StringBuilder svd = new StringBuilder();
                sledger = new StringBuilder();
                dSet = new DataSet();

                #region procedure change parameter

                // SetResult is called on the new command before any other parameter is added, so
                // GetResult can read the procedure's result text from the same command after the
                // load.
                DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientinformationnew.sp_clientinformation");
                DALDatabase.SetResult(currentDatabase, DbCmd);
                currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DbCmd, "icclientboid", DbType.String, vClientBoid);
                currentDatabase.AddInParameter(DbCmd, "icurrentyear", DbType.String, vFinancialyear);
                currentDatabase.AddInParameter(DbCmd, "icStartdate", DbType.String, vStartdate);
                currentDatabase.AddInParameter(DbCmd, "icEnddate", DbType.String, vEnddate);

                // The hold and no-hold parameters get svd and sVandd respectively; the order of
                // AddInParameter calls follows the procedure's parameter list, so inserting a
                // parameter here means matching its position on the database side.
                currentDatabase.AddInParameter(DbCmd, "icstringhold", DbType.String, svd);
                currentDatabase.AddInParameter(DbCmd, "icstringNoHold", DbType.String, sVandd);
                currentDatabase.AddInParameter(DbCmd, "icstringalltran1", DbType.String, sBuilder);
                currentDatabase.AddInParameter(DbCmd, "icstringalltran2A", DbType.String, sBuilder1);
                currentDatabase.AddInParameter(DbCmd, "icstringalltran2B", DbType.String, sBuilder2);
                currentDatabase.AddInParameter(DbCmd, "icstringalltran3", DbType.String, sBuilder3);
                currentDatabase.AddInParameter(DbCmd, "icstringalltran4", DbType.String, sBuilder4);
                currentDatabase.AddInParameter(DbCmd, "icstringLedger", DbType.String, sledger);
                currentDatabase.AddInParameter(DbCmd, "icUser", DbType.String, vcUserID);

                // Eleven cursors are registered, and the eleven names in vtablenames are applied
                // to the returned result sets in this same order. cur_out_22_table becomes
                // TblClientFees and cur_out_23_table becomes TblClosure, so adding or reordering a
                // cursor needs the matching change in the name array.
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_1_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_2_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_3_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_4_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_5_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_6_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_7_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_8_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_9_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_22_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_23_table");

                // LoadDataSet maps these names positionally onto the cursors: the first cursor
                // becomes TblClientDetail, the ninth TblTranStDate, and the last two TblClientFees
                // and TblClosure. Callers look the tables up by these names.
                String[] vtablenames = { "TblClientDetail", "TblDorment", "TblLedger", "TblBillDate", "TblTranDate"
                                           , "BoSignature", "TblHoldingDate", "TblClientHoldingBlank",
                                           "TblTranStDate", "TblClientFees","TblClosure" };
                currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);

                // Reads the result text only after LoadDataSet has run the command, because the
                // value is produced by executing the procedure.
                vResult = DALDatabase.GetResult(currentDatabase, DbCmd);
                #endregion
                vResultValue = string.Empty;
                var vstrholding = string.Empty;
                var vstrnoholding = string.Empty;
                var vstrledger = string.Empty;
                // The result text is split on '|', and parts 1 to 3 are read as holding,
                // no-holding and ledger strings. For example, "0|A|B|C" gives "A", "B" and "C". A
                // result with fewer than four parts throws IndexOutOfRangeException here, which is
                // handled by the catch below.
                var vStringArray = vResult.Split('|');
                if (vStringArray != null)
                {
                    vstrholding = vStringArray[1];
                    vstrnoholding = vStringArray[2];
                    vstrledger = vStringArray[3];
                }
                //Get the Ledger Bal
                vtablenames = new string[] { "TblLdLedgerBal" };
                // The ledger balance procedure runs only for an exact "Y"; any other value,
                // including "y" or null, leaves the DataSet with just the eleven tables from the
                // first call.
                if (vShowLdLedgerBal == "Y")
                {
                    // The first command is disposed before DbCmd is pointed at a new one, because
                    // the finally block disposes only whatever DbCmd refers to at the end.
                    DbCmd.Dispose();
                    DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ldledgerbal");
                    DALDatabase.SetResult(currentDatabase, DbCmd);

                    currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                    currentDatabase.AddInParameter(DbCmd, "icclientboid", DbType.String, vClientBoid);
                    currentDatabase.AddInParameter(DbCmd, "icurrentyear", DbType.String, vFinancialyear);
                    currentDatabase.AddInParameter(DbCmd, "icShowBal", DbType.String, vShowLdLedgerBal);

                    DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_1_table");
                    
                    // Loads into the same dSet, so TblLdLedgerBal is added next to the eleven
                    // tables already present instead of replacing them.
                    currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);

                    // Overwrites vResult with the ledger procedure's result, so when "Y" is passed
                    // the caller receives this second result text and not the first one.
                    vResult = DALDatabase.GetResult(currentDatabase, DbCmd);
                }
                
            }
            catch (Exception ex)
            {
                // Errors are passed to DALException.SendException. If that call returns, execution
                // continues to the return below with whatever tables were loaded before the
                // failure.
                DALException.SendException(ex);
            }
            finally
            {
                // Disposes the last command created, either the client information command or the
                // ledger balance command.
                if (DbCmd != null) DbCmd.Dispose();

            }
            // dSet is created at the start of the try, so the method returns a DataSet, possibly
            // empty, unless the failure happened before that line.
            return dSet;
        }


        /// <summary>
        /// Returns the data for one client information tab chosen by vClientInfoType. Holding,
        /// Transaction and Financial build their SQL through report DAL classes. FeeDetails,
        /// PoaDetails and UCCDetails run inline SQL. SpecialInstruction delegates entirely.
        /// DematSetupDetails, the two pledge cases and Freeze send three SQL texts to
        /// sp_getclientbillquery and load its three cursors as named tables. An enum value with no
        /// case returns the empty DataSet created below.
        /// </summary>
        public DataSet GetClientInfoType(ClientInfoType vClientInfoType, int vFirmnumber, string vClientBoid, string vFinancialyear,
                                         string vTranStDate, string vTranEnDate,
                                         string vFinanceStDate, string vFinanceEnDate,
                                         string vLastHoldDate, string vLastMarketDate)
        {
            DataSet dSet = null;

            DbCommand DbCmd = null;

            StringBuilder strsql1 = null;
            StringBuilder strsql2 = null;
            StringBuilder strsql3 = null;
            StringBuilder strsql4 = null;
            StringBuilder strsql5 = null;
            StringBuilder strsql = null;

            string qry = string.Empty;
            String _fromdate = string.Empty;
            String _todate = string.Empty;

            StringBuilder strsqlholddoc = null;
            StringBuilder strsqlpending = null;
            StringBuilder strsqlpledge = null;
            String[] vtablenames = null;

            DAL.Reports.ReportHoldingDAL currentDALH = null;
            DAL.Reports.ReportTranStDAL currentDALTran = null;
            DAL.Reports.ReportFinancialStDAL currentDALFn = null;
            DAL.Reports.ReportOtherDAL currentDALOther = null;
            dSet = new DataSet();
            // The BOID is escaped once, before any branch uses it, so every query below embeds the
            // doubled-quote form; escaping it again in a branch would double the quotes twice.
            vClientBoid = SqlText(vClientBoid);
            try
            {
                switch (vClientInfoType)
                {
                    case ClientInfoType.Holding:
                        currentDALH = null;
                        var vDynamicColValue1 = new StringBuilder();
                        var vDynamicColHeader1 = new StringBuilder();

                        // Reads the firm's setup flags from tblparameter. nvl turns a null
                        // cshowpledgeeholding into 'N'; the two other flags are read as they are
                        // stored.
                        var setUpsql = string.Format("select tblparameter.cgetlastclrate,cgetfacevalue,nvl(tblparameter.cshowpledgeeholding,'N') as cshowpledgeeholding from tblparameter where nfirmnumber= {0} ", vFirmnumber);

                        DataTable vDt = new DataTable();

                        DbCmd = currentDatabase.GetSqlStringCommand(setUpsql.ToString());
                        // Rows[0] assumes tblparameter has a row for the firm; if it has none,
                        // this throws and the catch handles it before any holding query runs.
                        vDt = currentDatabase.ExecuteDataSet(DbCmd).Tables[0];

                        var vsetUpgetlastclrate = vDt.Rows[0]["cgetlastclrate"].ToString();
                        var vsetUpgetfacevalue = vDt.Rows[0]["cgetfacevalue"].ToString();

                        // The face-value flag is passed to Clientholdingquery both as this
                        // boolean, true only for exactly "Y", and as the raw string in
                        // vsetUpgetfacevalue.
                        var vgetfacevalue = (vDt.Rows[0]["cgetfacevalue"].ToString() == "Y");

                        qry = string.Format(" and tblclmast.cclientboid = '{0}'  ", vClientBoid);
                        // Adds a NOT EXISTS filter that drops the client when tblClMastHide has a
                        // row for this firm, BOID and the current login name, so a client hidden
                        // for this user returns no holding rows.
                        qry += string.Format(" and not exists (select 'x' from tblClMastHide where tblclmast.nfirmnumber=tblClMastHide.nfirmnumber and tblclmast.cclientboid=tblClMastHide.cclientboid and  tblClMastHide.Cuser = '{0}' ) ", SqlText(CurrUserObj.LoginName));
                        currentDALH = new DAL.Reports.ReportHoldingDAL(CurrUserObj);
                        // Clientholdingquery receives the two empty builders and the filter text;
                        // the builders' combined contents are then executed as the holding query,
                        // so that call must fill them.
                        currentDALH.Clientholdingquery(vDynamicColHeader1, vDynamicColValue1, true, " ", vFirmnumber, vLastMarketDate, vLastHoldDate, 11, Model.Reports.ReportOutputType.WEB.ToString(), vgetfacevalue, false, false, qry, " Order By cclientboid ", "HoldingNewCLINFO", vFinancialyear, vFinanceEnDate, false, " ", " ", false, 0, " ", " ", vsetUpgetfacevalue, vsetUpgetlastclrate);

                        strsql = new StringBuilder();
                        // AppendFormat with an empty argument array still parses its text as a
                        // format string. Any literal '{' or '}' in the generated SQL must arrive
                        // doubled, or a FormatException is thrown; the same applies to every
                        // AppendFormat line in this method.
                        strsql.AppendFormat(vDynamicColHeader1.ToString() + vDynamicColValue1.ToString(), new string[] { });
                        DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;

                    case ClientInfoType.Transaction:

                        strsql1 = new StringBuilder();
                        strsql2 = new StringBuilder();
                        strsql3 = new StringBuilder();
                        strsql4 = new StringBuilder();
                        strsql5 = new StringBuilder();
                        strsql = new StringBuilder();

                        qry = string.Format(" and tblclmast.cclientboid = '{0}' ", vClientBoid);
                        currentDALTran = new DAL.Reports.ReportTranStDAL(CurrUserObj);
                        // ClientTranstquery receives five empty builders and fills the parts of
                        // the transaction statement; the empty _fromdate and _todate strings and
                        // the trailing "Screen" and "TranNew" arguments select its screen variant.
                        currentDALTran.ClientTranstquery(strsql1, strsql2, strsql3, strsql4, strsql5, qry, "", " ", vFirmnumber,
                                                       vTranEnDate, vTranStDate, false, _fromdate, _todate, false, vFinancialyear,
                                                       false, 0, " ", " ", "Screen", "TranNew", CurrUserObj.LoginName);

                        // The five parts are joined in order 1 to 5 into one statement, so their
                        // sequence matters.
                        strsql.AppendFormat(strsql1.ToString() + strsql2.ToString() + strsql3.ToString() + strsql4.ToString() + strsql5.ToString(), new string[] { });

                        DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;

                    case ClientInfoType.Financial:

                        currentDALFn = null;
                        strsql1 = null;
                        strsql1 = new StringBuilder();
                        currentDALFn = new DAL.Reports.ReportFinancialStDAL(CurrUserObj);
                        // The financial statement is filtered on tblgeneralacct.caccountcode equal
                        // to the client BOID, so it returns rows only when the account code is
                        // stored under the same value as the BOID.
                        currentDALFn.ClientFinancialStquery(strsql1, "", String.Format(" and tblgeneralacct.caccountcode = '{0}' ", vClientBoid), vFinanceStDate,
                                                  vFinanceEnDate, vFinancialyear, vFirmnumber, 1, true, 0, "FinancialSTNew");
                        DbCmd = currentDatabase.GetSqlStringCommand(strsql1.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;

                    case ClientInfoType.FeeDetails:
                        strsql = new StringBuilder();

                        strsql.AppendFormat(" select nfeescode, dpfees, nfixedamount, nminimum, nmaximum, npercentage, npercertificate, dfromdate, dtodate, ");
                        strsql.AppendFormat(" csetasdefault, dlastmodifieddate, nfreeinstructions, cincludecdslchgsinrate ");
                        // Joins the fee view to the client's fee scheme: cfeesmaincode is taken
                        // from the tblcustfee row for this firm and BOID, and the firm number is
                        // embedded in quotes, so the database compares it as text.
                        strsql.AppendFormat(" from vwcldpfees where nfirmnumber = '" + vFirmnumber + "'  and cfeesmaincode = ");
                        strsql.AppendFormat(" (select tblcustfee.cfeesmaincode  from tblcustfee  where tblcustfee.nfirmnumber = '" + vFirmnumber + "' ");
                        // The scheme chosen is the one with the latest dfromdate not after today;
                        // sysdate is cut to a day by to_char/to_date. For example, with rows from
                        // 01/01 and 01/06 and today 15/03, the 01/01 scheme is used.
                        strsql.AppendFormat(" and cclientboid = '" + vClientBoid + "' and tblcustfee.dfromdate = (select max(tblcustfee.dfromdate) ");
                        strsql.AppendFormat(" from tblcustfee  where tblcustfee.nfirmnumber = '" + vFirmnumber + "'   and tblcustfee.cclientboid = '" + vClientBoid + "' ");
                        strsql.AppendFormat(" and tblcustfee.dfromdate <= to_date(to_char(sysdate, 'dd/mm/yyyy'), 'dd/mm/yyyy'))) ");
                        strsql.AppendFormat(" order by cfeesmaincode, nfeescode, dfromdate ");
                        DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;

                    case ClientInfoType.PoaDetails:
                        strsql = new StringBuilder();
                        // Lists power-of-attorney holders for the client, joined to
                        // tblpoaassignment on firm and master POA id to get the account name;
                        // dsetupdate is selected twice, once aliased as dpoasetupdate.
                        strsql.AppendFormat(" select tblbopoaholder.nholder, tblbopoaholder.cmasterpoaid, tblbopoaholder.cpoaid, tblbopoaholder.dsetupdate as dpoasetupdate,  ");
                        strsql.AppendFormat(" tblbopoaholder.deffectivefromdate, tblbopoaholder.deffectiveenddate, tblbopoaholder.cpoatooperateaccount,  ");
                        strsql.AppendFormat(" tblbopoaholder.cgpabpaflag, tblbopoaholder.cpoastatus, tblpoaassignment.caccountname,  ");
                        strsql.AppendFormat(" tblbopoaholder.cremarks,  ");
                        strsql.AppendFormat(" tblbopoaholder.dsetupdate  ");
                        strsql.AppendFormat(" from tblbopoaholder, tblpoaassignment   ");
                        strsql.AppendFormat(" where tblbopoaholder.nfirmnumber = " + vFirmnumber + "  ");
                        strsql.AppendFormat(" and tblbopoaholder.cclientboid = '" + vClientBoid + "' ");
                        strsql.AppendFormat(" and tblbopoaholder.nfirmnumber = tblpoaassignment.nfirmnumber  ");
                        strsql.AppendFormat(" and tblbopoaholder.cmasterpoaid = tblpoaassignment.cmasterpoaid  ");

                        // Only rows with cpoastatus 'N' are returned, sorted by holder number,
                        // then effective-from date, then master POA id.
                        strsql.AppendFormat(" and tblbopoaholder.cpoastatus='N'  ");
                        strsql.AppendFormat(" order by tblbopoaholder.cclientboid,tblbopoaholder.nholder,tblbopoaholder.deffectivefromdate,tblpoaassignment.cmasterpoaid  ");

                        DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;

                    case ClientInfoType.SpecialInstruction:
                        currentDALOther = null;
                        currentDALOther = new DAL.Reports.ReportOtherDAL(CurrUserObj);
                        // This branch creates no command here, so DbCmd stays null and the finally
                        // block has nothing to dispose; the DataSet comes entirely from
                        // ReportOtherDAL.
                        dSet = currentDALOther.GetClientSlipInformation(vFirmnumber, vClientBoid);
                        break;

                    case ClientInfoType.DematSetupDetails:
                        StringBuilder lvStrqry = new StringBuilder();
                        // sp_getclientbillquery takes the firm number and three SQL texts and
                        // returns one cursor per text; the three builders below fill the
                        // icclientaddr, icholdingsql1 and icholdingsql2 slots in that order.
                        DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                        // First query lists physical share entries that have no matching demat
                        // request yet, tagged 'BackOff', with quantities summed per entry, DRF
                        // number and ISIN.
                        lvStrqry.AppendFormat(" select distinct tblphyshare.dentrydate, tblphyshare.cdrfnumber, tblphyshare.ndrnnumber, tblphyshare.cisincode, ");
                        lvStrqry.AppendFormat(" tblisin.cisinshortname, sum(nquantity) as nquantity, tblisin.nisinpaidupval, ");
                        lvStrqry.AppendFormat(" tblisin.csecuritytypedescription, ");
                        lvStrqry.AppendFormat(" to_char(tblphyshare.ddispatchdate, 'dd/mm/yyyy') as ddispatchdate, 'BackOff' as csource ");
                        lvStrqry.AppendFormat(" from tblphyshare, tblisin ");
                        lvStrqry.AppendFormat(" where nfirmnumber = " + vFirmnumber + "  and cclientboid = '" + vClientBoid + "'  ");
                        lvStrqry.AppendFormat(" and tblphyshare.cisincode = tblisin.cisincode  and not exists (select 'X' ");
                        lvStrqry.AppendFormat(" from tblphysicaltodemat   where tblphysicaltodemat.nfirmnumber = " + vFirmnumber + " ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.nfirmnumber = tblphyshare.nfirmnumber ");
                        lvStrqry.AppendFormat("      and tblphysicaltodemat.cclientboid = tblphyshare.cclientboid ");
                        lvStrqry.AppendFormat("      and tblphysicaltodemat.cdrfnumber=tblphyshare.cdrfnumber) ");
                        lvStrqry.AppendFormat(" group by tblphyshare.dentrydate, tblphyshare.cdrfnumber, tblphyshare.ndrnnumber, tblphyshare.cisincode, ");
                        lvStrqry.AppendFormat(" tblisin.cisinshortname, tblisin.csecuritytypedescription, tblisin.nisinpaidupval, ");
                        lvStrqry.AppendFormat(" tblphyshare.ddispatchdate ");
                        lvStrqry.AppendFormat(" union all ");
                        // Second half of the UNION ALL lists demat requests with their accepted
                        // quantity, tagged 'ALL'. The (+) outer join to tblphyshare keeps requests
                        // that have no physical share row, whose dispatch date then comes out
                        // null.
                        lvStrqry.AppendFormat(" select distinct tblphysicaltodemat.ddrnsetupdate as dentrydate, tblphysicaltodemat.cdrfnumber, ");
                        lvStrqry.AppendFormat("   tblphysicaltodemat.ndematrequestnumber as ndrnnumber, tblphysicaltodemat.cisincode, ");
                        lvStrqry.AppendFormat("  tblisin.cisinshortname, tblphysicaltodemat.ndematacceptedqty as nquantity, tblisin.nisinpaidupval, ");
                        lvStrqry.AppendFormat("       tblisin.csecuritytypedescription, ");
                        lvStrqry.AppendFormat("       to_char(tblphyshare.ddispatchdate, 'dd/mm/yyyy') as ddispatchdate, 'ALL' as csource ");
                        lvStrqry.AppendFormat(" from tblphysicaltodemat, tblisin, tblphyshare ");
                        lvStrqry.AppendFormat(" where tblphysicaltodemat.nfirmnumber = " + vFirmnumber + " ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.cclientboid = '" + vClientBoid + "'  ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.cisincode = tblisin.cisincode ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.nfirmnumber = tblphyshare.nfirmnumber(+) ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.cclientboid = tblphyshare.cclientboid(+)  ");
                        lvStrqry.AppendFormat(" and tblphysicaltodemat.cdrfnumber=tblphyshare.cdrfnumber(+) ");

                        StringBuilder lvStrholding = new StringBuilder();
                        // Certificate level detail: unconverted physical shares with accepted
                        // quantity 0, combined by UNION ALL with requested certificates carrying
                        // their accepted quantity and outer-joined share details.
                        lvStrholding.AppendFormat(" select distinct tblphyshare.cdrfnumber, tblphyshare.nquantity, 0 as ndematacceptedqty, ");
                        lvStrholding.AppendFormat(" tblphyshare.cfolionumber, tblphyshare.ccertificatenumber, tblphyshare.nstartdistinctiveno, ");
                        lvStrholding.AppendFormat(" tblphyshare.nenddistinctiveno ");
                        lvStrholding.AppendFormat(" from tblphyshare  ");
                        lvStrholding.AppendFormat(" where tblphyshare.nfirmnumber = " + vFirmnumber + " ");
                        lvStrholding.AppendFormat(" and tblphyshare.cclientboid = '" + vClientBoid + "'  ");
                        lvStrholding.AppendFormat(" and not exists ");
                        lvStrholding.AppendFormat(" (select 'X' from tblphysicaltodemat where tblphysicaltodemat.nfirmnumber =" + vFirmnumber + " ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.nfirmnumber = tblphyshare.nfirmnumber and tblphysicaltodemat.cclientboid = tblphyshare.cclientboid ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.cdrfnumber = tblphyshare.cdrfnumber  and tblphyshare.cclientboid = '" + vClientBoid + "' ) ");
                        lvStrholding.AppendFormat(" union all select distinct tblphysicaltodemat.cdrfnumber, tblphyshare.nquantity, tblphysicaltodemat.ndematacceptedqty, ");
                        lvStrholding.AppendFormat(" tblphyshare.cfolionumber, tblphyshare.ccertificatenumber, tblphyshare.nstartdistinctiveno, ");
                        lvStrholding.AppendFormat(" tblphyshare.nenddistinctiveno ");
                        lvStrholding.AppendFormat(" from tblphysicaltodemat,tblphyshare  ");
                        lvStrholding.AppendFormat(" where tblphysicaltodemat.nfirmnumber = " + vFirmnumber + " ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.cclientboid = '" + vClientBoid + "'  ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.nfirmnumber = tblphyshare.nfirmnumber(+) ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.cclientboid = tblphyshare.cclientboid(+) ");
                        lvStrholding.AppendFormat(" and tblphysicaltodemat.cdrfnumber = tblphyshare.cdrfnumber(+)  ");

                        StringBuilder lvStrpending = new StringBuilder();
                        // Request status rows with accepted and rejected quantities. The outer
                        // join to tblphytodemrejectioncode keeps requests without a rejection
                        // code, with a null reason.
                        lvStrpending.AppendFormat(" select tblphysicaltodemat.cdrfnumber, tblphysicaltodemat.nrtaid, tblphysicaltodemat.ndematreqqty, ");
                        lvStrpending.AppendFormat(" tblphysicaltodemat.ndematacceptedqty, tblphysicaltodemat.ndematrejectedqty, ");
                        lvStrpending.AppendFormat(" tblphysicaltodemat.cdematpendingstatus, tblphysicaltodemat.dclosedate, ");
                        lvStrpending.AppendFormat(" tblphytodemrejectioncode.crejectionreason, tblphysicaltodemat.cclientboid, ");
                        lvStrpending.AppendFormat(" tblphysicaltodemat.nrejectioncode ");
                        lvStrpending.AppendFormat(" from tblphysicaltodemat, tblphytodemrejectioncode ");
                        lvStrpending.AppendFormat(" where tblphysicaltodemat.nfirmnumber = " + vFirmnumber + " ");
                        lvStrpending.AppendFormat(" and tblphysicaltodemat.cclientboid = '" + vClientBoid + "'  ");
                        lvStrpending.AppendFormat(" and tblphysicaltodemat.nrejectioncode = tblphytodemrejectioncode.nrejectioncode(+)  ");

                        // The builders are bound directly as the three query parameters, in the
                        // same order as the three cursors and the three table names below.
                        currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, lvStrqry);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, lvStrholding);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, lvStrpending);

                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                        // Result sets are named by position: addresses query to DematSetup,
                        // holding query to DematSetupDet, pending query to DematRejectDet.
                        vtablenames = new string[] { "DematSetup", "DematSetupDet", "DematRejectDet" };
                        currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);
                        break;

                    case ClientInfoType.PledgeByDPDetails:
                        DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                        strsqlholddoc = new StringBuilder();
                        // Pledges where the client is the pledgor in tblpledgedtl: header rows
                        // here, ISIN-level detail next, then release rows from tblunpledgedtl,
                        // each filtered on cpledgorboid.
                        strsqlholddoc.AppendFormat(" select distinct tblpledgedtl.dtransactiondate, tblpledgedtl.ddateofpledge, tblpledgedtl.nserialno,  ");
                        strsqlholddoc.AppendFormat(" tblpledgedtl.cpledgeeboid, tblpledgedtl.cagreementno, tblpledgedtl.dpledgeexpdate   ");
                        strsqlholddoc.AppendFormat(" from tblpledgedtl  ");
                        strsqlholddoc.AppendFormat(" where tblpledgedtl.nfirmnumber = " + vFirmnumber + " ");
                        strsqlholddoc.AppendFormat(" and tblpledgedtl.cpledgorboid = '" + vClientBoid + "'   ");
                        strsqlholddoc.AppendFormat(" order by tblpledgedtl.ddateofpledge, tblpledgedtl.nserialno   ");

                        strsqlpending = new StringBuilder();
                        strsqlpending.AppendFormat(" select distinct  tblpledgedtl.nserialno,  ");
                        strsqlpending.AppendFormat(" tblpledgedtl.npledgesequenceno, tblpledgedtl.cisincode,tblpledgedtl.nquantity,  ");
                        strsqlpending.AppendFormat(" tblpledgedtl.npledgevalue,tblisin.cisinshortname    ");
                        strsqlpending.AppendFormat(" from tblpledgedtl, tblisin  ");
                        strsqlpending.AppendFormat(" where tblpledgedtl.nfirmnumber = " + vFirmnumber + " ");
                        strsqlpending.AppendFormat(" and tblpledgedtl.cpledgorboid = '" + vClientBoid + "'   ");
                        strsqlpending.AppendFormat(" and tblpledgedtl.cisincode = tblisin.cisincode  ");
                        strsqlpending.AppendFormat(" order by  tblpledgedtl.nserialno   ");

                        strsqlpledge = new StringBuilder();
                        strsqlpledge.AppendFormat(" select tblunpledgedtl.nserialno, tblunpledgedtl.npledgesequenceno, tblunpledgedtl.dtransactiondate,  ");
                        strsqlpledge.AppendFormat(" tblunpledgedtl.cisincode, tblunpledgedtl.nquantity, tblunpledgedtl.npledgevalue, tblisin.cisinshortname  ");
                        strsqlpledge.AppendFormat(" from tblunpledgedtl, tblisin  ");
                        strsqlpledge.AppendFormat(" where tblunpledgedtl.nfirmnumber = " + vFirmnumber + " ");
                        strsqlpledge.AppendFormat(" and tblunpledgedtl.cpledgorboid = '" + vClientBoid + "'   ");
                        strsqlpledge.AppendFormat(" and tblunpledgedtl.cisincode = tblisin.cisincode  ");
                        strsqlpledge.AppendFormat(" order by tblunpledgedtl.dtransactiondate   ");

                        // Same three-slot pattern as the demat branch; the table names below map
                        // to the pledge header, pledge detail and unpledge queries in that order.
                        currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, strsqlholddoc);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, strsqlpending);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, strsqlpledge);

                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                        vtablenames = new string[] { "TblPledgeMain", "TblPledgeDet", "TblUnPledgeDet" };
                        currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);
                        break;

                    case ClientInfoType.PledgeInDPDetails:
                        DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                        strsqlholddoc = new StringBuilder();
                        // In this case the client is matched on cpledgeeboid in the external
                        // pledgor tables, the reverse side of the previous case, which matches
                        // cpledgorboid.
                        strsqlholddoc.AppendFormat(" select distinct tblexternalpledgor.dtransactiondate, tblexternalpledgor.ddateofpledge,  ");
                        strsqlholddoc.AppendFormat(" tblexternalpledgor.ntransaction, tblexternalpledgor.cpledgeeboid, tblexternalpledgor.cagreementno, ");
                        strsqlholddoc.AppendFormat(" tblexternalpledgor.dpledgeexpdate  ");
                        strsqlholddoc.AppendFormat(" from tblexternalpledgor ");
                        strsqlholddoc.AppendFormat(" where tblexternalpledgor.nfirmnumber = " + vFirmnumber + " ");
                        strsqlholddoc.AppendFormat(" and tblexternalpledgor.cpledgeeboid = '" + vClientBoid + "' ");
                        strsqlholddoc.AppendFormat(" order by tblexternalpledgor.ddateofpledge, tblexternalpledgor.ntransaction  ");

                        strsqlpending = new StringBuilder();
                        strsqlpending.AppendFormat(" select  ");
                        strsqlpending.AppendFormat(" tblexternalpledgor.ntransaction,   ");
                        strsqlpending.AppendFormat(" tblexternalpledgor.npledgesequenceno, ");
                        strsqlpending.AppendFormat(" tblexternalpledgor.cisincode, tblexternalpledgor.nquantity, tblexternalpledgor.npledgevalue, ");
                        strsqlpending.AppendFormat(" tblisin.cisinshortname ");
                        strsqlpending.AppendFormat(" from tblexternalpledgor, tblisin ");
                        strsqlpending.AppendFormat(" where tblexternalpledgor.nfirmnumber = " + vFirmnumber + " ");
                        strsqlpending.AppendFormat(" and tblexternalpledgor.cisincode = tblisin.cisincode ");
                        strsqlpending.AppendFormat(" and tblexternalpledgor.cpledgeeboid = '" + vClientBoid + "' ");
                        strsqlpending.AppendFormat(" and tblexternalpledgor.cisincode = tblisin.cisincode ");
                        strsqlpending.AppendFormat(" order by tblexternalpledgor.ddateofpledge, tblexternalpledgor.ntransaction  ");

                        strsqlpledge = new StringBuilder();
                        strsqlpledge.AppendFormat(" select tblexternalunpledgor.ntransaction, tblexternalunpledgor.ddateofunpledge, ");
                        strsqlpledge.AppendFormat(" tblexternalunpledgor.npledgesequenceno, tblexternalunpledgor.cisincode, tblexternalunpledgor.nquantity, ");
                        strsqlpledge.AppendFormat(" tblexternalunpledgor.nunpledgevalue, tblisin.cisinshortname ");
                        strsqlpledge.AppendFormat(" from tblexternalunpledgor, tblisin ");
                        strsqlpledge.AppendFormat(" where tblexternalunpledgor.nfirmnumber = " + vFirmnumber + " ");
                        strsqlpledge.AppendFormat(" and tblexternalunpledgor.cpledgeeboid ='" + vClientBoid + "'  ");
                        strsqlpledge.AppendFormat(" and tblexternalunpledgor.cisincode = tblisin.cisincode ");
                        strsqlpledge.AppendFormat(" order by tblexternalunpledgor.ddateofunpledge  ");


                        currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, strsqlholddoc);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, strsqlpending);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, strsqlpledge);

                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                        vtablenames = new string[] { "TblExtPledgeMain", "TblExtPledgeDet", "TblExtUnPledgeDet" };
                        currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);
                        break;
                    case ClientInfoType.Freeze:
                        DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                        strsqlholddoc = new StringBuilder();
                        // CASE expressions turn the numeric codes into labels: initiator 1, 2, 3
                        // become 'Bo', 'CDs', 'DP', activation type 1, 2 become 'Current',
                        // 'Future', and sub-option 1, 2 become 'Lien', 'Statutory'. Any other code
                        // yields null because no ELSE is given.
                        strsqlholddoc.AppendFormat(" select tblclfreeze.cfreezeintrefno, tblclfreeze.nfreezeid,tblclfreeze.dfreezeinitdate  as dfreezeinitdate,tblclfreeze.dfreezeactdate as dfreezeactdate, tblclfreeze.nfreezereasoncode,  ");
                        strsqlholddoc.AppendFormat(" case ");
                        strsqlholddoc.AppendFormat("when tblclfreeze.nfreezeinitiatedby = 1 then ");
                        strsqlholddoc.AppendFormat(" 'Bo' ");
                        strsqlholddoc.AppendFormat("when tblclfreeze.nfreezeinitiatedby = 2 then ");
                        strsqlholddoc.AppendFormat(" 'CDs' ");
                        strsqlholddoc.AppendFormat(" when tblclfreeze.nfreezeinitiatedby = 3 then ");
                        strsqlholddoc.AppendFormat("  'DP' ");
                        strsqlholddoc.AppendFormat(" end as Cfreezeinitiatedby,  tblclfreeze.dexpirydate  as dexpirydate, ");
                        strsqlholddoc.AppendFormat("tblclfreeze.cfreezestatus, ");
                        strsqlholddoc.AppendFormat(" case ");
                        strsqlholddoc.AppendFormat("    when tblclfreeze.nfreezeacttype = 1 then ");
                        strsqlholddoc.AppendFormat("     'Current' ");
                        strsqlholddoc.AppendFormat("    when tblclfreeze.nfreezeacttype = 2 then ");
                        strsqlholddoc.AppendFormat("     'Future' ");
                        strsqlholddoc.AppendFormat(" end as cfreezeacttype, ");
                        strsqlholddoc.AppendFormat(" case ");
                        strsqlholddoc.AppendFormat("    when tblclfreeze.nfreezesuboption = 1 then ");
                        strsqlholddoc.AppendFormat("      'Lien' ");
                        strsqlholddoc.AppendFormat("     when tblclfreeze.nfreezesuboption = 2 then ");
                        strsqlholddoc.AppendFormat("     'Statutory' ");
                        strsqlholddoc.AppendFormat(" end as cfreezesuboption,tblclfreeze.nfreezereasoncode,tblfreezereason.cfreezereason as CFREEZEREASONDESC, tblclfreeze.coperator ");
                        strsqlholddoc.AppendFormat(" from tblclfreeze,tblfreezereason ");
                        strsqlholddoc.AppendFormat(" where tblclfreeze.nfirmnumber =  " + vFirmnumber + " ");
                        // The outer join to tblfreezereason keeps freezes whose reason code has no
                        // description; CFREEZEREASONDESC is then null.
                        strsqlholddoc.AppendFormat(" and tblclfreeze.nfreezereasoncode=tblfreezereason.nfreezereasoncode(+) ");
                        strsqlholddoc.AppendFormat(" and tblclfreeze.cclientboid = '" + vClientBoid + "' ");
                        strsqlholddoc.AppendFormat(" order by tblclfreeze.dfreezeinitdate ");

                        strsqlpending = new StringBuilder();
                        // Pairs each freeze with its unfreeze by firm, BOID and internal reference
                        // number; a freeze not yet released still appears, with a null
                        // dunfreezedate.
                        strsqlpending.AppendFormat(" select  ");
                        strsqlpending.AppendFormat(" tblclfreeze.cfreezeintrefno, tblclfreeze.nfreezeid,  ");
                        strsqlpending.AppendFormat(" tblclfreeze.dfreezeinitdate as dfreezeinitdate, ");
                        strsqlpending.AppendFormat(" tblclunfreeze.dunfreezedate as dunfreezedate, tblclfreeze.coperator ");
                        strsqlpending.AppendFormat("  from tblclfreeze, tblclunfreeze ");
                        strsqlpending.AppendFormat(" where tblclfreeze.nfirmnumber =  " + vFirmnumber + " ");
                        strsqlpending.AppendFormat(" and tblclfreeze.cclientboid = '" + vClientBoid + "' ");
                        strsqlpending.AppendFormat(" and tblclfreeze.cclientboid = tblclunfreeze.cclientboid(+) ");
                        strsqlpending.AppendFormat(" and tblclfreeze.nfirmnumber = tblclunfreeze.nfirmnumber(+) ");
                        strsqlpending.AppendFormat(" and tblclfreeze.cfreezeintrefno = tblclunfreeze.cfreezeintrefno(+)  order by tblclfreeze.dfreezeinitdate ");


                        strsqlpledge = new StringBuilder();
                        // The procedure needs a third query, so "select 1 from dual" fills the
                        // slot that this case does not use.
                        strsqlpledge.AppendFormat(" select 1 from dual  ");

                        currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                        currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, strsqlholddoc);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, strsqlpending);
                        currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, strsqlpledge);

                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                        DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                        // Only two names are given for three cursors; the third result, from the
                        // placeholder query, gets no name of its own here.
                        vtablenames = new string[] { "TblClFreezeSC", "TblClUnFreezeSC" };
                        currentDatabase.LoadDataSet(DbCmd, dSet, vtablenames);
                        break;

                    case ClientInfoType.UCCDetails:
                        strsql = new StringBuilder();
                        // Lists the client's UCC links, ordered by UCC, exchange, segment, CM id
                        // and TM id.
                        strsql.AppendFormat(" select CUCC,NEXCHANGEID,CSEGMENTCODE,CCMID,CTMID,NCONSENTFLAG,CLINKSTATUS from tblcdslclucc ");
                        strsql.AppendFormat(" where tblcdslclucc.nfirmnumber = " + vFirmnumber + "  ");
                        strsql.AppendFormat(" and tblcdslclucc.cclientboid = '" + vClientBoid + "' ");
                        strsql.AppendFormat(" order by CUCC,NEXCHANGEID,CSEGMENTCODE,CCMID,CTMID   ");

                        DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                        dSet = currentDatabase.ExecuteDataSet(DbCmd);
                        break;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DbCmd != null) DbCmd.Dispose();
            }
            return dSet;
        }

        /// <summary>
        /// Streams the client list for one firm, or for every firm when vFirmnumber is 0 or less,
        /// to vBorrowReader. For branch logins the list is limited to the branches the user may
        /// see. Nothing is returned; rows reach the caller only through the reader passed in.
        /// </summary>
        public void GetAllClientDetails(int vFirmnumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand DbCmd = null;

            string strsqlpending = string.Empty;
            try
            {

                // The base select ends with the FROM list and no WHERE, so the branch block below
                // can add an inline view to that list before the WHERE clause is appended.
                strsqlpending = "select tblclmast.cclientboid as CCLIENTBOID ,CCLIENTNAME as CCLIENTNAME,tblclmast.cdpinternalreferenceno as cdpinternalreferenceno,tblclmast.cbranchcode as CBRANCHCODE,cfamilycode as CFAMILYCODE,tbldpstatus.cdpstatusdescription as cdpstatusdescription,tblcldetails.citpannumber,tblclmast.cldclientcode,tblcldetails.daccountopeningdate,tblclmast.nfirmnumber from tblclmast,tbldpstatus,tblcldetails ";

                // For a branch login ("Y"), an inline view tempbruser of allowed (firm, branch)
                // pairs is added. It takes the user's branches from tblInternetUser for the
                // current financial year, joined by UNION with sub-branches in tbliesubbranch
                // marked Callowdplogin 'Y'.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    if (vFirmnumber > 0)
                    {
                        strsqlpending += string.Format(" ,( select  tblInternetUser.nfirmnumber,tblInternetUser.cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), vFirmnumber, SqlText(CurrUserObj.LoginName));
                        strsqlpending += string.Format(" union  select tbliesubbranch.nfirmnumber,tbliesubbranch.cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}'  and tbliesubbranch.Callowdplogin='Y'  ) tempbruser ", vFirmnumber, SqlText(CurrUserObj.LoginName));
                    }
                    else
                    {
                        // With no firm given, both halves of the view join tblcompany instead of
                        // fixing a firm number, so tempbruser covers the user's branches in every
                        // firm listed there.
                        strsqlpending += string.Format(" ,( select  tblInternetUser.nfirmnumber,tblInternetUser.cbranchcode from tblInternetUser,tblcompany where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber=tblcompany.nfirmnumber and tblInternetUser.cOperator='{1}'    ", SqlText(CurrUserObj.CFINANCIALYEAR), SqlText(CurrUserObj.LoginName));
                        strsqlpending += string.Format(" union  select tbliesubbranch.nfirmnumber,tbliesubbranch.cbranchcode from tbliesubbranch,tblcompany where tbliesubbranch.nfirmnumber=tblcompany.nfirmnumber  and tbliesubbranch.cOperator='{0}'  and tbliesubbranch.Callowdplogin='Y'  ) tempbruser ", SqlText(CurrUserObj.LoginName));
                    }
                }

                // This WHERE must come after the inline view and before any filter that uses
                // tempbruser; the joins tie each client to its status description and its detail
                // row.
                strsqlpending += " where tblclmast.cclientstatus=tbldpstatus.cdpstatus  and tblclmast.nfirmnumber = tblcldetails.nfirmnumber and tblclmast.cclientboid = tblcldetails.cclientboid ";

                // A firm number of 0 or less adds no firm filter, so clients of all firms are
                // listed.
                if (vFirmnumber > 0)
                    strsqlpending += string.Format(" and tblclmast.nfirmnumber={0}   ", vFirmnumber);

                // Matches each client's firm and branch against tempbruser; without this step the
                // inline view would act as a cross join and give no restriction.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strsqlpending += string.Format(" and tblclmast.nfirmnumber=tempbruser.nfirmnumber ");
                    strsqlpending += string.Format(" and tblclmast.cbranchcode=tempbruser.cbranchcode ");
                }

                DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, strsqlpending);
                // The two unused query slots of sp_getclientbillquery receive a one-row
                // placeholder so that all three cursors can be opened.
                currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, "select 1 from dual");
                currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, "select 1 from dual");

                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                // The command and the caller's BorrowReader go to DALDatabase.ExecuteReader; the
                // command is disposed in finally once that call has returned.
                DALDatabase.ExecuteReader(currentDatabase, DbCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DbCmd != null) DbCmd.Dispose();
            }
        }

        /// <summary>
        /// Looks up clients by partial code and streams them to vBorrowReader. "BoId" matches the
        /// end of the BOID, and "Pan" and "LdCode" match the start of the PAN or the LD client
        /// code. Any other option adds no code filter, so every client, of the firm when
        /// vFirmnumber is above 0, is returned.
        /// </summary>
        public void GetClientCode(int vFirmnumber, string vClientcode, string vOption, DALBase.BorrowReader vBorrowReader)
        {
            var vcode = vClientcode;
            DbCommand DbCmd = null;
            // A BOID search is left-padded to eight characters with zeros, so "1234" becomes
            // "00001234" and matches BOIDs ending in those eight characters. A null code with this
            // option throws here, before the try block.
            if (vOption == "BoId")
                vcode = Convert.ToString(vClientcode).PadLeft(8, '0');
            // Quotes are doubled, but '%' and '_' are not touched, so they still act as LIKE
            // wildcards inside the search text.
            vcode = SqlText(vcode);

            string strqry = string.Empty;
            try
            {
                strqry = "select tblclmast.CCLIENTBOID as CCLIENTBOID ,tblclmast.CCLIENTNAME as CCLIENTNAME,tblclmast.cdpinternalreferenceno as cdpinternalreferenceno,tblclmast.cbranchcode as CBRANCHCODE,tblclmast.cfamilycode as CFAMILYCODE,tbldpstatus.cdpstatusdescription as cdpstatusdescription,tblcldetails.citpannumber,tblclmast.cldclientcode,tblcldetails.daccountopeningdate,tblclmast.nfirmnumber from tblclmast,tbldpstatus,tblcldetails "
                       +" where tblclmast.cclientstatus=tbldpstatus.cdpstatus  and tblclmast.nfirmnumber = tblcldetails.nfirmnumber and tblclmast.cclientboid = tblcldetails.cclientboid ";
                if (vFirmnumber > 0) strqry += string.Format(" and tblclmast.nfirmnumber={0}   ", vFirmnumber);

                // Suffix match for BOIDs, for example like '%00001234'; the option checks are
                // exact and case sensitive, so "boid" adds no filter.
                if (vOption == "BoId")
                    strqry += string.Format(" and tblclmast.cclientboid like '%{0}'   ", vcode);

                if (vOption == "Pan")
                    strqry += string.Format(" and tblcldetails.citpannumber like '{0}%'   ", vcode);

                if (vOption == "LdCode")
                    strqry += string.Format(" and tblclmast.cldclientcode like '{0}%'   ", vcode);


                DbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                currentDatabase.AddInParameter(DbCmd, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DbCmd, "icclientaddr", DbType.String, strqry);
                currentDatabase.AddInParameter(DbCmd, "icholdingsql1", DbType.String, "select 1 from dual");
                currentDatabase.AddInParameter(DbCmd, "icholdingsql2", DbType.String, "select 1 from dual");

                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, DbCmd, "cur_out_third_table");

                // As in GetAllClientDetails, the rows reach the caller only through the reader
                // passed in, and the command is disposed after ExecuteReader returns.
                DALDatabase.ExecuteReader(currentDatabase, DbCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DbCmd != null) DbCmd.Dispose();
            }
        }

        /// <summary>
        /// Lists a client's instructions whose slip numbers fall inside the range of an issued
        /// instruction book. vOption selects on-market, off-market, interdepository or early pay-in
        /// rows, or "All" to join the four with UNION. The rows come back as a single DataTable
        /// named Table1.
        /// </summary>
        public DataTable GetClientInfoDISZoom(long vFirmNumber, string vClientCode, IssueInstructionBookSC vIssueInstructionBookSC, string vOption)
        {
            DataTable Dt = new DataTable();
            DbCommand DbCmd = null;

            StringBuilder strsql = new StringBuilder();

            try
            {
                // Client code and both slip numbers are escaped first, since each is embedded
                // inside quoted SQL literals in every branch below.
                var vClientCodeSql = SqlText(vClientCode);
                var vStartSlip = SqlText(Convert.ToString(vIssueInstructionBookSC.CSTARTSLIPNUMBER));
                var vEndSlip = SqlText(Convert.ToString(vIssueInstructionBookSC.CENDSLIPNUMBER));

                if (vOption == "OnMarket" || vOption == "All")
                {
                    // Builds the displayed serial. A negative serial shows 'Closure'; otherwise
                    // the trimmed slip prefix is padded to 4 characters and followed by the serial
                    // padded to 12 digits. Slip "AB" with serial 42 gives "AB  000000000042", and
                    // a null slip gives four spaces.
                    strsql.AppendLine(" Select decode(sign(tblonmarket.NSERIALNO),-1,'Closure' ,");
                    strsql.AppendLine(" nvl(rpad(trim(tblonmarket.cslipno), 4, ' '), '    ') ");
                    strsql.AppendLine(" || lpad(trim(to_char(tblonmarket.nserialno)), 12, '0')) as cSerialno, ");
                    // Concatenating chr(160) turns each date into text that starts with a
                    // non-breaking space, so these columns reach the DataTable as strings, not
                    // dates.
                    strsql.AppendLine(" chr(160) || tblOnmarket.dDateofissue as ddateofissue, ");
                    strsql.AppendLine(" chr(160) || tblOnmarket.dExecutiondate as dexecutiondate, ");
                    strsql.AppendLine(" tblOnmarket.cIsincode, ");
                    strsql.AppendLine(" dpcdsl.fn_getname(" + vFirmNumber + ", tblOnmarket.cIsincode, 'Isin') as Isinname, ");
                    strsql.AppendLine(" tblonmarket.nquantity, 'On Market' as instructiontype ");
                    strsql.AppendLine(" from tblonmarket ");
                    strsql.AppendLine(" where tblonmarket.nfirmnumber = " + vFirmNumber + " ");
                    strsql.AppendLine(" and tblonmarket.cclientboid = '" + vClientCodeSql + "' ");
                    strsql.AppendLine(" and tblOnmarket.nFiletype = 3 ");
                    // The book's slip numbers are split by position: characters 1 to 4 are the
                    // slip prefix, and the rest is the serial. For example, start "ABCD000010" and
                    // end "ABCD000020" select serials 10 to 20 with cslipno 'ABCD'; the end slip's
                    // prefix is not compared.
                    strsql.AppendLine(" and tblonmarket.nserialno >= substr('" + vStartSlip + "' ,5 )");
                    strsql.AppendLine(" and tblonmarket.nserialno <= substr('" + vEndSlip + "' , 5 )");
                    strsql.AppendLine(" and tblOnmarket.cPoainstruction = 'N' ");
                    strsql.AppendLine(" and tblonmarket.cslipno = substr('" + vStartSlip + "', 1 , 4 )");
                    // With "All", each of the first three blocks ends with UNION, so the four
                    // selects join into one statement; UNION also removes exact duplicate rows.
                    if (vOption == "All")
                        strsql.AppendLine(" Union ");
                }
                if (vOption == "OffMarket" || vOption == "All")
                {

                    strsql.AppendLine("  Select decode(sign(tbloffmarket.NSERIALNO),-1,'Closure', ");
                    strsql.AppendLine(" nvl(rpad(trim(tbloffmarket.cslipno), 4, ' '), '    ') ");
                    strsql.AppendLine(" || lpad(trim(to_char(tbloffmarket.nserialno)), 12, '0')) as cSerialno, ");
                    strsql.AppendLine(" chr(160) ||tblOffmarket.dDateofissue as ddateofissue, ");
                    strsql.AppendLine(" chr(160) || tblOffmarket.dExecutiondate as dexecutiondate, ");
                    strsql.AppendLine(" tblOffmarket.cIsincode, ");
                    strsql.AppendLine(" dpcdsl.fn_getname(" + vFirmNumber + ", tblOffmarket.cIsincode, 'Isin') as Isinname, ");
                    strsql.AppendLine(" tblOffmarket.nQuantity, 'Off Market' as instructiontype ");
                    strsql.AppendLine(" From tblOffmarket ");
                    strsql.AppendLine(" where tblOffmarket.nfirmnumber = " + vFirmNumber + " ");
                    strsql.AppendLine(" and tblOffmarket.cclientboid = '" + vClientCodeSql + "' ");
                    strsql.AppendLine(" and tblOffmarket.nFiletype = 5 ");
                    strsql.AppendLine(" and tblOffmarket.nserialno >= substr('" + vStartSlip + "' ,5 )");
                    strsql.AppendLine(" and tblOffmarket.nserialno <= substr('" + vEndSlip + "' , 5 )");
                    strsql.AppendLine(" and tblOffmarket.cPoainstruction = 'N' ");
                    strsql.AppendLine(" and tblOffmarket.cslipno = substr('" + vStartSlip + "', 1 , 4 )");
                    if (vOption == "All")
                        strsql.AppendLine(" Union ");
                }
                if (vOption == "Interdepository" || vOption == "All")
                {

                    strsql.AppendLine("  Select decode(sign(tblinterdepository.NSERIALNO),-1,'Closure', ");
                    strsql.AppendLine(" nvl(rpad(trim(tblinterdepository.cslipno), 4, ' '), '    ') ");
                    strsql.AppendLine(" || lpad(trim(to_char(tblinterdepository.nserialno)), 12, '0')) as cSerialno, ");
                    strsql.AppendLine(" chr(160) ||tblinterdepository.dDateofissue as ddateofissue, ");
                    strsql.AppendLine(" chr(160) || tblinterdepository.dExecutiondate as dexecutiondate, ");
                    strsql.AppendLine(" tblinterdepository.cIsincode, ");
                    strsql.AppendLine(" dpcdsl.fn_getname(" + vFirmNumber + ", tblinterdepository.cIsincode, 'Isin') as Isinname, ");
                    strsql.AppendLine(" tblinterdepository.nQuantity, 'Interdepository' as instructiontype ");
                    strsql.AppendLine(" From tblinterdepository ");
                    strsql.AppendLine(" where tblinterdepository.nfirmnumber = " + vFirmNumber + " ");
                    strsql.AppendLine(" and tblinterdepository.cclientboid = '" + vClientCodeSql + "' ");
                    strsql.AppendLine(" and tblinterdepository.nFiletype = 4 ");
                    strsql.AppendLine(" and tblinterdepository.nserialno >= substr('" + vStartSlip + "' ,5 )");
                    strsql.AppendLine(" and tblinterdepository.nserialno <= substr('" + vEndSlip + "' , 5 )");
                    strsql.AppendLine(" and tblinterdepository.cPoainstruction = 'N' ");
                    strsql.AppendLine(" and tblinterdepository.cslipno = substr('" + vStartSlip + "', 1 , 4 )");
                    if (vOption == "All")
                        strsql.AppendLine(" Union ");
                }
                // Early pay-in rows come from tblonmarket like the on-market block, told apart by
                // their own nFiletype value and labelled 'Early PayIn'.
                if (vOption == "EarlyPayin" || vOption == "All")
                {
                    strsql.AppendLine(" Select decode(sign(tblonmarket.NSERIALNO),-1,'Closure', ");
                    strsql.AppendLine(" nvl(rpad(trim(tblonmarket.cslipno), 4, ' '), '    ') ");
                    strsql.AppendLine(" || lpad(trim(to_char(tblonmarket.nserialno)), 12, '0')) as cSerialno, ");
                    strsql.AppendLine(" chr(160) || tblOnmarket.dDateofissue as ddateofissue, ");
                    strsql.AppendLine(" chr(160) || tblOnmarket.dExecutiondate as dexecutiondate, ");
                    strsql.AppendLine(" tblOnmarket.cIsincode, ");
                    strsql.AppendLine(" dpcdsl.fn_getname(" + vFirmNumber + ", tblOnmarket.cIsincode, 'Isin') as Isinname, ");
                    strsql.AppendLine(" tblonmarket.nquantity, 'Early PayIn' as instructiontype ");
                    strsql.AppendLine(" from tblonmarket ");
                    strsql.AppendLine(" where tblonmarket.nfirmnumber = " + vFirmNumber + " ");
                    strsql.AppendLine(" and tblonmarket.cclientboid = '" + vClientCodeSql + "' ");
                    strsql.AppendLine(" and tblOnmarket.nFiletype = 10 ");
                    strsql.AppendLine(" and tblonmarket.nserialno >= substr('" + vStartSlip + "' ,5 )");
                    strsql.AppendLine(" and tblonmarket.nserialno <= substr('" + vEndSlip + "' , 5 )");
                    strsql.AppendLine(" and tblOnmarket.cPoainstruction = 'N' ");
                    strsql.AppendLine(" and tblonmarket.cslipno = substr('" + vStartSlip + "', 1 , 4 )");
                }

                // Sorts by column positions: 1 is cSerialno and 5 is Isinname. An unrecognised
                // vOption leaves only this ORDER BY in the text, which fails to execute and goes
                // to the catch.
                strsql.AppendLine(" order by 1,5");
                DbCmd = currentDatabase.GetSqlStringCommand(strsql.ToString());
                // Dt is replaced only when the query succeeds; after a failure the method returns
                // the empty DataTable created at the start.
                Dt = DALDatabase.ExecuteDataTable(currentDatabase, DbCmd, "Table1");


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DbCmd != null) DbCmd.Dispose();
            }
            return Dt;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; O'Neil
        /// becomes O''Neil and null stays null.
        /// </summary>
        private static string SqlText(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        #endregion General Methods


    }
    #endregion
}
