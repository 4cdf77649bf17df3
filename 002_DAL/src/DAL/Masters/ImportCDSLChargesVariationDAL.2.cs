/*
 * Imports a fee-variation file for a firm by calling one of two stored procedures, chosen by the
 * window type. The chosen procedure returns a result string through the SetResult parameter, a
 * file name through an output parameter, and a cursor that goes to the caller's BorrowReader. The
 * result string is passed back to the caller through an out parameter.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class ImportCDSLChargesVariationDAL : DALBase
    {
        #region Constructor

        public ImportCDSLChargesVariationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion Constructor

        #region Public Method
        #region Get
        #region CDSLChargesVariation
        /// <summary>
        /// vOutResult starts as an empty string and stays that way if any step throws before
        /// GetResult. The ofilename output is registered, but this method never reads it.
        /// </summary>
        public void ImportCDSLChargesVariationFile(WindowType vWindowType, CDSLChargesVariationSC vCDSLChargesVariationSC, out string vOutResult, BorrowReader vBorrowReader)
        {
            vOutResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                // The CDSLChargesVariationClient window uses the customer-fees procedure. Every
                // other WindowType value uses the AMC-fees procedure.
                if (vWindowType == WindowType.CDSLChargesVariationClient)
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.sp_upcustfeesfromcsv");
                else
                    dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.sp_upcustamcfeesfromcsv");

                // The result parameter and the file-name output are registered before the inputs,
                // and both are added before the cursor.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddOutParameter(dbCommand, "ofilename", DbType.String, 100);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vCDSLChargesVariationSC.NFIRMNUMBER);
                // The action input is always an empty string here.
                currentDatabase.AddInParameter(dbCommand, "icact", DbType.String, "");
                // No culture is given, so the "/" in the format becomes the current culture's date
                // separator. The holiday save, by contrast, forces a slash with the invariant
                // culture.
                currentDatabase.AddInParameter(dbCommand, "icuptocutdate", DbType.String, vCDSLChargesVariationSC.OLDEXPDATE.ToString("dd/MM/yyyy"));
                // The boolean is mapped to the single characters "Y" or "N".
                currentDatabase.AddInParameter(dbCommand, "icIsOldExpirydate", DbType.String, vCDSLChargesVariationSC.IsOldExpiryDate ? "Y" : "N");
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vCDSLChargesVariationSC.CFILENAME);
                // The directory input is always a single space.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                // Runs after every parameter and the cursor are in place, and before execution.
                Analyser.AnalyseParameter(dbCommand, false);
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                // Read after ExecuteReader, once the procedure has completed.
                vOutResult = DALDatabase.GetResult(currentDatabase, dbCommand);


            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion CDSLChargesVariation
        #endregion Get
        #endregion Public Method
    }
}
