/*
 * Changes the CDSL charge code for a range of a firm's clients through one Oracle stored procedure
 * call. Before the call it checks that the logged-in user holds the CDSLCHGSVAROTHERS role. The
 * branch, family and client ranges, the old and new codes, a start date and a file name come from
 * a CDSLChargesVariationSC. The action code vIUACT is passed separately and also decides the
 * entire-client flag, and the procedure's status text is returned to the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using BelmeRa.Model.Authentication;
using TelraVio;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Reports;

namespace DAL.Masters
{
    public sealed class CDSLChargesVariationDAL : DALBase
    {
        public CDSLChargesVariationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the procedure's status string, or string.Empty if an exception is caught before
        /// GetResult runs.
        /// </summary>
        public string SaveCDSLChargesVariationDetails(CDSLChargesVariationSC vCDSLChargesVariationSC, string vIUACT)
        {
            string strResult = string.Empty;
            DbCommand dbCmd = null;
            try
            {
                ValidateConnection objvalidateconnection = new ValidateConnection();
                objvalidateconnection.OraConnection = currentDatabase;
                // The role check runs on the same connection as the save, and any result other
                // than "OK" is passed to SendMessage.
                string validUserResult = objvalidateconnection.checkRoles("CDSLCHGSVAROTHERS", CurrUserObj.LoginName, 0);
                if (validUserResult != "OK") DALException.SendMessage(validUserResult);


                // COLDCHARGESELCTION set to true selects SP_CHANGEFEESCODEALL and false selects
                // sp_changefeescode; both receive the identical parameter list below.
                if (vCDSLChargesVariationSC.COLDCHARGESELCTION)
                {
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.SP_CHANGEFEESCODEALL");
                }
                else
                {
                    dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.sp_changefeescode");
                }
                DALDatabase.SetResult(currentDatabase, dbCmd);
                //common block
                currentDatabase.AddInParameter(dbCmd, "infirmnumber", DbType.Int32, vCDSLChargesVariationSC.NFIRMNUMBER);                
                currentDatabase.AddInParameter(dbCmd, "imuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(dbCmd, "icentirebranch", DbType.String,  vCDSLChargesVariationSC.inentirebranch);
                currentDatabase.AddInParameter(dbCmd, "icbranchcode", DbType.String,  vCDSLChargesVariationSC.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCmd, "icentirefamily", DbType.String, vCDSLChargesVariationSC.inentirefamily);
                currentDatabase.AddInParameter(dbCmd, "icffamily", DbType.String, vCDSLChargesVariationSC.CFROMFAMILYCODE);
                currentDatabase.AddInParameter(dbCmd, "ictfamily", DbType.String, vCDSLChargesVariationSC.CTOFAMILYCODE);
                // The entire-client flag is derived rather than read from the SC: a vIUACT of "X"
                // gives "Y", and any other value, including lowercase "x", gives "N".
                currentDatabase.AddInParameter(dbCmd, "icentireclient", DbType.String, (vIUACT == "X" ? "Y" : "N"));
                currentDatabase.AddInParameter(dbCmd, "icfclient", DbType.String,  vCDSLChargesVariationSC.CFROMCLIENTID);
                currentDatabase.AddInParameter(dbCmd, "ictclient", DbType.String,  vCDSLChargesVariationSC.CTOCLIENTID);
                // Formatting with the invariant culture keeps the "/" separators fixed whatever
                // the thread culture is; the text is a two-digit day, a two-digit month and a
                // four-digit year.
                currentDatabase.AddInParameter(dbCmd, "icstartdate", DbType.String,
                                               vCDSLChargesVariationSC.OLDEXPDATE.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(dbCmd, "icoldchragecode", DbType.String,
                                               vCDSLChargesVariationSC.OldCDSLCHRGCODE);
                currentDatabase.AddInParameter(dbCmd, "icnewchragecode", DbType.String,
                                               vCDSLChargesVariationSC.NEWCDSLCHRGCODE);
                // The directory argument is always a single space, and only the file name comes
                // from the SC.
                currentDatabase.AddInParameter(dbCmd, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(dbCmd, "icfilename", DbType.String, vCDSLChargesVariationSC.CFILENAME);

                Analyser.AnalyseParameter(dbCmd, false);
                // ExecuteNonQuery fits here because no cursor is added to this command, so the
                // outcome comes back only as the result string.
                currentDatabase.ExecuteNonQuery(dbCmd);
                strResult = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return strResult;
        }

        
    }
}
