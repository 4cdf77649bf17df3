/*
 * Builds and runs the holding-report queries for the data layer, plus the mobile and scheduled
 * report runs that use them. Most methods assemble Oracle SQL text in a StringBuilder from a
 * search object such as HoldingSC or TransactionSC, run it on currentDatabase through Enterprise
 * Library, and return the first table or the whole DataSet. Quoted text values pass through
 * EscapeSqlLiteral first, while numbers and formatted dates are written straight into the SQL.
 * Heavier report assembly goes to MainReport and ReportTranStDAL, which get this instance's
 * connection or user object. The mobile and scheduler paths read company and layout rows, fill
 * HoldingSC from stored flags, and hand the data to RptMobileClientHolding, a DevExpress
 * XtraReport, returning file paths; failures go to DALException.SendException.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Configuration;
using BelmeRa.DAL;
using TelraVio;

using System.Text;
using System.IO;
using BelmeRa.Model.Reports;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;




namespace DAL.Reports
{
    /// <summary>
    /// Data-access class for the holding reports, built on DALBase. Every query runs on
    /// currentDatabase, and the user object given to the constructor is passed to the base.
    /// CurrUserObj.LoginName is read by the hidden-client filter in GetBoHoldingSingle and passed
    /// on in GetClientTranStReportZoom, so each instance is tied to one login. Most methods build
    /// SQL text, run it once, dispose the command in a finally block and return what came back.
    /// </summary>
    public sealed class ReportHoldingDAL : DALBase
    {
        /// <summary>
        /// Set only inside GetClientTranStReportZoom, which creates a new ReportTranStDAL with this
        /// instance's user on every call. Until that method runs it stays null, and nothing else
        /// here reads it.
        /// </summary>
        ReportTranStDAL mReportTranStDAL = null;
        /// <summary>
        /// Passes the logged-in user to DALBase and sets nothing else, so mReportTranStDAL starts
        /// out null.
        /// </summary>
        public ReportHoldingDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal: a'b becomes
        /// a''b, and the literal '{0}' then carries a'b to the database unchanged. Null stays null,
        /// and string.Format writes null as an empty string, which produces ''. No other character
        /// is touched, so the result belongs only between single quotes, never as a bare number or
        /// a SQL fragment.
        /// </summary>
        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Function to Save the Layout Details in the reportLayout Configuration
        /// </summary>
        /// <param name="vReportCode">Gets the Report Code for the Layout</param>
        /// <param name="ReportName">Gets the file Name to be Exported</param>
        /// <param name="vfile">Gets the File to be Exported</param>       
        public string SaveLayoutDetails(string vReportCode, string ReportName, string vfile)
        {
            // Stays empty when the procedure call throws and SendException returns, so callers
            // then get an empty string instead of the procedure's result.
            string vresult = string.Empty;
            // The procedure always receives this fixed code 2 and the name Holding.
            // GetLayoutDetails and ScheduleruserDet read TBLCDSLLAYOUT with nreportid 2, so keep
            // these values in step with them.
            string vreportcode = "2";
            string vicreportname = "Holding";
            DbCommand dbCommand = null;
            string vrptname = string.Empty;
            try
            {
                // Calls the package procedure sp_savelayout. It receives the fixed code, the fixed
                // name and vfile as the layout content.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_reportimagedata.sp_savelayout");
                // SetResult prepares this command's result handling before the inputs are added
                // and before it runs. GetResult reads the outcome back from the same dbCommand
                // afterwards, so both calls must get this one command object.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "inreportcode", DbType.String, vreportcode);
                currentDatabase.AddInParameter(dbCommand, "icreportname", DbType.String, vicreportname);
                currentDatabase.AddInParameter(dbCommand, "icinstfile", DbType.String, vfile);

                // Returns no rows. The outcome arrives only through the result that GetResult
                // reads next.
                currentDatabase.ExecuteNonQuery(dbCommand);
                vresult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                // Errors go to DALException.SendException. If that call returns, the method goes
                // on to return the empty vresult.
                DALException.SendException(ex);
            }
            finally
            {
                // Runs whether or not the call failed. dbCommand is null only when
                // GetStoredProcCommand itself threw, and then there is nothing to dispose.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return vresult;
        }
        /// <summary>
        /// Returns every TBLCDSLLAYOUT row with nreportid 2, all columns, in a DataTable named
        /// LAYOUTSETTING. The report id is fixed in the SQL, and the command is disposed right
        /// after the table is filled.
        /// </summary>
        public DataTable GetLayoutDetails(int vFirmNumber)
        {
            DataTable mDataTable = null;
            DbCommand dbCommand = null;

            string vsqlCommandText = string.Empty;

            vsqlCommandText = "select * from TBLCDSLLAYOUT where nreportid=2";

            dbCommand = currentDatabase.GetSqlStringCommand(vsqlCommandText.ToString());
            // DALDatabase.ExecuteDataTable gets LAYOUTSETTING as the name for the returned table.
            mDataTable = DALDatabase.ExecuteDataTable(currentDatabase, dbCommand, "LAYOUTSETTING");
            dbCommand.Dispose();

            return mDataTable;
        }
        /// <summary>
        /// Lists client master rows with address, status and back-office flags for one holding
        /// date, adds the cClientPOA and cNoHolding flags, and returns the first table. vBoid picks
        /// the mode: text containing MOBILE# switches to a client-name prefix search and an inner
        /// join on the holding-dates subquery, anything else is a substring match on the client id.
        /// vBoid must not be null, because Contains is called on it before the blank test further
        /// down. vHoldingDate must be dd/mm/yyyy text because it goes into to_date.
        /// </summary>
        public DataTable GetBoHoldingSingle(string vHoldingDate, string vBoid, int vFirmnumber, bool vIsBranchLogin, string vUsername, string vFinancialyear, string vUds = null)
        {

            DataSet mdataSet = null;
            DbCommand dbCommand = null;
            StringBuilder stringBuilderQuery = null;
            try
            {
                stringBuilderQuery = new StringBuilder();

                // The SELECT list is built one column per line. The permanent telephone indicator,
                // permanent telephone and permanent email are constant single spaces here, not
                // table values.
                stringBuilderQuery.AppendLine(" select TBLCDSLCLMAST.nFirmnumber,");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientBoId,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cClientName,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cBranchCode,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cFamilyCode,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cgroupcode,  ");
                // Clients with no row in tbltemp get N through nvl, so the column is never null.
                stringBuilderQuery.AppendLine(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA , ");
                // Y when the outer-joined tbltempnoholding row is absent, meaning the client has
                // no TBLCDSLCLHOLDINGDATESNEW row for vHoldingDate, and N when one exists. In
                // MOBILE# mode that join is inner, so every returned row reads N.
                stringBuilderQuery.AppendLine(" decode(tbltempnoholding.cClientboid,null,'Y','N') as cNoHolding, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress1,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress2, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientAddress3, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientCity,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientState,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientCountry,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientPincode,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cclienttelephoneno,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cClientFaxno,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cITPanNumber, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cEmailAddress,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress1,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress2, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientAddress3,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientcity, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientstate,  ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientCountry, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientPincode,  ");
                stringBuilderQuery.AppendLine(" ' ' as cPTelindicator, ");
                stringBuilderQuery.AppendLine(" ' ' as cpclienttelephoneno, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cPClientFaxno, ");
                stringBuilderQuery.AppendLine(" ' ' as cPEmailAddress, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.nCustomerCategorycode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.nCustomerStatuscode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.cCustomereducationcode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiestFacility, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmittransactionstatement, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                // A null cOmitBill is reported as N.
                stringBuilderQuery.AppendLine(" nvl(TBLCDSLCLBACKOFFDETAILS.cOmitBill,'N') as cOmitBill , ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cOmitTranstmtWhileBillPrn, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cFreezaccount, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cDigitalStatus, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cdpinternalreferenceno,tblcdslclmast.CLDCLIENTCODE  ");
                // Joins use the comma-list Oracle style: the join conditions sit in the WHERE
                // clause below, and (+) marks the side that may have no matching row.
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLDETAILS,TBLCDSLCLBACKOFFDETAILS, ");

                // tbltemp gives one row per client. cClientPOA is Y when any TBLCDSLBOPOAHOLDER
                // row with holder code 1 or FRH exists, because decode maps a joined row to Y and
                // max takes the highest. A client with none keeps one null-joined row, decode
                // gives N, and max returns N.
                stringBuilderQuery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                stringBuilderQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                // The firm filter is added only for a positive number. With 0 or less, the
                // subquery covers clients of every firm.
                if (vFirmnumber > 0)
                {
                    stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The (+) on cholder makes the holder-code test part of the outer join. A client
                // whose only POA rows have other holder codes still appears, with N.
                stringBuilderQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.cholder(+)  in ('1','FRH') ");
                // Joining TBLCDSLCOMPANY drops clients whose firm number has no company row.
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                stringBuilderQuery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                // tbltempnoholding lists the firm's clients that have a TBLCDSLCLHOLDINGDATESNEW
                // row for vHoldingDate. The date test carries no (+), so rows without a
                // holding-dates match are filtered out and only clients with such a row come back.
                stringBuilderQuery.AppendLine(" ,(select TBLCDSLCLMAST.nfirmnumber ,TBLCDSLCLMAST.cclientboid ");
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLCLHOLDINGDATESNEW,TBLCDSLCOMPANY ");
                stringBuilderQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLCLHOLDINGDATESNEW.cclientboid(+)");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLHOLDINGDATESNEW.nfirmnumber(+)");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                if (vFirmnumber > 0)
                {
                    stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }
                // The closing parenthesis that ends the subquery is inside this format string.
                // vHoldingDate is escaped and quoted, and to_date needs it in dd/mm/yyyy form.
                stringBuilderQuery.AppendFormat(" and TBLCDSLCLHOLDINGDATESNEW.dholdingdate=to_date('{0}','dd/mm/yyyy')) tbltempnoholding ", EscapeSqlLiteral(vHoldingDate));

                // Client master rows must have matching detail and back-office rows. These joins
                // are inner, so a client without either row is not listed.
                stringBuilderQuery.AppendLine(" where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLDETAILS.cclientboid");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid");

                // tbltemp is outer-joined, so clients without a POA summary row stay in the list.
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // In MOBILE# mode only clients with a holding-dates row for the date are kept
                // (inner join). Otherwise the outer join keeps every client and cNoHolding marks
                // those without such a row.
                if (vBoid.Contains("MOBILE#"))
                {
                    stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempnoholding.nfirmnumber ");
                    stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempnoholding.cclientboid ");
                }
                else
                {
                    stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempnoholding.nfirmnumber(+) ");
                    stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempnoholding.cclientboid(+) ");
                }

                // A client is kept while the account is open or was closed on or after
                // vHoldingDate. A client closed the day before the holding date is dropped.
                stringBuilderQuery.AppendLine(" and (TBLCDSLCLDETAILS.daccountclosingdate is null or  ");
                stringBuilderQuery.AppendLine(string.Format(" TBLCDSLCLDETAILS.daccountclosingdate >= TO_DATE('{0}', 'dd/mm/yyyy')) ", EscapeSqlLiteral(vHoldingDate)));
                // Rows whose client id equals cdpinternalreferenceno are left out.
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid != TBLCDSLCLMAST.cdpinternalreferenceno ");

                // The same optional firm filter, here on the outer query; firm 0 or below lists
                // every firm.
                if (vFirmnumber > 0)
                {
                    stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vFirmnumber);
                }

                // Branch logins see only clients whose branch code appears in the subqueries for
                // vUsername. The firm number is inserted into those subqueries as given, even when
                // it is 0.
                if (vIsBranchLogin)
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // Without vUds, the allowed branch codes are the union of three sources:
                        // branches where the user is operator for vFinancialyear, sub-branches
                        // where the user is operator with Callowdplogin Y, and branches whose
                        // cldusers text contains the user name.
                        if (string.IsNullOrWhiteSpace(vUds))
                        {
                            // The parenthesis opened here closes at the end of the third
                            // AppendFormat, so the three calls must stay together and in this
                            // order.
                            stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                            stringBuilderQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y'   ", vFirmnumber, EscapeSqlLiteral(vUsername));
                            // instr(...)>0 is a substring test on the cldusers text, not a match
                            // against a single list entry.
                            stringBuilderQuery.AppendFormat(" union  select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and instr(tblCdslInetuser.cldusers,'{2}')>0  ) ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                        }
                        else
                        {
                            // With vUds set, its text is inserted as-is in place of the branch
                            // subqueries, so it must be a complete SQL condition that starts with
                            // its own and.
                            stringBuilderQuery.AppendFormat(" {0} ", vUds);
                        }
                    }
                    else
                    {
                        // Non-mobile branch logins use only the operator and sub-branch sources;
                        // the closing parenthesis is in the second format string.
                        stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.cbranchcode in  (select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear='{0}' and tblCdslInetuser.nfirmnumber={1} and tblCdslInetuser.cOperator='{2}'    ", EscapeSqlLiteral(vFinancialyear), vFirmnumber, EscapeSqlLiteral(vUsername));
                        stringBuilderQuery.AppendFormat(" union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber={0}  and TBLCDSLIESUBBRANCH.cOperator='{1}'  and TBLCDSLIESUBBRANCH.Callowdplogin='Y' ) ", vFirmnumber, EscapeSqlLiteral(vUsername));
                    }
                }
                // Leaves out clients listed in TBLCDSLCLMASTHide for the current login name, taken
                // from CurrUserObj. Each login can therefore see a different list for the same
                // arguments.
                stringBuilderQuery.AppendFormat("  and not exists (select 'x' from TBLCDSLCLMASTHide where TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLMASTHide.nfirmnumber and TBLCDSLCLMAST.cclientboid=TBLCDSLCLMASTHide.cclientboid and TBLCDSLCLMASTHide.Cuser = '{0}'  ) ", EscapeSqlLiteral(CurrUserObj.LoginName));

                // A blank vBoid adds no client filter. In MOBILE# mode without vUds, the text
                // after MOBILE# is a name prefix. Any other value matches anywhere in the client
                // id, so 123 finds every id that contains 123.
                if (!string.IsNullOrWhiteSpace(vBoid))
                {
                    if (vBoid.Contains("MOBILE#"))
                    {
                        // With vUds present, MOBILE# adds no name filter; the vUds fragment is
                        // then the only narrowing besides firm and date.
                        if (string.IsNullOrWhiteSpace(vUds))
                        {
                            // MOBILE#AB becomes AB and gives cclientname like 'AB%'. MOBILE# alone
                            // leaves an empty string and adds no filter.
                            vBoid = vBoid.Replace("MOBILE#", "");
                            if (!string.IsNullOrWhiteSpace(vBoid))
                                stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.cclientname like '{0}%' ", EscapeSqlLiteral(vBoid));
                        }
                    }
                    else
                        stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.cclientboid like '%{0}%' ", EscapeSqlLiteral(vBoid));
                }

                // Rows come back ordered by client id.
                stringBuilderQuery.AppendLine(" order by TBLCDSLCLDETAILS.cclientboid");
                dbCommand = currentDatabase.GetSqlStringCommand(stringBuilderQuery.ToString());
                // The single SELECT produces one table in the DataSet, which is returned below.
                mdataSet = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // Reads table 0 of the DataSet, which is assigned only when the query ran.
            return mdataSet.Tables[0];
        }


        /// <summary>
        /// Returns one row per client, ISIN, settlement id and holding date, with quantities split
        /// by holding type, a rate for DMARKETDATE and a value. The SQL is one WITH query:
        /// TBLCDSLCLMASTFILTER holds the clients that pass vWherecondition, with their details,
        /// ledger balance and POA flag; holding turns each TBLCDSLBOHOLDINGNEW row into typed
        /// columns with a rate; the final SELECT joins the two and sums per group.
        /// </summary>
        public DataTable GetGlobBoHolding(HoldingSC vHoldingSC)
        {

            DataSet mdataSet = null;
            DbCommand dbCommand = null;
            StringBuilder stringBuilderQuery = null;
            string vWherecondition = string.Empty;
            string POAJOIN = string.Empty;
            try
            {
                stringBuilderQuery = new StringBuilder();
                DateTime? vMarket = DateTime.Now;


                // vWherecondition collects optional filters as AND clauses. It is appended inside
                // TBLCDSLCLMASTFILTER, so each clause may name only tables in that CTE's FROM
                // list, such as TBLCDSLCLMAST, TBLCDSLCLBACKOFFDETAILS and tbltemp.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CBRANCHCODE))
                {
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vHoldingSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vHoldingSC.CGROUPCODE))
                {
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vHoldingSC.CGROUPCODE));
                }


                // The family range applies only when both ends are set. Single & evaluates both
                // tests, which here gives the same result as &&. Bounds are inclusive text
                // comparisons: from A1 to A3 takes A1, A2 and A3, and also A10, because text order
                // compares character by character.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOFAMILYCODE))
                {
                    vWherecondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vHoldingSC.CFROMFAMILYCODE));
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vHoldingSC.CTOFAMILYCODE));
                }
                // The name range needs ALPHA set and both names given. Stored names are trimmed
                // before the comparison, while the bounds are used as given.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOCLIENTNAME) && vHoldingSC.ALPHA)
                {
                    vWherecondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(vHoldingSC.CFROMCLIENTNAME));
                    vWherecondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(vHoldingSC.CTOCLIENTNAME));
                }
                // Both bounds use FilterBOID, so the range holds a single id: >= X and <= X keeps
                // exactly X. It applies only when CODE is set.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) & !string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) && vHoldingSC.CODE)
                {
                    vWherecondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vHoldingSC.FilterBOID));
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vHoldingSC.FilterBOID));
                }

                // The UDS client list applies only when NONE is set. ToSqlInList supplies the text
                // placed after IN.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.UDSClients) && vHoldingSC.NONE)
                {
                    vWherecondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vHoldingSC.UDSClients));
                }
                // Digital, easy and POA filters each come as an exclude and an include flag. With
                // both flags of a pair set, the two clauses contradict each other, for example
                // cDigitalStatus = 'N' and = 'Y', and no client remains.
                if (vHoldingSC.ExcludeDigital)
                {
                    vWherecondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if (vHoldingSC.IncludeDigital)
                {
                    vWherecondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }

                POAJOIN = " ";
                // The bounce-mail filter needs both dates; with either one absent the flag adds
                // nothing. It keeps clients with a TBLCDSLDIGITALREPORTS row of type CL-Holding
                // for FinancialYear, nstatus other than 2, and a send day inside the range. Send
                // dates are truncated to the day, so both end days count in full.
                if (vHoldingSC.IsDigitalBounceMail)
                {
                    if (vHoldingSC.dDigitalBounceMailFromDate.HasValue && vHoldingSC.dDigitalBounceMailToDate.HasValue)
                    {
                        vWherecondition += string.Format(" AND  exists (" +
                                                                       "select 'x' " +
                                                                       "   from TBLCDSLDIGITALREPORTS " +
                                                                       "  where  (trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy') " +
                                                                       " and trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) " +
                                                                       " and TBLCDSLDIGITALREPORTS.cfinancialyear='{2}' " +
                                                                       " and TBLCDSLDIGITALREPORTS.nstatus<>2 " +
                                                                       " and  TBLCDSLDIGITALREPORTS.CFILETYPE='CL-Holding' " +
                                                                       " and TBLCDSLCLMAST.cclientboid=TBLCDSLDIGITALREPORTS.CCLIENTCODE  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLDIGITALREPORTS.nfirmnumber  " +
                                                                       " ) ", string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailToDate), EscapeSqlLiteral(vHoldingSC.FinancialYear));

                        POAJOIN = " ";
                    }
                }

                // Excluding easy clients needs both cEasiFacility and cOmitBoHoldingStatement to
                // be N; including them needs either one to be Y.
                if (vHoldingSC.ExcludeEasy)
                {
                    vWherecondition += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility='N' and TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement='N' ) ";
                }

                if (vHoldingSC.IncludeEasy)
                {
                    vWherecondition += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility = 'Y' or TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement = 'Y') ";
                }



                // Excluding POA keeps clients whose tbltemp flag is N or absent; including POA
                // keeps only those with Y.
                if (vHoldingSC.ExcludePoa)
                {
                    vWherecondition += " and   nvl(tbltemp.cClientPOA,'N') = 'N' ";

                }
                if (vHoldingSC.IncludePoa)
                {
                    vWherecondition += " and tbltemp.cClientPOA = 'Y' ";

                }


                // TBLCDSLCLMASTFILTER carries client identity, names in initcap, branch and family
                // names, address and contact text, status descriptions, the ledger balance nbal
                // and the POA flag. initcap turns ABC TRADERS into Abc Traders.
                stringBuilderQuery.AppendLine("  with TBLCDSLCLMASTFILTER as ");
                stringBuilderQuery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid, ");
                stringBuilderQuery.AppendLine(" initcap(TBLCDSLCLMAST.cclientname) as cclientname, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE,initcap(TBLCDSLBRMAST.cbranchname) AS cbranchname, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,TBLCDSLFAMILY.cfamilyname AS CFAMILYNAME,TBLCDSLCLMAST.cgroupcode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLDETAILS.citpannumber,TBLCDSLCLBACKOFFDETAILS.cDigitalStatus, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLBACKOFFDETAILS.cEasiFacility,TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement, ");
                // In Oracle the empty string is null, so nvl(x, '') still gives null; these
                // address columns can be null, while the ones defaulting to ' ' cannot.
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress1, '')) AS cclientaddress1, ");
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress2, '')) AS cclientaddress2, ");
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientaddress3, '')) AS cclientaddress3, ");
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientcity, '')) AS cclientcity, ");
                stringBuilderQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.cclientpincode, ' ') AS cclientpincode, ");
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientstate, ' ')) as cclientstate, ");
                stringBuilderQuery.AppendLine(" initcap(nvl(TBLCDSLCLDETAILS.cclientcountry, ' ')) AS cclientcountry, ");
                stringBuilderQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO, ' ') as CCLIENTTELEPHONENO, ");
                stringBuilderQuery.AppendLine(" nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO, ' ') as CCLIENTFAXNO, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Second- and third-holder names are joined with single spaces and trimmed at both
                // ends. Missing inner parts leave double spaces: title Mr, first A, no middle
                // name, last B gives Mr A  B.
                stringBuilderQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cshsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshtitle, '') || ' ' || ");
                stringBuilderQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cshfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename, '') || ' ' || ");
                stringBuilderQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cshlastname, '')) as cClientShName, ");
                stringBuilderQuery.AppendLine(" trim(nvl(TBLCDSLCUSTSTHOLDER.cthsuffix, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthtitle, '') || ' ' || ");
                stringBuilderQuery.AppendLine("      nvl(TBLCDSLCUSTSTHOLDER.cthfirstname, '') || ' ' ||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename, '') || ' ' || ");
                stringBuilderQuery.AppendLine("       nvl(TBLCDSLCUSTSTHOLDER.cthlastname, '')) as cClientThName, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus,TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                // nbal comes from tbltempled and is 0 for clients without ledger rows. cClientPOA
                // comes from tbltemp and defaults to N.
                stringBuilderQuery.AppendLine(" TBLCDSLDPSTATUS.cdpstatusdescription,nvl(tbltempled.nbal, 0) as nbal,nvl(TBLTEMP.cClientPOA, 'N') as cClientPOA, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCUSTCATEGORY.ccustomercategory as ccustomercategory, ");
                // translate swaps commas for semicolons, so a@x,b@y becomes a@x;b@y; a missing
                // address becomes a single space.
                stringBuilderQuery.AppendLine(" nvl(translate(TBLCDSLCLDETAILS.CEMAILADDRESS, ',', ';'), ' ') as CEMAILADDRESS, ");
                stringBuilderQuery.AppendLine(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC, ',', ';'), ' ') as CEMAILADDRESSCC, ");
                stringBuilderQuery.AppendLine(" NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC, ',', ';'), ' ') as CEMAILADDRESSBCC ");
                stringBuilderQuery.AppendLine(" FROM TBLCDSLCLMAST,TBLCDSLBRMAST,TBLCDSLCLDETAILS,TBLCDSLFAMILY,TBLCDSLCUSTSTHOLDER,TBLCDSLCUSTSTATUS, ");
                // Sub-status text per code is taken as max, so each code joins to one row even
                // when the table holds several for it.
                stringBuilderQuery.AppendLine("   (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)  TBLCDSLCUSTSUBSTATUS,TBLCDSLDPSTATUS,TBLCDSLCUSTCATEGORY,TBLCDSLCLBACKOFFDETAILS, ");
                // tbltempled holds the ledger balance per account: debits minus credits for this
                // firm and FinancialYear, dated up to DFROMDATE. Debits of 500 and credits of 200
                // give 300.
                stringBuilderQuery.AppendLine(" (Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode,SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) as nbal      ");
                stringBuilderQuery.AppendFormat(" From TBLCDSLLEDGER where TBLCDSLLEDGER.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat(" And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' group by TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode ", EscapeSqlLiteral(vHoldingSC.FinancialYear));
                stringBuilderQuery.AppendFormat(" )   tbltempled,  ");


                // tbltemp builds the POA flag per client as in GetBoHoldingSingle, with the firm
                // filter always applied.
                stringBuilderQuery.AppendLine(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                stringBuilderQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.cholder(+) in ('1','FRH') ");
                // Only POA holder rows with Cpoastatus N take part here.
                stringBuilderQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.Cpoastatus='N'  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                stringBuilderQuery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");


                // Detail, back-office, branch, family, status and DP-status joins are inner, so a
                // client missing any of them is dropped. Family matches on firm, family code and
                // branch code together. Holder names, sub-status, category, ledger and POA are
                // outer-joined.
                stringBuilderQuery.AppendLine(" WHERE TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBRMAST.nfirmnumber  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLBRMAST.cbranchcode  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber(+)  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid(+)  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode  ");
                stringBuilderQuery.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                stringBuilderQuery.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLDETAILS.ccustomercategorycode = TBLCDSLCUSTCATEGORY.ccustomercategorycode(+)  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltempled.nfirmnumber(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltempled.caccountcode(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");
                // The collected filters go last in the CTE's WHERE; each clause begins with And.
                if (!string.IsNullOrWhiteSpace(vWherecondition))
                {
                    stringBuilderQuery.AppendLine(vWherecondition);
                }
                // Closes TBLCDSLCLMASTFILTER; the comma leads to the next CTE.
                stringBuilderQuery.AppendLine(" ), ");



                // holding gives one row per TBLCDSLBOHOLDINGNEW row. Its quantity lands in the
                // column for its nholdingtype and the other type columns are null: type 3 with
                // quantity 50 gives npledge 50. Type 9 and types above 13 get no column.
                stringBuilderQuery.AppendLine("  holding as  (select TBLCDSLBOHOLDINGNEW.NFIRMNUMBER AS NFIRMNUMBER, TBLCDSLBOHOLDINGNEW.cclientboid AS cclientboid, ");
                stringBuilderQuery.AppendLine(" TBLCDSLBOHOLDINGNEW.cisincode AS CISINCODE,  TBLCDSLISIN.cisinshortname as cisinshortname,  TBLCDSLBOHOLDINGNEW.CSETTLEMENTID as CSETTLEMENTID, ");
                stringBuilderQuery.AppendLine(" TBLCDSLBOHOLDINGNEW.dholdingdate AS dholdingdate, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 1 then  nholdingqty  end as nfree, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 2 then  nholdingqty  end as nlockin, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 3 then  nholdingqty  end as npledge, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 4 then  nholdingqty  end as nEarmarked, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 5 then  nholdingqty  end as nSafekeep, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 6 then  nholdingqty  end as nRematPend, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 7 then  nholdingqty  end as nPledgorSetup, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 8 then  nholdingqty  end as nRematLock, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 10 then nholdingqty  end as nDematPendVar, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 11 then nholdingqty  end as nDematClose, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 12 then nholdingqty  end as nLending, ");
                stringBuilderQuery.AppendLine(" case  when nholdingtype = 13 then nholdingqty  end as nPledgeeSetup, ");
                // The rate is the market closing rate for DMARKETDATE. When that rate is absent or
                // 0, the paid-up value from TBLCDSLISIN is used instead: no market row and
                // nisinpaidupval 10 give nrate 10.
                stringBuilderQuery.AppendLine(" Case nvl(market.nclosingrate, 0)   when 0 then  isinmaster.nclosingrate  Else  market.nclosingrate  end As nrate, ");
                // dmrkdate repeats DMARKETDATE on every row, formatted as dd/MM/yyyy and read back
                // through TO_DATE.
                stringBuilderQuery.AppendFormat(" TO_DATE('{0}', 'dd/mm/yyyy') as dmrkdate ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine(" From TBLCDSLBOHOLDINGNEW, TBLCDSLISIN, ");



                // market holds one row per ISIN for that day, with the highest nclosingrate across
                // exchanges and the lowest exchange id.
                stringBuilderQuery.AppendLine(" (select TBLCDSLMARKEThistory.cisincode, min(TBLCDSLMARKEThistory.nexchangeid) as nexchangeid, max(TBLCDSLMARKEThistory.nclosingrate) as nclosingrate ");
                stringBuilderQuery.AppendLine(" From TBLCDSLMARKEThistory ");
                stringBuilderQuery.AppendFormat(" where TBLCDSLMARKEThistory.dmarketrateason=TO_DATE('{0:dd/MM/yyyy}','dd/mm/yyyy') ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine(" group by TBLCDSLMARKEThistory.cisincode ");
                stringBuilderQuery.AppendLine(" order by cisincode) market, ");



                // isinmaster is inner-joined below, so every holding row whose ISIN is in
                // TBLCDSLISIN has a fallback rate.
                stringBuilderQuery.AppendLine(" (select TBLCDSLISIN.cisincode, TBLCDSLISIN.nisinpaidupval as nclosingrate from TBLCDSLISIN) isinmaster  ");
                // Holdings are limited to this firm and to rows dated exactly DFROMDATE.
                stringBuilderQuery.AppendFormat(" where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);

                stringBuilderQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = TBLCDSLISIN.cisincode  ");
                // market is outer-joined, so holdings still appear when no rate exists for
                // DMARKETDATE.
                stringBuilderQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = market.cisincode(+)  ");
                stringBuilderQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.cisincode = isinmaster.cisincode  ");
                stringBuilderQuery.AppendLine(" ) ");


                // Rows are grouped per client, ISIN, settlement id and date, together with every
                // client column and the rate. Each type column is summed; sum ignores nulls and
                // gives null when every value is null.
                stringBuilderQuery.AppendLine(" select holding.NFIRMNUMBER,holding.cclientboid,TBLCDSLCLMASTFILTER.CCLIENTNAME, holding.CISINCODE, holding.CISINSHORTNAME, ");
                stringBuilderQuery.AppendLine(" holding.CSETTLEMENTID, holding.dholdingdate, sum(holding.nfree) as nfree, sum(holding.nlockin) as nlockin, ");
                stringBuilderQuery.AppendLine(" sum(holding.npledge) as npledge, sum(holding.nEarmarked) as nEarmarked,sum(holding.nSafekeep) as nSafekeep, sum(holding.nRematPend) as nRematPend, ");
                stringBuilderQuery.AppendLine(" sum(holding.nPledgorSetup) as nPledgorSetup,sum(holding.nRematLock) as nRematLock, ");
                // nCurrentBal is free plus lock-in plus pledge, with nulls read as 0: free 100,
                // pledge 20 and no lock-in give 120.
                stringBuilderQuery.AppendLine(" sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0))+sum(nvl(holding.npledge,0))  as nCurrentBal, ");
                stringBuilderQuery.AppendLine(" sum(holding.nDematPendVar) as nDematPendVar, sum(holding.nDematClose) as nDematClose, sum(holding.nLending) as nLending, sum(holding.nPledgeeSetup) as nPledgeeSetup, ");
                // namt is (free + lock-in + pledge + safekeep) × nrate. With free 100, pledge 20,
                // safekeep 5 and rate 10 that is 1250; the other types do not add to the value.
                stringBuilderQuery.AppendLine(" nrate,(sum(nvl(holding.nfree,0)) + sum(nvl(holding.nlockin,0)) + sum(nvl(holding.npledge,0)) + sum(nvl(holding.nSafekeep,0))) * nrate as namt, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cbranchcode AS CBRANCHCODE, TBLCDSLCLMASTFILTER.cbranchname AS cbranchname, TBLCDSLCLMASTFILTER.cfamilycode AS CFAMILYCODE, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cfamilyname AS CFAMILYNAME,TBLCDSLCLMASTFILTER.cgroupcode,TBLCDSLCLMASTFILTER.CLDCLIENTCODE as CLDCLIENTCODE,TBLCDSLCLMASTFILTER.cClientShName,TBLCDSLCLMASTFILTER.cClientThName, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.ccustomerstatus,TBLCDSLCLMASTFILTER.cCustomerSubStatus,TBLCDSLCLMASTFILTER.cdpstatusdescription,TBLCDSLCLMASTFILTER.nbal,TBLCDSLCLMASTFILTER.cemailaddress, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cclientaddress1,TBLCDSLCLMASTFILTER.cclientaddress2,TBLCDSLCLMASTFILTER.cclientaddress3,TBLCDSLCLMASTFILTER.cclientcity, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cclientstate,TBLCDSLCLMASTFILTER.cclientcountry,TBLCDSLCLMASTFILTER.cclientpincode,TBLCDSLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCDSLCLMASTFILTER.CCLIENTFAXNO, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cDigitalStatus,TBLCDSLCLMASTFILTER.cEasiFacility,TBLCDSLCLMASTFILTER.cOmitBoHoldingStatement,TBLCDSLCLMASTFILTER.cClientPOA,holding.dmrkdate ");
                // Inner join on firm and client: only holdings of clients that passed the filter
                // CTE remain.
                stringBuilderQuery.AppendLine(" from holding, TBLCDSLCLMASTFILTER where holding.nfirmnumber = TBLCDSLCLMASTFILTER.nfirmnumber ");
                stringBuilderQuery.AppendLine(" and holding.cclientboid = TBLCDSLCLMASTFILTER.cclientboid ");
                stringBuilderQuery.AppendLine(" group by holding.NFIRMNUMBER,holding.cclientboid,TBLCDSLCLMASTFILTER.CCLIENTNAME,holding.CISINCODE,holding.CISINSHORTNAME, ");
                stringBuilderQuery.AppendLine(" holding.CSETTLEMENTID,holding.dholdingdate,TBLCDSLCLMASTFILTER.cbranchcode,TBLCDSLCLMASTFILTER.cbranchname,TBLCDSLCLMASTFILTER.cfamilycode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cfamilyname,TBLCDSLCLMASTFILTER.cgroupcode,TBLCDSLCLMASTFILTER.CLDCLIENTCODE,TBLCDSLCLMASTFILTER.cClientShName, TBLCDSLCLMASTFILTER.cClientThName,TBLCDSLCLMASTFILTER.ccustomerstatus, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cCustomerSubStatus,TBLCDSLCLMASTFILTER.cdpstatusdescription, TBLCDSLCLMASTFILTER.nbal,TBLCDSLCLMASTFILTER.cemailaddress, TBLCDSLCLMASTFILTER.cclientaddress1, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.cclientaddress2, TBLCDSLCLMASTFILTER.cclientaddress3, TBLCDSLCLMASTFILTER.cclientcity,TBLCDSLCLMASTFILTER.cclientstate, TBLCDSLCLMASTFILTER.cclientcountry, TBLCDSLCLMASTFILTER.cclientpincode, ");
                stringBuilderQuery.AppendLine(" TBLCDSLCLMASTFILTER.CCLIENTTELEPHONENO,TBLCDSLCLMASTFILTER.CCLIENTFAXNO, TBLCDSLCLMASTFILTER.cDigitalStatus,TBLCDSLCLMASTFILTER.cEasiFacility,TBLCDSLCLMASTFILTER.cOmitBoHoldingStatement,TBLCDSLCLMASTFILTER.cClientPOA,holding.dmrkdate,nrate ");
                // Sorted by firm, client and ISIN.
                stringBuilderQuery.AppendLine(" order by nfirmnumber,cclientboid,cisincode  ");

                dbCommand = currentDatabase.GetSqlStringCommand(stringBuilderQuery.ToString());
                mdataSet = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // Returns table 0, which exists once the query has run.
            return mdataSet.Tables[0];
        }

        /// <summary>
        /// Returns one row per client holding anything on DFROMDATE, with the value (quantity ×
        /// closing rate) of each holding type instead of quantities. Filters are built as in
        /// GetGlobBoHolding, but here the POA clauses name temppoa and all filters sit inside
        /// tblboholdingmast. Rates come from the database object dpcdsl.newclosingrate for
        /// DMARKETDATE, steered by the firm's TBLCDSLPARAMETER flags.
        /// </summary>
        public DataTable GetGlobBoHoldingwithvalue(HoldingSC vHoldingSC)
        {

            DataSet mdataSet = null;
            DbCommand dbCommand = null;
            StringBuilder stringBuilderQuery = null;
            string vWherecondition = string.Empty;
            string POAJOIN = string.Empty;
            try
            {
                stringBuilderQuery = new StringBuilder();
                DateTime? vMarket = DateTime.Now;


                // Same filter clauses as GetGlobBoHolding. They are appended inside
                // tblboholdingmast, where TBLCDSLCLMAST, TBLCDSLBOHOLDINGNEW,
                // TBLCDSLCLBACKOFFDETAILS and temppoa are in scope.
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CBRANCHCODE))
                {
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vHoldingSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vHoldingSC.CGROUPCODE))
                {
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.CGROUPCODE = '{0}' ", EscapeSqlLiteral(vHoldingSC.CGROUPCODE));
                }


                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOFAMILYCODE))
                {
                    vWherecondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vHoldingSC.CFROMFAMILYCODE));
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vHoldingSC.CTOFAMILYCODE));
                }
                if (!string.IsNullOrWhiteSpace(vHoldingSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vHoldingSC.CTOCLIENTNAME) && vHoldingSC.ALPHA)
                {
                    vWherecondition += string.Format(" And (trim(TBLCDSLCLMAST.cClientname) >= '{0}' ", EscapeSqlLiteral(vHoldingSC.CFROMCLIENTNAME));
                    vWherecondition += string.Format(" And trim(TBLCDSLCLMAST.cClientname) <= '{0}' )", EscapeSqlLiteral(vHoldingSC.CTOCLIENTNAME));
                }
                if (!string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) & !string.IsNullOrWhiteSpace(vHoldingSC.FilterBOID) && vHoldingSC.CODE)
                {
                    vWherecondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vHoldingSC.FilterBOID));
                    vWherecondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vHoldingSC.FilterBOID));
                }

                if (!string.IsNullOrWhiteSpace(vHoldingSC.UDSClients) && vHoldingSC.NONE)
                {
                    vWherecondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vHoldingSC.UDSClients));
                }
                if (vHoldingSC.ExcludeDigital)
                {
                    vWherecondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if (vHoldingSC.IncludeDigital)
                {
                    vWherecondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }

                POAJOIN = " ";
                if (vHoldingSC.IsDigitalBounceMail)
                {
                    if (vHoldingSC.dDigitalBounceMailFromDate.HasValue && vHoldingSC.dDigitalBounceMailToDate.HasValue)
                    {
                        vWherecondition += string.Format(" AND  exists (" +
                                                                       "select 'x' " +
                                                                       "   from TBLCDSLDIGITALREPORTS " +
                                                                       "  where  (trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)>=to_date('{0}','dd/mm/yyyy') " +
                                                                       " and trunc(TBLCDSLDIGITALREPORTS.DEMAILSENDDATE)<=to_date('{1}','dd/mm/yyyy')) " +
                                                                       " and TBLCDSLDIGITALREPORTS.cfinancialyear='{2}' " +
                                                                       " and TBLCDSLDIGITALREPORTS.nstatus<>2 " +
                                                                       " and  TBLCDSLDIGITALREPORTS.CFILETYPE='CL-Holding' " +
                                                                       " and TBLCDSLCLMAST.cclientboid=TBLCDSLDIGITALREPORTS.CCLIENTCODE  and TBLCDSLCLMAST.nfirmnumber=TBLCDSLDIGITALREPORTS.nfirmnumber  " +
                                                                       " ) ", string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailFromDate), string.Format("{0:dd/MM/yyyy}", vHoldingSC.dDigitalBounceMailToDate), EscapeSqlLiteral(vHoldingSC.FinancialYear));

                        POAJOIN = " ";
                    }
                }

                if (vHoldingSC.ExcludeEasy)
                {
                    vWherecondition += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility='N' and TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement='N' ) ";
                }

                if (vHoldingSC.IncludeEasy)
                {
                    vWherecondition += " And  (TBLCDSLCLBACKOFFDETAILS.cEasiFacility = 'Y' or TBLCDSLCLBACKOFFDETAILS.cOmitBoHoldingStatement = 'Y') ";
                }



                // POA flags test temppoa, the alias of this query's POA subquery.
                if (vHoldingSC.ExcludePoa)
                {
                    vWherecondition += " and nvl(temppoa.cClientPOA,'N') = 'N' ";

                }
                if (vHoldingSC.IncludePoa)
                {
                    vWherecondition += " and temppoa.cClientPOA = 'Y' ";

                }



                // clparameter holds the firm's rate settings, each defaulting to Y when null. If
                // the firm has no TBLCDSLPARAMETER row, clparameter is empty, tblclosingrate has
                // no rows, and every value column comes out null.
                stringBuilderQuery.AppendLine("   with clparameter as                                                                                                                  ");
                stringBuilderQuery.AppendLine("    (select nvl(TBLCDSLPARAMETER.cgetfacevalue, 'Y') as cgetfacevalue,                                                                      ");
                stringBuilderQuery.AppendLine("            nvl(TBLCDSLPARAMETER.cgetlastclrate, 'Y') as cgetlastclrate,                                                                    ");
                stringBuilderQuery.AppendLine("            trunc(TBLCDSLPARAMETER.dlastclosingdate) as dlastclosingdate                                                                    ");
                stringBuilderQuery.AppendLine("       from TBLCDSLPARAMETER                                                                                                                ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLPARAMETER.nfirmnumber = {0} ), ", vHoldingSC.NFIRMNUMBER);
                // tblboholdingmast lists the distinct clients of the firm that have a holding row
                // on DFROMDATE and pass the filters. It drives the final SELECT, so clients
                // without holdings do not appear.
                stringBuilderQuery.AppendLine(" tblboholdingmast as (select distinct  TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid   ");
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOHOLDINGNEW ,TBLCDSLCLBACKOFFDETAILS, ");



                // temppoa gives the POA flag per client, built as tbltemp is in the other methods.
                stringBuilderQuery.AppendLine("(select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                stringBuilderQuery.AppendLine(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY ");
                stringBuilderQuery.AppendLine(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                // Cpoastatus N is required here as well as holder code 1 or FRH.
                stringBuilderQuery.AppendLine(" and TBLCDSLBOPOAHOLDER.cholder(+)  in ('1','FRH') and tblcdslbopoaholder.cpoastatus ='N' ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                stringBuilderQuery.AppendLine(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) temppoa ");

                stringBuilderQuery.AppendLine(" where TBLCDSLBOHOLDINGNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                stringBuilderQuery.AppendLine(" and TBLCDSLBOHOLDINGNEW.cclientboid=TBLCDSLCLMAST.cclientboid ");
                // Back-office details are outer-joined, so a client without them is kept unless a
                // filter tests one of their columns.
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=TBLCDSLCLBACKOFFDETAILS.cclientboid(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCLBACKOFFDETAILS.nfirmnumber(+) ");
                stringBuilderQuery.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat(" and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.nfirmnumber= temppoa.nfirmnumber(+) ");
                stringBuilderQuery.AppendLine(" and TBLCDSLCLMAST.cclientboid=temppoa.cclientboid(+) ");

                if (!string.IsNullOrWhiteSpace(vWherecondition))
                {
                    stringBuilderQuery.AppendLine(vWherecondition);
                }
                // isindetails lists every ISIN the firm holds on DFROMDATE, once each, so the rate
                // function runs once per ISIN.
                stringBuilderQuery.AppendLine("   ), isindetails as                                                                                                                       ");
                stringBuilderQuery.AppendLine("    (select distinct TBLCDSLBOHOLDINGNEW.cisincode                                                                                          ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW                                                                                                             ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ), ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                // tblclosingrate asks dpcdsl.newclosingrate, built with the ISIN, DMARKETDATE and
                // the two parameter flags, for getrate(). isindetails is cross-joined with
                // clparameter, giving one rate per ISIN when clparameter has a single row.
                stringBuilderQuery.AppendLine("   tblclosingrate as                                                                                                                    ");
                stringBuilderQuery.AppendLine("    (select isindetails.cisincode,                                                                                                      ");
                stringBuilderQuery.AppendFormat("            dpcdsl.newclosingrate(isindetails.cisincode, to_date('{0}','dd/mm/yyyy') , clparameter.cgetfacevalue, clparameter.cgetlastclrate)       ", vHoldingSC.DMARKETDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("            .getrate() as nclosingrate                                                                                                  ");
                stringBuilderQuery.AppendLine("       from isindetails, clparameter),                                                                                                  ");
                // freeholding and each CTE after it differ only in nholdingtype and column name.
                // Each sums nholdingqty × rate per client for one type: 100 of one ISIN at 12 plus
                // 10 of another at 5 gives nfree 1250.
                stringBuilderQuery.AppendLine("   freeholding as                                                                                                                       ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nfree                                                                          ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                                ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 1                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // lockinholding: the same sum for type 2.
                stringBuilderQuery.AppendLine("   lockinholding as                                                                                                                     ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlockin                                                                        ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                              ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 2                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // pledgeholding: the same sum for type 3.
                stringBuilderQuery.AppendLine("   pledgeholding as                                                                                                                     ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledge                                                                        ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 3                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // earmarkedholding: the same sum for type 4.
                stringBuilderQuery.AppendLine("   earmarkedholding as                                                                                                                  ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nearmarked                                                                     ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 4                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // safekeepholding: the same sum for type 5.
                stringBuilderQuery.AppendLine("   safekeepholding as                                                                                                                   ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nsafekeep                                                                      ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails  ,tblboholdingmast                                                                              ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 5                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // rematpendholding: the same sum for type 6.
                stringBuilderQuery.AppendLine("   rematpendholding as                                                                                                                  ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nrematpend                                                                     ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate = TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 6                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // pledgeorholding: the same sum for type 7.
                stringBuilderQuery.AppendLine("   pledgeorholding as                                                                                                                   ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledgeor                                                                     ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 7                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // lockinremholding: the same sum for type 8.
                stringBuilderQuery.AppendLine("   lockinremholding as                                                                                                                  ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlockinremat                                                                   ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 8                                                                                            ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // dematpendholding: the same sum for type 10; type 9 has no CTE.
                stringBuilderQuery.AppendLine("   dematpendholding as                                                                                                                  ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as ndematpend                                                                     ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 10                                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // dematcloseholding: the same sum for type 11.
                stringBuilderQuery.AppendLine("   dematcloseholding as                                                                                                                 ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as ndematclose                                                                    ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails ,tblboholdingmast                                                                               ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 11                                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // lendingholding: the same sum for type 12.
                stringBuilderQuery.AppendLine("   lendingholding as                                                                                                                    ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as nlending                                                                      ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails  ,tblboholdingmast                                                                              ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 12                                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid),                                                                                             ");
                // plsetupholding: the same sum for type 13; it is the last CTE, so no comma
                // follows it.
                stringBuilderQuery.AppendLine("   plsetupholding as                                                                                                                    ");
                stringBuilderQuery.AppendLine("    (select TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                                ");
                stringBuilderQuery.AppendLine("            TBLCDSLBOHOLDINGNEW.cclientboid,                                                                                                ");
                stringBuilderQuery.AppendLine("            sum(nholdingqty * tblclosingrate.nclosingrate) as npledgesetup                                                                   ");
                stringBuilderQuery.AppendLine("       from TBLCDSLBOHOLDINGNEW, tblclosingrate, isindetails,tblboholdingmast                                                                                ");
                stringBuilderQuery.AppendFormat("      where TBLCDSLBOHOLDINGNEW.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendFormat("        and TBLCDSLBOHOLDINGNEW.dholdingdate =  TO_DATE('{0}', 'dd/MM/yyyy') ", vHoldingSC.DFROMDATE.Date.ToString("dd/MM/yyyy"));
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nholdingtype = 13                                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = tblclosingrate.cisincode                                                                        ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cisincode = isindetails.cisincode                                                                           ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.nfirmnumber = tblboholdingmast.nfirmnumber                                                                  ");
                stringBuilderQuery.AppendLine("        and TBLCDSLBOHOLDINGNEW.cclientboid = tblboholdingmast.cclientboid                                                                  ");
                stringBuilderQuery.AppendLine("      group by TBLCDSLBOHOLDINGNEW.nfirmnumber,                                                                                             ");
                stringBuilderQuery.AppendLine("               TBLCDSLBOHOLDINGNEW.cclientboid)                                                                                             ");
                // One row per client in tblboholdingmast. Every type CTE is outer-joined, so a
                // type the client does not hold shows null, not 0.
                stringBuilderQuery.AppendLine("   select tblboholdingmast.nfirmnumber,                                                                                                  ");
                stringBuilderQuery.AppendLine("          tblboholdingmast.cclientboid,                                                                                                  ");
                stringBuilderQuery.AppendLine("          freeholding.nfree  as nfreevalue,                                                                                         ");
                stringBuilderQuery.AppendLine("          lockinholding.nlockin  as nlockinvalue,                                                                                   ");
                stringBuilderQuery.AppendLine("          pledgeholding.npledge  as npledgevalue,                                                                                   ");
                stringBuilderQuery.AppendLine("          earmarkedholding.nearmarked  as nearmarkedvalue,                                                                          ");
                stringBuilderQuery.AppendLine("          safekeepholding.nsafekeep  as safekeepvalue,                                                                              ");
                stringBuilderQuery.AppendLine("          rematpendholding.nrematpend  as nrematpendvalue,                                                                          ");
                stringBuilderQuery.AppendLine("          pledgeorholding.npledgeor  as npledgeorvalue,                                                                             ");
                stringBuilderQuery.AppendLine("          lockinremholding.nlockinremat  as nlockinrematvalue,                                                                      ");
                stringBuilderQuery.AppendLine("          dematpendholding.ndematpend  as ndematpendvalue,                                                                          ");
                stringBuilderQuery.AppendLine("          dematcloseholding.ndematclose  as ndematclosevalue,                                                                       ");
                stringBuilderQuery.AppendLine("          lendingholding.nlending as nlendingvalue,                                                                                ");
                stringBuilderQuery.AppendLine("          plsetupholding.npledgesetup as nplsetupvalue                                                                             ");
                stringBuilderQuery.AppendLine("     from tblboholdingmast,                                                                                                              ");
                stringBuilderQuery.AppendLine("          freeholding,                                                                                                                  ");
                stringBuilderQuery.AppendLine("          lockinholding,                                                                                                                ");
                stringBuilderQuery.AppendLine("          pledgeholding,                                                                                                                ");
                stringBuilderQuery.AppendLine("          earmarkedholding,                                                                                                             ");
                stringBuilderQuery.AppendLine("          safekeepholding,                                                                                                              ");
                stringBuilderQuery.AppendLine("          rematpendholding,                                                                                                             ");
                stringBuilderQuery.AppendLine("          pledgeorholding,                                                                                                              ");
                stringBuilderQuery.AppendLine("          lockinremholding,                                                                                                             ");
                stringBuilderQuery.AppendLine("          dematpendholding,                                                                                                             ");
                stringBuilderQuery.AppendLine("          dematcloseholding,                                                                                                            ");
                stringBuilderQuery.AppendLine("          lendingholding,                                                                                                               ");
                stringBuilderQuery.AppendLine("          plsetupholding                                                                                                                ");
                // The firm filter repeats the one inside tblboholdingmast.
                stringBuilderQuery.AppendFormat("    where tblboholdingmast.nfirmnumber = {0} ", vHoldingSC.NFIRMNUMBER);
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = freeholding.nfirmnumber(+)                                                                      ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = freeholding.cclientboid(+)                                                                      ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = lockinholding.nfirmnumber(+)                                                                    ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = lockinholding.cclientboid(+)                                                                    ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = pledgeholding.nfirmnumber(+)                                                                    ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = pledgeholding.cclientboid(+)                                                                    ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = earmarkedholding.nfirmnumber(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = earmarkedholding.cclientboid(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = safekeepholding.nfirmnumber(+)                                                                  ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = safekeepholding.cclientboid(+)                                                                  ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = rematpendholding.nfirmnumber(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = rematpendholding.cclientboid(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = pledgeorholding.nfirmnumber(+)                                                                  ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = pledgeorholding.cclientboid(+)                                                                  ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = lockinremholding.nfirmnumber(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = lockinremholding.cclientboid(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = dematpendholding.nfirmnumber(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = dematpendholding.cclientboid(+)                                                                 ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = dematcloseholding.nfirmnumber(+)                                                                ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = dematcloseholding.cclientboid(+)                                                                ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = lendingholding.nfirmnumber(+)                                                                   ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = lendingholding.cclientboid(+)                                                                   ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.nfirmnumber = plsetupholding.nfirmnumber(+)                                                                   ");
                stringBuilderQuery.AppendLine("      and tblboholdingmast.cclientboid = plsetupholding.cclientboid(+)                                                                   ");
                // Sorted by firm and client id.
                stringBuilderQuery.AppendLine("    order by tblboholdingmast.nfirmnumber, tblboholdingmast.cclientboid                                                                   ");

                dbCommand = currentDatabase.GetSqlStringCommand(stringBuilderQuery.ToString());
                mdataSet = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return mdataSet.Tables[0];
        }

        /// <summary>
        /// Returns code and short name from TBLCDSLISIN: every ISIN when visin is blank, otherwise
        /// the row whose code equals visin exactly. Returns null when the query fails and
        /// SendException returns.
        /// </summary>
        public DataSet GetISIN(string visin)
        {
            DataSet mDataSet = null;
            DbCommand dbCommand = null;
            string vsqlCommandText = null;

            try
            {
                vsqlCommandText = " select CISINCODE,cisinshortname from TBLCDSLISIN";
                if (!string.IsNullOrWhiteSpace(visin))
                    vsqlCommandText = vsqlCommandText + string.Format(" where cisincode = '{0}' ", EscapeSqlLiteral(visin));

                dbCommand = currentDatabase.GetSqlStringCommand(vsqlCommandText);
                mDataSet = currentDatabase.ExecuteDataSet(dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return mDataSet;
        }

        /// <summary>
        /// Reads the firm's rate and pledgee settings, then lets MainReport build the holding
        /// report dataset from the HoldingSC filters. Returns that dataset when the result message
        /// starts with OK and null when it does not. If an exception goes to SendException and
        /// execution carries on, the empty DataSet created at the start is returned.
        /// </summary>
        public DataSet GetClientHoldingReport(BelmeRa.Model.Reports.HoldingSC vHoldingSC)
        {
            // UDS selected with no client list is reported through DALException.SendMessage before
            // any query runs.
            if (vHoldingSC.UDS && string.IsNullOrWhiteSpace(vHoldingSC.UDSClients))
                DALException.SendMessage("Please select uds client list");

            DataSet mDataSet = null;
            DbCommand dbCommand = null;
            mDataSet = new DataSet();
            DataTable mParamTable = new DataTable();
            try
            {
                // Needs a TBLCDSLPARAMETER row for the firm: Rows[0] below throws when there is
                // none, and that lands in the catch block.
                string vgetRateFromMarket = string.Format("select TBLCDSLPARAMETER.cgetlastclrate,TBLCDSLPARAMETER.CGETFACEVALUE,TBLCDSLPARAMETER.Cshowpledgeeholding from TBLCDSLPARAMETER where nfirmnumber= {0} ",
              vHoldingSC.NFIRMNUMBER);
                dbCommand = currentDatabase.GetSqlStringCommand(vgetRateFromMarket.ToString());
                mParamTable = currentDatabase.ExecuteDataSet(dbCommand).Tables[0];

                // The values stay as text. cgetlastclrate and CGETFACEVALUE go to MainReport
                // unchanged, while Cshowpledgeeholding becomes true only for Y.
                string vgetlastclrate = mParamTable.Rows[0]["cgetlastclrate"].ToString();
                string CGETFACEVALUE = mParamTable.Rows[0]["CGETFACEVALUE"].ToString();
                string Cshowpledgeeholding = mParamTable.Rows[0]["Cshowpledgeeholding"].ToString();

                string vResultMessage = string.Empty;
                // MainReport runs its queries on this instance's currentDatabase, handed over
                // through OraConnection before the call.
                MainReport mMainReport = new MainReport();
                mMainReport.OraConnection = currentDatabase;


                // The positional arguments must follow MainReport.GetClientHoldingReport's
                // parameter order. CEXCHANGEID goes through Convert.ToInt16, so it must be a
                // number within Int16 range, such as the 0 the scheduler sets. The output type is
                // passed as the enum's name text.
                DataSet dsQueryo = mMainReport.GetClientHoldingReport(
                                                                    vHoldingSC.NFIRMNUMBER,
                                                                    vHoldingSC.DFROMDATE,
                                                                    vHoldingSC.DMARKETDATE,
                                                                    vHoldingSC.CBRANCHCODE,
                                                                    vHoldingSC.CGROUPCODE,
                                                                    vHoldingSC.CFROMFAMILYCODE,
                                                                    vHoldingSC.CTOFAMILYCODE,
                                                                    vHoldingSC.CFROMCLIENTNAME,
                                                                    vHoldingSC.CTOCLIENTNAME,
                                                                    vHoldingSC.ALPHA,
                                                                    vHoldingSC.CFROMCLIENTID,
                                                                    vHoldingSC.CTOCLIENTID,
                                                                    vHoldingSC.CODE,
                                                                    vHoldingSC.UDSClients,
                                                                    vHoldingSC.NONE,
                                                                    vHoldingSC.SHOWVALUATION,
                                                                    Cshowpledgeeholding == "Y" ? true : false,
                                                                    vHoldingSC.ExcludeDigital,
                                                                    vHoldingSC.IncludeDigital,
                                                                    vHoldingSC.IsDigitalBounceMail,
                                                                    vHoldingSC.dDigitalBounceMailFromDate,
                                                                    vHoldingSC.dDigitalBounceMailToDate,
                                                                    vHoldingSC.FinancialYear,
                                                                    vHoldingSC.ExcludeEasy,
                                                                    vHoldingSC.IncludeEasy,
                                                                    vHoldingSC.ExcludePoa,
                                                                    vHoldingSC.IncludePoa,
                                                                    vHoldingSC.IsBranchLogin,
                                                                    vHoldingSC.UserName,
                                                                    vHoldingSC.cHoldnm,
                                                                    vHoldingSC.IsPermanentAddress,
                                                                    vHoldingSC.IsNoholding,
                                                                    vHoldingSC.NSORTORDER,
                                                                    Convert.ToInt16(vHoldingSC.CEXCHANGEID),
                                                                    vHoldingSC.REPORTOUTPUTTYPE.ToString(),
                                                                    vHoldingSC.IsClientList,
                                                                    vgetlastclrate,
                                                                    CGETFACEVALUE,
                                                                    vHoldingSC.IsNewClosingRate,
                                                                    ref vResultMessage,
                                                                    true
                                                             );

                // vResultMessage comes back through ref. Its first two characters after trimming
                // must read OK, otherwise the method returns null.
                if (vResultMessage.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                // A normal return leaves through here; the finally block still runs afterwards.
                mMainReport = null;
                return dsQueryo;

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // mParamTable is disposed only inside this test, that is, when the parameter
                // command was created.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                    dbCommand = null;
                    mParamTable.Dispose();
                    mParamTable = null;
                }
            }
            // Reached only after the catch block, returning the empty DataSet.
            return mDataSet;
        }
        /// <summary>
        /// Appends one line to a daily log file under c:\temp. The file name is
        /// MobileHoldingMessageLog, then lcFileCode, then the day as ddMMyyyy, then .log. The line
        /// holds lcExchange, the date, the time on the 12-hour clock (hh) and the message.
        /// FileMode.Append creates the file when absent; FileShare.ReadWrite lets others open it
        /// meanwhile. The folder must exist.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcMessageLog = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today).ToString("dd/MM/yyyy") +
                        " Time : " + Convert.ToDateTime(DateTime.Now).ToString("hh:mm:ss") + " Message : " + lcMessage;
            string lcFileName = @"c:\temp\MobileHoldingMessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today).ToString("ddMMyyyy") + ".log";
            FileStream loFileStream = System.IO.File.Open(lcFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            // Closing the StreamWriter also closes loFileStream, so the stream needs no disposal
            // of its own.
            using (StreamWriter loStreamWriter = new StreamWriter(loFileStream))
            {
                loStreamWriter.WriteLine(lcMessageLog);
                loStreamWriter.Close();
            }
        }
        /// <summary>
        /// Hands its arguments to MainReport.Clientholdingquery on this connection, together with
        /// the two StringBuilders. The form name is fixed to HoldingNewCLINFO, and fixed values
        /// fill the exclusion, start and end date, amount filter and bill-date positions.
        /// vExchangeId must parse through Convert.ToInt32. Errors go to SendException.
        /// </summary>
        public void Clientholdingquery(StringBuilder vStringHold, StringBuilder vStringNoHold, bool vShowValue, string vDigitalBouncemailFile, int vFirmNumber, string vClosingDate, string vHoldingdate, string vExchangeId,
string vReportDestination, bool vShowPledgeeHolding, bool vNohold, bool vPermAddr, string vStringCond,
 string vAddrQuery, string vFormName, string vFinancialyear, string vLedgerDate, bool vExcludeAmc, string vStartDate,
 string vEndDate, bool vIsFilteramt, double vFilteramt, string vdBillFromdate, string vdBillTodate, string vCGETFACEVALUE, string vcgetlastclrate)
        {
            try
            {
                MainReport mMainReport = new MainReport();
                mMainReport.OraConnection = currentDatabase;
                mMainReport.Clientholdingquery(vStringHold, vStringNoHold, vShowValue, vDigitalBouncemailFile, vFirmNumber, vClosingDate.ToString(), vHoldingdate.ToString(), Convert.ToInt32(vExchangeId),
                 vReportDestination, vShowPledgeeHolding,
                 vNohold, vPermAddr, vStringCond,
                 vAddrQuery, "HoldingNewCLINFO", vFinancialyear, vLedgerDate.ToString(), false, " ", " ", false, 0.0, " ", " ", vCGETFACEVALUE, vcgetlastclrate, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }
        /// <summary>
        /// Builds the queries for the transaction-statement zoom and runs them in one
        /// stored-procedure call returning five cursors, loaded as TblAdress, TblAllTran,
        /// TBLCDSLLEDGER, TBLCDSLREPORTNote and TblClientList. sb1 is the client address query; sb2
        /// to sb6 go through ReportTranStDAL.ClientTranstquery; the ledger and notes queries
        /// follow. Output types other than Excel, DirectPrint, Preview and PDF run nothing and
        /// return an empty DataSet.
        /// </summary>
        public DataSet GetClientTranStReportZoom(TransactionSC vTransactionSC)
        {
            DataSet mDataSet = null;
            DbCommand dbCommand = null;
            StringBuilder sb1 = null;
            StringBuilder sb2 = null;
            StringBuilder sb3 = null;
            StringBuilder sb4 = null;
            StringBuilder sb5 = null;
            StringBuilder sb6 = null;
            string vLedgerQuery = string.Empty;
            StringBuilder stringBuilderQueryNotes = null;
            string vDecodedQuery = string.Empty;

            StringBuilder stringBuilderQueryAddress = null;
            string vClientCondition = string.Empty;
            try
            {
                mDataSet = new DataSet();
                // vClientCondition collects client filters as AND clauses. It is appended to both
                // the address query and the ledger query, whose FROM lists include TBLCDSLCLMAST
                // and TBLCDSLCLBACKOFFDETAILS.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CBRANCHCODE))
                {
                    vClientCondition += string.Format(" And TBLCDSLCLMAST.Cbranchcode = '{0}' ", EscapeSqlLiteral(vTransactionSC.CBRANCHCODE));
                }

                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMFAMILYCODE) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOFAMILYCODE))
                {
                    vClientCondition += string.Format(" And (TBLCDSLCLMAST.Cfamilycode >= '{0}' ", EscapeSqlLiteral(vTransactionSC.CFROMFAMILYCODE));
                    vClientCondition += string.Format(" And TBLCDSLCLMAST.Cfamilycode <= '{0}' )", EscapeSqlLiteral(vTransactionSC.CTOFAMILYCODE));
                }
                // Unlike the holding methods, names are compared untrimmed and no ALPHA flag is
                // needed.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMCLIENTNAME) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOCLIENTNAME))
                {
                    vClientCondition += string.Format(" And (TBLCDSLCLMAST.cClientname >= '{0}' ", EscapeSqlLiteral(vTransactionSC.CFROMCLIENTNAME));
                    vClientCondition += string.Format(" And TBLCDSLCLMAST.cClientname <= '{0}' )", EscapeSqlLiteral(vTransactionSC.CTOCLIENTNAME));
                }

                // The client id range uses its two separate ends, inclusive on both sides.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.CFROMCLIENTID) & !string.IsNullOrWhiteSpace(vTransactionSC.CTOCLIENTID))
                {
                    vClientCondition += string.Format(" And (TBLCDSLCLMAST.Cclientboid >= '{0}' ", EscapeSqlLiteral(vTransactionSC.CFROMCLIENTID));
                    vClientCondition += string.Format(" And TBLCDSLCLMAST.Cclientboid <= '{0}' )", EscapeSqlLiteral(vTransactionSC.CTOCLIENTID));
                }



                // Any non-blank UDSClients applies; there is no NONE flag here.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.UDSClients))
                {
                    vClientCondition += string.Format(" And  TBLCDSLCLMAST.Cclientboid in {0} ", ToSqlInList(vTransactionSC.UDSClients));
                }
                if (vTransactionSC.ExcludeDigital)
                {
                    vClientCondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'N' ";
                }
                if (vTransactionSC.IncludeDigital)
                {
                    vClientCondition += " And  TBLCDSLCLBACKOFFDETAILS.cDigitalStatus = 'Y' ";
                }

                // The easy filters here test CEASIESTFACILITY and COMITTRANSACTIONSTATEMENT, not
                // the holding-statement columns used by the holding methods.
                if (vTransactionSC.ExcludeEasy)
                {
                    vClientCondition += " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY ='N' and TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT='N' )  ";
                }
                if (vTransactionSC.IncludeEasy)
                {
                    vClientCondition += " And  (TBLCDSLCLBACKOFFDETAILS.CEASIESTFACILITY = 'Y' or TBLCDSLCLBACKOFFDETAILS.COMITTRANSACTIONSTATEMENT = 'Y') ";
                }

                string vCondition = string.Empty;
                string vCondition1 = string.Empty;

                // With both ISIN bounds set, vCondition limits TBLCDSLTRNHISTORYNEW and
                // vCondition1 limits TBLCDSLBOHOLDINGNEW to that inclusive range, using trimmed
                // and escaped bounds. With either bound blank, both stay empty.
                if (!string.IsNullOrWhiteSpace(vTransactionSC.FromIsin) & !string.IsNullOrWhiteSpace(vTransactionSC.ToIsin))
                {
                    vCondition = string.Format(" and TBLCDSLTRNHISTORYNEW.cisincode>='{0}'  and TBLCDSLTRNHISTORYNEW.cisincode<= '{1}'  ", EscapeSqlLiteral(vTransactionSC.FromIsin.Trim()), EscapeSqlLiteral(vTransactionSC.ToIsin.Trim()));
                    vCondition1 = string.Format(" and  TBLCDSLBOHOLDINGNEW.cisincode>='{0}'  and TBLCDSLBOHOLDINGNEW.cisincode<= '{1}'  ", EscapeSqlLiteral(vTransactionSC.FromIsin.Trim()), EscapeSqlLiteral(vTransactionSC.ToIsin.Trim()));
                }

                sb1 = new StringBuilder();

                // sb1 is the client address query. It is passed as the address cursor's SQL and,
                // with IsClientList, also as the client list's SQL.
                sb1.AppendFormat("select TBLCDSLCLMAST.NFIRMNUMBER AS NFIRMNUMBER,TBLCDSLCLMAST.cclientboid as cclientboid, TBLCDSLBRMAST.cbranchname AS cbranchname, ");
                sb1.AppendFormat("TBLCDSLCLMAST.cfamilycode AS CFAMILYCODE,TBLCDSLFAMILY.cFamilyNAME, TBLCDSLCLMAST.cclientname AS CCLIENTNAME,TBLCDSLCLMAST.cbranchcode AS CBRANCHCODE, ");
                sb1.AppendFormat("nvl(TBLCDSLCLDETAILS.cemailaddress,' ') AS cemailaddress, ");
                // In permanent-address mode, each line takes the permanent value unless the
                // trimmed permanent first line is empty, in which case the correspondence value is
                // used. In Oracle '' is null and decode treats two nulls as equal, so the test
                // catches both null and blank.
                if (vTransactionSC.IsPermanentAddress)
                {
                    sb1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress1,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ') ) AS cclientaddress1, ");
                    sb1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress2,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS2,' ') ) AS cclientaddress2, ");
                    sb1.AppendFormat(" decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',nvl(TBLCDSLCLDETAILS.cclientaddress3,' '),nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS3,' ') ) AS cclientaddress3, ");
                    // City-pin text is the city, a comma, then Pin : and the pincode. Without a
                    // city only the pin part remains: no city and pin 400001 give Pin : 400001.
                    sb1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',nvl(TBLCDSLCLDETAILS.cclientcity,' ')||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' '), decode(nvl(TBLCDSLCLDETAILS.CPclientcity,''),'','',nvl(TBLCDSLCLDETAILS.CPclientcity,' ')||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.CPclientpincode,' ')) AS cclientcityPin, ");
                    sb1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',nvl(TBLCDSLCLDETAILS.cclientstate,' ')||', ')||nvl(TBLCDSLCLDETAILS.cclientcountry,' ') , decode(nvl(TBLCDSLCLDETAILS.CPclientstate,''),'','',nvl(TBLCDSLCLDETAILS.CPclientstate,' ')||', ')||nvl(TBLCDSLCLDETAILS.CPclientcountry,' ')) AS cclientstatecountry, ");
                    // When the permanent first line is set, this column holds only the permanent
                    // fax part and no telephone.
                    sb1.AppendFormat("decode(trim(nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')),'',decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) , decode(nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,''),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.cpCLIENTFAXNO,' '))) as CCLIENTPHONEFAXNO , ");
                }
                else
                {
                    sb1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress1,'') AS cclientaddress1, ");
                    sb1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress2,'') AS cclientaddress2, ");
                    sb1.AppendFormat("nvl(TBLCDSLCLDETAILS.cclientaddress3,'') AS cclientaddress3, ");
                    sb1.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientcity,''),'','',nvl(TBLCDSLCLDETAILS.cclientcity,' ')||', ') || 'Pin : ' || nvl(TBLCDSLCLDETAILS.cclientpincode,' ') AS cclientcityPin, ");
                    sb1.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.cclientstate,''),'','',nvl(TBLCDSLCLDETAILS.cclientstate,' ')||', ')||nvl(TBLCDSLCLDETAILS.cclientcountry,' ')  AS cclientstatecountry, ");
                    // Tel No. and Fax : parts appear only when set: telephone 123 and no fax give
                    // Tel No. 123.
                    sb1.AppendFormat("decode(nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,''),'','','Tel No. '||nvl(TBLCDSLCLDETAILS.CCLIENTTELEPHONENO,' ')) || decode(nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,''),'','',' Fax :  '||nvl(TBLCDSLCLDETAILS.CCLIENTFAXNO,' ')) as CCLIENTPHONEFAXNO , ");
                }

                sb1.AppendFormat("TBLCDSLCLMAST.CLDCLIENTCODE as CLDCLIENTCODE, ");
                // Holder names are concatenated without spaces here, unlike GetGlobBoHolding.
                sb1.AppendFormat("nvl(TBLCDSLCUSTSTHOLDER.cshsuffix,'')||nvl(TBLCDSLCUSTSTHOLDER.cshtitle,'')||nvl(TBLCDSLCUSTSTHOLDER.cshfirstname,'') || nvl(TBLCDSLCUSTSTHOLDER.cshmiddlename,'') || nvl(TBLCDSLCUSTSTHOLDER.cshlastname,'')  as cClientShName,");
                sb1.AppendFormat("nvl(TBLCDSLCUSTSTHOLDER.cthsuffix,'')||nvl(TBLCDSLCUSTSTHOLDER.cthtitle,'')||nvl(TBLCDSLCUSTSTHOLDER.cthfirstname,'')||nvl(TBLCDSLCUSTSTHOLDER.cthmiddlename,'')||nvl(TBLCDSLCUSTSTHOLDER.cthlastname,'') as cClientThName, ");
                sb1.AppendFormat("TBLCDSLCUSTSTATUS.ccustomerstatus as ccustomerstatus, ");
                sb1.AppendFormat("TBLCDSLCUSTSUBSTATUS.ccustomerstatus as cCustomerSubStatus, ");
                sb1.AppendFormat("TBLCDSLDPSTATUS.cdpstatusdescription , ");
                // cguardianname and ccustomercategory are constant spaces. CC and BCC lists get
                // their commas turned into semicolons.
                sb1.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA ,' ' as cguardianname , ' ' as ccustomercategory ,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSCC,',',';'),' ') as CEMAILADDRESSCC,NVL(translate(TBLCDSLCLBACKOFFDETAILS.CEMAILADDRESSBCC,',',';'),' ') as CEMAILADDRESSBCC  ");
                sb1.AppendFormat("from TBLCDSLCLMAST, TBLCDSLBRMAST,TBLCDSLFAMILY, TBLCDSLCLBACKOFFDETAILS, TBLCDSLCLDETAILS, TBLCDSLCLIENTPOA, TBLCDSLCUSTSTHOLDER, TBLCDSLCUSTSTATUS,");
                sb1.AppendFormat(" (select ccustomersubstatuscode,max(ccustomerstatus) as ccustomerstatus from tblcdslcustsubstatus group by ccustomersubstatuscode)  TBLCDSLCUSTSUBSTATUS, TBLCDSLDPSTATUS,  ");


                // tbltemp gives the POA flag per client; the firm filter applies only for a
                // positive firm number.
                sb1.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                sb1.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                sb1.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                sb1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vTransactionSC.NFIRMNUMBER > 0)
                {
                    sb1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vTransactionSC.NFIRMNUMBER);
                }
                sb1.AppendFormat(" and TBLCDSLBOPOAHOLDER.cholder(+) in ('1','FRH') ");
                sb1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                sb1.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                // Rows whose client id equals cdpinternalreferenceno are left out.
                sb1.AppendFormat("where TBLCDSLCLMAST.cdpinternalreferenceno != TBLCDSLCLMAST.cclientboid ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cbranchcode = TBLCDSLBRMAST.cbranchcode    ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLBRMAST.nfirmnumber    ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cfamilycode = TBLCDSLFAMILY.cfamilycode    ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLFAMILY.nfirmnumber    ");
                sb1.AppendLine(" and TBLCDSLCLMAST.cbranchcode = TBLCDSLFAMILY.cbranchcode ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCUSTSTHOLDER.nfirmnumber (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCUSTSTHOLDER.cclientboid (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLDETAILS.nfirmnumber (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLDETAILS.cclientboid (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLIENTPOA.nfirmnumber (+) ");
                sb1.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLIENTPOA.cclientboid (+) ");
                // Status and DP status are inner joins; sub-status, details, back-office, holder
                // and POA rows are outer-joined.
                sb1.AppendFormat("and TBLCDSLCLDETAILS.ncustomerstatuscode = TBLCDSLCUSTSTATUS.ncustomerstatuscode ");
                sb1.AppendFormat(" and TBLCDSLCLDETAILS.CCUSTOMERSUBSTATUSCODE = ");
                sb1.AppendFormat("      TBLCDSLCUSTSUBSTATUS.CCUSTOMERSUBSTATUSCODE(+)  ");
                sb1.AppendFormat(" and TBLCDSLCLMAST.cclientstatus = TBLCDSLDPSTATUS.cdpstatus ");
                // This firm filter on TBLCDSLCLDETAILS is added whatever the number's sign.
                sb1.AppendFormat("and TBLCDSLCLDETAILS.nfirmnumber = {0} ", vTransactionSC.NFIRMNUMBER);
                sb1.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                sb1.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");


                // Keeps only clients with at least one transaction flagged cincludetransaction Y
                // and dated from DFROMDATE to DTODATE inclusive, within the ISIN range when one is
                // set. The firm number is concatenated into the format string itself; it holds no
                // braces, so AppendFormat leaves it intact.
                sb1.AppendFormat(" and  exists(select 'X' from TBLCDSLTRNHISTORYNEW,TBLCDSLCLDETAILS where TBLCDSLTRNHISTORYNEW.nfirmnumber= " + vTransactionSC.NFIRMNUMBER.ToString());
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate >= TO_DATE('{0}', 'dd/MM/yyyy')   ", vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy"));
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.dtransactiondate <= TO_DATE('{0}', 'dd/MM/yyyy')   ", vTransactionSC.DTODATE.ToString("dd/MM/yyyy"));
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cincludetransaction='Y' ");
                // A type passes when nvl(dpcdsl.valnum(type), 0) is at least 0, so a null from
                // valnum counts as 0 and passes; trimmed -99 and -1 pass through the explicit
                // tests.
                sb1.AppendFormat(" and ((nvl(dpcdsl.valnum(TBLCDSLTRNHISTORYNEW.ctransactiontype),0) >=0 or trim(TBLCDSLTRNHISTORYNEW.ctransactiontype)='-99' or trim(TBLCDSLTRNHISTORYNEW.ctransactiontype)='-1' ))  ");
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLMAST.cclientboid  ");
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLMAST.nfirmnumber  ");
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.cclientboid=TBLCDSLCLDETAILS.cclientboid  ");
                sb1.AppendFormat(" and TBLCDSLTRNHISTORYNEW.nfirmnumber=TBLCDSLCLDETAILS.nfirmnumber " + vCondition + " ) ");

                //Applying permant Address if not null
                if (vTransactionSC.IsPermanentAddress)
                    sb1.AppendFormat(" and  (nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>' ' and nvl(TBLCDSLCLDETAILS.CPCLIENTADDRESS1,' ')<>nvl(TBLCDSLCLDETAILS.CCLIENTADDRESS1,' '))");

                // Client filters go after the transaction test and before ORDER BY.
                if (!string.IsNullOrWhiteSpace(vClientCondition))
                {
                    sb1.AppendFormat("{0}", vClientCondition);
                }

                // NSORTORDER picks the order: 0 client id, 1 name, 2 branch name, 3 branch name
                // then client name, 4 to 7 the same four keys after the pincode; any other value
                // falls back to client id. Client id is always the last key.
                switch (vTransactionSC.NSORTORDER)
                {
                    case 0:
                        sb1.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 1:
                        sb1.AppendFormat(" Order By TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 2:
                        sb1.AppendFormat(" Order By TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 3:
                        sb1.AppendFormat(" Order By TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;

                    case 4:
                        sb1.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 5:
                        sb1.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 6:
                        sb1.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    case 7:
                        sb1.AppendFormat(" Order By TBLCDSLCLDETAILS.cclientpincode,TBLCDSLBRMAST.cbranchname,TBLCDSLCLMAST.cclientname,TBLCDSLCLMAST.cclientboid ");
                        break;
                    default:
                        sb1.AppendFormat(" Order By TBLCDSLCLMAST.cclientboid ");
                        break;
                }
                // These builders start empty and are passed to ClientTranstquery below.
                sb2 = new StringBuilder();
                sb3 = new StringBuilder();
                sb4 = new StringBuilder();
                sb5 = new StringBuilder();
                sb6 = new StringBuilder();
                // The ledger condition and the client condition are the same text.
                vLedgerQuery = vClientCondition;
                // A new ReportTranStDAL with this instance's user is created on each call and kept
                // in mReportTranStDAL.
                mReportTranStDAL = new ReportTranStDAL(CurrUserObj);
                // The builders are handed over empty. After this call, sb2 followed by sb3 and sb4
                // followed by sb6 are read as the two holding SQL inputs. Dates go as dd/MM/yyyy
                // text, with DTODATE before DFROMDATE in the argument list.
                mReportTranStDAL.ClientTranstquery(sb2, sb3, sb4, sb5, sb6,
                                                           vLedgerQuery, vClientCondition, " ",
                                                           vTransactionSC.NFIRMNUMBER,
                                                           vTransactionSC.DTODATE.ToString("dd/MM/yyyy"),
                                                           vTransactionSC.DFROMDATE.ToString("dd/MM/yyyy"),
                                                           vTransactionSC.AllHolding, vCondition, vCondition1, false, vTransactionSC.CFINANCIALYEAR,
                                                            false, 0.0, " ", " ", vTransactionSC.REPORTOUTPUTTYPE.ToString(), "TRANSTZoom", CurrUserObj.LoginName);

                stringBuilderQueryAddress = new StringBuilder();

                // The ledger query gives each client's balance and POA flag: debits minus credits
                // for FinancialYear, dated up to DTODATE, grouped by account, firm and cClientPOA.
                stringBuilderQueryAddress.AppendFormat(" Select TBLCDSLLEDGER.nfirmnumber,TBLCDSLLEDGER.cAccountcode, SUM(TBLCDSLLEDGER.Nledgerdebitamt - TBLCDSLLEDGER.Nledgercreditamt) AS nBal, ");
                stringBuilderQueryAddress.AppendFormat(" nvl(TBLTEMP.cClientPOA,'N') as  cClientPOA   ");
                stringBuilderQueryAddress.AppendFormat(" From TBLCDSLLEDGER,TBLCDSLCLMAST,TBLCDSLCLBACKOFFDETAILS, ");

                stringBuilderQueryAddress.AppendFormat(" (select TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid,max(decode(TBLCDSLBOPOAHOLDER.cclientboid,null,'N','Y')) as cClientPOA ");
                stringBuilderQueryAddress.AppendFormat(" from TBLCDSLCLMAST,TBLCDSLBOPOAHOLDER,TBLCDSLCOMPANY");
                stringBuilderQueryAddress.AppendFormat(" where TBLCDSLCLMAST.cclientboid=TBLCDSLBOPOAHOLDER.cclientboid(+)");
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLBOPOAHOLDER.nfirmnumber(+)");
                if (vTransactionSC.NFIRMNUMBER > 0)
                {
                    stringBuilderQueryAddress.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber={0} ", vTransactionSC.NFIRMNUMBER);
                }
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLBOPOAHOLDER.cholder(+)  in ('1','FRH') ");
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber=TBLCDSLCOMPANY.nfirmnumber");
                stringBuilderQueryAddress.AppendFormat(" group by TBLCDSLCLMAST.nfirmnumber,TBLCDSLCLMAST.cclientboid) tbltemp ");

                stringBuilderQueryAddress.AppendFormat(" Where TBLCDSLLEDGER.Nfirmnumber = {0} ", vTransactionSC.NFIRMNUMBER);
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLLEDGER.caccountcode=TBLCDSLCLMAST.cclientboid ");
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLLEDGER.nfirmnumber=TBLCDSLCLMAST.nfirmnumber ");
                // Dates go in as dd/MM/yyyy text matched by the dd/mm/yyyy mask of To_Date.
                stringBuilderQueryAddress.AppendFormat(" And TBLCDSLLEDGER.Dledgerdate <= To_Date('{0:dd/MM/yyyy}','dd/mm/yyyy')", vTransactionSC.DTODATE);
                stringBuilderQueryAddress.AppendFormat(" And TBLCDSLLEDGER.Cfinancialyear = '{0}' ", EscapeSqlLiteral(vTransactionSC.FinancialYear));
                stringBuilderQueryAddress.AppendFormat("and TBLCDSLCLMAST.nfirmnumber = TBLCDSLCLBACKOFFDETAILS.nfirmnumber (+) ");
                stringBuilderQueryAddress.AppendFormat("and TBLCDSLCLMAST.cclientboid = TBLCDSLCLBACKOFFDETAILS.cclientboid (+) ");
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLCLMAST.nfirmnumber= tbltemp.nfirmnumber(+) ");
                stringBuilderQueryAddress.AppendFormat(" and TBLCDSLCLMAST.cclientboid=tbltemp.cclientboid(+) ");

                if (!string.IsNullOrWhiteSpace(vClientCondition))
                {
                    stringBuilderQueryAddress.AppendFormat("{0}", vClientCondition);
                }
                stringBuilderQueryAddress.AppendFormat(" Group By TBLCDSLLEDGER.Caccountcode,TBLCDSLLEDGER.nfirmnumber,cClientPOA ");
                // Excel output keeps only positive balances, so a balance of 0 or -50 is dropped.
                if (vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Excel)
                {
                    stringBuilderQueryAddress.AppendFormat(" Having Sum(Nledgerdebitamt - Nledgercreditamt) > 0 ");
                }
                // A fixed row with a blank account, balance 0 and POA N is unioned in, so the
                // ledger cursor is never empty. UNION also removes exact duplicate rows.
                stringBuilderQueryAddress.AppendFormat(" Union Select {0} as nfirmnumber,' ' as cAccountcode, 0 AS nBal ,'N' as cClientPOA ", vTransactionSC.NFIRMNUMBER);
                stringBuilderQueryAddress.AppendFormat(" From dual ");
                // Report notes for ncode 2 and this firm, with nfirmnumber cast to int.
                vDecodedQuery = "select cast(nfirmnumber as int) as nfirmnumber,TBLCDSLNOTES.ncode,TBLCDSLNOTES.cnotes1,TBLCDSLNOTES.cnotes2,TBLCDSLNOTES.cnotes3,TBLCDSLNOTES.cnotes4,TBLCDSLNOTES.cnotes5,TBLCDSLNOTES.cnotes6 from TBLCDSLNOTES where ncode=2 and nfirmnumber=" + vTransactionSC.NFIRMNUMBER.ToString();

                stringBuilderQueryNotes = new StringBuilder();
                // With IsClientList the client list cursor reuses sb1. Otherwise it returns one
                // all-blank row from dual with the column names the address query uses.
                if (vTransactionSC.IsClientList)
                {
                    stringBuilderQueryNotes = sb1;
                }
                else
                {
                    stringBuilderQueryNotes.AppendFormat("select 0 as nfirmnumber, ' ' as cclientboid,' ' as cbranchname,");
                    stringBuilderQueryNotes.AppendFormat("' ' as cfamilycode, ' ' as cclientname, ' ' as cbranchcode,");
                    stringBuilderQueryNotes.AppendFormat("' ' as cemailaddress, ' ' as cclientaddress1,");
                    stringBuilderQueryNotes.AppendFormat("' ' as cclientaddress2, ' ' as cclientaddress3,");
                    stringBuilderQueryNotes.AppendFormat("' ' as cldclientcode,' ' as cclientcitypin,' ' as cclientstatecountry,");
                    stringBuilderQueryNotes.AppendFormat("' ' as cclientphonefaxno, ' ' as cclientshname, ' ' as cclientthname,");
                    stringBuilderQueryNotes.AppendFormat("' ' as ccustomerstatus, ' ' as ccustomersubstatus, ' '  AS cdpstatusdescription,'N' as cclientpoa,' ' as cguardianname ,' ' as ccustomercategory  from dual ");
                }

                // Only these four output types run the procedure; any other leaves mDataSet
                // without tables.
                if ((vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Excel) ||
                             (vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.DirectPrint) ||
                             (vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Preview) ||
                             (vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.PDF))
                {
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientholdingquery");
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vTransactionSC.NFIRMNUMBER);
                    if (vTransactionSC.REPORTOUTPUTTYPE == BelmeRa.Model.Reports.ReportOutputType.Preview)
                    {
                        currentDatabase.AddInParameter(dbCommand, "", DbType.String, sb1);
                    }
                    else
                    {
                        currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, sb1);
                    }
                    // The holding SQL arrives as two texts: sb2 followed by sb3, and sb4 followed
                    // by sb6.
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql1", DbType.String, sb2.ToString() + sb3.ToString());
                    currentDatabase.AddInParameter(dbCommand, "icholdingsql2", DbType.String, sb4.ToString() + sb6.ToString());
                    currentDatabase.AddInParameter(dbCommand, "icclientledger", DbType.String, stringBuilderQueryAddress);
                    currentDatabase.AddInParameter(dbCommand, "icreportnote", DbType.String, vDecodedQuery);

                    currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, stringBuilderQueryNotes);

                    // Cursor parameters are added in the order their result sets fill the names in
                    // ar: the first cursor loads TblAdress and the fifth loads TblClientList.
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_fourth_table");
                    DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_fifth_table");

                    string[] ar = { "TblAdress", "TblAllTran", "TBLCDSLLEDGER", "TBLCDSLREPORTNote", "TblClientList" };
                    // LoadDataSet fills mDataSet with one table per cursor, named from ar.
                    currentDatabase.LoadDataSet(dbCommand, mDataSet, ar);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return mDataSet;
        }
        /// <summary>
        /// Turns the first row of a notes table into numbered lines, skipping NFIRMNUMBER, NCODE
        /// and blank values, stores them in a new noteDetails column of that row, and returns the
        /// text; null when the table has no rows. A value of * in position 2 or 3 becomes a fixed
        /// sentence, position 3's naming DueDate. Values A, *, blank, * give 1. A, 2. Write Your Bo
        /// Id..., 3. Please make... before DueDate; the blank takes no number.
        /// </summary>
        public string GetReportsNotes(DataTable dt, string DueDate = "")
        {
            StringBuilder sb = new StringBuilder();
            if (dt.Rows.Count == 0)
                return null;
            int itr = 1;
            // Columns are walked in table order, so note numbers follow column order.
            foreach (DataColumn dc in dt.Columns)
            {
                if ((dc.ColumnName != "NFIRMNUMBER") && (dc.ColumnName != "NCODE"))
                {
                    string val = Convert.ToString(dt.Rows[0][dc.ColumnName]);
                    if (!string.IsNullOrWhiteSpace(val))
                    {
                        string nt = string.Empty;
                        // A * in any other position, such as the first or fourth note, is printed
                        // as-is.
                        if ((val.Trim() == "*") && itr == 2)
                        {
                            nt = string.Format("{0}. Write Your Bo Id and Bill No on the reverse side of Cheque/DD/Pay Order ", itr++);
                        }
                        else if ((val.Trim() == "*") && itr == 3)
                        {
                            nt = string.Format("{0}. Please make the above payments before {1}, please ignore the bill if you have already paid ", itr++, DueDate);
                        }
                        else
                        {
                            nt = string.Format("{0}. {1}", itr++, val);
                        }
                        sb.AppendLine(nt);
                    }
                }
            }
            // The table must not already hold a noteDetails column, since Columns.Add rejects a
            // duplicate name.
            DataColumn newCol = new DataColumn("noteDetails");
            dt.Columns.Add(newCol);
            dt.Rows[0]["noteDetails"] = sb;
            return sb.ToString();
        }
        /// <summary>
        /// Returns the firm's TBLCDSLCOMPANY row with NReportTop, CPrintRunDate and NHTMLPASSWORD
        /// from TBLCDSLPARAMETER. The inner join yields no row when either table lacks the firm,
        /// and an empty DataTable comes back when the query fails and SendException returns.
        /// </summary>
        public DataTable MobCompanyDet(int vfirmnumber)
        {
            DbCommand dbCommand = null;
            DataTable dt = new DataTable();
            try
            {
                string vCommandText = string.Format("select TBLCDSLCOMPANY.*,TBLCDSLPARAMETER.NReportTop,TBLCDSLPARAMETER.CPrintRunDate,NHTMLPASSWORD from TBLCDSLCOMPANY,TBLCDSLPARAMETER where TBLCDSLCOMPANY.nfirmnumber={0} and TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber ", vfirmnumber);
                dbCommand = currentDatabase.GetSqlStringCommand(vCommandText.ToString());
                dt = currentDatabase.ExecuteDataSet(dbCommand).Tables[0];
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                    dbCommand = null;
                }
            }
            return dt;
        }
        /// <summary>
        /// Produces a mobile holding report. It reads company header data, runs
        /// GetClientHoldingReport for vHoldingSC, loads the report data from the XML file
        /// c:\temp\MobHold, fills RptMobileClientHolding's parameters and creates its document.
        /// Returns c:\temp\ plus the timestamp and .pdf, the same folder and name given to the
        /// report as FilePath and FileName.
        /// </summary>
        public string MobileHolding(HoldingSC vHoldingSC)
        {
            MemoryStream memoryStream = null;
            HoldingSC mvHoldingSC = new HoldingSC();
            string vsqlCommandText = string.Empty;
            string vParams = string.Empty;
            // mvHoldingSC now refers to the caller's object, so report parameters read the
            // caller's values.
            mvHoldingSC = vHoldingSC;

            DataSet mdataSet = null;
            mdataSet = new DataSet();

            DataTable mParamTable = new DataTable();
            DataTable mParamTablependingdelivery = new DataTable();
            DataTable vdt = new DataTable();

            {
                // Rows[0] is read throughout, so the firm must have both a company row and a
                // parameter row.
                mParamTable = MobCompanyDet(vHoldingSC.NFIRMNUMBER);

                // DataRow values are never null; an empty one is DBNull. The actual test is the
                // byte[] cast: DBNull gives null and no logo stream is made.
                if (mParamTable.Rows[0]["pcompanylogo"] != null)
                {
                    byte[] bt = mParamTable.Rows[0]["pcompanylogo"] as byte[];
                    if ((bt != null) && (bt.Length > 0))
                    {
                        memoryStream = new MemoryStream();
                        memoryStream.Write(bt, 0, bt.Length);
                    }
                }
                string CCOMPANYNAME = mParamTable.Rows[0]["CCOMPANYNAME"].ToString().Trim();
                string CADDRESS1 = mParamTable.Rows[0]["CADDRESS1"].ToString().Trim();
                string CADDRESS2 = mParamTable.Rows[0]["CADDRESS2"].ToString().Trim();
                string CADDRESS3 = mParamTable.Rows[0]["CADDRESS3"].ToString().Trim();
                // Each part appears only when set and ends with a comma and spaces: telephone 123
                // and website w only give Tel. Phone : 123,   Web Site  : w.
                string CTELEPHONE_CFAX_email__CWEBSITE = ((mParamTable.Rows[0]["CTELEPHONE"].ToString() != "") ? ("Tel. Phone : " + mParamTable.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  ") : "") +
                    ((mParamTable.Rows[0]["CFAX"].ToString().Trim() != "") ? (" Fax : " + mParamTable.Rows[0]["CFAX"].ToString().Trim() + ",  ") : "") +
                    ((mParamTable.Rows[0]["CEMAIL"].ToString().Trim() != "") ? (" Email : " + mParamTable.Rows[0]["CEMAIL"].ToString().Trim() + ",  ") : "") +
                    ((mParamTable.Rows[0]["CWEBSITE"].ToString().Trim() != "") ? (" Web Site  : " + mParamTable.Rows[0]["CWEBSITE"].ToString().Trim()) : "");
                string CITPANNUMBER = mParamTable.Rows[0]["CITPANNUMBER"].ToString().Trim();
                // PAN and CIN parts appear only when set, each followed by a comma and spaces.
                string CSTREGNO = ((mParamTable.Rows[0]["CITPANNUMBER"].ToString().Trim() != "") ? ("I.T. Pan : " + mParamTable.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   ") : "") +
                ((mParamTable.Rows[0]["CCIN"].ToString().Trim() != "") ? ("CIN  : " + mParamTable.Rows[0]["CCIN"].ToString().Trim() + ",   ") : "");

                // City, state and pin are always joined, so X, Y and 1 give X, Y, Pin : 1.
                string CCITYSTATEPIN = mParamTable.Rows[0]["CCITY"].ToString().Trim() + ", " + mParamTable.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + mParamTable.Rows[0]["CPIN"].ToString().Trim();




                GetClientHoldingReport(vHoldingSC);

                //-- DATASET AND REPORT PATH GENERATION
                string FILENAME = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                // FILENAME is a 20-digit timestamp from year down to millionths of a second. It is
                // used both as the report's FileName and in the returned path.
                string inputFile = Path.Combine(@"c:\temp\", "MobHold");
                string FILEPATH = Path.Combine(@"c:\temp\");
                string OUTFILEPATH = Path.Combine(@"c:\temp\", FILENAME);

                // ReadXml loads the tables from that fixed file. TBLCDSLREPORTNote and
                // TblClientHolding must be among them, because both are looked up by name below.
                mdataSet.ReadXml(inputFile);
                var dt = mdataSet.Tables["TBLCDSLREPORTNote"];

                // Notes use the default empty DueDate.
                var notes = GetReportsNotes(dt);

                // The logo stream, or null without a logo, and CFILEPATH go to the report
                // constructor.
                RptMobileClientHolding mRptMobileClientHolding = new RptMobileClientHolding(memoryStream, vHoldingSC.CFILEPATH);
                mRptMobileClientHolding.Parameters["QueryParameters"].Value = mvHoldingSC;
                mRptMobileClientHolding.Parameters["pdHoldingDate"].Value = mvHoldingSC.DFROMDATE;
                mRptMobileClientHolding.Parameters["pdMarketDate"].Value = mvHoldingSC.DMARKETDATE;
                mRptMobileClientHolding.Parameters["pnLedgerAmt"].Value = mvHoldingSC.NLedgerBalance;
                mRptMobileClientHolding.Parameters["pbPageEject"].Value = mvHoldingSC.PAGESKIP;
                mRptMobileClientHolding.Parameters["pnShowrate"].Value = mvHoldingSC.NShowValue;
                mRptMobileClientHolding.Parameters["pnClientList"].Value = mvHoldingSC.NClientList;
                mRptMobileClientHolding.Parameters["FileName"].Value = FILENAME;
                mRptMobileClientHolding.Parameters["FilePath"].Value = FILEPATH;
                mRptMobileClientHolding.Parameters["pcCompanyName"].Value = CCOMPANYNAME.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr1"].Value = CADDRESS1.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr2"].Value = CADDRESS2.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr3"].Value = CADDRESS3.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyCitystatepin"].Value = CCITYSTATEPIN.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanytelfaxmail"].Value = CTELEPHONE_CFAX_email__CWEBSITE.ToUpper();
                mRptMobileClientHolding.Parameters["pcStRegNo"].Value = CSTREGNO.ToUpper();
                mRptMobileClientHolding.Parameters["pnSortorder"].Value = mvHoldingSC.NSORTORDER;
                // NReportTop and NHTMLPASSWORD go through Convert.ToInt16, so they must be numbers
                // within Int16 range. CPrintRunDate Y turns the run date on.
                mRptMobileClientHolding.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(mParamTable.Rows[0]["NReportTop"]);
                mRptMobileClientHolding.Parameters["DualPrinting"].Value = "N";
                mRptMobileClientHolding.Parameters["pbRundate"].Value = (mParamTable.Rows[0]["CPrintRunDate"].ToString() == "Y" ? true : false);
                mRptMobileClientHolding.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(mParamTable.Rows[0]["NHTMLPASSWORD"]);
                // The headline uses DFROMDATE's default ToString, so its form follows the current
                // culture and includes the time of day.
                mRptMobileClientHolding.Parameters["pcHeadLine"].Value = "  - For Holding - For " + mvHoldingSC.DFROMDATE.ToString();
                mRptMobileClientHolding.Parameters["pcReportNotes"].Value = notes;
                // The report binds to TblClientHolding from the XML data.
                mRptMobileClientHolding.DataSource = mdataSet.Tables["TblClientHolding"];
                string HoldingPdf = string.Format(@"{0}{1}.pdf", FILEPATH, FILENAME);
                // Builds the report document from the data source and parameters set above.
                mRptMobileClientHolding.CreateDocument();

                return HoldingPdf;
            }
        }
        /// <summary>
        /// Builds a HoldingSC for a scheduled holding run from the stored layout flags and fixed
        /// defaults, then returns GetClientHoldingReport's DataSet for it. Returns null when no
        /// layout row exists for report 2.
        /// </summary>
        public DataSet SchedulerHolding(int vNFIRMNUMBER, DateTime VHoldingDate, string vFinancialyear)
        {
            string vldDatabase = string.Empty;
            string vLoginName = string.Empty;
            string vPassword = string.Empty;

            // A UserSC is filled from the DBName, username and password app settings, the password
            // passed through EncryptionUtility.Encrypt.
            UserSC vUserSC = new UserSC();
            vUserSC.CFINANCIALYEAR = vFinancialyear;
            vldDatabase = ConfigurationManager.AppSettings["DBName"];
            vLoginName = ConfigurationManager.AppSettings["username"];
            vPassword = ConfigurationManager.AppSettings["password"];
            vUserSC.LoginName = vLoginName;
            vUserSC.Password = EncryptionUtility.Encrypt(vPassword);
            vUserSC.DataString = vldDatabase;

            DataTable mParamTable = new DataTable();
            DataTable mParamTablependingdelivery = new DataTable();
            DataTable vdt = new DataTable();

            HoldingSC vHoldingSC = new HoldingSC();

            // ScheduleruserDet returns the layout rows for report 2, each carrying the market date
            // dmrkdate.
            mParamTable = ScheduleruserDet(vNFIRMNUMBER, VHoldingDate);
            if (mParamTable.Rows.Count == 0)
                return null;
            // Flags and market date are read only when exactly one row comes back. With several
            // rows, the defaults below apply and DMARKETDATE keeps the HoldingSC default.
            if (mParamTable.Rows.Count == 1)
            {
                vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
                vHoldingSC.DFROMDATE = VHoldingDate;
                vHoldingSC.DMARKETDATE = Convert.ToDateTime(mParamTable.Rows[0]["dmrkdate"]);

                // pblobstring is a comma-separated list of tagged entries. Each tag is the text
                // from the entry's second character up to its first >, and the flag is the one
                // character after it: <Valuation>Y</Valuation> gives tag Valuation and flag Y.
                // Every entry must contain >, or Substring throws.
                string pblobstring = mParamTable.Rows[0]["pblobstring"].ToString();
                string[] VSTRINGARRAY = pblobstring.Split(',');
                foreach (string strval in VSTRINGARRAY)
                {
                    string lcTag = strval.Substring(1, strval.IndexOf('>') - 1);
                    string lcflag = strval.Substring(strval.IndexOf('>') + 1, 1);
                    // FILEPATH takes the whole rest of the entry minus </FILEPATH>:
                    // <FILEPATH>d:\out</FILEPATH> gives d:\out. Entries are split on commas first,
                    // so the path itself cannot contain one.
                    if (lcTag == "FILEPATH")
                    {
                        lcflag = strval.Substring(strval.IndexOf('>') + 1);
                        lcflag = lcflag.Replace("</FILEPATH>", "");
                    }

                    // Tags must match these spellings exactly, including ExcudeEasy, ExcudeDigital
                    // and PermanantAddress. Unknown tags are skipped, and any flag other than Y
                    // sets false.
                    switch (lcTag)
                    {

                        case "NoHolding":
                            vHoldingSC.IsNoholding = ((lcflag == "Y") ? true : false);
                            break;
                        case "LedgerBal":
                            vHoldingSC.IsLedgerBalance = ((lcflag == "Y") ? true : false);
                            break;

                        case "PermanantAddress":
                            vHoldingSC.IsPermanentAddress = ((lcflag == "Y") ? true : false);
                            break;
                        case "DualPrinting":
                            vHoldingSC.IsDualPrinting = ((lcflag == "Y") ? true : false);
                            break;
                        case "Valuation":
                            vHoldingSC.SHOWVALUATION = ((lcflag == "Y") ? true : false);
                            break;
                        case "ApplyNewClosingRate":
                            vHoldingSC.IsNewClosingRate = ((lcflag == "Y") ? true : false);
                            break;
                        case "ExcludePOA":
                            vHoldingSC.ExcludePoa = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyPOA":
                            vHoldingSC.IncludePoa = ((lcflag == "Y") ? true : false);
                            break;
                        case "ExcudeEasy":
                            vHoldingSC.ExcludeEasy = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyEasy":
                            vHoldingSC.IncludeEasy = ((lcflag == "Y") ? true : false);
                            break;
                        case "ExcudeDigital":
                            vHoldingSC.ExcludeDigital = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyDigital":
                            vHoldingSC.IncludeDigital = ((lcflag == "Y") ? true : false);
                            break;

                        case "FILEPATH":
                            vHoldingSC.CFILEPATH = lcflag;
                            break;

                    }
                }
            }

            DataSet mdataSetholding = new DataSet();
            // These defaults follow the layout parse and overwrite none of its fields; NFIRMNUMBER
            // and DFROMDATE get the same values again. Client filters are blanked, and the run is
            // fixed to sort 0, exchange 0, PDF output, user dpcdsl and holding name HoldingNew.
            vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
            vHoldingSC.DFROMDATE = VHoldingDate;
            vHoldingSC.CBRANCHCODE = " ";
            vHoldingSC.CGROUPCODE = " ";
            vHoldingSC.CFROMFAMILYCODE = " ";
            vHoldingSC.CTOFAMILYCODE = " ";
            vHoldingSC.CFROMCLIENTNAME = " ";
            vHoldingSC.CTOCLIENTNAME = " ";
            vHoldingSC.ALPHA = false;
            vHoldingSC.CFROMCLIENTID = "";
            vHoldingSC.CTOCLIENTID = "";
            vHoldingSC.CODE = true;
            vHoldingSC.UDSClients = " ";
            vHoldingSC.NONE = false;
            vHoldingSC.ShowPledgeHolding = true;
            vHoldingSC.IsDigitalBounceMail = false;
            vHoldingSC.dDigitalBounceMailFromDate = null;
            vHoldingSC.dDigitalBounceMailToDate = null;
            vHoldingSC.FinancialYear = vFinancialyear;
            vHoldingSC.IsBranchLogin = false;
            vHoldingSC.UserName = "dpcdsl";
            vHoldingSC.cHoldnm = "HoldingNew";
            vHoldingSC.NSORTORDER = 0;
            vHoldingSC.CEXCHANGEID = "0";
            vHoldingSC.REPORTOUTPUTTYPE = BelmeRa.Model.Reports.ReportOutputType.PDF;
            vHoldingSC.IsClientList = false;
            // GetClientHoldingReport returns null unless MainReport reports OK.
            mdataSetholding = GetClientHoldingReport(vHoldingSC);
            return mdataSetholding;
        }

        /// <summary>
        /// Returns every TBLCDSLLAYOUT row with nreportid 2, each joined with dmrkdate: the latest
        /// dlastclrateon in TBLCDSLMARKETnew on or before the holding date, or the holding date
        /// itself when there is none. Rates stored on days 3 and 7 with a holding date of day 5
        /// give day 3.
        /// </summary>
        public DataTable ScheduleruserDet(int vNFIRMNUMBER, DateTime VHoldingDate)
        {
            DbCommand dbCommand = null;
            DataTable dt = new DataTable();
            string mholdingdate = VHoldingDate.ToString("dd/MM/yyyy");

            // max over no rows is null, so nvl falls back to the holding date. The subquery has no
            // grouping and always returns exactly one row, so the result has one row per layout
            // row.
            string vCommandText = string.Format("select TBLCDSLLAYOUT.*,tblmrk.dmrkdate from TBLCDSLLAYOUT ,(select nvl(max(TBLCDSLMARKETnew.dlastclrateon),to_date('{0}','dd/mm/yyyy')) as dmrkdate from TBLCDSLMARKETnew where dlastclrateon<= to_date('{1}','dd/mm/yyyy'))  tblmrk where TBLCDSLLAYOUT.nreportid=2 ", mholdingdate, mholdingdate);
            dbCommand = currentDatabase.GetSqlStringCommand(vCommandText.ToString());
            dt = currentDatabase.ExecuteDataSet(dbCommand).Tables[0];
            // Disposed straight after the table is filled.
            dbCommand.Dispose();

            return dt;
        }
        /// <summary>
        /// Renders the scheduled holding report from Datalist. It builds HoldingSC from the layout
        /// flags and defaults the way SchedulerHolding does, fills RptMobileClientHolding with
        /// company header data and vReportNote, and creates the document. Returns null without a
        /// layout row, else three parts joined by ~: BasePath, the DG file name with .txt, and
        /// CFILEPATH.
        /// </summary>
        public string SchedulerHoldingpdf(int vNFIRMNUMBER, DateTime VHoldingDate, string vFinancialyear, List<ReportHoldingSC> Datalist,string vReportNote)
        {
            HoldingSC vHoldingSC = new HoldingSC();
            DataTable mParamTable = new DataTable();
            mParamTable = ScheduleruserDet(vNFIRMNUMBER, VHoldingDate);
            if (mParamTable.Rows.Count == 0)
                return null;
            // As in SchedulerHolding, flags and market date are read only when exactly one layout
            // row exists.
            if (mParamTable.Rows.Count == 1)
            {
                vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
                vHoldingSC.DFROMDATE = VHoldingDate;
                vHoldingSC.DMARKETDATE = Convert.ToDateTime(mParamTable.Rows[0]["dmrkdate"]);

                string pblobstring = mParamTable.Rows[0]["pblobstring"].ToString();
                string[] VSTRINGARRAY = pblobstring.Split(',');
                foreach (string strval in VSTRINGARRAY)
                {
                    // Same tag parsing as SchedulerHolding: the tag runs from the second character
                    // to the first >, the flag is the next character, and FILEPATH keeps the whole
                    // rest of the entry.
                    string lcTag = strval.Substring(1, strval.IndexOf('>') - 1);
                    string lcflag = strval.Substring(strval.IndexOf('>') + 1, 1);
                    if (lcTag == "FILEPATH")
                    {
                        lcflag = strval.Substring(strval.IndexOf('>') + 1);
                        lcflag = lcflag.Replace("</FILEPATH>", "");
                    }

                    switch (lcTag)
                    {

                        case "NoHolding":
                            vHoldingSC.IsNoholding = ((lcflag == "Y") ? true : false);
                            break;
                        case "LedgerBal":
                            vHoldingSC.IsLedgerBalance = ((lcflag == "Y") ? true : false);
                            break;

                        case "PermanantAddress":
                            vHoldingSC.IsPermanentAddress = ((lcflag == "Y") ? true : false);
                            break;
                        case "DualPrinting":
                            vHoldingSC.IsDualPrinting = ((lcflag == "Y") ? true : false);
                            break;
                        case "Valuation":
                            vHoldingSC.SHOWVALUATION = ((lcflag == "Y") ? true : false);
                            break;

                        case "ApplyNewClosingRate":
                            vHoldingSC.IsNewClosingRate = ((lcflag == "Y") ? true : false);
                            break;

                        case "ExcludePOA":
                            vHoldingSC.ExcludePoa = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyPOA":
                            vHoldingSC.IncludePoa = ((lcflag == "Y") ? true : false);
                            break;

                        case "ExcudeEasy":
                            vHoldingSC.ExcludeEasy = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyEasy":
                            vHoldingSC.IncludeEasy = ((lcflag == "Y") ? true : false);
                            break;
                        case "ExcudeDigital":
                            vHoldingSC.ExcludeDigital = ((lcflag == "Y") ? true : false);
                            break;
                        case "OnlyDigital":
                            vHoldingSC.IncludeDigital = ((lcflag == "Y") ? true : false);
                            break;

                        case "FILEPATH":
                            vHoldingSC.CFILEPATH = lcflag;
                            break;

                    }
                }
            }

            DataSet mdataSetholding = new DataSet();
            // Same defaults as SchedulerHolding, set after the parse so the parsed flags stay.
            vHoldingSC.NFIRMNUMBER = vNFIRMNUMBER;
            vHoldingSC.DFROMDATE = VHoldingDate;
            vHoldingSC.CBRANCHCODE = " ";
            vHoldingSC.CGROUPCODE = " ";
            vHoldingSC.CFROMFAMILYCODE = " ";
            vHoldingSC.CTOFAMILYCODE = " ";
            vHoldingSC.CFROMCLIENTNAME = " ";
            vHoldingSC.CTOCLIENTNAME = " ";
            vHoldingSC.ALPHA = false;
            vHoldingSC.CFROMCLIENTID = "";
            vHoldingSC.CTOCLIENTID = "";
            vHoldingSC.CODE = true;
            vHoldingSC.UDSClients = " ";
            vHoldingSC.NONE = false;
            vHoldingSC.ShowPledgeHolding = true;
            vHoldingSC.IsDigitalBounceMail = false;
            vHoldingSC.dDigitalBounceMailFromDate = null;
            vHoldingSC.dDigitalBounceMailToDate = null;
            vHoldingSC.FinancialYear = vFinancialyear;
            vHoldingSC.IsBranchLogin = false;
            vHoldingSC.UserName = "dpcdsl";
            vHoldingSC.cHoldnm = "HoldingNew";
            vHoldingSC.NSORTORDER = 0;
            vHoldingSC.CEXCHANGEID = "0";
            vHoldingSC.REPORTOUTPUTTYPE = BelmeRa.Model.Reports.ReportOutputType.PDF;
            vHoldingSC.IsClientList = false;

            MemoryStream memoryStream = null;
            HoldingSC mvHoldingSC = new HoldingSC();
            string vsqlCommandText = string.Empty;
            string vParams = string.Empty;
            // mvHoldingSC refers to the same object, so report parameters read the values set
            // above.
            mvHoldingSC = vHoldingSC;

            DataTable mParamTablependingdelivery = new DataTable();
            DataTable vdt = new DataTable();

           
                DataTable mParam = new DataTable();
                
                // Company and parameter data for the report header; the firm must have both rows,
                // as Rows[0] is read throughout.
                mParam = MobCompanyDet(vHoldingSC.NFIRMNUMBER);

                if (mParam.Rows[0]["pcompanylogo"] != null)
                {
                    byte[] bt = mParam.Rows[0]["pcompanylogo"] as byte[];
                    if ((bt != null) && (bt.Length > 0))
                    {
                        memoryStream = new MemoryStream();
                        memoryStream.Write(bt, 0, bt.Length);
                    }
                }
                string CCOMPANYNAME = mParam.Rows[0]["CCOMPANYNAME"].ToString().Trim();
                string CADDRESS1 = mParam.Rows[0]["CADDRESS1"].ToString().Trim();
                string CADDRESS2 = mParam.Rows[0]["CADDRESS2"].ToString().Trim();
                string CADDRESS3 = mParam.Rows[0]["CADDRESS3"].ToString().Trim();
                // Header text is built as in MobileHolding: each part appears only when set,
                // followed by a comma and spaces.
                string CTELEPHONE_CFAX_email__CWEBSITE = ((mParam.Rows[0]["CTELEPHONE"].ToString() != "") ? ("Tel. Phone : " + mParam.Rows[0]["CTELEPHONE"].ToString().Trim() + ",  ") : "") +
                    ((mParam.Rows[0]["CFAX"].ToString().Trim() != "") ? (" Fax : " + mParam.Rows[0]["CFAX"].ToString().Trim() + ",  ") : "") +
                    ((mParam.Rows[0]["CEMAIL"].ToString().Trim() != "") ? (" Email : " + mParam.Rows[0]["CEMAIL"].ToString().Trim() + ",  ") : "") +
                    ((mParam.Rows[0]["CWEBSITE"].ToString().Trim() != "") ? (" Web Site  : " + mParam.Rows[0]["CWEBSITE"].ToString().Trim()) : "");
                string CITPANNUMBER = mParam.Rows[0]["CITPANNUMBER"].ToString().Trim();
                string CSTREGNO = ((mParam.Rows[0]["CITPANNUMBER"].ToString().Trim() != "") ? ("I.T. Pan : " + mParam.Rows[0]["CITPANNUMBER"].ToString().Trim() + ",   ") : "") +
                ((mParam.Rows[0]["CCIN"].ToString().Trim() != "") ? ("CIN  : " + mParam.Rows[0]["CCIN"].ToString().Trim() + ",   ") : "");

                string CCITYSTATEPIN = mParam.Rows[0]["CCITY"].ToString().Trim() + ", " + mParam.Rows[0]["CSTATE"].ToString().Trim() + ", Pin : " + mParam.Rows[0]["CPIN"].ToString().Trim();
                
                //-- DATASET AND REPORT PATH GENERATION
                string FILENAME = DateTime.Now.ToString("yyyyMMddHHmmssffffff");
                // Output goes to log\Uploads under the application's base directory.
                string BasePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"log\Uploads\";
                string OUTFILEPATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString() + @"log\Uploads\", FILENAME);

                var notes = vReportNote;

                RptMobileClientHolding mRptMobileClientHolding = new RptMobileClientHolding(memoryStream, vHoldingSC.CFILEPATH);
                mRptMobileClientHolding.Parameters["QueryParameters"].Value = mvHoldingSC;
                // Unlike MobileHolding, both dates go to the report as dd/MM/yyyy text.
                mRptMobileClientHolding.Parameters["pdHoldingDate"].Value = mvHoldingSC.DFROMDATE.ToString("dd/MM/yyyy");
                mRptMobileClientHolding.Parameters["pdMarketDate"].Value = mvHoldingSC.DMARKETDATE.ToString("dd/MM/yyyy");
                mRptMobileClientHolding.Parameters["pnLedgerAmt"].Value = mvHoldingSC.NLedgerBalance;
                mRptMobileClientHolding.Parameters["pbPageEject"].Value = mvHoldingSC.PAGESKIP;
                mRptMobileClientHolding.Parameters["pnShowrate"].Value = mvHoldingSC.NShowValue;
                mRptMobileClientHolding.Parameters["pnClientList"].Value = mvHoldingSC.NClientList;
                mRptMobileClientHolding.Parameters["FileName"].Value = FILENAME;
                mRptMobileClientHolding.Parameters["FilePath"].Value = BasePath;
                mRptMobileClientHolding.Parameters["pcCompanyName"].Value = CCOMPANYNAME.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr1"].Value = CADDRESS1.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr2"].Value = CADDRESS2.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyAddr3"].Value = CADDRESS3.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanyCitystatepin"].Value = CCITYSTATEPIN.ToUpper();
                mRptMobileClientHolding.Parameters["pcCompanytelfaxmail"].Value = CTELEPHONE_CFAX_email__CWEBSITE.ToUpper();
                mRptMobileClientHolding.Parameters["pcStRegNo"].Value = CSTREGNO.ToUpper();
                mRptMobileClientHolding.Parameters["pnSortorder"].Value = mvHoldingSC.NSORTORDER;
                mRptMobileClientHolding.Parameters["pnPreprintedLine"].Value = Convert.ToInt16(mParam.Rows[0]["NReportTop"]);
                mRptMobileClientHolding.Parameters["DualPrinting"].Value = "N";
                mRptMobileClientHolding.Parameters["pbRundate"].Value = (mParam.Rows[0]["CPrintRunDate"].ToString() == "Y" ? true : false);
                mRptMobileClientHolding.Parameters["ReportPDFPassword"].Value = Convert.ToInt16(mParam.Rows[0]["NHTMLPASSWORD"]);
                mRptMobileClientHolding.Parameters["pcHeadLine"].Value = "  - For Holding - For " + mvHoldingSC.DFROMDATE.ToString();
                mRptMobileClientHolding.Parameters["pcReportNotes"].Value = notes;

                // The report reads Datalist directly; no query runs here for the holding rows.
                mRptMobileClientHolding.DataSource = Datalist;
                // DG plus ddMMyy_hhmmssff: hh is the 12-hour clock and ff is hundredths of a
                // second. The name is stored on vHoldingSC and used in the return value.
                string scfilename = string.Format("DG{0:ddMMyy_hhmmssff}", DateTime.Now);
                vHoldingSC.cDigitalSchedularFileName = scfilename;
                string HoldingPdf = string.Format(@"{0}{1}.pdf", BasePath, FILENAME);
                // Builds the report document from Datalist and the parameters set above.
                mRptMobileClientHolding.CreateDocument();

                // With base folder B and CFILEPATH P the result reads B\log\Uploads\~DG…txt~P.
                return BasePath + "~" + vHoldingSC.cDigitalSchedularFileName + ".txt~" + vHoldingSC.CFILEPATH;
           
        }
    }
}
