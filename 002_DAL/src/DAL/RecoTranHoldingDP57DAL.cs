/*
 * Runs the holding comparison for a firm and date through a stored procedure and passes its two
 * result cursors to a reader the caller supplies. It also looks up the latest holding date already
 * marked as compared. Both methods use the database held by the base class. Both report any
 * failure through DALException.SendException rather than rethrowing it, and both dispose their
 * command in a finally block, so the command is released on success and on failure alike.
 */
using System;
using Model;

namespace DAL
{
    public sealed class RecoTranHoldingDP57DAL : DALBase
    {
        public RecoTranHoldingDP57DAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Streams the comparison result into vBorrowReader and returns nothing. The caller reads
        /// the detail rows and the statistics from the reader's callback and not from a return
        /// value.
        /// </summary>
        public void GetRecoTranHoldingDp57(int vFirmnumber, string vCompareDate, BorrowReader vBorrowReader)
        {
            System.Data.Common.DbCommand lcDbCommand = null;
            try
            {
                lcDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_compareholding.sp_comparedp57dpm3");
                currentDatabase.AddInParameter(lcDbCommand, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                // The compare date goes in as plain text rather than as a DbType.Date, so the
                // caller must already have formatted it the way the procedure parses it.
                currentDatabase.AddInParameter(lcDbCommand, "ccomparedate", System.Data.DbType.String, vCompareDate);

                // The details cursor is registered before the statistics cursor, after the two
                // scalar inputs.
                DALDatabase.AddCursor(currentDatabase, lcDbCommand, "cur_out_RecoDetails");
                DALDatabase.AddCursor(currentDatabase, lcDbCommand, "cur_out_RecoStatistics");
                DALDatabase.ExecuteReader(currentDatabase, lcDbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

        }

        //Returns the last Compare Date
        public string GetLastComparedDate(int vFirmnumber, string vLastCompareDate)
        {
            // The command is created inside the try, so the finally block checks it for null in
            // case the SQL build or the command creation fails first.
            System.Data.Common.DbCommand lcDbCommand = null;

            string llsql = string.Empty;
            string LcResult = string.Empty;
            try
            {
                // A firm number of zero drops the firm filter, so the maximum is taken over the
                // compared dates of every firm.
                if (vFirmnumber == 0)
                {
                    // The decode swaps a null maximum, which happens when no row has
                    // choldingcompared = 'Y', for 01jan1980, so the query always returns one row.
                    // For example, a firm with no compared dates yields "01/01/1980".
                    llsql = string.Format(@"select to_char(decode(max(tbldatesnew.dholdingdate),null,to_date('01jan1980'),max(tbldatesnew.dholdingdate)),'dd/mm/yyyy')  as dlastcompdate
                                                    from  tbldatesnew
                                                    where  tbldatesnew.choldingcompared = 'Y'");
                }
                else
                {
                    // The firm number is formatted into the SQL text as an integer. Only the
                    // filter differs from the all-firms query.
                    llsql = string.Format(@"select to_char(decode(max(tbldatesnew.dholdingdate),null,to_date('01jan1980'),max(tbldatesnew.dholdingdate)),'dd/mm/yyyy')  as dlastcompdate
                                                    from  tbldatesnew where tbldatesnew.nfirmnumber = {0} 
                                                    and tbldatesnew.choldingcompared = 'Y'",
                                                 vFirmnumber);
                }


                lcDbCommand = currentDatabase.GetSqlStringCommand(llsql);
                object o = currentDatabase.ExecuteScalar(lcDbCommand);
                // Convert.ToString maps a null or DBNull scalar to an empty string, so callers
                // never receive null from this method.
                LcResult = Convert.ToString(o);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lcDbCommand != null)
                    lcDbCommand.Dispose();
            }

            // Stays empty when the query throws and SendException returns.
            return LcResult;

        }

    }



}
