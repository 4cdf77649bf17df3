/*
 * Stores and reads report template settings and letterhead images, all keyed on firm number and
 * the current user's login name. SavingTemplate passes a detail string, a default flag and a file
 * name to a stored procedure. UpdateSelectedTemplate runs an insert/update procedure for a
 * template id and, for the update action, reads back the user's selected settings rows.
 * GetAllTemplates lists template images that contain data and match a settings row.
 * UpdateSelectedTemplate and GetAllTemplates rethrow failures as new exceptions that carry only
 * the original message, while SavingTemplate passes them to DALException.SendException.
 */
using System;
using System.Linq;
using System.Text;
using DAL;
using System.Data.Common;
using Model;
using Model.Helpers;
using System.Data;

namespace BelmeRa.DAL.Helpers
{
    public sealed class ReportSettingDAL : DALBase
    {
        public ReportSettingDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        public void SavingTemplate(ReportSettingSC vReportSettingSC, byte[] bData, string vReportPath, string vFileName)
        {
            string result = string.Empty; DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_ReportImageData.sp_SaveReportSettings");
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int64, vReportSettingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icUserID", DbType.String, CurrUserObj.LoginName);
                // Only a value of true is sent as Y; any other value is sent as N.
                currentDatabase.AddInParameter(dbCmd, "icIsDefault", DbType.String, vReportSettingSC.Isselected == true ? "Y" : "N");
                currentDatabase.AddInParameter(dbCmd, "icDetailstring", DbType.String, vReportSettingSC.Detailstring);
                currentDatabase.AddInParameter(dbCmd, "icreportpath", DbType.String, "");                
                currentDatabase.AddInParameter(dbCmd, "icinstfile", DbType.String, vFileName);                
                currentDatabase.ExecuteNonQuery(dbCmd);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public DataTable UpdateSelectedTemplate(Int32 ID, string userid, string lcAction, int vFirmNumber)
        {
            DbCommand dbCmd = null;
            DataTable _branch = null;

            try
            {
               
                // The action code in lcAction decides what the procedure does with the template id
                // for this firm and user.
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_ReportImageData.SP_InsertUpdateTemplate");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vFirmNumber);                
                currentDatabase.AddInParameter(dbCmd, "icID", DbType.Int32, ID);

                currentDatabase.AddInParameter(dbCmd, "icUserID", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCmd, "icAction", DbType.String, lcAction);
                currentDatabase.ExecuteNonQuery(dbCmd);

                // Only the "U" action reads rows back; for any other action the method returns
                // null. The read selects rows flagged nisselected = '1' for this firm and user.
                if (lcAction == "U")
                {
                    StringBuilder bselectquery = new StringBuilder();
                    bselectquery.Append("select * from TBLTEMPLATERPTSETTINGS t where t.nfirmnumber = :1 and  t.nisselected='1' and  t.cuserid = :2 ");
                    dbCmd.Dispose();
                    dbCmd = currentDatabase.GetSqlStringCommand(bselectquery.ToString());
                    currentDatabase.AddInParameter(dbCmd, ":1", DbType.Int32, vFirmNumber);
                    currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, CurrUserObj.LoginName);

                    _branch = DALDatabase.ExecuteDataTable(currentDatabase, dbCmd, "RPTSETTING");
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }
            return _branch;

        }

        public DataTable GetAllTemplates(int vFirmNumber)
        {
            DataTable _branch = null; DbCommand dbCmd = null;
            StringBuilder Strbr = null;
            string result = string.Empty;
            try
            {
                Strbr = new StringBuilder();
                // The DISTINCT subquery collapses settings rows that share id, user and firm, so
                // each image row appears once, however many settings rows refer to it.
                Strbr.Append("select t.nid,t.bimagebytes from tblrpttemplateimages t inner join (select distinct m.nid, m.cuserid , m.nfirmnumber from TBLTEMPLATERPTSETTINGS m) n on t.nid =  n.nid  ");
                
                Strbr.Append("  And t.cuserid = n.cuserid and t.nfirmnumber=n.nfirmnumber ");
                // getlength > 0 drops images with an empty blob. A null blob gives a null length,
                // so it is dropped as well.
                Strbr.Append(" where dbms_lob.getlength(t.bimagebytes) > 0  and t.nfirmnumber = :1 and t.cuserid = :2 ");

                dbCmd = currentDatabase.GetSqlStringCommand(Strbr.ToString());
                currentDatabase.AddInParameter(dbCmd, ":1", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCmd, ":2", DbType.String, CurrUserObj.LoginName);

                _branch = DALDatabase.ExecuteDataTable(currentDatabase, dbCmd, "Branch");

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dbCmd != null)
                {
                    dbCmd.Dispose();
                }
            }

            return _branch;
        }

    }
}
