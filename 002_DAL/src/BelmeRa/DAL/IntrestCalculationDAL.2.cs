/*
 * Backs interest calculation with two stored procedures that take an IntrestParamSC.
 * GetIntrestCalculation loads two cursors, cur_out_jvseries and cur_out_code, for a firm and
 * financial year. GetIntrestCalculationDetails sends the full set of journal parameters, streams
 * the cur_out_data rows to the caller's reader and returns the procedure's ocresult message.
 * Callers pass a BorrowReader callback that consumes rows while the command is still open. Each
 * method disposes its command in finally and routes failures to DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using DAL;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL
{
    public sealed class IntrestCalculationDAL : DALBase
    {
        public IntrestCalculationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetIntrestCalculation(IntrestParamSC vIntrestParamSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getintcalclist");
                // Set Input Property
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vIntrestParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, vIntrestParamSC.CFINANCIALYEAR);
                // Both cursors are registered before ExecuteReader, which runs the procedure and
                // passes its results to vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_code");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
        }
        public List<string> GetIntrestCalculationDetails(IntrestParamSC vIntrestParamSC, BorrowReader vBorrowReader)
        {
            // Holds at most one message: ocresult is added only after the reader returns, so if an
            // exception is routed to SendException the list comes back empty.
            List<string> listResultMessages = new List<string>();
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_intcalcjournal");
                DALDatabase.SetResult(currentDatabase, cmd);
                // Set Input Property
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vIntrestParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vIntrestParamSC.CUACT);
                // Dates are sent as dd/MM/yyyy strings, so day 5 of month 3 becomes "05/03"
                // followed by the four-digit year. The slash in the pattern is replaced by the
                // current culture's date separator.
                currentDatabase.AddInParameter(cmd, "idstartdate", DbType.String, vIntrestParamSC.CDSTARTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "idenddate", DbType.String, vIntrestParamSC.CDENDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ijvdate", DbType.String, vIntrestParamSC.CJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ijvno", DbType.String, vIntrestParamSC.CDOCNUMBER);
                currentDatabase.AddInParameter(cmd, "ijvseries", DbType.String, vIntrestParamSC.CSERIESCODE);
                currentDatabase.AddInParameter(cmd, "icbranchcode", DbType.String, vIntrestParamSC.CBRANCHCODE);
                currentDatabase.AddInParameter(cmd, "icnarration1", DbType.String, vIntrestParamSC.CNARRATION1);
                currentDatabase.AddInParameter(cmd, "icnarration2", DbType.String, vIntrestParamSC.CNARRATION2);
                currentDatabase.AddInParameter(cmd, "icnarration3", DbType.String, vIntrestParamSC.CNARRATION3);
                currentDatabase.AddInParameter(cmd, "icnarration4", DbType.String, vIntrestParamSC.CNARRATION4);
                // icoffset is filled from CACCOUNTCODE, not from a field named for an offset.
                currentDatabase.AddInParameter(cmd, "icoffset", DbType.String, vIntrestParamSC.CACCOUNTCODE);
                currentDatabase.AddInParameter(cmd, "inintrestabove", DbType.Int32, vIntrestParamSC.NINTRESTABOVE);
                currentDatabase.AddInParameter(cmd, "icfinyear", DbType.String, vIntrestParamSC.CFINANCIALYEAR);
                // The procedure takes this flag as a string, so the boolean is sent as "Y" or "N".
                currentDatabase.AddInParameter(cmd, "icignoreGST", DbType.String, vIntrestParamSC.IsIgnorGst ? "Y" : "N");
                currentDatabase.AddInParameter(cmd, "icOnlyDisplay", DbType.String, vIntrestParamSC.COnlyDisplay);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_data");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                // ocresult is read only after ExecuteReader has finished with vBorrowReader,
                // because output values are populated by execution.
                listResultMessages.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return listResultMessages;
        }
    }
}
