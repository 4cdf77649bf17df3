/*
 * Lists and saves clearing member account records through two Oracle stored procedures on the
 * inherited currentDatabase. The list call returns its rows through one named cursor to the
 * caller's BorrowReader. The save call runs as a non-query and returns the procedure's result
 * text, read with DALDatabase.GetResult. Both send failures to DALException.SendException and
 * dispose their command in a finally block.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class CMAccountMasterDAL : DALBase
    {
        #region "constructor"
        public CMAccountMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region "get cm account details"
        /// <summary>
        /// to get all  cm account details
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetCMIDDetails(DALBase.BorrowReader vBorrowReader)
        {
            DbCommand getCMIdDbCmd = null;
            try
            {
                // Takes no filter parameters, so the single cursor carries every row the procedure
                // returns.
                getCMIdDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcmforpoamaster");
                DALDatabase.AddCursor(currentDatabase, getCMIdDbCmd, "cur_out_cmforpoamaster");
                DALDatabase.ExecuteReader(currentDatabase, getCMIdDbCmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (getCMIdDbCmd != null) getCMIdDbCmd.Dispose();
            }

        }
        #endregion

        #region "save CM account Details"
        /// <summary>
        /// Returns the procedure's result string, or an empty string when an exception is handled
        /// before GetResult runs.
        /// </summary>
        public string SaveCMIDDetails(Model.Masters.CMAccountMasterSC vCMAccountMasterSC, string vIUACT)
        {

            DbCommand CmSaveDbCmd = null;
            string vResult = string.Empty;
            try
            {
                CmSaveDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cmmaster");
                DALDatabase.SetResult(currentDatabase, CmSaveDbCmd);
                // Every value is bound as DbType.String, including firm number, exchange id and
                // clearing house id, so numeric fields reach the procedure as text.
                currentDatabase.AddInParameter(CmSaveDbCmd, "infirmnumber", DbType.String, vCMAccountMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(CmSaveDbCmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(CmSaveDbCmd, "iccmname", DbType.String, vCMAccountMasterSC.CCMNAME);
                // The model's unified settlement account fills the iccmaccount parameter.
                currentDatabase.AddInParameter(CmSaveDbCmd, "iccmaccount", DbType.String, vCMAccountMasterSC.CUNIFIEDSETTACCOUNT);
                currentDatabase.AddInParameter(CmSaveDbCmd, "iccmid", DbType.String, vCMAccountMasterSC.CCMID);
                currentDatabase.AddInParameter(CmSaveDbCmd, "inexchid", DbType.String, vCMAccountMasterSC.NEXCHANGEID);
                currentDatabase.AddInParameter(CmSaveDbCmd, "inchid", DbType.String, vCMAccountMasterSC.NCLEARINGHOUSEID);
                currentDatabase.AddInParameter(CmSaveDbCmd, "ictradeid", DbType.String, vCMAccountMasterSC.CTRADEID);
                currentDatabase.AddInParameter(CmSaveDbCmd, "icearlypayinaccount", DbType.String, vCMAccountMasterSC.CEARLYPAYINACCOUNT);
                currentDatabase.AddInParameter(CmSaveDbCmd, "icmprincipleaccount", DbType.String, vCMAccountMasterSC.CMPRINCIPLEACCOUNT);
                // The caller tag is fixed to .NET for every save.
                currentDatabase.AddInParameter(CmSaveDbCmd, "iccalledfrom", DbType.String, ".NET");
                currentDatabase.ExecuteNonQuery(CmSaveDbCmd);
                // The result is read only after ExecuteNonQuery has run, once the procedure has
                // set its output.
                vResult = DALDatabase.GetResult(currentDatabase, CmSaveDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (CmSaveDbCmd != null) CmSaveDbCmd.Dispose();
            }
            return vResult;

        }
        #endregion
    }
}
