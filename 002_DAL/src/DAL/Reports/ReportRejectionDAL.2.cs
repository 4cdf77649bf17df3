/*
 * Reads rejection report data from an Oracle database. One method returns the list of rejection
 * options from a general category table. The other builds a SQL select for the chosen rejection
 * option or instruction file type, optionally limits it to the branches the logged-in operator may
 * see, and runs it. The firm number and dates are written into the SQL text, while the financial
 * year and user name are bound as parameters by a private helper after the command is created.
 * Both public methods pass errors to DALException.SendException and return the first table of the
 * resulting data set.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Reports
{
  /// <summary>
  /// Keeps no state of its own beyond what the constructor hands to DALBase; each query method
  /// builds, runs and disposes its own command, so the methods can be called in any order.
  /// </summary>
  public sealed class ReportRejectionDAL : DALBase
  {
    /// <summary>
    /// The current user object goes straight to DALBase; nothing else is set up here.
    /// </summary>
    public ReportRejectionDAL(UserSC vCurrUserObj)
      : base(vCurrUserObj)
    {
    }

    /// <summary>
    /// Selects ccatdesc twice, the second copy aliased cdesc, so a bound list can use the same text
    /// as both its value and its display field. Only rows with ncatcd 50 are read, sorted by cdesc.
    /// GetDataForRejectionReport compares CREJECTIONOPTION with ==, so a chosen value only selects
    /// a query if it matches one of that method's literals exactly, case included.
    /// </summary>
    public DataTable GetListForRejectionOption()
    {
      DataSet set1 = null;
      DbCommand dbCommand = null;
      string p_sqlCommand = string.Empty;
      try
      {
        p_sqlCommand = "select ccatdesc,ccatdesc as cdesc from TBLCDSLGENCAT where ncatcd=50 order by cdesc ";
        // The query has no placeholders, so the command is built from the text alone and no
        // parameters are added.
        dbCommand = this.currentDatabase.GetSqlStringCommand(p_sqlCommand);
        set1 = this.currentDatabase.ExecuteDataSet(dbCommand);
      }
      catch (Exception ex)
      {
        DALException.SendException(ex);
      }
      finally
      {
        // The null-conditional call covers the case where GetSqlStringCommand threw before a
        // command existed.
        dbCommand?.Dispose();
      }
      // Only the first table of the data set is returned.
      return set1.Tables[0];
    }

    /// <summary>
    /// Picks one query from CREJECTIONOPTION and then from NINSTYPE. The checks are separate ifs,
    /// not else-ifs, and each one assigns p_sqlCommand afresh, so a later match replaces an earlier
    /// one. For example, with "Pledge Rejection" and NINSTYPE 3, the instruction query is what
    /// runs. The returned columns differ from branch to branch, so callers must read the table
    /// according to the option they asked for.
    /// </summary>
    public DataTable GetDataForRejectionReport(RejectionReportParamSC vRejectionReportParamSC)
    {
            DataSet dataSet = null;
            DbCommand cmd = null;
            // Starts empty, so when no branch matches, an empty command text is what reaches
            // GetSqlStringCommand.
            string p_sqlCommand = string.Empty;
            try
            {

                // String == is an exact, case-sensitive comparison, so "demat rejection" or a
                // value with a trailing space matches no branch.
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Demat Rejection")

                {
                    p_sqlCommand = "select TBLCDSLDEMATREJECT.nfirmnumber,TBLCDSLDEMATREJECT.drejectdate,TBLCDSLDEMATREJECT.dentrydate, TBLCDSLDEMATREJECT.cdrfnumber, TBLCDSLDEMATREJECT.ntransaction, ";
                    p_sqlCommand += " TBLCDSLDEMATREJECT.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname, TBLCDSLDEMATREJECT.cisincode, TBLCDSLISIN.cisinshortname, ";
                    p_sqlCommand += " TBLCDSLDEMATREJECT.nquantity, TBLCDSLDEMATREJECT.nrejectioncode, TBLCDSLREJECTIONMAST.crejectiondesc, TBLCDSLDEMATREJECT.cremarks,  TBLCDSLDEMATREJECT.crejectedby ";
                    p_sqlCommand += " from TBLCDSLDEMATREJECT, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREJECTIONMAST ";
                    // The client master join is an inner join on both boid and firm number, so a
                    // rejection whose client row is missing for that firm is left out of the
                    // report.
                    p_sqlCommand += " where TBLCDSLDEMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    // The (+) marks Oracle's outer-join syntax on the ISIN and rejection-master
                    // side, so rows with an unknown ISIN or rejection code are still returned,
                    // with cisinshortname or crejectiondesc null.
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ";
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ";
                    // to_date with this mask yields midnight, so the range runs from 00:00 on
                    // DFROMDATE up to, but not including, 00:00 on the day after DTODATE. For
                    // example, 01/04/2023 to 30/04/2023 compares drejectdate against 2023-04-01
                    // 00:00 and 2023-05-01 00:00. The text produced by ToString must match the
                    // 'dd/mm/yyyy' mask or to_date raises an error.
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1  ";
                    // The firm number is written into the text as a literal rather than bound as a
                    // parameter.
                    p_sqlCommand += " and TBLCDSLDEMATREJECT.nfirmnumber = " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    // Branch logins see only clients whose cbranchcode is one of the operator's
                    // own branches for the financial year or a sub-branch that allows login. UNION
                    // merges the two lists and drops duplicates. The :pFinYear, :pOperator1 and
                    // :pOperator2 placeholders are filled later by AddBranchLoginParameters.
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        // The firm number is also concatenated into each half of the subquery, so
                        // both branch lists are limited to the same firm as the outer query.
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        // Sub-branches count only when Callowdplogin is 'Y'. The closing
                        // parenthesis ends the IN list opened above.
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    // Rows come out by rejection date, then by client boid within the same date.
                    p_sqlCommand += "order by TBLCDSLDEMATREJECT.drejectdate, TBLCDSLDEMATREJECT.CCLIENTBOID ";
                }
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Bo Rejection")
                {
                    // Unlike the other options, this query returns trunc(drejectdate), so the
                    // reported date has its time set to midnight. The filter and the
                    // table-qualified order by still use the stored column, so rows on the same
                    // day keep their time order.
                    p_sqlCommand = "select TBLCDSLCLMASTreject.nfirmnumber,trunc(TBLCDSLCLMASTreject.drejectdate) as drejectdate,TBLCDSLCLMASTreject.CCLIENTBOID as CCLIENTBOID,TBLCDSLCLMAST.cclientname, ";
                    p_sqlCommand += " TBLCDSLCLMASTreject.ntransaction,TBLCDSLCLMASTreject.nrejectioncode,TBLCDSLREJECTIONMAST.CREJECTIONDESC,TBLCDSLCLMASTreject.cremarks,TBLCDSLCLMASTreject.crejectedby ";
                    // No ISIN table is joined here, so this option returns no ISIN, quantity,
                    // entry date or reference number columns.
                    p_sqlCommand += " from TBLCDSLCLMASTreject, TBLCDSLCLMAST, TBLCDSLREJECTIONMAST ";
                    p_sqlCommand += " where TBLCDSLCLMASTreject.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLCLMASTreject.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    p_sqlCommand += " and TBLCDSLCLMASTreject.nrejectioncode = TBLCDSLREJECTIONMAST.NREJECTIONCODE(+) ";
                    p_sqlCommand += " and TBLCDSLCLMASTreject.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') ";
                    p_sqlCommand += " and TBLCDSLCLMASTreject.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1  ";
                    p_sqlCommand += " and TBLCDSLCLMASTreject.nfirmnumber =  " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    p_sqlCommand += " order by TBLCDSLCLMASTreject.drejectdate, TBLCDSLCLMASTreject.CCLIENTBOID ";
                }
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Destat Rejection")
                {
                    // Returns the same columns as the demat query, but ntransaction comes after
                    // cclientname instead of before cclientboid. This matters only to code that
                    // reads columns by position.
                    p_sqlCommand = "select TBLCDSLDESTATREJECT.nfirmnumber,TBLCDSLDESTATREJECT.drejectdate,TBLCDSLDESTATREJECT.dentrydate,TBLCDSLDESTATREJECT.cdrfnumber,TBLCDSLDESTATREJECT.cclientboid as cclientboid, ";
                    p_sqlCommand += " TBLCDSLCLMAST.cclientname,TBLCDSLDESTATREJECT.ntransaction,TBLCDSLDESTATREJECT.cisincode,TBLCDSLISIN.cisinshortname, TBLCDSLDESTATREJECT.nquantity, ";
                    p_sqlCommand += " TBLCDSLDESTATREJECT.nrejectioncode,TBLCDSLREJECTIONMAST.crejectiondesc,TBLCDSLDESTATREJECT.cremarks,TBLCDSLDESTATREJECT.crejectedby ";
                    p_sqlCommand += " from TBLCDSLDESTATREJECT, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREJECTIONMAST ";
                    p_sqlCommand += " where TBLCDSLDESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLDESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    p_sqlCommand += " and TBLCDSLDESTATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ";
                    p_sqlCommand += " and TBLCDSLDESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ";
                    // This gives the same range as the >= / < pair used in the demat and BO
                    // queries.
                    p_sqlCommand += "  and TBLCDSLDESTATREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') and TBLCDSLDESTATREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1 ";
                    p_sqlCommand += "  and TBLCDSLDESTATREJECT.nfirmnumber = " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    p_sqlCommand += " order by TBLCDSLDESTATREJECT.drejectdate, TBLCDSLDESTATREJECT.CCLIENTBOID ";
                }
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Remat Rejection")
                {
                    // The reference number column is crrfnumber here, not cdrfnumber; otherwise
                    // the columns follow the destat query.
                    p_sqlCommand = "select TBLCDSLREMATREJECT.nfirmnumber, TBLCDSLREMATREJECT.drejectdate,TBLCDSLREMATREJECT.dentrydate, TBLCDSLREMATREJECT.crrfnumber, TBLCDSLREMATREJECT.cclientboid as cclientboid,  TBLCDSLCLMAST.cclientname, ";
                    p_sqlCommand += " TBLCDSLREMATREJECT.ntransaction,TBLCDSLREMATREJECT.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLREMATREJECT.nquantity,TBLCDSLREMATREJECT.nrejectioncode,TBLCDSLREJECTIONMAST.crejectiondesc, ";
                    p_sqlCommand += " TBLCDSLREMATREJECT.cremarks,TBLCDSLREMATREJECT.crejectedby ";
                    p_sqlCommand += " from TBLCDSLREMATREJECT, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREJECTIONMAST ";
                    p_sqlCommand += " where TBLCDSLREMATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLREMATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    p_sqlCommand += " and TBLCDSLREMATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ";
                    p_sqlCommand += " and TBLCDSLREMATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ";
                    p_sqlCommand += " and TBLCDSLREMATREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') and TBLCDSLREMATREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1 ";
                    p_sqlCommand += " and TBLCDSLREMATREJECT.nfirmnumber = " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    // string.Format with no arguments and no braces returns the text unchanged, so
                    // this is the same as appending the literal.
                    p_sqlCommand += string.Format(" order by TBLCDSLREMATREJECT.drejectdate, TBLCDSLREMATREJECT.CCLIENTBOID ");
                }
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Restat Rejection")
                {
                    // Restat rows carry their reference number in cmfrrfnumber.
                    p_sqlCommand = "select TBLCDSLRESTATREJECT.nfirmnumber, TBLCDSLRESTATREJECT.drejectdate,TBLCDSLRESTATREJECT.dentrydate,TBLCDSLRESTATREJECT.cmfrrfnumber,TBLCDSLRESTATREJECT.cclientboid as cclientboid, ";
                    p_sqlCommand += "TBLCDSLCLMAST.cclientname,TBLCDSLRESTATREJECT.ntransaction,TBLCDSLRESTATREJECT.cisincode,TBLCDSLISIN.cisinshortname, ";
                    p_sqlCommand += " TBLCDSLRESTATREJECT.nquantity, ";
                    p_sqlCommand += " TBLCDSLRESTATREJECT.nrejectioncode, ";
                    p_sqlCommand += " TBLCDSLREJECTIONMAST.crejectiondesc, ";
                    p_sqlCommand += " TBLCDSLRESTATREJECT.cremarks,";
                    p_sqlCommand += " TBLCDSLRESTATREJECT.crejectedby";
                    p_sqlCommand += " from TBLCDSLRESTATREJECT, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREJECTIONMAST";
                    p_sqlCommand += " where TBLCDSLRESTATREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLRESTATREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    p_sqlCommand += " and TBLCDSLRESTATREJECT.cisincode = TBLCDSLISIN.cisincode(+) ";
                    p_sqlCommand += " and TBLCDSLRESTATREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ";
                    p_sqlCommand += " and TBLCDSLRESTATREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') and TBLCDSLRESTATREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1 ";
                    p_sqlCommand += " and TBLCDSLRESTATREJECT.nfirmnumber =  " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    p_sqlCommand += " order by TBLCDSLRESTATREJECT.drejectdate, TBLCDSLRESTATREJECT.CCLIENTBOID ";
                }
                if (vRejectionReportParamSC.CREJECTIONOPTION == "Pledge Rejection")
                {
                    // Pledge rows carry their reference number in cprfnumber.
                    p_sqlCommand = "select TBLCDSLPLEDGEREJECT.nfirmnumber, TBLCDSLPLEDGEREJECT.drejectdate,TBLCDSLPLEDGEREJECT.dentrydate,TBLCDSLPLEDGEREJECT.cprfnumber,TBLCDSLPLEDGEREJECT.cclientboid as cclientboid, TBLCDSLCLMAST.cclientname, ";
                    p_sqlCommand += " TBLCDSLPLEDGEREJECT.ntransaction, TBLCDSLPLEDGEREJECT.cisincode,TBLCDSLISIN.cisinshortname,TBLCDSLPLEDGEREJECT.nquantity, TBLCDSLPLEDGEREJECT.nrejectioncode   , TBLCDSLREJECTIONMAST.crejectiondesc, ";
                    p_sqlCommand += " TBLCDSLPLEDGEREJECT.cremarks,TBLCDSLPLEDGEREJECT.crejectedby ";
                    p_sqlCommand += " from TBLCDSLPLEDGEREJECT, TBLCDSLCLMAST, TBLCDSLISIN, TBLCDSLREJECTIONMAST ";
                    p_sqlCommand += " where TBLCDSLPLEDGEREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ";
                    p_sqlCommand += " and TBLCDSLPLEDGEREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ";
                    p_sqlCommand += " and TBLCDSLPLEDGEREJECT.cisincode = TBLCDSLISIN.cisincode(+) ";
                    p_sqlCommand += " and TBLCDSLPLEDGEREJECT.nrejectioncode = TBLCDSLREJECTIONMAST.nrejectioncode(+) ";
                    p_sqlCommand += " and TBLCDSLPLEDGEREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') and TBLCDSLPLEDGEREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1 ";
                    p_sqlCommand += " and TBLCDSLPLEDGEREJECT.nfirmnumber =  " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    p_sqlCommand += "order by TBLCDSLPLEDGEREJECT.drejectdate, TBLCDSLPLEDGEREJECT.CCLIENTBOID ";
                }
                // This check comes after every option block, so a positive NINSTYPE always
                // overrides CREJECTIONOPTION. Zero or a negative value leaves the option query in
                // place.
                if (vRejectionReportParamSC.NINSTYPE > 0)
                {
                    // Instruction rejections are not joined to TBLCDSLREJECTIONMAST, so only the
                    // numeric nrejectioncode is returned, with no description. This query also
                    // returns crejectstatus, nsubtransaction, nserialno and dexecutiondate, which
                    // the other options lack.
                    p_sqlCommand = "select TBLCDSLINSTREJECT.nfirmnumber, TBLCDSLINSTREJECT.dexecutiondate,TBLCDSLINSTREJECT.drejectdate,TBLCDSLINSTREJECT.nserialno,TBLCDSLINSTREJECT.ntransaction, ";
                    p_sqlCommand += " TBLCDSLINSTREJECT.nsubtransaction, TBLCDSLINSTREJECT.CCLIENTBOID as CCLIENTBOID,TBLCDSLCLMAST.cclientname,TBLCDSLINSTREJECT.cisincode, ";
                    p_sqlCommand += "TBLCDSLISIN.cisinshortname,TBLCDSLINSTREJECT.nquantity,TBLCDSLINSTREJECT.nrejectioncode,TBLCDSLINSTREJECT.cremarks,TBLCDSLINSTREJECT.crejectstatus, ";
                    p_sqlCommand += "TBLCDSLINSTREJECT.crejectedby ";
                    p_sqlCommand += " from TBLCDSLINSTREJECT, TBLCDSLCLMAST, TBLCDSLISIN ";
                    p_sqlCommand += string.Format("where TBLCDSLINSTREJECT.cclientboid = TBLCDSLCLMAST.cclientboid ");
                    p_sqlCommand += string.Format(" and TBLCDSLINSTREJECT.nfirmnumber = TBLCDSLCLMAST.nfirmnumber ");
                    p_sqlCommand += string.Format(" and TBLCDSLINSTREJECT.cisincode = TBLCDSLISIN.cisincode(+) ");
                    p_sqlCommand += " and TBLCDSLINSTREJECT.drejectdate >= to_date('" + (object)vRejectionReportParamSC.DFROMDATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') and TBLCDSLINSTREJECT.drejectdate < to_date('" + (object)vRejectionReportParamSC.DTODATE.ToString("dd/MM/yyyy") + "', 'dd/mm/yyyy') + 1 ";                  
                    p_sqlCommand += "  and TBLCDSLINSTREJECT.nfirmnumber = " + vRejectionReportParamSC.NFIRMNUMBER + " ";
                    // NINSTYPE is compared with nfiletype, so only rejections from that one file
                    // type are listed.
                    p_sqlCommand += "   and TBLCDSLINSTREJECT.nfiletype = " + vRejectionReportParamSC.NINSTYPE + " ";
                    if (vRejectionReportParamSC.IsBranchLogin)
                    {
                        p_sqlCommand += " and TBLCDSLCLMAST.cbranchcode in  ";
                        p_sqlCommand += "(select cbranchcode from tblCdslInetuser where tblCdslInetuser.cfinancialyear=:pFinYear and tblCdslInetuser.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " and tblCdslInetuser.cOperator=:pOperator1  ";
                        p_sqlCommand += " union  select cbranchcode from TBLCDSLIESUBBRANCH where TBLCDSLIESUBBRANCH.nfirmnumber=" + vRejectionReportParamSC.NFIRMNUMBER + " ";
                        p_sqlCommand += " and TBLCDSLIESUBBRANCH.cOperator=:pOperator2 and TBLCDSLIESUBBRANCH.Callowdplogin='Y'  ) ";
                    }
                    // Rows are ordered by execution date and serial number here, not by rejection
                    // date as in the other queries.
                    p_sqlCommand += string.Format(" order by TBLCDSLINSTREJECT.dexecutiondate, nserialno ");
                }
                // The command is created from whatever text the branches left; parameters can only
                // be attached after this point.
                cmd = this.currentDatabase.GetSqlStringCommand(p_sqlCommand);
                // The length check stops the helper from attaching parameters when no branch
                // produced a query. Every branch that adds the branch filter uses all three
                // placeholders, so when IsBranchLogin is true, each parameter has a matching
                // placeholder.
                if (vRejectionReportParamSC.IsBranchLogin && p_sqlCommand.Length > 0)
                {
                    this.AddBranchLoginParameters(cmd, vRejectionReportParamSC);
                }
                dataSet = this.currentDatabase.ExecuteDataSet(cmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Only the command is disposed. The filled data set holds its rows on its own and
                // is read after this block.
                cmd?.Dispose();
            }
            // Returns the first table of the data set; its columns depend on which branch built
            // the query.
            return dataSet.Tables[0];
    }

    /// <summary>
    /// Adds the three bind values in the same order as their placeholders appear in the SQL text,
    /// so they pair up correctly whether the provider binds by name or by position. The user name
    /// is bound twice because the text has two separately named placeholders for it, one in each
    /// half of the UNION.
    /// </summary>
    private void AddBranchLoginParameters(DbCommand cmd, RejectionReportParamSC vRejectionReportParamSC)
    {
      // CFINANCIALYEAR limits only the tblCdslInetuser half of the subquery; the sub-branch half
      // has no year condition.
      this.currentDatabase.AddInParameter(cmd, "pFinYear", DbType.String, vRejectionReportParamSC.CFINANCIALYEAR);
      this.currentDatabase.AddInParameter(cmd, "pOperator1", DbType.String, vRejectionReportParamSC.UserName);
      this.currentDatabase.AddInParameter(cmd, "pOperator2", DbType.String, vRejectionReportParamSC.UserName);
    }
  }
}
