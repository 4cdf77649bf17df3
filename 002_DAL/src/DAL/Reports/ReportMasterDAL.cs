/*
 * Reads the firm's branch records from tblbrmast into a DataSet, running plain SQL text through
 * the database object that DALBase provides. The current user object goes to the base constructor.
 * Any exception is passed to DALException.SendException, and the method then returns null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;



using Model;
using Model.Admin;
using Model.Authentication;
using DALBase;

namespace DAL.Reports
{
    public sealed class ReportMasterDAL : DALBase.DALBase
    {
        public ReportMasterDAL(UserSC vCurrUserObj): base(vCurrUserObj) { }

        internal DataSet GetBranchMaster()
        {
            // ds stays null when execution throws, so callers see null after the exception has
            // been reported.
            DataSet ds = null;
            DbCommand dbCmd = null;
            string lcQry = null;
            try
            {
                lcQry = "select nfirmnumber,cbranchcode,cbranchname,cbranchaddress1,cbranchaddress2,cbranchaddress3,cbranchcity,cbranchstate,cbranchcountry,cbranchzip,cbranchphone1,cbranchfax,cbranchemail from tblbrmast";
                dbCmd = currentDatabase.GetSqlStringCommand(lcQry);
                ds = currentDatabase.ExecuteDataSet(dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally { if (dbCmd != null) dbCmd.Dispose(); }
            return ds;
        }



    }
}
