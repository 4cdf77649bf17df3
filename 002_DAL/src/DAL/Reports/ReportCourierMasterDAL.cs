/*
 * Reads courier master data for reports. GetCourierList returns code and name for every courier,
 * or for one code when a code is given. GetDataForCourierMaster joins couriers with their detail
 * rows and formats the address, city/pin and contact columns. It then collects optional range and
 * list filters into one WHERE clause, sorts by code or name, and returns the first table.
 * BuildCodeList turns an explicit code list into bind parameters that are attached before
 * execution. Errors go to DALException.SendException, and commands are disposed in finally.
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
    /// Queries run against currentDatabase, inherited from DALBase.
    /// </summary>
    public sealed class ReportCourierMasterDAL : DALBase
    {
        #region Constructor

        public ReportCourierMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// A blank vCode returns all couriers unsorted. Otherwise only the exact code matches, with
        /// quotes doubled, so A'B is sent as 'A''B'.
        /// </summary>
        public DataTable GetCourierList(string vCode)
        {
            DataSet dsReader = null;
            DbCommand currentDBCommand = null;
            string strSQL = string.Empty;
            try
            {

                strSQL = "Select tblcourier.ccouriercode,tblcourier.ccouriername  ";
                strSQL += " from tblcourier ";
                if(!string.IsNullOrWhiteSpace(vCode))
                    strSQL += string.Format("where ccouriercode='{0}'",vCode.Replace("'", "''"));
                currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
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
            // The first table of the DataSet holds the courier rows.
            return dsReader.Tables[0];
        }

        /// <summary>
        /// Splits a comma list, optionally bracketed and quoted, into bind parameters named prefix
        /// plus running count. For example, ('X','Y') gives (:pCourier0,:pCourier1).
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
                // At least two characters are needed so that a lone quote is not stripped as both
                // ends.
                if (code.Length >= 2 && code.StartsWith("'") && code.EndsWith("'"))
                    code = code.Substring(1, code.Length - 2).Replace("''", "'");
                string name = vPrefix + vParameters.Count;
                vParameters.Add(new KeyValuePair<string, string>(name, code));
                names.Add(":" + name);
            }
            return "(" + string.Join(",", names) + ")";
        }

        /// <summary>
        /// The inner query has no outer WHERE of its own, so filters are gathered in strSearch and
        /// added with a single where only when at least one applies.
        /// </summary>
        public DataTable GetDataForCourierMaster(ReportCourierMasterParamSC vReportCourierMasterParamSC)
        {
            DataSet dsReader = null;
            DbCommand currentDBCommand = null;
            string strSQL = string.Empty;
            string strSearch = string.Empty;
            List<KeyValuePair<string, string>> lstParameters = new List<KeyValuePair<string, string>>();
            try
            {
                // The inner join with tblcourierdtl drops couriers that have no detail row and
                // repeats a courier once per detail row. City and pin combine as, for example, X/
                // 1/ from city x and zip 1. Phone, fax and mail are joined with /, and a separator
                // is added only when the preceding value is present.
                strSQL= string.Format("\r\nselect  \r\na.ccouriercode,\r\na.ccouriername,\r\ninitcap(\r\ndecode(a.ccourieraddress1,'','',trim(a.ccourieraddress1)||',')||\r\ndecode(a.ccourieraddress2,'','',trim(a.ccourieraddress2)||',') ||\r\ndecode(a.ccourieraddress3,'','',trim(a.ccourieraddress3) )) as ccourieraddress1,\r\ndecode(a.ccouriercitypin,'','',trim(a.ccouriercitypin)||' ')   ||\r\ndecode(a.ccourierstatecountry,'','',trim(a.ccourierstatecountry) ) as ccouriercitypin,\r\ndecode(a.ccourierphonefaxmail,'','',trim(a.ccourierphonefaxmail))  as ccourierphonefaxmail    \r\n from \r\n(select \r\ntblcourier.ccouriercode, \r\ninitcap(ccouriername) as ccouriername,\r\ninitcap(trim(nvl(ccourieraddress1,''))) as ccourieraddress1,\r\ninitcap(trim(nvl(ccourieraddress2,''))) as ccourieraddress2,\r\ninitcap(trim(nvl(ccourieraddress3,''))) as ccourieraddress3,\r\ninitcap(trim(decode(trim(nvl(ccouriercity,' ')),'','',trim(initcap(nvl(ccouriercity,' ')))||'')||\r\ndecode(trim(nvl(ccourierzip,' ')),'','','/ '||trim(nvl(ccourierzip,' '))||'/ '))) as ccouriercitypin,\r\ninitcap(trim( decode(trim(nvl(CCOURIERSTATE,' ')),'','',trim(initcap(nvl(CCOURIERSTATE,' ')))||'/')||\r\ndecode(trim(nvl(CCOURIERCOUNTRY,' ')),'','', trim(nvl(CCOURIERCOUNTRY,' '))||' '))) as ccourierstatecountry  ,\r\ntrim(decode(trim(nvl(ccourierphone1,' ')),'','',''||trim(nvl(ccourierphone1,' ')))||decode(trim(nvl(ccourierfax,' ')),'','',( decode(ccourierphone1 ,'','','/'))||trim(nvl(ccourierfax,' ')))||decode(trim(nvl(ccourieremail,' ')),'','',( decode(ccourierfax ,'','','/'))||trim(nvl(ccourieremail,' ')))) as ccourierphonefaxmail   from tblcourier,tblcourierdtl where tblcourier.ccouriercode=tblcourierdtl.ccouriercode ) a    ");

                if (!string.IsNullOrWhiteSpace(vReportCourierMasterParamSC.CFROMDESC) & (!string.IsNullOrWhiteSpace(vReportCourierMasterParamSC.CTODESC) && vReportCourierMasterParamSC.ALPHA))
                {
                    // Each new condition is joined with And only after an earlier one, so the
                    // WHERE clause never starts with And.
                    if (!string.IsNullOrWhiteSpace(strSearch))
                        strSearch += " And  ";

                    // Both sides are upper-cased and the bounds are padded to 30 characters, so
                    // the name range ignores case. For example, ab to AZ matches Abc.
                    strSearch += string.Format("   (upper(a.ccouriername) >= upper(rpad('{0}',30, ' ')) ", vReportCourierMasterParamSC.CFROMDESC.Replace("'", "''"));
                    strSearch += string.Format(" And upper(a.ccouriername) <= upper(rpad('{0}',30,' ')))", vReportCourierMasterParamSC.CTODESC.Replace("'", "''"));
                   
                }

                if (!string.IsNullOrWhiteSpace(vReportCourierMasterParamSC.CFROMCODE) & (!string.IsNullOrWhiteSpace(vReportCourierMasterParamSC.CTOCODE) && vReportCourierMasterParamSC.CODE))
                {
                    if (!string.IsNullOrWhiteSpace(strSearch))
                        strSearch += " And  ";

                    // The code range is compared exactly as stored, with case mattering.
                    strSearch += string.Format("   (a.ccouriercode >= '{0}' ", vReportCourierMasterParamSC.CFROMCODE.Replace("'", "''"));
                    strSearch += string.Format(" And a.ccouriercode <= '{0}' )", vReportCourierMasterParamSC.CTOCODE.Replace("'", "''"));
                }

                // An explicit list applies only when NONE is set and the list is non-blank.
                if (!string.IsNullOrWhiteSpace(vReportCourierMasterParamSC.UDSOTHERS) && vReportCourierMasterParamSC.NONE)
                {
                    if (!string.IsNullOrWhiteSpace(strSearch))
                        strSearch += " And  ";

                    strSearch += string.Format("  a.ccouriercode  in {0} ", BuildCodeList(vReportCourierMasterParamSC.UDSOTHERS, "pCourier", lstParameters));
                }

                // The where keyword is written only when strSearch holds at least one condition.
                // Without any, every joined row is returned.
                if (!string.IsNullOrWhiteSpace(strSearch))
                {
                    strSQL += string.Format(" where {0}", strSearch);
                }

                // A sort order of 1 sorts by code. Any other value sorts by name.
                if (vReportCourierMasterParamSC.NSORTORDER == 1)
                    strSQL += " Order by  ccouriercode ";
                else
                    strSQL += " Order by  ccouriername ";

                    currentDBCommand = currentDatabase.GetSqlStringCommand(strSQL);
                    // Binds each :pCourier placeholder by name as fixed-length text.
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
            // The formatted courier rows are the DataSet's first table.
            return dsReader.Tables[0];
        }
     

        #endregion
    }//End of Class
}//End of NameSpace Using DAL.Reports
