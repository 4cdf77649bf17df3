/*
 * Saves an e-mail subject and body for a firm and report code through
 * dpcdsl.pk_executequeryutils.sp_saveTranEmailBody. The result parameter is registered before the
 * inputs and read back after ExecuteNonQuery. The method returns the list it created at the start
 * of the call, to which no entries are added. Exceptions go to DALException.SendException, and the
 * command is disposed in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.Authentication;
using Model.Reports;
using Model.Utilities;
using TelraVio;
using DAL;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace BelmeRa.DAL.Utilities
{
    public sealed class SaveTranEmailBodyDetailsDAL : DALBase
    {
        public SaveTranEmailBodyDetailsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        public List<string> SaveTranEmailBodyDetails(EmailTranBodySC vEmailTranBodySC)
        {
            List<string> lvGetEmailTranBodyListSC = new List<string>();
            System.Data.Common.DbCommand commandWrapper = null;
            try
            {
                commandWrapper = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_saveTranEmailBody");
                DALDatabase.SetResult(currentDatabase, commandWrapper);

                currentDatabase.AddInParameter(commandWrapper, "infirmnumber", DbType.Int32, vEmailTranBodySC.NFIRMNUMBER);
                // The report code is bound as Int64 under the parameter name inreportno.
                currentDatabase.AddInParameter(commandWrapper, "inreportno", DbType.Int64, vEmailTranBodySC.NREPORTCODE);
                currentDatabase.AddInParameter(commandWrapper, "icsubject", DbType.String, vEmailTranBodySC.CREPORTSUBJECT);
                // The subject and body are sent as plain strings, with no length check or encoding
                // in this method.
                currentDatabase.AddInParameter(commandWrapper, "icemailbody", DbType.String, vEmailTranBodySC.CREPORTBODY);
                currentDatabase.ExecuteNonQuery(commandWrapper);
                string lResultMessage = DALDatabase.GetResult(currentDatabase, commandWrapper);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (commandWrapper != null) { commandWrapper.Dispose(); }
            }
            return lvGetEmailTranBodyListSC;
        }


    }
}
