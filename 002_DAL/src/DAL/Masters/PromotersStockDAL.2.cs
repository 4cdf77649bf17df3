/*
 * Loads and saves promoter stock data for one client BO id through stored procedures.
 * GetPromotersStock binds the firm and the client, registers two cursors and streams them into the
 * supplied BorrowReader. SavePromotersStock sends an action code together with the firm, client,
 * file name and file directory taken from a PromotersStockParam, and returns the procedure's
 * result message.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using TelraVio;
namespace DAL.Masters
{
  public class PromotersStockDAL:DALBase
    {
        public PromotersStockDAL(UserSC vCurrUserObj)
           : base(vCurrUserObj)
        { }

        /// <summary>
        /// vFirmnumber is widened to Int64 when bound. The promoters cursor is added before the
        /// ISIN details cursor, which fixes the order of the two result sets in vBorrowReader.
        /// </summary>
        public void GetPromotersStock(int vFirmnumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getpromotersstock");
                currentDatabase.AddInParameter(DALCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(DALCommand, "Icclientboid", System.Data.DbType.String,vClientBOID);                
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_promoters");

                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_isindetails");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
        }

        /// <summary>
        /// Apart from vUact, every value comes from vPromotersStockParam, including the firm
        /// number. A null vPromotersStockParam therefore throws while the command is built, and the
        /// exception goes to SendException.
        /// </summary>
        public string SavePromotersStock(PromotersStockParam vPromotersStockParam, string vUact)
        {
            string lMessage = string.Empty;
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_promoters");
                // The result slot is set up before the in-parameters, and GetResult reads it only
                // after ExecuteNonQuery returns.
                DALDatabase.SetResult(currentDatabase, DALCommand);
                currentDatabase.AddInParameter(DALCommand, "Infirmnumber", System.Data.DbType.Int32, vPromotersStockParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(DALCommand, "Icuact", System.Data.DbType.String, vUact);
                currentDatabase.AddInParameter(DALCommand, "Icclientboid", System.Data.DbType.String, vPromotersStockParam.CLIENTBOID);
                currentDatabase.AddInParameter(DALCommand, "Icfilename", System.Data.DbType.String, vPromotersStockParam.FileName);
                currentDatabase.AddInParameter(DALCommand, "Icfiledirectory", System.Data.DbType.String, vPromotersStockParam.Icfiledirectory);
                currentDatabase.ExecuteNonQuery(DALCommand);
                lMessage = DALDatabase.GetResult(currentDatabase, DALCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }
            // Holds the procedure's message, or an empty string if execution never reached
            // GetResult.
            return lMessage;

        }
    }
}
