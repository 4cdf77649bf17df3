/*
 * Reads every row of the TBLCDSLBRMAST branch table through the inherited currentDatabase and
 * returns it as a DataSet, passing any exception to DALException.
 */
#region Directives
using System;
using System.Linq;
using System.Data;
using BelmeRa.Model;
using Oracle.ManagedDataAccess.Client;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Data.Common;
#endregion Directives
namespace DAL.Reports
{
    public sealed class ReportMasterDAL : DALBase
    {
        #region Constructors
        public ReportMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Internal, so only callers inside this assembly can reach it. There is no WHERE or ORDER
        /// BY, so the branches of all firms come back in whatever order the database yields them.
        /// </summary>
        internal DataSet GetBranchMaster()
        {
            // Stays null if the query throws and SendException returns, so callers must allow for
            // a null result.
            DataSet cur_out = null;
            DbCommand cmdSelect = null;
            string strqry = null;
            try
            {
                strqry = "select nfirmnumber,cbranchcode,cbranchname,cbranchaddress1,cbranchaddress2,cbranchaddress3,cbranchcity,"
                 + "cbranchstate,cbranchcountry,cbranchzip,cbranchphone1,cbranchfax,cbranchemail from TBLCDSLBRMAST";

                cmdSelect = currentDatabase.GetSqlStringCommand(strqry);
                cur_out = currentDatabase.ExecuteDataSet(cmdSelect);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (cmdSelect != null) { cmdSelect.Dispose(); } }
            return cur_out;
        }


        #endregion Methods
    }
}
