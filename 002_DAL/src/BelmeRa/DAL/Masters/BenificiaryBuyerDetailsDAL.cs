/*
 * Wraps two procedures of the buyer-details package. The lookup takes a firm number, a client id
 * and a buyer id, and sends the matching rows through a cursor into the caller's reader, returning
 * nothing. The save passes a firm number and a file name and returns the procedure's result
 * message. Both send exceptions to DALException.SendException and dispose the command in finally.
 */
using DAL;
using BelmeRa.Model.Authentication;
using System;
using System.Data;

namespace BelmeRa.DAL.Masters
{
    public sealed class BenificiaryBuyerDetailsDAL : DALBase
    {
        public BenificiaryBuyerDetailsDAL(UserSC vCurrUserobj)
            : base(vCurrUserobj)
        {
        }       

        /// <summary>
        /// This method returns no value; the results exist only in what vBorrowReader receives, and
        /// failures surface only through SendException.
        /// </summary>
        public void GetBoidBuyerhelpdata(int tnfirmnumber, string tcClientBoid,  string tcBuyerBoid, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand vDbCommand = null;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_BoidBuyerhelpdata");
                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", System.Data.DbType.Int64, tnfirmnumber);                
                currentDatabase.AddInParameter(vDbCommand, "icboid", System.Data.DbType.String, tcClientBoid);
                currentDatabase.AddInParameter(vDbCommand, "icbuyid", System.Data.DbType.String, tcBuyerBoid);
                // The buyer rows come back through this cursor and are read by vBorrowReader
                // during ExecuteReader.
                DALDatabase.AddCursor(currentDatabase, vDbCommand, "cur_out_buyersdata");
                DALDatabase.ExecuteReader(currentDatabase, vDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }

        }

        public string SaveBeneficiaryBuyersDtls(int tnfirmnumber, string vFileName)
        {
            
            System.Data.Common.DbCommand vDbCommand = null;
            // Starts as an empty string, so after a handled exception the method returns "" rather
            // than null.
            string lvMessage = string.Empty;
            try
            {
                vDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_managebuyersdetails.sp_insertbuyersdetails");                
                // The result parameter is registered before the inputs, and GetResult reads it
                // after execution.
                DALDatabase.SetResult(currentDatabase, vDbCommand);

                currentDatabase.AddInParameter(vDbCommand, "infirmnumber", System.Data.DbType.String, tnfirmnumber);               
                currentDatabase.AddInParameter(vDbCommand, "icfilename", System.Data.DbType.String, vFileName);
                // ExecuteNonQuery is used because no cursor is registered; the only output read is
                // the result message.
                currentDatabase.ExecuteNonQuery(vDbCommand);
                lvMessage = DALDatabase.GetResult(currentDatabase, vDbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vDbCommand != null)
                    vDbCommand.Dispose();
            }
            return lvMessage;
        }
    }
}
