/*
 * Lists pending freeze and unfreeze entries and records their verification or unverification
 * through dpcdsl procedures. The query filters by firm, option and status flag and returns one
 * cursor into a BorrowReader. Before saving, the code maps the screen's WindowTypeOption to a role
 * name and checks it for the logged-in user through ValidateConnection. It then calls
 * SP_instverify and returns the result text obtained through SetResult/GetResult. Commands are
 * disposed in finally, and exceptions go to DALException.SendException.
 */
using System;

using Model.Masters.Client;
using Model.Authentication;
using BelmeRaAccess;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using TelraVio;
using System.Data.OracleClient;
using Oracle.ManagedDataAccess.Client;

namespace DAL.Masters
{
    sealed public class FreezeUnFreezeVerifyUnverifyDAL : DALBase
    {
        public FreezeUnFreezeVerifyUnverifyDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }

        /// <summary>
        /// COPTION and CSTATUSFLAG pass through unchanged; the procedure decides which rows match
        /// them.
        /// </summary>
        public void GetFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam,BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getfreezeunfreeze");
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32) vFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "icoption", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.COPTION);
                currentDatabase.AddInParameter(lCommand, "icstatusflag", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.CSTATUSFLAG);
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_freezeunfreeze");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }

        public String SaveFreezeUnFreezeVerifyUnverify(FreezeUnFreezeVerifyUnverifyParam vFreezeUnFreezeVerifyUnverifyParam,String vIUACT)
        {
            DbCommand lCommand = null;
            String lResult = String.Empty;
            try
            {
                // ValidateConnection reuses this DAL's own database object for the role lookup.
                ValidateConnection vc = new ValidateConnection();
                vc.OraConnection = currentDatabase;
                String vr;
                // The comparison is ordinal and case-sensitive. Each of the four window options
                // maps to its own role: freeze verify → VERIFYFSETUPAC, freeze unverify →
                // UNVERIFYFSETUPAC, unfreeze verify → VERIFYUFSETUPAC, unfreeze unverify →
                // UNVERIFYUFSETUPAC.
                if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersFreezeVerify")
                {
                    vr = vc.checkRoles("VERIFYFSETUPAC", CurrUserObj.LoginName);
                    // Any reply other than exactly "OK" is handed to DALException.SendMessage as
                    // the message text.
                    if (vr!="OK") DALException.SendMessage(vr);
                }
                else
                    if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersFreezeUnVerify")
                {
                    vr = vc.checkRoles("UNVERIFYFSETUPAC", CurrUserObj.LoginName);
                    if (vr != "OK") DALException.SendMessage(vr);
                }
                else
                    if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersUnFreezeVerify")
                {
                    vr = vc.checkRoles("VERIFYUFSETUPAC", CurrUserObj.LoginName);
                    if (vr != "OK") DALException.SendMessage(vr);
                }
                else
                    if (vFreezeUnFreezeVerifyUnverifyParam.WindowTypeOption == "MastersUnFreezeUnVerify")
                {
                    vr = vc.checkRoles("UNVERIFYUFSETUPAC", CurrUserObj.LoginName);
                    if (vr != "OK") DALException.SendMessage(vr);
                }
               
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber,", DbType.Int32, (Int32) vFreezeUnFreezeVerifyUnverifyParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "Icuact,", DbType.String, vIUACT);
                currentDatabase.AddInParameter(lCommand, "Infiletype,", DbType.Int32, (Int32) vFreezeUnFreezeVerifyUnverifyParam.FileType);
                // Icoption takes WindowType, which is a different property from the
                // WindowTypeOption used for the role check.
                currentDatabase.AddInParameter(lCommand, "Icoption", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.WindowType);
                currentDatabase.AddInParameter(lCommand, "Icchecker", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.Checker);
                // Rechecker, dormant checker and file directory are always sent as a single space.
                currentDatabase.AddInParameter(lCommand, "Icrechecker", DbType.String, " ");
                currentDatabase.AddInParameter(lCommand, "Icdormantchecker", DbType.String, " ");
                currentDatabase.AddInParameter(lCommand, "Icfilename", DbType.String, vFreezeUnFreezeVerifyUnverifyParam.FileName);
                currentDatabase.AddInParameter(lCommand, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(lCommand);

                lResult = DALDatabase.GetResult(currentDatabase, lCommand);


            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            return lResult;
        }
    }
}
