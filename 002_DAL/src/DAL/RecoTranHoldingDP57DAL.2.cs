/*
 * Holding reconciliation for DP57 data. GetRecoTranHoldingDp57 runs sp_comparedp57dpm3 for a firm
 * and a compare date and streams the detail and statistics cursors to the caller.
 * GetLastComparedDate reads the latest holding date already marked as compared. Both methods use
 * the currentDatabase that DALBase opened for the user.
 */
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace DAL
{
    public sealed class RecoTranHoldingDP57DAL : DALBase
    {
        public RecoTranHoldingDP57DAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        public void GetRecoTranHoldingDp57(int vFirmnumber, string vCompareDate, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_compareholding.sp_comparedp57dpm3");

                currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int64, vFirmnumber);
                // The compare date is passed on as the caller's string, unchanged.
                currentDatabase.AddInParameter(cmd, "ccomparedate", System.Data.DbType.String, vCompareDate);
                
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_RecoDetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_RecoStatistics");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (System.Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        public string GetLastComparedDate(int vFirmnumber, string vLastCompareDate)
        {
            DbCommand cmd = null;
            string dlastcompdate = string.Empty;
            string commandText = string.Empty;
            try
            {
                // Firm number 0 means all firms: the query then has no firm filter.
                if (vFirmnumber == 0)
                {
                    // When no compared date exists, decode replaces the missing maximum with the
                    // query's fixed fallback date, so the value is never null. to_char returns it
                    // as dd/mm/yyyy text.
                    commandText = string.Format(@"select to_char(decode(max(TBLCDSLDATESNEW.dholdingdate),null,to_date('01jan1980'),max(TBLCDSLDATESNEW.dholdingdate)),'dd/mm/yyyy')  as dlastcompdate
                                                    from  TBLCDSLDATESNEW
                                                    where  TBLCDSLDATESNEW.choldingcompared = 'Y'");
                }
                else
                {
                    commandText = string.Format(@"select to_char(decode(max(TBLCDSLDATESNEW.dholdingdate),null,to_date('01jan1980'),max(TBLCDSLDATESNEW.dholdingdate)),'dd/mm/yyyy')  as dlastcompdate
                                                    from  TBLCDSLDATESNEW where TBLCDSLDATESNEW.nfirmnumber = {0} 
                                                    and TBLCDSLDATESNEW.choldingcompared = 'Y'", vFirmnumber);
                }

                cmd = currentDatabase.GetSqlStringCommand(commandText);
                object dummy = currentDatabase.ExecuteScalar(cmd);

                // Convert.ToString turns a null scalar into an empty string. dlastcompdate also
                // stays empty if the query fails and SendException returns.
                dlastcompdate = System.Convert.ToString(dummy);
            }
            catch (System.Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

            return dlastcompdate;
        }
    }
}
