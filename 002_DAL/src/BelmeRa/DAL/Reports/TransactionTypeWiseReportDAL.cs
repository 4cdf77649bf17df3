/*
 * Reads the transaction-type list and builds and runs the Oracle query for the
 * transaction-type-wise report on currentDatabase. GetTransactionTypeWiseData assembles the SELECT
 * text line by line and adds a filter only for each field the caller filled in. Each value that
 * goes through AddParameterValue is added to a list and stands in the text as a placeholder named
 * after its position. Once the text is complete, the list is bound in the same order as p0, p1 and
 * so on, which keeps placeholders and parameters matched.
 */
using System;
using System.Collections.Generic;
using DAL;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Globalization;
using Model;
using MODEL_REPORTS = Model.Reports.Main_Reports;
namespace BelmeRa.DAL.Reports
{
    public sealed class TransactionTypeWiseReportDAL : DALBase
    {
        public TransactionTypeWiseReportDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Reads every column of tbltrantype and returns the first table of the result. Any
        /// exception is sent to DALException.SendException within the method.
        /// </summary>
        public DataTable GetTransactionTypeDetails()
        {

            DataSet lDataSet = null;
            DbCommand lDbCommand = null;
            string lsState = string.Empty;
            try
            {
                lsState = "select * from tbltrantype";
                lDbCommand = currentDatabase.GetSqlStringCommand(lsState);
                lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null)
                    lDbCommand.Dispose();
            }

            return lDataSet == null ? null : lDataSet.Tables[0];
        }

        /// <summary>
        /// CTRANSACTIONTYPE is a comma-separated list of type codes. Code 10 is handled apart from
        /// the rest: it is matched on a transaction status range rather than on ntransactiontype.
        /// </summary>
        public DataSet GetTransactionTypeWiseData(MODEL_REPORTS.TransactionTypewiseReportParamSC vTransactionTypewiseReportSC)
        {
            DataSet lDataSet = null;
            DbCommand lDbCommand = null;
            StringBuilder lStrbldr = new StringBuilder();
            List<string> lParamValues = new List<string>();
            string lString = string.Empty;

            string lStrArray=vTransactionTypewiseReportSC.CTRANSACTIONTYPE;

            // A list containing "10" adds the status-code range 1000 to 1099. If other codes are
            // present, "10" and the comma beside it are cut from the working list, so "2,10,5"
            // becomes "2,5" and the range is OR-ed onto the type filter. If "10" is alone, the
            // range becomes the whole type filter, joined with and.
            if (vTransactionTypewiseReportSC.CTRANSACTIONTYPE.Contains("10"))
            {
                // The closing parenthesis here ends the "and (" opened with the IN list further
                // down, so the IN list and the status range form one OR group.
                lString = " or (tbltrnhistorynew.NTRANSACTIONSTATUSCODE >=1000 AND tbltrnhistorynew.NTRANSACTIONSTATUSCODE<1100 ) ) ";

                if (vTransactionTypewiseReportSC.CTRANSACTIONTYPE == "10" &&
                        vTransactionTypewiseReportSC.CTRANSACTIONTYPE.Length == 2)
                    lString = " and  (tbltrnhistorynew.NTRANSACTIONSTATUSCODE >=1000 AND tbltrnhistorynew.NTRANSACTIONSTATUSCODE<1100 ) ";
                else
                    lStrArray = lStrArray.IndexOf("10") == 0 ? lStrArray.Substring(2).TrimStart(',') : lStrArray.Substring(0, lStrArray.IndexOf("10")-1) + lStrArray.Substring(lStrArray.IndexOf("10") + 2);
            }
            else
                lString = " ) ";



            try
            {

                // The dividend column multiplies quantity by the corporate-action amount for each
                // transaction row. cdrcr is shown as Debit for D and as Credit for any other
                // value.
                lStrbldr.AppendLine("select tbltrnhistorynew.dtransactiondate, tbltrnhistorynew.ncdsltransactionno, ");
                lStrbldr.AppendLine("tbltrnhistorynew.cclientboid, tblclmast.cclientname,tblclmast.cbranchcode,tblclmast.cfamilycode,tblclmast.cldclientcode,tblclmast.cgroupcode,tbltrnhistorynew.cisincode,tblisin.cisinshortname, ");
                lStrbldr.AppendLine("case tbltrnhistorynew.cdrcr ");
                lStrbldr.AppendLine(" when 'D' then 'Debit' else 'Credit' ");
                lStrbldr.AppendLine(" end as cdrcr, tbltrnhistorynew.nquantity, tbltrnhistorynew.csettleno, tbltrnhistorynew.ccounterdp,tbltrnhistorynew.ccounterbenid, ");
                lStrbldr.AppendLine(" tblisinca.ccatypedesc, tblisinca.ndivintamt, (tbltrnhistorynew.nquantity * tblisinca.ndivintamt) as ndividend, tblclmast.cldclientcode, tblcustsubstatus.ccustomerstatus ");
                lStrbldr.AppendLine(" from tbltrnhistorynew, tblclmast, tblisin, tblisinca, tblcldetails, tblcustsubstatus ");
                // The firm number is written into the text as a literal rather than bound, here
                // and in the branch-login subquery.
                lStrbldr.AppendLine(string.Format(" where tbltrnhistorynew.nfirmnumber = {0} ", vTransactionTypewiseReportSC.NFIRMNUMBER));
                lStrbldr.AppendLine(" and tbltrnhistorynew.nfirmnumber = tblclmast.nfirmnumber ");
                lStrbldr.AppendLine(" and tbltrnhistorynew.cclientboid = tblclmast.cclientboid ");
                lStrbldr.AppendLine(" and tbltrnhistorynew.cisincode = tblisin.cisincode ");
                lStrbldr.AppendLine(" AND tbltrnhistorynew.Cincludetransaction='Y' ");
                // The (+) marks are Oracle outer joins. A transaction with no tblisinca row is
                // still listed, with null corporate-action fields and a null dividend. The same
                // holds for clients with no tblcustsubstatus row matching on all three key
                // columns.
                lStrbldr.AppendLine(" and tbltrnhistorynew.cisincode = tblisinca.cisincode(+) ");
                lStrbldr.AppendLine(" and tbltrnhistorynew.nfirmnumber = tblcldetails.nfirmnumber ");
                lStrbldr.AppendLine(" and tbltrnhistorynew.cclientboid = tblcldetails.cclientboid ");
                lStrbldr.AppendLine(" and tblcldetails.ncustomerstatuscode = tblcustsubstatus.ncustomerstatuscode(+) ");
                lStrbldr.AppendLine(" and tblcldetails.nbosubstatus = tblcustsubstatus.ncustomersubstatuscode(+) ");
                lStrbldr.AppendLine(" and tblcldetails.ncustomerproductno = tblcustsubstatus.ncustomerproductno(+) ");
                // When the list is just "10", the IN list is skipped and only the and-form status
                // range is added.
                if (lStrArray == "10")
                    lStrbldr.AppendLine(string.Format(" {0} ", lString));
                else
                {
                    // Each code is trimmed and bound as its own parameter, so "2, 5" gives "in
                    // (:p0, :p1)" when these are the first values bound.
                    List<string> lTypeParams = new List<string>();
                    foreach (string lType in lStrArray.Split(','))
                        lTypeParams.Add(AddParameterValue(lParamValues, lType.Trim()));
                    // Opens the OR group. For a list without "10" the tail added next is just " )
                    // ", which closes it.
                    lStrbldr.AppendLine(string.Format(" and ( tbltrnhistorynew.ntransactiontype in  ({0}) ", string.Join(", ", lTypeParams)));
                    lStrbldr.AppendLine(string.Format(" {0} ", lString));
                }
                // A CDRCR of "A" keeps both debit and credit rows; any other value is bound and
                // compared exactly.
                if (vTransactionTypewiseReportSC.CDRCR != "A")
                    lStrbldr.AppendLine(string.Format(" and tbltrnhistorynew.cdrcr = {0} ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CDRCR)));
                // Both date bounds are inclusive. They are written as quoted text in day,
                // abbreviated month name and four-digit year form, using the invariant culture, and
                // the database converts them with an explicit English-language format.
                lStrbldr.AppendLine(string.Format(" and tbltrnhistorynew.dtransactiondate >= to_date('{0}', 'DDMONYYYY', 'NLS_DATE_LANGUAGE=AMERICAN') ", string.Format(CultureInfo.InvariantCulture, "{0:ddMMMyyyy}", vTransactionTypewiseReportSC.DFROMDATE)));
                lStrbldr.AppendLine(string.Format(" and tbltrnhistorynew.dtransactiondate <= to_date('{0}', 'DDMONYYYY', 'NLS_DATE_LANGUAGE=AMERICAN') ", string.Format(CultureInfo.InvariantCulture, "{0:ddMMMyyyy}", vTransactionTypewiseReportSC.DTODATE)));

                if (!string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CFROMCODE))
                    lStrbldr.AppendLine(string.Format(" and tbltrnhistorynew.cisincode = {0} ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CFROMCODE)));

                if (!string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CCLIENTBOID))
                    lStrbldr.AppendLine(string.Format(" and tbltrnhistorynew.cclientboid = {0} ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CCLIENTBOID)));

                if (!string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CBRANCHCODE))
                    lStrbldr.AppendLine(string.Format(" and tblclmast.cbranchcode = {0} ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CBRANCHCODE)));
                // The family-code range is applied only when both ends are given, as an inclusive
                // text comparison; one end alone adds no filter.
                if (!string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CFROMFAMILYCODE) && !string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CTOFAMILYCODE))
                    lStrbldr.AppendLine(string.Format(" and (tblclmast.cfamilycode >= {0} and tblclmast.cfamilycode <= {1}) ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CFROMFAMILYCODE), AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CTOFAMILYCODE)));
                if (!string.IsNullOrWhiteSpace(vTransactionTypewiseReportSC.CGROUPCODE))
                    lStrbldr.AppendLine(string.Format(" and tblclmast.cgroupcode = {0} ", AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CGROUPCODE)));
                // These two AppendFormat calls build one IN subquery. The first opens "in (select"
                // and the second closes it after the union, limiting branches to those tied to the
                // user name in tblInternetUser for the financial year, or in tbliesubbranch where
                // Callowdplogin is 'Y'. The user name is bound twice, as two separate parameters.
                if (vTransactionTypewiseReportSC.IsBranchLogin)
                {
                    lStrbldr.AppendFormat(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear={0} and " +
                                "tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator={2}    ",
                                AddParameterValue(lParamValues, vTransactionTypewiseReportSC.CFINANCIALYEAR), vTransactionTypewiseReportSC.NFIRMNUMBER, AddParameterValue(lParamValues, vTransactionTypewiseReportSC.UserName));

                     lStrbldr.AppendFormat(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator={1} and tbliesubbranch.Callowdplogin='Y'  ) ", vTransactionTypewiseReportSC.NFIRMNUMBER, AddParameterValue(lParamValues, vTransactionTypewiseReportSC.UserName)); 
               }
                
                lDbCommand = currentDatabase.GetSqlStringCommand(lStrbldr.ToString());
                // Binds in list order under names without the colon, matching the ":pN"
                // placeholders. Every value is sent as a fixed-length ANSI string.
                for (int lIndex = 0; lIndex < lParamValues.Count; lIndex++)
                    currentDatabase.AddInParameter(lDbCommand, "p" + lIndex, DbType.AnsiStringFixedLength, lParamValues[lIndex]);
                lDataSet = currentDatabase.ExecuteDataSet(lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lDbCommand != null)
                    lDbCommand.Dispose();
            }

            return lDataSet;
        }

        /// <summary>
        /// Adds the value and returns a placeholder built from its new position, so the first call
        /// gives ":p0" and the third gives ":p2".
        /// </summary>
        private static string AddParameterValue(List<string> vParamValues, string vValue)
        {
            vParamValues.Add(vValue);
            return ":p" + (vParamValues.Count - 1);
        }
    }


}
