/*
 * Reads charge (fee) master data for a report. GetSingleChargeList streams the distinct fee codes
 * and descriptions of one firm into a caller-supplied reader. GetData joins each fee with its DP
 * fee row, applies optional name, code and explicit-list filters, sorts by code or description,
 * and returns the first table of the resulting DataSet. Explicit code lists are sent as bind
 * parameters built by BuildCodeList. Errors in either method go to DALException.SendException, and
 * the command is always disposed.
 */
namespace DAL.Reports
{
 #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using BelmeRa.Model.Reports;
    using BelmeRa.Model.Authentication;
 #endregion

    public sealed class ReportChargeMasterDAL : DALBase
    {
        #region Constructor

        public ReportChargeMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion
        #region Methods

        /// <summary>
        /// Fills vBorrowReader with firm, code and description for the firm. DISTINCT collapses
        /// rows that repeat all three values.
        /// </summary>
        public void GetSingleChargeList(RChargeMasterSC vRChargeMasterSC, BorrowReader vBorrowReader)
        {
            string strSQL = string.Empty;
            DbCommand currentDBCommand = null;
            try
            {

                strSQL = "Select distinct tblClFees.NFIRMNUMBER,tblClFees.cFeesmaincode,tblClFees.cFeesDescription ";
                strSQL += string.Format(" from tblClFees where nfirmnumber={0} ", vRChargeMasterSC.NFIRMNUMBER);
                currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
                DALDatabase.ExecuteReader(currentDatabase, currentDBCommand, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (currentDBCommand != null)
                    currentDBCommand.Dispose();
            }
        }

        /// <summary>
        /// Collects filters in strWhere first, then builds the joined fee query and appends the
        /// filters, then the sort.
        /// </summary>
        public DataTable GetData(RChargeMasterSC vRChargeMasterSC)
        {
            DataSet dsReader = null;
            DbCommand currentDBCommand = null;
            string strSQL = string.Empty;
            string strWhere = string.Empty;
            List<KeyValuePair<string, string>> lstParameters = new List<KeyValuePair<string, string>>();

            try
            {

                // The name range needs both bounds plus BALPHA. It is an inclusive, case-sensitive
                // text comparison on the description.
                if (!string.IsNullOrWhiteSpace(vRChargeMasterSC.CFROMCHARGENAME) & (!string.IsNullOrWhiteSpace(vRChargeMasterSC.CTOCHARGENAME) && vRChargeMasterSC.BALPHA))
                {
                    strWhere += string.Format(" and (tblClFees.cFeesDescription >= '{0}' ", vRChargeMasterSC.CFROMCHARGENAME.Replace("'", "''"));
                    strWhere += string.Format(" And tblClFees.cFeesDescription <= '{0}' )", vRChargeMasterSC.CTOCHARGENAME.Replace("'", "''"));
                }

                // The code range needs both bounds plus BCODE. Codes compare as text, so '10'
                // comes before '9'.
                if (!string.IsNullOrWhiteSpace(vRChargeMasterSC.CFROMCHARGECODE) & (!string.IsNullOrWhiteSpace(vRChargeMasterSC.CTOCHARGECODE) && vRChargeMasterSC.BCODE))
                {
                    strWhere += string.Format(" and (tblClFees.cFeesmaincode >= '{0}' ", vRChargeMasterSC.CFROMCHARGECODE.Replace("'", "''"));
                    strWhere += string.Format(" And tblClFees.cFeesmaincode <= '{0}' )", vRChargeMasterSC.CTOCHARGECODE.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(vRChargeMasterSC.CUDSCHARGE) && vRChargeMasterSC.BNONE)
                {
                    // For example, 'C1','C2' becomes in (:pCharge0,:pCharge1).
                    strWhere += string.Format(" and tblClFees.cFeesmaincode  in {0} ", BuildCodeList(vRChargeMasterSC.CUDSCHARGE, "pCharge", lstParameters));
                }

                strSQL = "select tblClFees.cFeesmaincode,tblClFees.cFeesDescription,tblClFees.nFixedamount , ";
                strSQL += "tblClFees.nMinimum,tblClFees.nMaximum ,tblClFees.nPercentage ,tblClFees.nPercertificate ,tblClFees.cOperator , ";
                strSQL += "tblClFees.dLastmodifieddate,tblclfees.dfromdate,tblclfees.dtodate ,tblDpClFees.cFeesDescription as cDpFees , ";
                strSQL += "tblClFees.nFeescode,tblClFees.nFirmnumber,tbldpclfees.nadditionalcharges,tblclfees.csetasdefault,tblclfees.namccode , ";
                // cDpFees is the description from the DP fee table, kept separate from the fee's
                // own cFeesDescription.
                strSQL += "tblclfees.NFREEINSTRuCTIONS,tblclfees.choldingcheck,tblclfees.cincludecdslchgsinrate from   tblClFees,tblDpClFees ";
                // Fees are matched to DP fees by nFeesCode, so a fee without a DP row is dropped,
                // and fee code 0 is always excluded.
                strSQL += string.Format("Where  tblClFees.nFeesCode=tblDpClFees.nFeesCode and   tblclfees.nfeescode!=0 and tblClFees.nfirmnumber = {0} ", vRChargeMasterSC.NFIRMNUMBER);

                // Each filter starts with and, so it joins directly after the firm condition.
                if (!string.IsNullOrWhiteSpace(strWhere))
                {
                    strSQL += string.Format("{0}", strWhere);
                }


                // Only the exact upper-case value CODE sorts by code. Anything else sorts by
                // description.
                if (vRChargeMasterSC.CSORT == "CODE")
                    strSQL += " Order by tblClFees.cFeesmaincode ";
                else
                    strSQL += " Order by tblClFees.cFeesDescription ";

                currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
                // Binds each placeholder from BuildCodeList by name as fixed-length text.
                foreach (KeyValuePair<string, string> param in lstParameters)
                    currentDatabase.AddInParameter(currentDBCommand, param.Key, DbType.AnsiStringFixedLength, param.Value);
                dsReader = currentDatabase.ExecuteDataSet(currentDBCommand);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (currentDBCommand != null)
                    currentDBCommand.Dispose();
            }
            // The single query result is the DataSet's first table.
            return dsReader.Tables[0];
        }

        /// <summary>
        /// Converts a comma list, optionally in brackets with quoted items, into numbered bind
        /// parameters and returns the bracketed placeholder list. Doubled quotes inside an item
        /// become single quotes.
        /// </summary>
        private static string BuildCodeList(string vList, string vPrefix, List<KeyValuePair<string, string>> vParameters)
        {
            string text = vList.Trim();
            if (text.StartsWith("(") && text.EndsWith(")"))
                text = text.Substring(1, text.Length - 2);
            List<string> names = new List<string>();
            foreach (string item in text.Split(','))
            {
                string code = item.Trim();
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                string name = vPrefix + vParameters.Count;
                vParameters.Add(new KeyValuePair<string, string>(name, code));
                names.Add(":" + name);
            }
            return "(" + string.Join(",", names) + ")";
        }
        #endregion
    }//End of Class
}//End of NameSpace Using DAL.Reports
