/*
 * Supplies lookup and header data shared by the report screens. This covers company and signatory
 * logos, the company address with print parameters, holding or bill dates and sort options. It
 * also covers client status choices, registrar, ISIN, tblRemimast, voucher series and report
 * message lists. Most methods build one SQL string, run it through the Enterprise Library database
 * held by DALBase and return the first table. GetCompanyParameterSetting and GetClientstatusData
 * instead pass up to three query strings to the sp_getclientbillquery procedure and load its three
 * cursors into named tables. Text inputs are embedded through EscapeSqlLiteral and code lists
 * through ToNumericList.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Model;
using DAL.Exceptions;
using Model.Reports;
using Model.Authentication;
using Oracle.ManagedDataAccess.Client;

namespace DAL.Reports
{
    public sealed class ReportCommonDAL : DALBase
    {
        public ReportCommonDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Returns the firm's company logo, with the signatory's scanned image as signlogo. The
        /// outer join (+) keeps the company row with a null signlogo when there is no signature
        /// image. A firm with no company logo returns no rows. A firm with several signatory images
        /// returns one row for each.
        /// </summary>
        public System.Data.DataTable GetLogo(int vFirmnuber)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vWhereCond = string.Empty;
            try
            {
                vWhereCond = "select company.logo , authorisesign.logo as signlogo from ";
                vWhereCond += "( select pcompanylogo as logo,tblcompany.nfirmnumber from tblcompany where pcompanylogo is not null and nfirmnumber=" + vFirmnuber;
                vWhereCond += ") company, ( select tblsignatory.pscannedimage as logo ,tblsignatory.nfirmnumber from tblsignatory where pscannedimage is not null and nfirmnumber="+vFirmnuber;
                vWhereCond += ") authorisesign where company.nfirmnumber=authorisesign.nfirmnumber(+) ";
                vDbCommand = currentDatabase.GetSqlStringCommand(vWhereCond);
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet.Tables[0];

        }


        /// <summary>
        /// Builds three queries for a report header and loads them as TblCompanyParameterset,
        /// TblHoldDate and TblBoSort. ssSQL2 holds the company address and print parameters, ssSQL3
        /// a list of dates and ssSQL4 the sort choices. The date strings must be dd/mm/yyyy,
        /// because the queries read them with to_date in that format.
        /// </summary>
        public DataSet GetCompanyParameterSetting(int vFirmNumber,string vStartFinancialdate,string vEndFinancialdate,  ReportNames vReportType = ReportNames.NONE,int vncatcd=0)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            bool isseqnono = false;
            string ssSQL1 = string.Empty;
            string ssSQL2 = string.Empty;
            string ssSQL3 = string.Empty;
            string ssSQL4 = string.Empty;
            string ssSQL5 = string.Empty;
            string[] vStrResultedTable = null;
            // The vncatcd argument is always overwritten: it starts at 48 and the report type may
            // change it. The code chosen selects the tblgencat rows offered as sort options.
            // isseqnono marks the reports that need real dates in TblHoldDate instead of one
            // placeholder row.
            vncatcd = 48;
            switch (vReportType)
            {

                case ReportNames.ALPHABATICLIST:
                    vncatcd = 56;
                    break;
                case ReportNames.BILLSTATEMENT:
                    vncatcd = 29;
                    isseqnono = true;
                    break;
                case ReportNames.BILLRECEIPT:
                case ReportNames.BILLCUMRECEIPT:
                case ReportNames.BILLSTATEMENTSUMMARY:
                    vncatcd = 48;
                    isseqnono = true;
                    break;
                case ReportNames.BILLREGISTER:
                    vncatcd = 47;
                    isseqnono = true;
                    break;
                case ReportNames.BOCORRESPONED:
                    vncatcd = 29;
                    isseqnono = true;
                    break;
                case ReportNames.EXITLIST:
                    vncatcd = 48;
                    isseqnono = true;
                    break;
                case ReportNames.ALPHAWITHPIN:
                    vncatcd = 56;
                    break;
                case ReportNames.SINGLECLIENTLIST:
                    vncatcd = 48;
                    ssSQL1 = "select CDPSTATUSDESCRIPTION,CDPSTATUS from tbldpstatus ";
                    ssSQL5 = "select ccatdesc as ccatdesc,ncatcd as ncatdesc from tblgencat where tblgencat.ncatcd=" + 36 + " ";
                    break;
                case ReportNames.EXTRACTOMANYACOUNT:
                    vncatcd = 52;
                    break;
                case ReportNames.VOUCHERREGISTER:
                case ReportNames.VOUCHERPREPRINTED:
                    vncatcd = 49;
                    break;
                case ReportNames.POAREGISTER:
                case ReportNames.POAWITHOUTNOMINEE:
                    vncatcd = 53;
                    break;
                case ReportNames.OLDDISLET:
                    vncatcd = 54;
                    break;
                // Holding statement, ledger, account, debit and credit list and ISIN reports keep
                // category 48 and get no dated list.
                case ReportNames.STATEMENTOFHOLDING:
                case ReportNames.STATEMENTOFHOLDINGPORTFOLIO:
                case ReportNames.STAMENTOFHOLDINGHORI:
                case ReportNames.STATEMENTOFHOLDINGVERT:
                    break;
                case ReportNames.LEDGERSTATEMENT:
                    break;
                case ReportNames.CLACCTMSTLIST:
                    break;
                case ReportNames.DATEWISEDEBCREDLIST:
                    break;
                case ReportNames.ISINACCTLIST:
                    break;
                case ReportNames.ISINDETAIL:
                    break;
                case ReportNames.ISINLIST:
                    break;
            }

            try
            {
                ssSQL2 += " select tblcompany.nfirmnumber ,initcap(tblcompany.CADDRESS1) as CADDRESS1 , initcap(tblcompany.CADDRESS2) as CADDRESS2, initcap(tblcompany.CADDRESS3) as CADDRESS3,";
                ssSQL2 += "initcap(tblcompany.CSTATE) as CSTATE, initcap(tblcompany.CCITY) as ccity  ,initcap(tblcompany.CPIN) as CPIN ,tblcompany.CTELEPHONE , ";
                ssSQL2 += "tblcompany.CFAX ,tblcompany.CEMAIL ,tblcompany.CSEBINUMBER, ";
                ssSQL2 += "tblcompany.CITPANNUMBER ,tblcompany.CSTREGNUMBER , tblcompany.DSTREGDDATE, ";
                ssSQL2 += "tblcompany.CWEBSITE,tblcompany.CCIN,tblparameter.CPREPRINTED , tblparameter.NREPORTTOP,";
                ssSQL2 += "tblparameter.CROUNDOFFBILLAMOUNT,tblparameter.NROUNDOFFOPTION,";
                ssSQL2 += "tblparameter.CPRINTZERO ,tblparameter.CPRINTBRANCHNAME,tblparameter.CPRINTFAMILYNAME,tblparameter.CSHOWLDLEDGERBALANCE,tblparameter.CRtaIsinAddress,tblparameter.cprintolddosformat,tblparameter.cbillpostdate  ";
                ssSQL2 += " from tblcompany,tblparameter where tblcompany.nfirmnumber=tblparameter.nfirmnumber ";
                // A firm number of zero or less leaves the company query over every firm.
                if (vFirmNumber > 0)
                    ssSQL2 += string.Format(" And tblcompany.nfirmnumber = '{0}' ",vFirmNumber);

                // The four bill statement types skip this switch and take their dates and sort
                // list from the second switch. Every other type fills ssSQL3 and ssSQL4 here.
                switch (vReportType)
                {
                    case ReportNames.BILLSTATEMENT:
                    case ReportNames.BILLRECEIPT:
                    case ReportNames.BILLCUMRECEIPT:
                    case ReportNames.BILLSTATEMENTSUMMARY:
                        break;
                    default:
                        if (isseqnono == true)
                        {
                            // The bill register lists the distinct bill dates and transaction
                            // periods from tblbillsummary inside the given range. It uses category
                            // 47 for its sort list and orders rows by firm, bill date and start
                            // date.
                            if (vReportType == ReportNames.BILLREGISTER)
                            {
                                ssSQL3 += "select distinct tblbillsummary.nfirmnumber as nfirmnumber ,tblbillsummary.dbilldate as dbilldate ,tblbillsummary.dstarttransactiondate as dstarttransactiondate,tblbillsummary.dendtransactiondate as dendtransactiondate ";
                                ssSQL3 += string.Format(" from tblbillsummary where dbilldate >=to_date('{0}','dd/mm/yyyy')  ",EscapeSqlLiteral(vStartFinancialdate));
                                ssSQL3 += string.Format(" and dbilldate <=to_date('{0}','dd/mm/yyyy') ",EscapeSqlLiteral(vEndFinancialdate));
                                if (vFirmNumber > 0)
                                    ssSQL3 += string.Format(" and nfirmnumber = {0} ", vFirmNumber);
                                ssSQL3 += " order by tblbillsummary.nfirmnumber,dBILLDATE,dstarttransactiondate ";
                            }
                            else
                            {
                                ssSQL3 += string.Format(" select 0 as NFIRMNUMBER,null as dbilldate,null as dstarttransactiondate,null as  dendtransactiondate from dual  ", vStartFinancialdate);
                            }
                        }
                        else
                        {
                            // Types without isseqnono get a single row with firm 0 and null dates,
                            // so the second cursor still returns a table of the same columns.
                            ssSQL3 += string.Format(" select 0 as NFIRMNUMBER,null as dbilldate,null as dstarttransactiondate,null as  dendtransactiondate from dual  ", vStartFinancialdate);
                        }

                        // The extract report gets a fixed pair of sort choices, and the two
                        // alphabetical list reports get a fixed set of five. All other types read
                        // tblgencat descriptions for the chosen category, using the description as
                        // both display text and code.
                        if (vReportType == ReportNames.EXTRACTOMANYACOUNT)
                            ssSQL4 += " select 'DateToCB' as CCATDESC,'DateToCB' as CCATCODE from Dual Union select 'CBToDate' as CCATDESC,'CBToDate' as CCATCODE from Dual order by CCATDESC desc ";
                        else if (vReportType == ReportNames.ALPHABATICLIST || vReportType == ReportNames.ALPHAWITHPIN)
                            ssSQL4 += " select 'Name' as CCATDESC,'Name' as CCATCODE from Dual Union select 'Code' as CCATDESC,'Code' as CCATCODE from dual Union select 'Qty' as CCATDESC,'Qty' as CCATCODE from dual Union select 'Value' as CCATDESC,'Value' as CCATCODE  from Dual Union select 'Percentage' as CCATDESC,'Percentage' as CCATCODE  from Dual ";
                        else
                            ssSQL4 += " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from tblgencat where ncatcd= " + vncatcd + "  order by CCATDESC";
                        break;
                }
                // Only the four bill statement types reach a case here. All of them set isseqnono,
                // so the inner test always holds for them.
                switch (vReportType)
                {
                    case ReportNames.BILLSTATEMENT:
                    case ReportNames.BILLRECEIPT:
                    case ReportNames.BILLCUMRECEIPT:
                    case ReportNames.BILLSTATEMENTSUMMARY:
                        if (isseqnono == true)
                        {
                            // The mrk subquery takes the latest dlastclosingdate from
                            // tblparameter, for the given firm when one is passed. Every row
                            // returns it as dstarttransactiondate.
                            ssSQL3 += string.Format(" with mrk as (select max(tblparameter.dlastclosingdate) as dmrk from tblparameter ");
                            if (vFirmNumber > 0)
                                ssSQL3 += string.Format(" where tblparameter.nfirmnumber = '{0}' ", vFirmNumber);
                            ssSQL3 += string.Format(" ) ");
                            // Rows come from tbldatesnew where ntransactionexist is 0, between the
                            // two dates and newest first. For example, BILLSTATEMENT uses category
                            // 29, so its sort list holds the tblgencat descriptions for 29.
                            ssSQL3 += string.Format(" select distinct nfirmnumber as NFIRMNUMBER,dholdingdate as dbilldate,mrk.dmrk as dstarttransactiondate,null as  dendtransactiondate from tbldatesnew,mrk where ntransactionexist=0 and dholdingdate>=to_date('{0}','dd/mm/yyyy')  ", EscapeSqlLiteral(vStartFinancialdate));
                            ssSQL3 += string.Format("  and  dholdingdate<=to_date('{0}','dd/mm/yyyy') ", EscapeSqlLiteral(vEndFinancialdate));
                            ssSQL3 += " order by dholdingdate desc ";
                            ssSQL4 += " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from tblgencat where ncatcd= " + vncatcd + "  order by CCATDESC";
                        }
                        break;
                }

                // The procedure takes the three SQL strings as inputs. Its cursors are bound in
                // the same order as the table names given to LoadDataSet below.
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                this.currentDatabase.AddInParameter(vDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                this.currentDatabase.AddInParameter(vDbCommand, "icclientaddr", DbType.String, ssSQL2);
                this.currentDatabase.AddInParameter(vDbCommand, "icholdingsql1", DbType.String, ssSQL3);
                this.currentDatabase.AddInParameter(vDbCommand, "icholdingsql2", DbType.String, ssSQL4);
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_third_table");
                vStrResultedTable = new string[]{ "TblCompanyParameterset",
                                                    "TblHoldDate" , "TblBoSort"  };
                vDataSet = new DataSet();
                // LoadDataSet fills vDataSet, assigning the names in vStrResultedTable in cursor
                // order.
                this.currentDatabase.LoadDataSet(vDbCommand, vDataSet, vStrResultedTable);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return vDataSet;
        }


        /// <summary>
        /// Lists the tblgencat descriptions for one category code as both CCATDESC and CCATCODE,
        /// sorted. It renames the table TblBoSort, the same name GetCompanyParameterSetting gives
        /// its sort list.
        /// </summary>
        public DataSet GetSortTypeData(int vncatcd)
        {
            DataSet vDataSet = null;

            string valuestoCm1 = string.Empty;
            try
            {
                valuestoCm1 += " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from tblgencat where ncatcd= " + vncatcd + "  order by CCATDESC";
                using (DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(valuestoCm1.ToString()))
                    vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
                vDataSet.Tables[0].TableName = "TblBoSort";
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
            }
            return vDataSet;
        }

        /// <summary>
        /// Fetches three tables through the same procedure used for company settings, with firm
        /// number 0. They are the client status choices, the category 36 letter options and the
        /// report messages with codes 1 to 12 and 25 to 29.
        /// </summary>
        public DataSet GetClientstatusData(int vncatcd)
        {
            DataSet vDataSet = null;

            string valuestoCm1 = string.Empty;
            string valuestoCm = string.Empty;
            string strvalue = string.Empty;
            string[] vStrResultedTable = null;
            try
            {
                vDataSet = new DataSet();
                valuestoCm = "select cdpstatus,cdpstatusdescription from tbldpstatus order by cdpstatus";
                valuestoCm1 = " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from tblgencat where ncatcd= 36  order by CCATDESC";
                strvalue = " select * from tblreportmsg  where ( tblreportmsg.ncode>=1 and tblreportmsg.ncode<=12) or ( tblreportmsg.ncode>=25 and tblreportmsg.ncode<=29) order by NCODE";

                // The command is stored in the mDbCommand property rather than a local, so it
                // stays reachable on the instance after the call.
                mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");
                this.currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int64, 0);
                this.currentDatabase.AddInParameter(mDbCommand, "icclientaddr", DbType.String, valuestoCm);
                this.currentDatabase.AddInParameter(mDbCommand, "icclientstatus1", DbType.String, valuestoCm1);
                this.currentDatabase.AddInParameter(mDbCommand, "icclientstatus2", DbType.String, strvalue);
                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_third_table");
                // The names follow cursor order: statuses, letter options, then messages.
                vStrResultedTable = new string[]{ "TblClientstatus",
                                                 "TblClientLetOption","tblReportMsg"  };
                this.currentDatabase.LoadDataSet(mDbCommand, vDataSet, vStrResultedTable);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
            }
            return vDataSet;
        }

        /// <summary>
        /// Returns the registrar with the given nrtaid, with its id as NRTACODE and its first name
        /// as CRTANAME. The table is renamed TblRTALIST.
        /// </summary>
        public DataSet GetRTAListData(long? vRTINo)
        {
            DataSet vDataSet = null;

            string valuestoCm1 = string.Empty;
            try
            {

                valuestoCm1 += " select nrtaid  as NRTACODE,CRTAFIRSTNAME as CRTANAME from tblrtamast where nrtaid= " + vRTINo;
                using (DbCommand vDbCommand = currentDatabase.GetSqlStringCommand(valuestoCm1.ToString()))
                    vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
                vDataSet.Tables[0].TableName = "TblRTALIST";
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
            }
            return vDataSet;
        }



        /// <summary>
        /// Lists active ISINs (status A) except the row coded 'XXXXXXXXXXXX'. Each row is tagged
        /// with firm 0 so it has the same columns as the firm-based lists. A non-blank code narrows
        /// the list to that single ISIN.
        /// </summary>
        public DataTable GetIsinList(string vCode)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vWhereCond = string.Empty;
            try
            {
                vWhereCond = "   Select 0 As nfirmnumber,tblisin.cisincode,tblisin.cisinshortname     From tblisin ";
                vWhereCond += string.Format(" Where tblisin.cisincode <> 'XXXXXXXXXXXX' ");
                vWhereCond += string.Format(" And tblisin.cisinstatus = 'A' ");
                if (!string.IsNullOrWhiteSpace(vCode))
                    vWhereCond += string.Format(" and tblisin.cisincode='{0}'", EscapeSqlLiteral(vCode));

                vDbCommand = currentDatabase.GetSqlStringCommand(vWhereCond);
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet.Tables[0];
        }

        /// <summary>
        /// Lists tblRemimast codes and names for one firm, or the single row with the given code
        /// when one is passed.
        /// </summary>
        public DataTable GetRemissierList(long vFirmnumber, string vRemissiercode)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vWhereCond = string.Empty;
            try
            {
                vWhereCond = " Select tblRemimast.nFirmnumber, tblRemimast.cRemissiercode,tblRemimast.cRemissiername ";
                vWhereCond += "From tblRemimast tblRemimast ";
                vWhereCond += string.Format("Where tblRemimast.nFirmnumber = {0} ", vFirmnumber);
                if (!string.IsNullOrWhiteSpace(vRemissiercode))
                    vWhereCond += string.Format(" and tblRemimast.cRemissiercode='{0}'", EscapeSqlLiteral(vRemissiercode));
                vDbCommand = currentDatabase.GetSqlStringCommand(vWhereCond);
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet.Tables[0];
        }
        /// <summary>
        /// Lists voucher series for one firm and financial year. A non-blank vCode narrows the list
        /// to that series code.
        /// </summary>
        public DataTable GetVoucherSeriesList(string vCode, int vFirmNumber, string vFinancialYear)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vWhereCond = string.Empty;
            try
            {
                vWhereCond = "Select tblseries.NFIRMNUMBER,tblseries.cseriescode,tblseries.cseriesdescription  ";
                vWhereCond += string.Format(" from tblseries where nfirmnumber = {0} and cfinancialyear = '{1}'", vFirmNumber, EscapeSqlLiteral(vFinancialYear));
                if (!string.IsNullOrWhiteSpace(vCode))
                    vWhereCond += string.Format(" and tblseries.cseriescode='{0}'", EscapeSqlLiteral(vCode));
                vDbCommand = currentDatabase.GetSqlStringCommand(vWhereCond);
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet.Tables[0];
        }

        /// <summary>
        /// vCode is a comma-separated list of message codes. ToNumericList rewrites it so that only
        /// numbers reach the IN clause. A non-numeric or empty entry throws FormatException, which
        /// goes to the catch.
        /// </summary>
        public DataTable GetReportmsg(string vCode)
        {
            DataSet vDataSet = null;
            DbCommand vDbCommand = null;
            string vWhereCond = string.Empty;
            try
            {
                vWhereCond = string.Format("select * from tblreportmsg where tblreportmsg.ncode in ({0})  order by NCODE ", ToNumericList(vCode));
                vDbCommand = currentDatabase.GetSqlStringCommand(vWhereCond);
                vDataSet = this.currentDatabase.ExecuteDataSet(vDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

            return vDataSet.Tables[0];
        }

        /// <summary>
        /// Holds the command last built by GetClientstatusData. Each later call on the same
        /// instance replaces it.
        /// </summary>
        public DbCommand mDbCommand { get; set; }

        private static string EscapeSqlLiteral(string vValue)
        {
            return vValue == null ? null : vValue.Replace("'", "''");
        }

        /// <summary>
        /// Splits on commas and trims spaces and surrounding single quotes from each part. It
        /// parses each part as an invariant-culture decimal and joins the results with commas, so
        /// "'1', 2 ,'25'" becomes "1,2,25". Null returns null.
        /// </summary>
        private static string ToNumericList(string vValue)
        {
            if (vValue == null)
                return null;
            string[] vParts = vValue.Split(',');
            for (int i = 0; i < vParts.Length; i++)
                vParts[i] = decimal.Parse(vParts[i].Trim().Trim('\''), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            return string.Join(",", vParts);
        }
    }
}
