/*
 * Saves one email subject and body against a firm and report number by running a stored procedure.
 * The steps run in a fixed order: prepare a result slot, add the inputs, execute, then read the
 * result back.
 */
using DAL;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using Oracle.ManagedDataAccess.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;


namespace BelmeRa.DAL.Utilities
{
    public sealed  class SaveTranEmailBodyDetailsDAL : DALBase
    {
        public SaveTranEmailBodyDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public List<string> SaveTranEmailBodyDetails(EmailTranBodySC vEmailTranBodySC)
        {
            List<string> vMessages = new List<string>();
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_saveTranEmailBody");
                // The result slot is set on the command before execution because GetResult reads
                // it back afterwards. Every save method in this layer uses the same SetResult,
                // ExecuteNonQuery, GetResult sequence.
                DALDatabase.SetResult(currentDatabase, oCmd);
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int32, vEmailTranBodySC.NFIRMNUMBER);
                // The report code is sent as a 64-bit integer, while the firm number is sent as a
                // 32-bit one.
                currentDatabase.AddInParameter(oCmd, "inreportno", DbType.Int64, vEmailTranBodySC.NREPORTCODE);
                currentDatabase.AddInParameter(oCmd, "icsubject", DbType.String, vEmailTranBodySC.CREPORTSUBJECT);
                currentDatabase.AddInParameter(oCmd, "icemailbody", DbType.String, vEmailTranBodySC.CREPORTBODY);
                currentDatabase.ExecuteNonQuery(oCmd);
                DALDatabase.GetResult(currentDatabase, oCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposal runs on every exit path. The null check covers a failure while the
                // command was being created.
                if (oCmd != null)
                    oCmd.Dispose();
            }
            return vMessages;
        }

    }

}
