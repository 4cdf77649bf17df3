/*
 * Changes the fee code on client accounts from an old code to a new one through an Oracle stored
 * procedure, and returns the procedure's result message. The caller's login is first checked
 * against the CDSLCHGSVAROTHERS role. A flag on the criteria then chooses between the whole-firm
 * procedure and the ranged one, and both receive the same parameter set. The command is built in a
 * fixed order: result slot, inputs, analysis, execution, then reading the result back. It is
 * disposed whatever happens.
 */
#region Using Directives
using System;
using Model.Masters;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters.Client;
using Model.Reports;
#endregion

namespace DAL.Masters
{
    public sealed class CDSLChargesVariationDAL : DALBase
    {
         
         public CDSLChargesVariationDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
         /// <summary>
         /// vIUACT is passed through as imuact and also decides icentireclient. The returned text
         /// is whatever DALDatabase.GetResult reads from the command, or string.Empty if that step
         /// is never reached.
         /// </summary>
         public String SaveCDSLChargesVariationDetails(CDSLChargesVariationSC vCDSLChargesVariationSC, string vIUACT)
        {
            string _vReturnMessage = string.Empty;
            DbCommand _vSaveStoredProc = null;
            try
            {
                // The role check runs on the same database object the procedure will use.
                string _vvalidateRoles = new TelraVio.ValidateConnection { OraConnection = currentDatabase }.checkRoles("CDSLCHGSVAROTHERS", CurrUserObj.LoginName);

                // Any reply other than the exact text OK is handed on to SendMessage as the
                // message.
                if (_vvalidateRoles != "OK")
                    DALException.SendMessage(_vvalidateRoles);

                // When the flag is true the ALL procedure is chosen, otherwise the ranged one; the
                // parameters added below are identical in both cases.
                if (vCDSLChargesVariationSC.COLDCHARGESELCTION)
                {
                    _vSaveStoredProc = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.SP_CHANGEFEESCODEALL");
                }
                else
                {
                    _vSaveStoredProc = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.sp_changefeescode");
                }
                // SetResult and GetResult bracket the execution on the same command object, and
                // GetResult is called only after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, _vSaveStoredProc);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "infirmnumber", DbType.Int32, vCDSLChargesVariationSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "imuact", DbType.String, vIUACT);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icentirebranch", DbType.String, vCDSLChargesVariationSC.inentirebranch);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icbranchcode", DbType.String, vCDSLChargesVariationSC.CBRANCHCODE);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icentirefamily", DbType.String, vCDSLChargesVariationSC.inentirefamily);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icffamily", DbType.String, vCDSLChargesVariationSC.CFROMFAMILYCODE);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "ictfamily", DbType.String, vCDSLChargesVariationSC.CTOFAMILYCODE);
                // Only an action code of X marks every client: X gives Y, and any other code,
                // including null, gives N.
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icentireclient", DbType.String, (vIUACT == "X") ? "Y" : "N");
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icfclient", DbType.String, vCDSLChargesVariationSC.CFROMCLIENTID);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "ictclient", DbType.String, vCDSLChargesVariationSC.CTOCLIENTID);
                // In a custom format the / is replaced by the current culture's date separator, so
                // the exact text sent depends on the thread culture.
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icstartdate", DbType.String, vCDSLChargesVariationSC.OLDEXPDATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icoldchragecode", DbType.String, vCDSLChargesVariationSC.OldCDSLCHRGCODE);
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icnewchragecode", DbType.String, vCDSLChargesVariationSC.NEWCDSLCHRGCODE);
                // The directory is always a single space, never a real path.
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icfiledirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(_vSaveStoredProc, "icfilename", DbType.String, vCDSLChargesVariationSC.CFILENAME);
                Analyser.AnalyseParameter(_vSaveStoredProc,false);
                this.currentDatabase.ExecuteNonQuery(_vSaveStoredProc);
                _vReturnMessage = DALDatabase.GetResult(currentDatabase,_vSaveStoredProc);
            }
            catch (Exception ex)
            {
                // SendException receives every failure in the try block, including one raised
                // during the role check or the execution.
                DALException.SendException(ex);
            }
            finally
            {
                if (_vSaveStoredProc != null)
                    _vSaveStoredProc.Dispose();
            }

            return _vReturnMessage;
        }
    }
}
