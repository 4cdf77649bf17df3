/*
 * Supplies lookup data shared by report screens and report headers: company address and parameter
 * settings, logo and signatory images, date and sort-option lists, client status tables, and lists
 * of RTAs, ISINs, remissiers, voucher series and report messages. Most methods build Oracle SQL
 * text and run it on the base class's currentDatabase. GetCompanyParameterSetting and
 * GetClientstatusData instead pass several SQL strings to the stored procedure
 * sp_getclientbillquery and read three cursors into named tables. Text values are embedded with
 * single quotes doubled, while GetReportmsg binds its codes as parameters. Every method sends
 * exceptions to DALException.SendException instead of rethrowing.
 */
using System;
using System.Data;
using System.Data.Common;

using Oracle.ManagedDataAccess.Client;
using System.Configuration;

using BelmeRa.Model.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Common;
using TelraVio;

namespace DAL.Reports
{
    /// <summary>
    /// Sealed; its only state of its own is mDbCommand, which only GetClientstatusData sets.
    /// </summary>
    public sealed class ReportCommonDAL : DALBase
    {
        #region Constructors
        public ReportCommonDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion
        #region Properties

        /// <summary>
        /// Get/set the DbCommand object to Oracle Database based on combination of all selection criteria
        /// </summary>
        public DbCommand mDbCommand { get; set; }

        /// <summary>
        /// Pairs the company logo of one firm with its authorised signatory image. Both inline
        /// views drop rows whose image is null. The (+) outer join keeps the company row, with a
        /// null signlogo, when no signatory image exists. A firm without a company logo gives an
        /// empty table, and several signatory rows repeat the company logo once per signatory.
        /// </summary>
        public DataTable GetLogo(Int32 vFirmnuber)
        {
            DataSet returnset = null;
            DbCommand dbCommand = null;
            string vExecuteQuery = string.Empty;

            try
            {
                vExecuteQuery = "select company.logo , authorisesign.logo as signlogo from ";
                vExecuteQuery = vExecuteQuery + "( select pcompanylogo as logo,TBLCDSLCOMPANY.nfirmnumber from TBLCDSLCOMPANY where pcompanylogo is not null and nfirmnumber=" + vFirmnuber.ToString();
                vExecuteQuery = vExecuteQuery + ") company, ( select TBLCDSLSIGNATORY.pscannedimage as logo ,TBLCDSLSIGNATORY.nfirmnumber from TBLCDSLSIGNATORY where pscannedimage is not null and nfirmnumber=" + vFirmnuber.ToString();
                vExecuteQuery = vExecuteQuery + ") authorisesign where company.nfirmnumber=authorisesign.nfirmnumber(+) ";
                dbCommand = currentDatabase.GetSqlStringCommand(vExecuteQuery);
                returnset = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnset.Tables[0];

        }
        #endregion
        #region GetCompanyParameterData
        /// <summary>
        /// Get/set the DataSet object filled by GetCompanyParameterData from Oracle Database
        /// </summary>
        /// <returns>CompanyParameterSetting DataSet</returns>
        public DataSet GetCompanyParameterSetting(Int32 vFirmNumber, string vStartFinancialdate, string vEndFinancialdate, ReportNames vReportType = ReportNames.NONE, int vncatcd = 0)
        {
            // Builds three queries and runs them in one stored procedure call. vExecuteQuery
            // returns the company address and parameter row, vsql returns a date list and
            // vHoldingSql2 returns the sort choices. They come back as TBLCDSLCOMPANYParameterset,
            // TblHoldDate and TblBoSort.
            DataSet oraDataSet = null;
            DbCommand dbCommand = null;
            bool blnreqholdingdt = false;
            string vsql = string.Empty;
            string vExecuteQuery = string.Empty;
            string vHoldingSql2 = string.Empty;
            string[] vTableMapping = null;

            // The sort-list category defaults to DeliveryInstructionFreezingCriteria. The switch
            // below replaces it per report type and sets blnreqholdingdt for the types that ask
            // for a date list.
            vncatcd = (int)CDSLCategory.DeliveryInstructionFreezingCriteria;

            switch (vReportType)
            {
                case ReportNames.sslclientlisting:
                    vncatcd = (int)CDSLCategory.SSLAccountType;
                    break;

                case ReportNames.holdingstatement:
                    vncatcd = (int)CDSLCategory.HoldingStatementFreezingCriteria;
                    blnreqholdingdt = true;
                    break;

                // These three keep the DeliveryInstructionFreezingCriteria list but still need
                // holding dates.
                case ReportNames.holdingstatementworththousandsliabilities:
                case ReportNames.holdingstatementworththousandsliabilitiestwolines:
                case ReportNames.holdingstatementworththousandsliabilitiesaddress:
                    vncatcd = (int)CDSLCategory.DeliveryInstructionFreezingCriteria;
                    blnreqholdingdt = true;

                    break;

                case ReportNames.DmatBill:
                    vncatcd = (int)CDSLCategory.BillFreezingCriteria;
                    blnreqholdingdt = true;
                    break;

                case ReportNames.holdingstatementaddress:
                    vncatcd = (int)CDSLCategory.HoldingStatementFreezingCriteria;
                    blnreqholdingdt = true;
                    break;

                case ReportNames.inventoryoftransaction:
                    vncatcd = (int)CDSLCategory.DeliveryInstructionFreezingCriteria;
                    blnreqholdingdt = true; break;

                case ReportNames.FreeSS:
                    vncatcd = (int)CDSLCategory.SSLAccountType;
                    break;

                case ReportNames.conlistshares:
                    vncatcd = (int)CDSLCategory.SSLBOTYPE;
                    break;

                case ReportNames.FingerAuthentication:
                case ReportNames.IdentityAuthentication:
                    vncatcd = (int)CDSLCategory.IDAuthenticationType;
                    break;

                case ReportNames.vutluploadsb:
                case ReportNames.vutluploadapbal:
                    vncatcd = (int)CDSLCategory.uploadtype;
                    break;

                default:
                    break;
            }

            try
            {
                // initcap turns the address fields into capitalised words, so 'NEW DELHI' becomes
                // 'New Delhi'; the join pairs each company with the parameter rows of the same
                // firm.
                vExecuteQuery += " select TBLCDSLCOMPANY.nfirmnumber ,initcap(TBLCDSLCOMPANY.CADDRESS1) as CADDRESS1 , initcap(TBLCDSLCOMPANY.CADDRESS2) as CADDRESS2, initcap(TBLCDSLCOMPANY.CADDRESS3) as CADDRESS3,";
                vExecuteQuery += "initcap(TBLCDSLCOMPANY.CSTATE) as CSTATE, initcap(TBLCDSLCOMPANY.CCITY) as ccity  ,initcap(TBLCDSLCOMPANY.CPIN) as CPIN ,TBLCDSLCOMPANY.CTELEPHONE , ";
                vExecuteQuery += "TBLCDSLCOMPANY.CFAX ,TBLCDSLCOMPANY.CEMAIL ,TBLCDSLCOMPANY.CSEBINUMBER,  ";
                vExecuteQuery += "TBLCDSLCOMPANY.CITPANNUMBER ,TBLCDSLCOMPANY.CSTREGNUMBER , TBLCDSLCOMPANY.DSTREGDDATE, ";
                vExecuteQuery += "TBLCDSLCOMPANY.CWEBSITE,TBLCDSLCOMPANY.CCIN,TBLCDSLPARAMETER.CPREPRINTED , TBLCDSLPARAMETER.NREPORTTOP,";
                vExecuteQuery += "TBLCDSLPARAMETER.CROUNDOFFBILLAMOUNT,TBLCDSLPARAMETER.NROUNDOFFOPTION,";
                vExecuteQuery += "TBLCDSLPARAMETER.CPRINTZERO ,TBLCDSLPARAMETER.CPRINTBRANCHNAME,TBLCDSLPARAMETER.CPRINTFAMILYNAME,TBLCDSLPARAMETER.CSHOWLDLEDGERBALANCE,TBLCDSLPARAMETER.CRtaIsinAddress,TBLCDSLPARAMETER.cprintolddosformat,TBLCDSLPARAMETER.cbillpostdate  ";
                vExecuteQuery += " from TBLCDSLCOMPANY,TBLCDSLPARAMETER ";
                vExecuteQuery += " where TBLCDSLCOMPANY.nfirmnumber=TBLCDSLPARAMETER.nfirmnumber ";

                // A firm number of 0 or less leaves this filter off, so every firm's row is
                // returned; the date queries below follow the same rule.
                if (vFirmNumber > 0)
                    vExecuteQuery += string.Format(" And TBLCDSLCOMPANY.nfirmnumber = '{0}' ", vFirmNumber);

                // The dates are spliced into to_date(...,'dd/mm/yyyy') literals, so callers must
                // pass them in that day/month/year form. Doubling single quotes stops a quote in
                // the value from ending the literal.
                string vStartDate = vStartFinancialdate?.Replace("'", "''");
                string vEndDate = vEndFinancialdate?.Replace("'", "''");

                // Only these four types take the holding-date path below. holdingstatementaddress
                // and inventoryoftransaction also set blnreqholdingdt but are not listed here.
                // They therefore take the non-holding branch and, not being DmatBill, get the
                // placeholder date row.
                bool blnholdingstatement = vReportType == ReportNames.holdingstatement
                    || vReportType == ReportNames.holdingstatementworththousandsliabilities
                    || vReportType == ReportNames.holdingstatementworththousandsliabilitiestwolines
                    || vReportType == ReportNames.holdingstatementworththousandsliabilitiesaddress;

                if (!blnholdingstatement)
                {
                    // DmatBill reads the distinct bill dates in the range from TBLCDSLBILLSUMMARY,
                    // with both ends inclusive, together with their transaction period, sorted by
                    // firm, bill date and start date.
                    if (blnreqholdingdt && vReportType == ReportNames.DmatBill)
                    {
                        vsql += "select distinct TBLCDSLBILLSUMMARY.nfirmnumber as nfirmnumber ,TBLCDSLBILLSUMMARY.dbilldate as dbilldate ,TBLCDSLBILLSUMMARY.dstarttransactiondate as dstarttransactiondate,TBLCDSLBILLSUMMARY.dendtransactiondate as dendtransactiondate ";
                        vsql += string.Format(" from TBLCDSLBILLSUMMARY where dbilldate >=to_date('{0}','dd/mm/yyyy')  ", vStartDate);
                        vsql += string.Format(" and dbilldate <=to_date('{0}','dd/mm/yyyy') ", vEndDate);

                        if (vFirmNumber > 0)
                            vsql += string.Format(" and nfirmnumber = {0} ", vFirmNumber);

                        vsql += " order by TBLCDSLBILLSUMMARY.nfirmnumber,dBILLDATE,dstarttransactiondate ";
                    }
                    else
                    {
                        // Report types without a date list still get one placeholder row with the
                        // same four column names, so TblHoldDate has one shape for every report
                        // type.
                        vsql += " select 0 as NFIRMNUMBER,null as dbilldate,null as dstarttransactiondate,null as  dendtransactiondate from dual  ";
                    }

                    // combbill gets two fixed sort choices instead of a category lookup; sorted
                    // descending, 'DateToCB' comes before 'CBToDate'.
                    if (vReportType == ReportNames.combbill)
                        vHoldingSql2 += " select 'DateToCB' as CCATDESC,'DateToCB' as CCATCODE from Dual Union select 'CBToDate' as CCATDESC,'CBToDate' as CCATCODE from Dual order by CCATDESC desc ";
                    else if (vReportType == ReportNames.convertsummary || vReportType == ReportNames.converthistorysummary)
                    {
                        vHoldingSql2 += " select 'Name' as CCATDESC,'Name' as CCATCODE from Dual Union select 'Code' as CCATDESC,'Code' as CCATCODE from dual Union select 'Qty' as CCATDESC,'Qty' as CCATCODE from dual Union select 'Value' as CCATDESC,'Value' as CCATCODE  from Dual Union select 'Percentage' as CCATDESC,'Percentage' as CCATCODE  from Dual ";
                    }
                    else
                    {
                        // All other report types read their sort choices from TBLCDSLGENCAT for
                        // the category picked in the switch, using the description as both display
                        // text and code.
                        vHoldingSql2 = vHoldingSql2 + " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from TBLCDSLGENCAT where ncatcd= " + vncatcd.ToString() + "  order by CCATDESC";
                    }
                }

                // Holding statements list the dates in the range whose ntransactionexist is 0,
                // newest first. The mrk subquery puts the latest dlastclosingdate, limited to one
                // firm when vFirmNumber is positive, in every row's dstarttransactiondate column.
                if (blnholdingstatement && blnreqholdingdt)
                {
                    vsql += " with mrk as (select max(TBLCDSLPARAMETER.dlastclosingdate) as dmrk from TBLCDSLPARAMETER ";

                    if (vFirmNumber > 0)
                        vsql += string.Format(" where TBLCDSLPARAMETER.nfirmnumber = '{0}' ", vFirmNumber);

                    vsql += " ) ";
                    vsql += string.Format(" select distinct nfirmnumber as NFIRMNUMBER,dholdingdate as dbilldate,mrk.dmrk as dstarttransactiondate,null as  dendtransactiondate from TBLCDSLDATESNEW,mrk where ntransactionexist=0 and dholdingdate>=to_date('{0}','dd/mm/yyyy')  ", vStartDate);
                    vsql += string.Format("  and  dholdingdate<=to_date('{0}','dd/mm/yyyy') ", vEndDate);
                    vsql += " order by dholdingdate desc ";

                    // On this path the non-holding block was skipped, so vHoldingSql2 is still
                    // empty and this query is its only content.
                    vHoldingSql2 = vHoldingSql2 + " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from TBLCDSLGENCAT where ncatcd= " + vncatcd.ToString() + "  order by CCATDESC";
                }

                //#-------------------------------------------DataSource Setting ------------#
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                // Parameter names must match the procedure's argument names; the three queries
                // travel as plain text, not as bound values.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icclientaddr", DbType.String, vExecuteQuery);
                currentDatabase.AddInParameter(dbCommand, "icholdingsql1", DbType.String, vsql);
                currentDatabase.AddInParameter(dbCommand, "icholdingsql2", DbType.String, vHoldingSql2);


                // Cursors are added in the same order as the names in vTableMapping, and
                // LoadDataSet names the returned tables in that order. Changing one list without
                // the other puts data under the wrong table name.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");

                vTableMapping = new string[] { "TBLCDSLCOMPANYParameterset", "TblHoldDate", "TblBoSort" };

                oraDataSet = new DataSet();

                currentDatabase.LoadDataSet(dbCommand, oraDataSet, vTableMapping);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // If an exception occurs before the DataSet is created, null is returned.
            return oraDataSet;
        }
        #endregion


        /// <summary>
        /// Gives the same kind of sort-choice list as the third table of
        /// GetCompanyParameterSetting, for any category code. The table is renamed TblBoSort so
        /// both sources share one name. Null is returned on error.
        /// </summary>
        public DataSet GetSortTypeData(int vncatcd)
        {
            DataSet oraDataSet = null;
            string vExecuteQuery = string.Empty;
            try
            {
                vExecuteQuery += " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from TBLCDSLGENCAT where ncatcd= " + vncatcd.ToString() + "  order by CCATDESC";
                DbCommand dbCommanddpstatus = currentDatabase.GetSqlStringCommand(vExecuteQuery.ToString());

                oraDataSet = currentDatabase.ExecuteDataSet(dbCommanddpstatus);
                oraDataSet.Tables[0].TableName = "TblBoSort";
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
            }
            return oraDataSet;

        }

        /// <summary>
        /// Loads three lookup tables through the same procedure as GetCompanyParameterSetting, but
        /// uses the icclientstatus1 and icclientstatus2 parameter names in place of the holding
        /// ones and passes 0 as the firm number.
        /// </summary>
        public DataSet GetClientstatusData(int vncatcd)
        {
            DataSet oraDataSet = null;
            string vcatesql = string.Empty;
            string vExecuteQuery = string.Empty;
            string vsql3 = string.Empty;

            string[] vTableMapping = null;

            try
            {
                oraDataSet = new DataSet();

                vExecuteQuery = "select cdpstatus,cdpstatusdescription from TBLCDSLDPSTATUS order by cdpstatus";
                // The category code 36 is fixed here rather than taken from the caller; its list
                // becomes TblClientLetOption.
                vcatesql = " select ccatdesc as CCATDESC,ccatdesc as CCATCODE from TBLCDSLGENCAT where ncatcd= 36  order by CCATDESC";

                // Only messages with codes 1 to 12 and 25 to 31 are loaded, both ranges inclusive,
                // sorted by code.
                vsql3 = " select * from TBLCDSLREPORTmsg  where ( TBLCDSLREPORTmsg.ncode>=1 and TBLCDSLREPORTmsg.ncode<=12) or ( TBLCDSLREPORTmsg.ncode>=25 and TBLCDSLREPORTmsg.ncode<=31) order by NCODE";

                // The command is kept on the mDbCommand property instead of a local, so it stays
                // reachable on this instance after the call.
                mDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getclientbillquery");

                currentDatabase.AddInParameter(mDbCommand, "infirmnumber", DbType.Int64, 0);
                currentDatabase.AddInParameter(mDbCommand, "icclientaddr", DbType.String, vExecuteQuery);
                currentDatabase.AddInParameter(mDbCommand, "icclientstatus1", DbType.String, vcatesql);
                currentDatabase.AddInParameter(mDbCommand, "icclientstatus2", DbType.String, vsql3);

                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, mDbCommand, "cur_out_third_table");

                // The table names follow the cursor order above: DP statuses, the category 36
                // list, then report messages.
                vTableMapping = new string[] { "TblClientstatus","TblClientLetOption","TBLCDSLREPORTMsg" };

                currentDatabase.LoadDataSet(mDbCommand, oraDataSet, vTableMapping);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
            }
            return oraDataSet;
        }

        /// <summary>
        /// Looks up RTAs by nrtaid, aliasing the id and first name to NRTACODE and CRTANAME, and
        /// renames the result TblRTALIST; null is returned on error.
        /// </summary>
        public DataSet GetRTAListData(Int64? vRTINo)
        {
            DataSet oraDataSet = null;
            string vExecuteQuery = string.Empty;
            try
            {
                vExecuteQuery += " select nrtaid  as NRTACODE,CRTAFIRSTNAME as CRTANAME from tblcdslrtamast where nrtaid= " + vRTINo;
                DbCommand dbCommanddpstatus = currentDatabase.GetSqlStringCommand(vExecuteQuery.ToString());

                oraDataSet = currentDatabase.ExecuteDataSet(dbCommanddpstatus);
                oraDataSet.Tables[0].TableName = "TblRTALIST";
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
            }
            return oraDataSet;
        }

        /// <summary>
        /// Lists ISINs whose cisinstatus is 'A' and whose code is not 'XXXXXXXXXXXX', with a
        /// constant 0 as nfirmnumber. A null or blank vCode returns all of them; otherwise only the
        /// exact code is returned, with its quotes doubled.
        /// </summary>
        public DataTable GetIsinList(string vCode)
        {
            DataSet returnset = null;
            DbCommand dbCommand = null;
            string vExecuteQuery = string.Empty;

            try
            {
                vExecuteQuery = "   Select 0 As nfirmnumber,TBLCDSLISIN.cisincode,TBLCDSLISIN.cisinshortname     From TBLCDSLISIN ";
                vExecuteQuery += string.Format(" Where TBLCDSLISIN.cisincode <> 'XXXXXXXXXXXX' ");
                vExecuteQuery += string.Format(" And TBLCDSLISIN.cisinstatus = 'A' ");

                if (!string.IsNullOrWhiteSpace(vCode))
                    vExecuteQuery += string.Format(" and TBLCDSLISIN.cisincode='{0}'", vCode.Replace("'", "''"));

                dbCommand = currentDatabase.GetSqlStringCommand(vExecuteQuery);
                returnset = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnset.Tables[0];
        }

        /// <summary>
        /// Lists the remissiers of one firm, narrowed to one code when vRemissiercode is not blank;
        /// the firm filter is always applied, so 0 does not widen the result to every firm.
        /// </summary>
        public DataTable GetRemissierList(long vFirmnumber, string vRemissiercode)
        {
            DataSet returnset = null;
            DbCommand dbCommand = null;

            string vExecuteQuery = string.Empty;

            try
            {
                vExecuteQuery = " Select TBLCDSLREMIMAST.nFirmnumber, TBLCDSLREMIMAST.cRemissiercode,TBLCDSLREMIMAST.cRemissiername ";
                vExecuteQuery += "From TBLCDSLREMIMAST TBLCDSLREMIMAST ";
                vExecuteQuery += string.Format("Where TBLCDSLREMIMAST.nFirmnumber = {0} ", vFirmnumber);

                if (!string.IsNullOrWhiteSpace(vRemissiercode))
                    vExecuteQuery += string.Format(" and TBLCDSLREMIMAST.cRemissiercode='{0}'", vRemissiercode.Replace("'", "''"));

                dbCommand = currentDatabase.GetSqlStringCommand(vExecuteQuery);

                returnset = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnset.Tables[0];

        }


        /// <summary>
        /// Lists the voucher series for one firm and financial year, narrowed to one series code
        /// when vCode is not blank; the year is compared as quoted text.
        /// </summary>
        public DataTable GetVoucherSeriesList(string vCode, int vFirmNumber, string vFinancialYear)
        {
            DataSet returnset = null;
            DbCommand dbCommand = null;

            string vExecuteQuery = string.Empty;

            try
            {
                vExecuteQuery = "Select TBLCDSLSERIES.NFIRMNUMBER,TBLCDSLSERIES.cseriescode,TBLCDSLSERIES.cseriesdescription  ";
                vExecuteQuery += string.Format(" from TBLCDSLSERIES where nfirmnumber = {0} and cfinancialyear = '{1}'", vFirmNumber, vFinancialYear?.Replace("'", "''"));

                if (!string.IsNullOrWhiteSpace(vCode))
                    vExecuteQuery += string.Format(" and TBLCDSLSERIES.cseriescode='{0}'", vCode.Replace("'", "''"));

                dbCommand = currentDatabase.GetSqlStringCommand(vExecuteQuery);

                returnset = currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnset.Tables[0];

        }

        /// <summary>
        /// Turns a comma-separated list of message codes into one bind parameter per code instead
        /// of splicing the codes into the SQL. For "3, 7" the query reads "ncode in
        /// (:ncode0,:ncode1)", bound to "3" and "7" after trimming. A null vCode is treated as an
        /// empty string so Split still works.
        /// </summary>
        public DataTable GetReportmsg(string vCode)
        {
            DataSet returnset = null;
            DbCommand dbCommand = null;

            string vExecuteQuery = string.Empty;
            try
            {

                string[] vCodes = (vCode ?? string.Empty).Split(',');
                string[] vParamNames = new string[vCodes.Length];
                for (int i = 0; i < vCodes.Length; i++)
                    vParamNames[i] = ":ncode" + i.ToString();

                vExecuteQuery = string.Format("select * from TBLCDSLREPORTmsg where TBLCDSLREPORTmsg.ncode in ({0})  order by NCODE ", string.Join(",", vParamNames));

                dbCommand = currentDatabase.GetSqlStringCommand(vExecuteQuery);
                // Parameters are added without the colon, in the same index order as the
                // placeholders, so name i binds the i-th code.
                for (int i = 0; i < vCodes.Length; i++)
                    currentDatabase.AddInParameter(dbCommand, "ncode" + i.ToString(), DbType.String, vCodes[i].Trim());
                returnset = currentDatabase.ExecuteDataSet(dbCommand);


            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnset.Tables[0];
        }

    }
}
