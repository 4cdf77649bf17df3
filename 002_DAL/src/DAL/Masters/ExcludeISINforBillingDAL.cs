/*
 * Manages securities excluded from billing. It lists the current exclusions, saves an exclusion
 * over a start and end date, and asks the database to produce a spreadsheet export. Every method
 * builds one command on the inherited currentDatabase, runs it and disposes it in finally, handing
 * errors to DALException.SendException. The save and the export both read the procedure's result
 * text through the SetResult and GetResult pair.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using Model.Masters;
using Model.Authentication;
using System.Collections.Generic;

namespace DAL.Masters
{
    /// <summary>
    /// Encapsulates all the technical implementation details of ExcludeISINforBilling module for accessing data from an underlying database.
    /// </summary>
    public sealed class ExcludeISINforBillingDAL : DALBase
    {
        /// <summary>
        /// Initializes a new instance of the ExcludeISINforBillingDAL class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object of current application user.</param>
        public ExcludeISINforBillingDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }

        #region **********public methods**********

        /// <summary>
        /// Streams the single Cur_out_pldgeepref cursor into the reader. The command carries no
        /// input parameters.
        /// </summary>
        public void GetExcludeISINBilling(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.Sp_excludeisin");               
                DALDatabase.AddCursor(currentDatabase, cmd, "Cur_out_pldgeepref");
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

        #endregion


        #region Save/Delete

        /// <summary>
        /// Saves one exclusion row. vUact is passed unchanged as Icuact. DSTARTDATE and DENDDATE
        /// are not nullable here and are always sent as day/month/four-digit-year text. NTRANNO is
        /// bound as a string input.
        /// </summary>
        public string SaveExcludeISINBilling(ExcludeISINforBillingSC  vExcludeISINforBillingSC, string vUact)
        {
            string message = string.Empty;
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_excludeisin");
                DALDatabase.SetResult(currentDatabase, cmd);


                currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vExcludeISINforBillingSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "Icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "Icisincode", DbType.String, vExcludeISINforBillingSC.CISINCODE);
                currentDatabase.AddInParameter(cmd, "Idstartdate", DbType.String, vExcludeISINforBillingSC.DSTARTDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "Idenddate", DbType.String, vExcludeISINforBillingSC.DENDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "Intranno", DbType.String, vExcludeISINforBillingSC.NTRANNO);
             
               
           
                currentDatabase.ExecuteNonQuery(cmd);
                message = DALDatabase.GetResult(currentDatabase, cmd);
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
            return message;
        }
       
        #endregion Save/Delete
        #region "Export To Excel"


        /// <summary>
        /// Returns two strings: index 0 is the procedure's result text and index 1 is the
        /// oexcelfile output value. If an exception occurs before those reads, fewer entries come
        /// back.
        /// </summary>
        public List<string>  ExportToExcelForExcludeISINforBillingSetup(string vCOPTION, int vNFIRMNUMBER)
        {


            List<string> sd = new List<string>();

            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_excludeisin");
                DALDatabase.SetResult(currentDatabase, cmd);
                // oexcelfile is declared with size 100, which bounds the text read back at index
                // 1.
                currentDatabase.AddOutParameter(cmd, "oexcelfile", DbType.String, 100);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vCOPTION);
                // icfiledirectory is always a single space, so the caller never chooses the
                // directory.
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(cmd);
                sd.Add(DALDatabase.GetResult(currentDatabase, cmd));
                sd.Add(DALDatabase.GetValue(currentDatabase, cmd, "oexcelfile"));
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
            return sd;


        }
        #endregion

    }
}
