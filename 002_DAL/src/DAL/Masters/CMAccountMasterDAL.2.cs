/*
 * Loads and saves CM account master records through two stored procedures in the dpcdsl schema.
 * Both run on the currentDatabase inherited from DALBase, which the constructor hands the UserSC
 * to. GetCMIDDetails runs a procedure that takes no inputs and passes the run to the caller's
 * BorrowReader. SaveCMIDDetails sends one record's fields and returns the procedure's result text.
 * Each method creates its own command and disposes it in finally, so the two calls share no state
 * and can run in any order.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
#endregion

namespace DAL.Masters
{
    public sealed class CMAccountMasterDAL : DALBase
    {
        #region   CONSTRUCTORS

        public CMAccountMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get
        public void GetCMIDDetails( BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand cmdGet = null;

            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcmforpoamaster");

                // The procedure has no input parameters; its only declared output is this named
                // cursor, and the command is then run with vBorrowReader as the consumer.
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_cmforpoamaster");

                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                // Any failure is handed to DALException.SendException; the finally block disposes
                // the command whether or not that call throws.
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion

        public string SaveCMIDDetails(CMAccountMasterSC vCMAccountMasterSC,string vIUACT)
        {
            System.Data.Common.DbCommand cmdSave = null;
            string vResult = string.Empty;
            
            try
            {
                cmdSave = currentDatabase.GetStoredProcCommand("dpcdsl.sp_cmmaster");
                // SetResult is applied right after the command is created and before any input is
                // added; GetResult reads the outcome back from this same command once it has run.
                DALDatabase.SetResult(currentDatabase, cmdSave);

                currentDatabase.AddInParameter(cmdSave, "infirmnumber", DbType.String, vCMAccountMasterSC.NFIRMNUMBER);
                // The action flag vIUACT is passed through unchanged as icuact, and
                // CUNIFIEDSETTACCOUNT on the model feeds the iccmaccount parameter.
                currentDatabase.AddInParameter(cmdSave, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmdSave, "iccmname", DbType.String, vCMAccountMasterSC.CCMNAME);
                currentDatabase.AddInParameter(cmdSave, "iccmaccount", DbType.String, vCMAccountMasterSC.CUNIFIEDSETTACCOUNT);
                currentDatabase.AddInParameter(cmdSave, "iccmid", DbType.String, vCMAccountMasterSC.CCMID);
                currentDatabase.AddInParameter(cmdSave, "inexchid", DbType.String, vCMAccountMasterSC.CEXCHANGEID);
                currentDatabase.AddInParameter(cmdSave, "inchid", DbType.String, vCMAccountMasterSC.NCLEARINGHOUSEID);
                currentDatabase.AddInParameter(cmdSave, "ictradeid", DbType.String, vCMAccountMasterSC.CTRADEID);
                currentDatabase.AddInParameter(cmdSave, "icearlypayinaccount", DbType.String, vCMAccountMasterSC.CEARLYPAYINACCOUNT);
                currentDatabase.AddInParameter(cmdSave, "icmprincipleaccount", DbType.String, vCMAccountMasterSC.CMPRINCIPLEACCOUNT);
                // The caller-origin parameter is always the fixed text .NET.
                currentDatabase.AddInParameter(cmdSave, "iccalledfrom", DbType.String, ".NET");

                currentDatabase.ExecuteNonQuery(cmdSave);

                vResult = DALDatabase.GetResult(currentDatabase, cmdSave);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdSave != null)
                    cmdSave.Dispose();
            }


            // Stays string.Empty if anything before GetResult fails and SendException returns
            // instead of throwing.
            return vResult;
        }
    }
}
