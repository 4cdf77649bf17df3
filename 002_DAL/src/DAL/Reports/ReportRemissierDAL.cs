/*
 * Builds Oracle SQL text for four sub-brokerage ("remissier") reports, runs it through the
 * inherited currentDatabase, and returns the first result table. Every method follows the same
 * steps. It writes the firm number and the inclusive date bounds straight into the text, adds
 * optional code filters as named placeholders, then adds the matching parameters under the same
 * tests. It runs the command into a DataSet, disposes the command in finally, and hands exceptions
 * to DALException.SendException. The refund summary returns remissier code and client BO id
 * columns, which are the two filter values the per-transaction zoom method takes.
 */
#region General Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

#region Custom Using Directives
using DALBase;
using CommonLib.Controls;
using CommonLib.Utility;
using Model;
using Model.Reports;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Printing;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;
#endregion

namespace DAL.Reports
{
   /// <summary>
   /// Sealed data-access class with no fields of its own; every query uses currentDatabase, which
   /// comes from DALBase.
   /// </summary>
   public sealed class ReportRemissierDAL : DALBase.DALBase
    {

       /// <summary>
       /// Only forwards the current user object to DALBase; nothing else is initialised here.
       /// </summary>
       public ReportRemissierDAL(Model.Authentication.UserSC vCurrUserObj): base(vCurrUserObj) { }

       //Get List  for Remissier Code
       public DataTable GetListforRemissierCode(long vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode)
       {
           // Returns one row per distinct firm, remissier code and remissier name that has
           // sub-brokerage rows in the date range. The name comes from tblRemimast through an
           // inner join, so a code with no master row is left out. A blank vRemissiercode lists
           // every remissier with activity.
           DataSet ds = null;
           DbCommand dbCommand = null;
           string sSql = string.Empty;

           try
           {
               sSql = "Select distinct tblSubbrokerage.nfirmnumber, tblSubbrokerage.cRemissiercode, tblRemimast.cRemissiername ";
               sSql += "From tblSubbrokerage tblSubbrokerage,  tblRemimast  tblRemimast ";
               sSql += "Where tblSubbrokerage.nFirmnumber = tblRemimast.nFirmnumber ";
               sSql += "  and tblSubbrokerage.cRemissiercode = tblRemimast.cRemissiercode ";
               // Both date bounds are inclusive day literals: "dd/MM/yyyy" on the .NET side
               // matches the 'dd/mm/yyyy' mask, so 5 March 2024 becomes to_date('05/03/2024'). If
               // DTRANSACTIONDATE holds a time of day, rows later than midnight on vDateto fall
               // outside the upper bound.
               sSql += string.Format(" And tblSubbrokerage.nFirmnumber = {0} ", vFirmnumber);
               sSql += string.Format(" And tblSubbrokerage.DTRANSACTIONDATE >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
               sSql += string.Format(" And tblSubbrokerage.DTRANSACTIONDATE <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));
               // This test and the one before AddInParameter below must stay identical. A
               // placeholder without a bound value, or a value without a placeholder, makes the
               // command fail.
               if (!string.IsNullOrWhiteSpace(vRemissiercode))
               {
                   sSql += " And tblSubbrokerage.cRemissiercode = :pRemissiercode ";
               }

               dbCommand = currentDatabase.GetSqlStringCommand(sSql);
               if (!string.IsNullOrWhiteSpace(vRemissiercode))
               {
                   currentDatabase.AddInParameter(dbCommand, "pRemissiercode", DbType.String, vRemissiercode);
               }
               ds = currentDatabase.ExecuteDataSet(dbCommand);
           }
           catch (Exception Ex)
           {
               DALException.SendException(Ex);
           }
           finally
           {
               if (dbCommand != null)
                   dbCommand.Dispose();

           }
           return ds.Tables[0];

       }
        
       //Get Data for Remissier Breakup Report
       public DataTable GetDataforRemissierBreakupReport(ReportRemissierParamSC vReportRemissierParamSC)
       {
           // sCondition collects the client-master filters first. They are spliced in after the
           // remissier placeholder, and the parameters are added in that same order: remissier,
           // branch, group, family from, family to. Keep both in step if the provider binds by
           // position.
           DataSet ds = null;
           DbCommand dbCommand = null;
           string sSql = string.Empty;
           string sCondition = string.Empty;

           try
           {
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CBRANCHCODE))
               {
                   sCondition += " and tblclmast.cbranchcode = :pBranchcode  ";
               }
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CGROUPCODE))
               {
                   sCondition += " and tblclmast.cgroupcode = :pGroupcode  ";
               }
               // The family range applies only when both ends are given; a single end is ignored.
               // The comparison is on strings and inclusive, so 'F001' to 'F010' also takes
               // 'F005A'.
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vReportRemissierParamSC.CTOFAMILYCODE))
               {

                   sCondition += " and (tblclmast.cfamilycode >= :pFromFamilycode and  tblclmast.cfamilycode <= :pToFamilycode )";
               }
       
      

               // One output row per firm, date, client, ISIN and remissier code. Quantity, CDSL
               // rate, DP charge and sub-broker amount are summed over all matching transactions
               // in that group.
               sSql = "Select tbltrnhistorynew.nfirmnumber,tblSubbrokerage.cRemissiercode, tbltrnhistorynew.dTransactiondate ";
               sSql += " ,tbltrnhistorynew.cClientboid, tblClmast.cClientname,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tbltrnhistorynew.cIsincode,tblIsin.cIsinshortname,  ";
               // Per row, a non-zero manual rate wins over the applied rate, and nulls count as
               // zero. Manual 8 with applied 12.5 gives 8. Manual null or 0 with applied 12.5
               // gives 12.5.
               sSql += "Sum(tbltrnhistorynew.nQuantity) as nQuantity,sum(tbltrnhistorynew.ncdslrateapplicable) as ncdslrateapplicable, sum(decode(nvl(tbltrnhistorynew.nmanualrate, 0), ";
               sSql += " 0,nvl(tbltrnhistorynew.nrateapplied, 0), nvl(tbltrnhistorynew.nmanualrate, 0))) As nDpCharges, ";
               sSql += "Sum(tblSubbrokerage.nSubbrokeramount) As nSubDpCharges ";
               sSql += " From tbltrnhistorynew tbltrnhistorynew,tblSubbrokerage  tblSubbrokerage, ";
               sSql += " tblIsin          tblIsin,tblClmast  tblClmast ";
               // Inner joins pair each history row with the sub-brokerage rows of the same firm,
               // client, date, transaction number and fee code. Rows with no ISIN or client-master
               // match are dropped.
               sSql += " Where tbltrnhistorynew.nFirmnumber = tblSubbrokerage.nFirmnumber ";
               sSql += " And tbltrnhistorynew.cClientboid = tblSubbrokerage.cClientboid ";
               sSql += " And tbltrnhistorynew.dTransactiondate = tblSubbrokerage.dTransactiondate ";
               sSql += " And tbltrnhistorynew.nCdsltransactionno = tblSubbrokerage.nTransactionno ";
               sSql += " And tbltrnhistorynew.nFeescode = tblSubbrokerage.nFeescode ";
               sSql += " And tbltrnhistorynew.cIsincode = tblIsin.cIsincode ";
               sSql += " And tblSubbrokerage.nFirmnumber = tblClmast.nFirmnumber ";
               sSql += " And tblSubbrokerage.cClientboid = tblClmast.cClientboid ";
               sSql += string.Format(" And tbltrnhistorynew.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vReportRemissierParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
               sSql += string.Format(" And tbltrnhistorynew.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vReportRemissierParamSC.DTODATE.ToString("dd/MM/yyyy"));
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMCODE))
               {
                   sSql += " And tblSubbrokerage.cRemissiercode = :pRemissiercode ";
               }
               if (!string.IsNullOrWhiteSpace(sCondition))
               {
                   sSql += string.Format("{0}", sCondition);
               }
               // The firm number is formatted into the text, not bound, so it takes no parameter
               // slot.
               sSql += string.Format(" And tbltrnhistorynew.nFirmnumber = {0} ", vReportRemissierParamSC.NFIRMNUMBER);
               sSql += " Group By tbltrnhistorynew.nfirmnumber,tbltrnhistorynew.dTransactiondate,tbltrnhistorynew.cClientboid,tblClmast.cClientname, ";
               sSql += " tbltrnhistorynew.cIsincode, tblIsin.cIsinshortname,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cgroupcode,tblSubbrokerage.cRemissiercode ";
               // Positional ordering: column 2 is cRemissiercode and column 4 is cClientboid. Rows
               // come out by remissier, then client BO id.
               sSql += " Order by 2,4 ";

               dbCommand = currentDatabase.GetSqlStringCommand(sSql);
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMCODE))
               {
                   currentDatabase.AddInParameter(dbCommand, "pRemissiercode", DbType.String, vReportRemissierParamSC.CFROMCODE);
               }
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CBRANCHCODE))
               {
                   currentDatabase.AddInParameter(dbCommand, "pBranchcode", DbType.String, vReportRemissierParamSC.CBRANCHCODE);
               }
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CGROUPCODE))
               {
                   currentDatabase.AddInParameter(dbCommand, "pGroupcode", DbType.String, vReportRemissierParamSC.CGROUPCODE);
               }
               if (!string.IsNullOrWhiteSpace(vReportRemissierParamSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vReportRemissierParamSC.CTOFAMILYCODE))
               {
                   currentDatabase.AddInParameter(dbCommand, "pFromFamilycode", DbType.String, vReportRemissierParamSC.CFROMFAMILYCODE);
                   currentDatabase.AddInParameter(dbCommand, "pToFamilycode", DbType.String, vReportRemissierParamSC.CTOFAMILYCODE);
               }
               ds = currentDatabase.ExecuteDataSet(dbCommand);
           }
           catch (Exception Ex)
           {
               DALException.SendException(Ex);
           }
           finally
           {
               if (dbCommand != null)
                   dbCommand.Dispose();

           }
           return ds.Tables[0];

       }


       /// <summary>
       /// Sums sub-broker amounts per client and fee code, then spreads each sum into a column
       /// named for its fee group. A client charged under three fee codes yields three rows. Each
       /// row has a value in one column and nulls in the rest, so a caller must add rows together
       /// to get one line per client.
       /// </summary>
       public DataTable GetDataforRemissierRefund(Int64 vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode)
       {
           DataSet ds = null;
           DbCommand dbCommand = null;
           string sSql = string.Empty;

           try
           {
               // The trnmain subquery keeps only history rows flagged billed and included, and
               // only sub-brokerage rows with nsubtransaction 0. The two are matched on bill
               // number, transaction number and fee code rather than on date.
               sSql = "with trnmain as( Select tblSubbrokerage.nfirmnumber,tblSubbrokerage.cRemissiercode,tblSubbrokerage.cClientboid, ";
               sSql += " tblClmast.cClientname,tblbrmast.cBranchname, tblfamily.cFamilyname, tblclmast.cgroupcode, ";
               // Any history row of transaction type -10 is relabelled fee code 43 before
               // grouping, so its amount always lands in naddchg whatever its stored fee code.
               sSql += " case when tbltrnhistorynew.ntransactiontype=-10 then 43 else  tblSubbrokerage.nFeescode end as nFeescode , ";
               sSql += " tblSubbrokerage.Nsubbrokeramount,tbltrnhistorynew.ntransactiontype ";
               sSql += " From tblSubbrokerage tblSubbrokerage,tbltrnhistorynew, ";
               sSql += " tblClmast   tblClmast, tblbrmast, tblfamily ";
               sSql += " Where tblSubbrokerage.nFirmnumber = tblClmast.nFirmnumber ";
               sSql += " and tblSubbrokerage.cClientboid = tblClmast.cClientboid and tblsubbrokerage.ntransactionno = tbltrnhistorynew.ncdsltransactionno ";
               sSql += " and tblsubbrokerage.nsubtransaction = 0  and tblsubbrokerage.cclientboid = tbltrnhistorynew.cclientboid ";
               sSql += " and tblsubbrokerage.nbillnumber = tbltrnhistorynew.nbillnumber   and tblsubbrokerage.nfirmnumber = tbltrnhistorynew.nfirmnumber ";
               sSql += " and tblsubbrokerage.nfeescode = tbltrnhistorynew.nfeescode   and tbltrnhistorynew.ctransactionbilled = 'Y'  and tbltrnhistorynew.cincludetransaction = 'Y' ";
               // Branch and family master rows are required, and the family is matched within the
               // client's branch. A client whose family code has no row for that branch drops out
               // of the report.
               sSql += " and tblClmast.nfirmnumber = tblbrmast.nfirmnumber and tblClmast.cbranchcode = tblbrmast.cbranchcode ";
               sSql += " and tblClmast.nfirmnumber = tblfamily.nfirmnumber and tblClmast.cfamilycode = tblfamily.cfamilycode ";
               sSql += " and tblclmast.cbranchcode = tblfamily.cbranchcode ";
               sSql += string.Format(" And tblSubbrokerage.nFirmnumber = {0} ", vFirmnumber);
               if (!string.IsNullOrWhiteSpace(vRemissiercode))
               {
                   sSql += " And tblSubbrokerage.cRemissiercode = :pRemissiercode ";
               }
               // Here the date range filters tblSubbrokerage.dTransactiondate, with the same
               // inclusive day-literal bounds as the other methods.
               sSql += string.Format(" And tblSubbrokerage.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
               sSql += string.Format(" And tblSubbrokerage.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));

               sSql += " )  Select trnmain.nfirmnumber, trnmain.cRemissiercode, trnmain.cClientboid, trnmain.cClientname, trnmain.cBranchname, trnmain.cFamilyname, trnmain.cgroupcode, ";

               // The CASE is evaluated per group; since fee code is a grouping key, only one
               // branch can match. Codes 9 and 6 both feed nOnmarket but still give two separate
               // rows. A fee code missing from every list, say 7, produces a row whose amount
               // columns are all null.
               sSql += " case when trnmain.nFeescode in (9,6)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOnmarket, ";
               sSql += " case when trnmain.nFeescode in (11,13,10,12)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOffmarket, ";
               sSql += " case when trnmain.nFeescode in (17,16)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nInterdp, ";
               sSql += " case when trnmain.nFeescode in (23)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nEarlypayin, ";
               sSql += " case when trnmain.nFeescode in (18,19)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nNSCCL, ";
               sSql += " case when trnmain.nFeescode in (42,47)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nOverdue, ";
               sSql += "   case when trnmain.nFeescode in (4,38,28)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nDemat, ";
               sSql += "  case when trnmain.nFeescode in (5,39)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nRemat, ";
               sSql += " case when trnmain.nFeescode in (20)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nPledge, ";
               sSql += " case when trnmain.nFeescode in (22)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nUnPledge, ";
               sSql += "  case when trnmain.nFeescode in (2)   then nvl(sum(trnmain.Nsubbrokeramount),0) end  as nAMC, ";
               sSql += "  case when  trnmain.nFeescode in (43) then nvl(sum(trnmain.Nsubbrokeramount),0) end  as naddchg  ";
               // Grouping by nFeescode (after the 43 rewrite) produces one row per client per fee
               // code.
               sSql += " From trnmain  group by trnmain.nfirmnumber,  trnmain.cRemissiercode,  trnmain.cClientboid,  trnmain.cClientname,  trnmain.cBranchname, trnmain.cFamilyname, trnmain.cgroupcode,trnmain.nFeescode ";
               // Rows are sorted by remissier, then client name. The order between one client's
               // fee-code rows is not fixed.
               sSql += " Order by  cRemissiercode,  cClientname ";


               dbCommand = currentDatabase.GetSqlStringCommand(sSql);
               if (!string.IsNullOrWhiteSpace(vRemissiercode))
               {
                   currentDatabase.AddInParameter(dbCommand, "pRemissiercode", DbType.String, vRemissiercode);
               }
               ds = currentDatabase.ExecuteDataSet(dbCommand);
           }
           catch (Exception Ex)
           {
               DALException.SendException(Ex);
           }
           finally
           {
               if (dbCommand != null)
                   dbCommand.Dispose();

           }
           return ds.Tables[0];

       }


       //Get Data for Remissier Refund Zoom
       public DataTable GetDataforRemissierRefundZoom(long vFirmnumber, DateTime vDatefrom, DateTime vDateto, string vRemissiercode, string vClientCode)
       {
           // Per-transaction detail for one remissier and one client BO id. Both filters are
           // always bound, with no blank check, so there is no "all" case as in the other methods.
           DataSet ds = null;
           DbCommand dbCommand = null;
           StringBuilder sbSQL = new StringBuilder();
 
           try
           {
                  
               // Groups by sub-brokerage date, ISIN and CDSL description, summing across
               // transaction numbers. The DP charge uses the same rule as the breakup report: the
               // manual rate if non-zero, otherwise the applied rate.
               sbSQL.AppendLine(" Select tblSubbrokerage.dTransactiondate, tbltrnhistorynew.cIsincode, tblIsin.cIsinshortname, tbltrnhistorynew.cCdsldescription, ");
               sbSQL.AppendLine(" Sum(tbltrnhistorynew.nQuantity) as nQuantity, sum(tbltrnhistorynew.nCdslrateapplicable) as nCdslrateapplicable,  Sum(decode(nvl(tbltrnhistorynew.nmanualrate, 0), ");
               sbSQL.AppendLine("    0,nvl(tbltrnhistorynew.nrateapplied, 0), nvl(tbltrnhistorynew.nmanualrate, 0))) As nDpCharges, Sum(tblSubbrokerage.nSubbrokeramount) As nSubDpCharges ");
               sbSQL.AppendLine(" From tbltrnhistorynew tbltrnhistorynew,tblSubbrokerage  tblSubbrokerage, tblIsin          tblIsin ");
               // Same five-column join as the breakup report. The client master is not joined
               // because the client is fixed by pClientCode.
               sbSQL.AppendLine(" Where tbltrnhistorynew.nFirmnumber = tblSubbrokerage.nFirmnumber ");   
               sbSQL.AppendLine("  And tbltrnhistorynew.cClientboid = tblSubbrokerage.cClientboid ");
               sbSQL.AppendLine("  And tbltrnhistorynew.dTransactiondate = tblSubbrokerage.dTransactiondate ");
               sbSQL.AppendLine("  And tbltrnhistorynew.nCdsltransactionno = tblSubbrokerage.nTransactionno ");
               sbSQL.AppendLine("  And tbltrnhistorynew.nFeescode = tblSubbrokerage.nFeescode ");
               sbSQL.AppendLine("  And tbltrnhistorynew.cIsincode = tblIsin.cIsincode         ");
               // AppendFormat and Append add no line break, so each fragment relies on its own
               // leading space to keep clauses apart.
               sbSQL.AppendFormat("  And tbltrnhistorynew.dTransactiondate >= to_date('{0}','dd/mm/yyyy') ", vDatefrom.ToString("dd/MM/yyyy"));
               sbSQL.AppendFormat("  And tbltrnhistorynew.dTransactiondate <= to_date('{0}','dd/mm/yyyy') ", vDateto.ToString("dd/MM/yyyy"));
               // pRemissiercode comes before pClientCode in the text, matching the order the
               // parameters are added below.
               sbSQL.Append(" And tblSubbrokerage.cRemissiercode = :pRemissiercode And tblSubbrokerage.cClientboid = :pClientCode ");        
               sbSQL.AppendFormat(" And tbltrnhistorynew.nFirmnumber = {0}        ", vFirmnumber);
               sbSQL.AppendLine(" Group by tblSubbrokerage.dTransactiondate,    ");      
               sbSQL.AppendLine("         tbltrnhistorynew.cIsincode,           ");
               sbSQL.AppendLine("         tblIsin.cIsinshortname,               ");
               sbSQL.AppendLine("         tbltrnhistorynew.cCdsldescription     ");
               // Column 2 is cIsincode, so rows sort by ISIN, while dates within an ISIN keep no
               // set order.
               sbSQL.AppendLine("order by 2                                     ");


               dbCommand = currentDatabase.GetSqlStringCommand(sbSQL.ToString());
               currentDatabase.AddInParameter(dbCommand, "pRemissiercode", DbType.String, vRemissiercode);
               currentDatabase.AddInParameter(dbCommand, "pClientCode", DbType.String, vClientCode);
               ds = currentDatabase.ExecuteDataSet(dbCommand);
           }
           catch (Exception Ex)
           {
               DALException.SendException(Ex);
           }
           finally
           {
               if (dbCommand != null)
                   dbCommand.Dispose();

           }
           return ds.Tables[0];

       }

    }


}
