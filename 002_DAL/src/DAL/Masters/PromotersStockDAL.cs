/*
 * Reads and saves promoter holdings for a client BO id through stored procedures on the inherited
 * currentDatabase. GetPromotersStock returns promoter rows and ISIN details as two cursors through
 * the caller's BorrowReader. SavePromotersStock passes an action code, a file name and a directory
 * to a single procedure and returns the text that procedure reports. Both methods hand failures to
 * DALException.SendException and dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;
namespace DAL.Masters
{
    /// <summary>
    /// Statement      :	Data access file for Promoters Stock
    /// Project        :  BelmeRa
    /// Description    :	It has all methods of Promoters Stock as partof Masters
    /// List of Methods
    /// 1)   GetPromotersStock      - Get details of Promoters Stock for the given financenumber
    /// 2)   SavePromotersStock     - Save Details to database for the given financenumber and vUact-Type(Promoters List)
    /// </summary>
    public class PromotersStockDAL : DALBase
    {
        public PromotersStockDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }

        /// <summary>
        /// Loads the promoter list and the ISIN details for one client of a firm. The rows reach
        /// the caller only through vBorrowReader, promoters first and ISIN details second, in the
        /// order the cursors are added.
        /// </summary>
        public void GetPromotersStock(int vFirmnumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_getpromotersstock"); //Set the name of the stored proc to execute              
                currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(currentDbCommand, "Icclientboid", DbType.String, vClientBOID);
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_promoters");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "Cur_out_isindetails");
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Save Promoters Stock Details to db and perform verify and Unverify 
        /// </summary>
        /// <param name="vPromotersStockParam"></param>
        /// <param name="vUact"></param>
        /// <returns></returns>
        public string SavePromotersStock(PromotersStockParam vPromotersStockParam, string vUact)
        {
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                // The procedure is named without a package part, unlike the query above, and
                // SetResult must come before ExecuteNonQuery for GetResult to read the answer
                // back.
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_promoters");
                DALDatabase.SetResult(currentDatabase, currentDbCommand);
                // The firm number and client id come from the param object and vUact comes from
                // the caller; the file name and directory are passed on as given.
                currentDatabase.AddInParameter(currentDbCommand, "Infirmnumber", DbType.Int32, vPromotersStockParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentDbCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(currentDbCommand, "Icclientboid", DbType.String, vPromotersStockParam.CLIENTBOID);
                currentDatabase.AddInParameter(currentDbCommand, "Icfilename", DbType.String, vPromotersStockParam.FileName);
                currentDatabase.AddInParameter(currentDbCommand, "Icfiledirectory", DbType.String, vPromotersStockParam.Icfiledirectory);
                currentDatabase.ExecuteNonQuery(currentDbCommand);
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // The result is the procedure's text, or the initial empty string when GetResult was
            // not reached.
            return strResult;
        }
    }
}
