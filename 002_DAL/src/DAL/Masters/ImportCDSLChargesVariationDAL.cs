/*
 * Imports a CSV of CDSL charge variations for a firm through a single dpcdsl procedure, up to the
 * cut-off date OLDEXPDATE. One command registers a result parameter and an output file name, binds
 * the firm, date and file name, and opens one cursor. The cursor is read into the caller's
 * BorrowReader, and the result string is returned through vOutResult.
 */
using System;

using Model.Masters.Client;
using Model.Authentication;

using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    sealed public class ImportCDSLChargesVariationDAL : DALBase
    {
        public ImportCDSLChargesVariationDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }
        public void ImportCDSLChargesVariationFile(CDSLChargesVariationSC vCDSLChargesVariationSC, out String vOutResult, BorrowReader vBorrowReader)
        {
            // vOutResult is set first so the out parameter has a value even if the call fails.
            vOutResult = string.Empty;
            DbCommand lCommand = null;
            try
            {

                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chargecodevariation.sp_upcustfeesfromcsv");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddOutParameter(lCommand, "ofilename", DbType.String, 100);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32, (Int32)vCDSLChargesVariationSC.NFIRMNUMBER);
                // The action code is always sent as an empty string, and the file directory as a
                // single space.
                currentDatabase.AddInParameter(lCommand, "icact", DbType.String, "");
                // The cut-off date is sent day-first, for example 31 March 2024 becomes
                // "31/03/2024".
                currentDatabase.AddInParameter(lCommand, "icuptocutdate", DbType.String, vCDSLChargesVariationSC.OLDEXPDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "icfilename", DbType.String, vCDSLChargesVariationSC.CFILENAME);
                currentDatabase.AddInParameter(lCommand, "icfiledirectory", DbType.String, " ");
                DALDatabase.AddCursor(currentDatabase, lCommand, "cur_out_first_table");
                
                // Analyser receives the fully built command just before it executes.
                Analyser.AnalyseParameter(lCommand);
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader, true);
                // The result is read after the cursor has been consumed into vBorrowReader.
                vOutResult = DALDatabase.GetResult(currentDatabase, lCommand);
                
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
    }

}
