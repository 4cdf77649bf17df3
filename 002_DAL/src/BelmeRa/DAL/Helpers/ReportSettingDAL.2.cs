/*
 * Stores and reads report template settings for a firm and the logged-in user. SavingTemplate
 * sends one template's settings to a stored procedure. UpdateSelectedTemplate runs another
 * procedure for an action and, for "U", reads back the user's selected settings. GetAllTemplates
 * reads the stored template images that hold data. The user ID bound in every method is
 * CurrUserObj.LoginName. Errors in SavingTemplate go to DALException.SendException, while the two
 * reading methods rethrow a new Exception carrying only the original message.
 */
using System;
using System.Linq;
using System.Text;
using DAL;
using BelmeRa.Model.Helpers;
using BelmeRa.Model.Authentication;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Helpers
{
    public sealed class ReportSettingDAL : DALBase
    {
        #region Constructor

        public ReportSettingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Save Report Template 
        /// </summary>
        /// <param name="vReportSettingSC"></param>
        /// <param name="bData"></param>
        /// <param name="vReportPath"></param>
        /// 
        public void SavingTemplate(ReportSettingSC vReportSettingSC, byte[] bData, String vReportPath, String vFileName)
        {
             String lcErrMsg = String.Empty;
             DbCommand dbCommand  = null;
             try
             {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_ReportImageData.sp_SaveReportSettings");
                //input parameters
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vReportSettingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icUserID", DbType.String, CurrUserObj.LoginName);
                // The boolean Isselected is sent as "Y" or "N" text. The report path is sent as an
                // empty string, and the file name goes in icinstfile.
                currentDatabase.AddInParameter(dbCommand, "icIsDefault", DbType.String, vReportSettingSC.Isselected ? "Y" : "N");
                currentDatabase.AddInParameter(dbCommand, "icDetailstring", DbType.String, vReportSettingSC.Detailstring);
                currentDatabase.AddInParameter(dbCommand, "icreportpath", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icinstfile", DbType.String, vFileName);

                currentDatabase.ExecuteNonQuery(dbCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand  != null)
                    dbCommand.Dispose();
            }
        }
      
        /// <summary>
        /// Update Selected Checkbox 
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="userid"></param>
        /// <param name="lcAction"></param>
        /// <returns></returns>
        /// 
        public DataTable UpdateSelectedTemplate(Int32 ID, String userid, string lcAction, int vFirmNumber)
        {
            DbCommand dbCommand = null;
            DataTable dt = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_ReportImageData.SP_InsertUpdateTemplate");
                //input parameter
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icID", DbType.Int32, ID);
                currentDatabase.AddInParameter(dbCommand, "icUserID", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCommand, "icAction", DbType.String, lcAction);

                // The procedure runs for every action. Only an exact, case-sensitive "U" goes on
                // to read the selection; any other action returns null.
                currentDatabase.ExecuteNonQuery(dbCommand);
                //Return  Selected Template 
                if (lcAction == "U")
                {
                    StringBuilder sbSelect = new StringBuilder();
                    // The firm number is an int, so formatting it into the text can only add
                    // digits and a sign, while the user ID is bound as :cuserid. Only rows whose
                    // nisselected is '1' are returned, in a DataTable named RPTSETTING.
                    sbSelect.Append(String.Format("select * from tblcdsltempLATERPTSETTINGS t where t.nfirmnumber={0} and  t.nisselected='1' and  t.cuserid = :cuserid ",
                                                         vFirmNumber));
                    // The first command is disposed here before it is replaced; the second one
                    // is released in the finally block.
                    dbCommand.Dispose();
                    dbCommand = currentDatabase.GetSqlStringCommand(sbSelect.ToString());
                    currentDatabase.AddInParameter(dbCommand, "cuserid", DbType.String, CurrUserObj.LoginName);
                    dt = DALDatabase.ExecuteDataTable(currentDatabase, dbCommand, "RPTSETTING");
                }
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception with only the original message; the original
                // type, stack trace and inner exception are not attached.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return dt;
        }

        /// <summary>
        /// Get All the Saved Templates
        /// </summary>
        /// <returns></returns>
        /// 
        public DataTable GetAllTemplates(int vFirmNumber)
       {
            DataTable dt = null;
            DbCommand dbCommand = null;
            StringBuilder sbSelect = null;
            string lcBinaryNo = string.Empty;
            try
            {
                sbSelect = new StringBuilder();
                // The inner SELECT DISTINCT collapses duplicate settings rows to one per nid, user
                // and firm, so each image row appears once even when several settings rows share
                // those keys.
                sbSelect.Append("select t.nid,t.bimagebytes from TBLCDSLRPTTEMPLATEIMAGES t inner join (select distinct m.nid, m.cuserid , m.nfirmnumber from tblcdsltempLATERPTSETTINGS m) n on t.nid =  n.nid  ");
                sbSelect.Append ("  And t.cuserid = n.cuserid and t.nfirmnumber=n.nfirmnumber ");
                // dbms_lob.getlength returns 0 for an empty LOB and NULL for a NULL one. Neither
                // passes the > 0 test, so only images with data are returned.
                sbSelect.Append(String.Format(" where dbms_lob.getlength(t.bimagebytes) > 0  and t.nfirmnumber = {0} and t.cuserid=:cuserid ",
                                               vFirmNumber));
                dbCommand = currentDatabase.GetSqlStringCommand(sbSelect.ToString());
                currentDatabase.AddInParameter(dbCommand, "cuserid", DbType.String, CurrUserObj.LoginName);
                 // The DataTable is named "Branch", so code that looks the table up by name must
                 // use that name.
                 dt = DALDatabase.ExecuteDataTable(currentDatabase, dbCommand, "Branch");

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return dt;
        }
        #endregion
    }


}
