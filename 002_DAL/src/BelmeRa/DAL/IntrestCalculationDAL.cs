/*
 * Backs interest calculation with two calls to a stored-procedure package. GetIntrestCalculation
 * takes a firm number and financial year and streams two lookup cursors, journal voucher series
 * and codes, into the caller's BorrowReader. GetIntrestCalculationDetails takes the full parameter
 * object, with the chosen series, dates, narrations, offset account and threshold, and runs the
 * journal procedure. It streams that procedure's data cursor into the reader and returns its
 * ocresult text in a list. Dates and the GST flag are turned into strings before they are bound.
 * Each method owns and disposes its own command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using TelraVio;
using Model.Authentication;
using DAL;

namespace BelmeRa.DAL
{
    public sealed class IntrestCalculationDAL : global::DAL.DALBase
    {
        public IntrestCalculationDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public void GetIntrestCalculation(Model.AddOnUtility.IntrestParamSC vIntrestParamSC, BorrowReader vBorrowReader)
        {            
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getintcalclist");                
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vIntrestParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vIntrestParamSC.CFINANCIALYEAR);
                
                // Two cursors on one command mean a single call yields both the voucher series
                // list and the code list.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_code");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }


        public List<string> GetIntrestCalculationDetails(Model.AddOnUtility.IntrestParamSC vIntrestParamSC, BorrowReader vBorrowReader)
        {//sp_intcalcjournal
            DbCommand dbCommand = null;
            // Holds at most one entry, the ocresult value; it stays empty when anything fails
            // before that value is read.
            List<string> vretvalue = new List<string>();
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_intcalcjournal");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vIntrestParamSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vIntrestParamSC.CUACT);
                // The start, end and voucher dates go out as dd/MM/yyyy text and are bound as
                // DbType.String rather than as date values.
                currentDatabase.AddInParameter(dbCommand, "idstartdate", DbType.String, vIntrestParamSC.CDSTARTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "idenddate", DbType.String, vIntrestParamSC.CDENDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ijvdate", DbType.String, vIntrestParamSC.CJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "ijvno", DbType.String, vIntrestParamSC.CDOCNUMBER);
                currentDatabase.AddInParameter(dbCommand, "ijvseries", DbType.String, vIntrestParamSC.CSERIESCODE);
                currentDatabase.AddInParameter(dbCommand, "icbranchcode", DbType.String, vIntrestParamSC.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCommand, "icnarration1", DbType.String, vIntrestParamSC.CNARRATION1);
                currentDatabase.AddInParameter(dbCommand, "icnarration2", DbType.String, vIntrestParamSC.CNARRATION2);
                currentDatabase.AddInParameter(dbCommand, "icnarration3", DbType.String, vIntrestParamSC.CNARRATION3);
                currentDatabase.AddInParameter(dbCommand, "icnarration4", DbType.String, vIntrestParamSC.CNARRATION4);
                // The offset account sent to the procedure is taken from CACCOUNTCODE.
                currentDatabase.AddInParameter(dbCommand, "icoffset", DbType.String, vIntrestParamSC.CACCOUNTCODE);
                currentDatabase.AddInParameter(dbCommand, "inintrestabove", DbType.Int32, vIntrestParamSC.NINTRESTABOVE);
                
                currentDatabase.AddInParameter(dbCommand, "icfinyear", DbType.String, vIntrestParamSC.CFINANCIALYEAR);
                // The bool IsIgnorGst becomes the one-letter flag 'Y' when true and 'N' when
                // false.
                currentDatabase.AddInParameter(dbCommand, "icignoreGST", DbType.String, vIntrestParamSC.IsIgnorGst ? "Y" : "N");

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_data");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
                // ocresult is read only after ExecuteReader has run, so it reflects this execution
                // of the procedure.
                vretvalue.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }

            return vretvalue;
        }
    }
}
