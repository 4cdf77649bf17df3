/*
 * Reads, saves and exports the list of ISINs excluded from billing. GetExcludeISINBilling streams
 * one output cursor into a BorrowReader. SaveExcludeISINBilling sends one ExcludeISINforBillingSC,
 * with its start and end dates as day/month/year text, and returns the procedure's status text.
 * ExportToExcelForExcludeISINforBillingSetup asks a procedure to produce a file and returns both
 * the status text and the output file value. Each method builds its own command, routes failures
 * to DALException.SendException and disposes the command in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class ExcludeISINforBillingDAL : DALBase   
    {
        public ExcludeISINforBillingDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        //To Get ExcludeISIN For Billing
        public void GetExcludeISINBilling(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand currentCommand = null;
            try
            {
                // The only parameter added is the output cursor, which DALDatabase.ExecuteReader
                // then passes on to vBorrowReader.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_excludeisin");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "Cur_out_pldgeepref");
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
        }


        //To Save ExcludeISIN For Billing
        public string SaveExcludeISINBilling(ExcludeISINforBillingSC vExcludeISINforBillingSC, string vUact)
        {
            string vResult = string.Empty;
            DbCommand currentCommand = null;
            try
            {
                // The save calls a schema-level procedure, while the read goes through a package
                // procedure.
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_excludeisin");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                // The firm number is bound as Int32, and vUact is forwarded as Icuact without any
                // check.
                currentDatabase.AddInParameter(currentCommand, "Infirmnumber", DbType.Int32, vExcludeISINforBillingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(currentCommand, "Icisincode", DbType.String, vExcludeISINforBillingSC.CISINCODE);
                // DSTARTDATE and DENDDATE are formatted directly as day, month and four-digit year
                // with no null check. Intranno is bound as a string.
                currentDatabase.AddInParameter(currentCommand, "Idstartdate", DbType.String, vExcludeISINforBillingSC.DSTARTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "Idenddate", DbType.String, vExcludeISINforBillingSC.DENDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "Intranno", DbType.String, vExcludeISINforBillingSC.NTRANNO);
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
            return vResult;
        }
        public List<string> ExportToExcelForExcludeISINforBillingSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            // List layout: index 0 holds the status text and index 1 holds the oexcelfile value.
            // If SendException returns without throwing, the list may come back empty or with only
            // the status entry.
            List<string> vResult = new List<string>();     
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_excludeisin");
                DALDatabase.SetResult(currentDatabase, currentCommand);
                // oexcelfile is an output parameter declared with size 100, and its value is read
                // back only after execution.
                currentDatabase.AddOutParameter(currentCommand, "oexcelfile", DbType.String, 100);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icoption", DbType.String, vCOPTION);              
                // The file directory is always sent as a single space, so callers cannot choose it
                // through this method.
                currentDatabase.AddInParameter(currentCommand, "icfiledirectory", DbType.String, " ");                        
                
                currentDatabase.ExecuteNonQuery(currentCommand);
                vResult.Add(DALDatabase.GetResult(currentDatabase, currentCommand));
                // GetResult is read before GetValue, which is what places the status text first in
                // the list.
                vResult.Add(DALDatabase.GetValue(currentDatabase, currentCommand, "oexcelfile"));
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
            return vResult;
        }
    }
}
