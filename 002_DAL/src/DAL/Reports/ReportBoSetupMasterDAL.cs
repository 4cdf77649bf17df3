/*
 * Reads client account data for reports in three ways: a lookup list of clients opened within a
 * date range, the full list of client status codes, and a detailed setup table for GetBoSetup.
 * Each public method builds SQL text, creates a command from the inherited currentDatabase, and
 * runs it. The first two methods stream rows into the caller's BorrowReader, while GetBoSetup
 * fills a DataSet and returns its first table. Optional filters are added only when their inputs
 * and flags are set. A branch login further limits rows to the operator's branches. Exceptions go
 * to DALException.SendException, and the command is disposed in finally.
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


    /// <summary>
    /// All queries run against currentDatabase and read login details from CurrUserObj, both
    /// inherited from DALBase.
    /// </summary>
    public sealed class ReportBoSetupMasterDAL : DALBase
    {
        #region Constructor

        /// <summary>
        /// The user passed here becomes CurrUserObj, whose IsBranchLogin, CFINANCIALYEAR and
        /// LoginName shape the branch restriction in every client query below.
        /// </summary>
        public ReportBoSetupMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills vBorrowReader with id, name, firm, branch and family code for the firm's clients
        /// whose account opening date lies between DFROMDATE and DTODATE, both ends included.
        /// Master and details rows are paired on both firm number and client id, so a client
        /// without a details row is left out.
        /// </summary>
        public void GetSingleClientList(RBoSetupMasterSC vRBoSetupMasterSC, BorrowReader vBorrowReader)
        {
            string strSQL = string.Empty;
            DbCommand currentDBCommand = null;
            try
            {
                strSQL = "Select tblclmast.cclientboid as cClientBoId, tblclmast.cclientname as cClientName, tblclmast.nfirmnumber as nfirmnumber, tblclmast.cbranchcode as cBranchCode, tblclmast.cfamilycode as cFamilyCode ";
                strSQL += " from tblclmast,tblcldetails where tblclmast.nfirmnumber=tblcldetails.nfirmnumber and tblclmast.cclientboid=tblcldetails.cclientboid ";
                // Both dates are written as day/month/year text in C# and read back with the
                // matching to_date mask, so the two formats must change together. Only the date
                // part is kept, so a time of day on either bound has no effect.
                strSQL += string.Format(" and tblclmast.nfirmnumber={0} and (tblcldetails.daccountopeningdate >= to_date('{1}','dd/mm/yyyy') and tblcldetails.daccountopeningdate <= to_date('{2}','dd/mm/yyyy') ) ", vRBoSetupMasterSC.NFIRMNUMBER, vRBoSetupMasterSC.DFROMDATE.ToString("dd/MM/yyyy"), vRBoSetupMasterSC.DTODATE.ToString("dd/MM/yyyy"));

                // For branch logins, clients are limited to branch codes drawn from two sources:
                // the operator's internet-user rows for the current financial year and firm, and
                // the operator's sub-branch rows flagged Callowdplogin = 'Y'. The next line closes
                // the bracket opened here, so the two lines must stay together.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strSQL += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vRBoSetupMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                    strSQL += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vRBoSetupMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }
                // The SQL must be complete before this call, because the command is built from the
                // finished text.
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
        /// Lists every status description and code, sorted by description. No firm or user filter
        /// is applied.
        /// </summary>
        public void GetClientStatusList(BorrowReader vBorrowReader)
        {
            string strSQL = string.Empty;
            DbCommand currentDBCommand = null;
            try
            {
                strSQL = "select cdpstatusdescription, cdpstatus as cdpstatus from tbldpstatus  Order by cdpstatusdescription";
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
        /// Builds the report's filter and sort text in strWhere first, then the main query, and
        /// appends strWhere last. That order matters because strWhere may end in an ORDER BY, which
        /// must be the final clause.
        /// </summary>
        public DataTable GetBoSetup( RBoSetupMasterSC vRBoSetupMasterSC)
        {
            DataSet dsReader = null;
            DbCommand currentDBCommand = null;
            string strSQL = string.Empty;
            string strWhere = string.Empty;
            List<KeyValuePair<string, string>> lstParameters = new List<KeyValuePair<string, string>>();

            try
            {

                // Quotes are doubled before being placed in the literal, so a code such as A'B is
                // sent as 'A''B'.
                if (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.CBRANCHCODE))
                {
                    strWhere += string.Format(" And tblclmast.Cbranchcode = '{0}' ", vRBoSetupMasterSC.CBRANCHCODE.Replace("'", "''"));
                }

                // The name range is used only when both bounds are non-blank and ALPHA is set. It
                // is an inclusive text comparison on the stored client name.
                if (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.CFROMCLIENTNAME) & (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.CTOCLIENTNAME) && vRBoSetupMasterSC.ALPHA))
                {
                    strWhere += string.Format(" And (tblclmast.cclientname >= '{0}' ", vRBoSetupMasterSC.CFROMCLIENTNAME.Replace("'", "''"));
                    strWhere += string.Format(" And tblclmast.cclientname <= '{0}' )", vRBoSetupMasterSC.CTOCLIENTNAME.Replace("'", "''"));
                }

                // The id range works the same way but is gated by CODE. Ids compare as text, so
                // '10' sorts before '9'.
                if (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.CFROMCLIENTID) & (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.CTOCLIENTID) && vRBoSetupMasterSC.CODE))
                {
                    strWhere += string.Format(" And (tblclmast.cclientboid >= '{0}' ", vRBoSetupMasterSC.CFROMCLIENTID.Replace("'", "''"));
                    strWhere += string.Format(" And tblclmast.cclientboid <= '{0}' )", vRBoSetupMasterSC.CTOCLIENTID.Replace("'", "''"));
                }

                // An explicit client list applies only when NONE is set. For example, ('A1','B2')
                // adds two bind parameters and produces in (:pClient0,:pClient1).
                if (!string.IsNullOrWhiteSpace(vRBoSetupMasterSC.UDSClients) && vRBoSetupMasterSC.NONE)
                {
                    strWhere += string.Format(" And  tblclmast.cclientboid  in {0} ", BuildCodeList(vRBoSetupMasterSC.UDSClients, "pClient", lstParameters));
                }

                // This is the same branch restriction as in GetSingleClientList. It is kept inside
                // strWhere so that it comes before the ORDER BY.
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    strWhere += string.Format(" and tblclmast.cbranchcode in  (select cbranchcode from tblInternetUser where tblInternetUser.cfinancialyear='{0}' and tblInternetUser.nfirmnumber={1} and tblInternetUser.cOperator='{2}'    ", CurrUserObj.CFINANCIALYEAR, vRBoSetupMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                    strWhere += string.Format(" union  select cbranchcode from tbliesubbranch where tbliesubbranch.nfirmnumber={0}  and tbliesubbranch.cOperator='{1}' and tbliesubbranch.Callowdplogin='Y'  ) ", vRBoSetupMasterSC.NFIRMNUMBER, CurrUserObj.LoginName);
                }

                // Values 0 to 3 pick a sort key. Any other value adds no ORDER BY, so rows come
                // back in no fixed order.
                switch (vRBoSetupMasterSC.NSORTORDER)
                {
                    case 0:
                        strWhere += string.Format(" order by tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    case 1:
                        strWhere += string.Format(" order by tblclmast.cclientboid ");
                        break;
                    case 2:
                        strWhere += string.Format(" order by tblcldetails.DACCOUNTOPENINGDATE, tblclmast.cclientname,tblclmast.cclientboid ");
                        break;
                    case 3:
                        strWhere += string.Format(" order by tblcldetails.DACCOUNTOPENINGDATE, tblclmast.cclientboid ");
                        break;

                }

                // The shareholder and status tables are outer-joined with (+), so clients missing
                // those rows still appear with nulls. Branch, details and back-office rows are
                // inner-joined, so a client missing any of them is dropped.
                strSQL = "select  tblclmast.cclientboid as CClientBOID, tblclmast.cclientname as CClientName, tblcldetails.CITPANNUMBER as CITPANNUMBER,tblclmast.CLDCLIENTCODE,tblclmast.cbranchcode ,tblclmast.CFAMILYCODE,tblclmast.CGROUPCODE, to_char(tblcldetails.DACCOUNTOPENINGDATE,'dd/MM/yyyy') as DACCOUNTOPENINGDATE, ";
                strSQL += " to_char(tblcldetails.DACCOUNTCLOSINGDATE,'dd/MM/yyyy') as DACCOUNTCLOSINGDATE, tblcuststholder.cShfirstname as CSHFIRSTNAME, cclientstatus, tblbrmast.cbranchname as CBranchName, tbldpstatus.cdpstatusdescription as cdpstatusdescription, tbldpstatus.cdpstatus as cdpstatus, ";
                strSQL += " tblcldetails.cminorstatus,tblcldetails.ddateofbirth,case ";
                strSQL += " when tblcldetails.ddateofbirth = null then null ";
                // 216 months is 18 years. A person aged up to that gets cmajordate set to the date
                // of birth plus 216 months. For example, someone 200 months old shows the date 16
                // months from now, and anyone older gets null.
                strSQL += " when MONTHS_BETWEEN(sysdate,tblcldetails.ddateofbirth)<=216 then to_char(add_months(tblcldetails.ddateofbirth, 18 * 12),'dd/mm/yyyy') ";
                strSQL += " else null end as cmajordate,tblcldetails.CCLIENTTELEPHONENO , ";
                // Each address part is trimmed, capitalised by word and joined with single spaces.
                // A missing part becomes empty, so its neighbours end up separated by two spaces.
                strSQL += " trim(initcap(nvl(tblcldetails.cclientaddress1, '')))||' '|| trim(initcap(nvl(tblcldetails.cclientaddress2, '')))||' '|| ";
                strSQL += " trim(initcap(nvl(tblcldetails.cclientaddress3, '')))||' '||trim(initcap(nvl(tblcldetails.cclientcity, '')))||' '|| ";
                strSQL += " trim(initcap(nvl(tblcldetails.cclientstate, ' ')))||' '||trim(initcap(nvl(tblcldetails.cclientcountry, ' '))) as caddr, ";
                strSQL += " trim(nvl(tblcldetails.cclientpincode, ' ')) as cpin, tblclbackoffdetails.cmobilenumber1 as cmob, ";
                strSQL += " trim(initcap(nvl(tblcldetails.cfatherhusbandname, ' '))) as cfathernm ";
                strSQL += " From tblclmast, tblcldetails,tblcuststholder,tblbrmast,tbldpstatus,tblclbackoffdetails  Where ";
                strSQL += " tblclmast.cbranchcode = tblbrmast.cbranchcode And tblclmast.nfirmnumber = tblbrmast.nfirmnumber and  ";
                strSQL += " tblclmast.cclientboid=tblcuststholder.cclientboid(+)  and tblclmast.nfirmnumber=tblcuststholder.nfirmnumber(+) and ";
                strSQL += " tblclmast.cclientstatus=tbldpstatus.cdpstatus(+) And ";
                strSQL += " tblclmast.cclientboid=tblcldetails.cclientboid and tblclmast.nfirmnumber=tblcldetails.nfirmnumber and ";
                strSQL += " tblclmast.cclientboid=tblclbackoffdetails.cclientboid and tblclmast.nfirmnumber=tblclbackoffdetails.nfirmnumber and ";
                strSQL += string.Format(" tblclmast.nfirmnumber={0} and " , vRBoSetupMasterSC.NFIRMNUMBER);
                // The date range uses the same inclusive, day-level bounds as GetSingleClientList.
                strSQL += string.Format(" (tblclDETAILS.DACCOUNTOPENINGDATE>=to_Date('{0}','dd/mm/yyyy') and tblclDETAILS.DACCOUNTOPENINGDATE<=to_Date('{1}','dd/mm/yyyy'))", vRBoSetupMasterSC.DFROMDATE.ToString("dd/MM/yyyy"), vRBoSetupMasterSC.DTODATE.ToString("dd/MM/yyyy"));
                

                // This uses the same 216-month test as cmajordate, so every row kept has a
                // majority date. Rows with no date of birth fail the comparison and are excluded.
                if (vRBoSetupMasterSC.CISMINOR == "Y")
                {
                    strSQL += " and MONTHS_BETWEEN(sysdate,tblcldetails.ddateofbirth)<=216 ";
                }

                // Each filter in strWhere begins with And, so it attaches directly after the date
                // condition above.
                if (!string.IsNullOrWhiteSpace(strWhere))
                {
                    strSQL += string.Format("{0}", strWhere);
                }



                currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
                // Parameter names match the :name placeholders created by BuildCodeList. An empty
                // list adds nothing.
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
            // The first table of the DataSet holds the single result set of the query.
            return dsReader.Tables[0];
        }

        /// <summary>
        /// Turns a comma list such as ('X','Y''Z') into bind parameters and returns the placeholder
        /// list (:p0,:p1) for an IN clause. The outer brackets and item quotes are optional, and
        /// doubled quotes inside an item become single quotes. An empty entry binds an empty
        /// string.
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
                // Requiring at least two characters stops a lone ' from counting as both the
                // opening and the closing quote.
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                // The number comes from the list's current count, so names stay unique even if the
                // same list is shared across several calls.
                string name = vPrefix + vParameters.Count;
                vParameters.Add(new KeyValuePair<string, string>(name, code));
                names.Add(":" + name);
            }
            return "(" + string.Join(",", names) + ")";
        }
    #endregion
    }//End of Class
}//End of NameSpace Using DAL.Reports
