/*
 * Reconciles instruction slips for a firm. It lists slips for a date range and a set of filters,
 * lists slip detail rows, runs a reconciliation against an uploaded file, and writes an export
 * file for the same filters. The listing and the export both take a SlipReconciliationSC and send
 * the same eight criteria, but under different parameter names, so a change to the criteria has to
 * be made in both. Reads pass rows to a BorrowReader, the save returns the procedure's result
 * text, and the export returns nothing.
 */
using System;
using Model.Authentication;
using System.Data.Common;
using Model.Transactions;
using Model;

namespace DAL.Transactions
{
    public sealed class SlipReconciliationDAL : DALBase
    {
        public SlipReconciliationDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Sends eight filters, with the two dates converted to day/month/year text here; one
        /// cursor carries the matching slips.
        /// </summary>
        public void GetSlipReconciliation(SlipReconciliationSC vSlipReconciliationSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_instslipsnew");

                // Parameter names here are upper case, unlike the lower-case names the export uses
                // for the same values.
                currentDatabase.AddInParameter(dbCmd, "INFIRMNUMBER", System.Data.DbType.Int32, vSlipReconciliationSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "ICOPTION", System.Data.DbType.String, vSlipReconciliationSC.ICOPTION);
                currentDatabase.AddInParameter(dbCmd, "ICFROMDATE", System.Data.DbType.String, vSlipReconciliationSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "ICTODATE", System.Data.DbType.String, vSlipReconciliationSC.ICTODATE.ToString("dd/MM/yyyy"));
                // The POA value is bound as CPOA here, while the export binds the same field as
                // icpoa.
                currentDatabase.AddInParameter(dbCmd, "CPOA", System.Data.DbType.String, vSlipReconciliationSC.ICPOA);
                currentDatabase.AddInParameter(dbCmd, "CBRANCHCODE", System.Data.DbType.String, vSlipReconciliationSC.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCmd, "ICMODE", System.Data.DbType.String, vSlipReconciliationSC.ICRECEIVEDMODE);
                currentDatabase.AddInParameter(dbCmd, "ICRECOSTATUS", System.Data.DbType.String, vSlipReconciliationSC.ICSTATUS);

                DALDatabase.AddCursor(currentDatabase, dbCmd, "cur_out_instslips");
               
                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        public void GetSlipGridDetails(SlipDetailsSC vSlipDetailsSC, BorrowReader vBorrowReader)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_slipdetails");

                currentDatabase.AddInParameter(dbCmd, "NFIRMNUMBER", System.Data.DbType.Int32, vSlipDetailsSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "ICHELPOPTION", System.Data.DbType.String, vSlipDetailsSC.ICHELPOPTION);
                // Unlike GetSlipReconciliation, the dates arrive already as strings and go to the
                // procedure unchanged.
                currentDatabase.AddInParameter(dbCmd, "ICFROMDATE", System.Data.DbType.String, vSlipDetailsSC.ICFROMDATE);
                currentDatabase.AddInParameter(dbCmd, "ICTODATE", System.Data.DbType.String, vSlipDetailsSC.ICTODATE);
                currentDatabase.AddInParameter(dbCmd, "IRECOSTATUS", System.Data.DbType.String, vSlipDetailsSC.IRECOSTATUS);
                // Both ISLIPNO and ICSLIPNO are sent, each from its own field of the search
                // object.
                currentDatabase.AddInParameter(dbCmd, "ISLIPNO", System.Data.DbType.String, vSlipDetailsSC.ISLIPNO);
                currentDatabase.AddInParameter(dbCmd, "ICCLIENTBOID", System.Data.DbType.String, vSlipDetailsSC.ICCLIENTBOID);
                currentDatabase.AddInParameter(dbCmd, "ICSLIPNO", System.Data.DbType.String, vSlipDetailsSC.ICSLIPNO);
                currentDatabase.AddInParameter(dbCmd, "ICALLEDFROM", System.Data.DbType.String, vSlipDetailsSC.ICALLEDFROM);
                // The whole text, including the out keyword and the type name, is passed to
                // AddCursor as the cursor parameter name.
                DALDatabase.AddCursor(currentDatabase, dbCmd, "cslipdetails out pk_slipreco.cslipdetails");

                DALDatabase.ExecuteReader(currentDatabase, dbCmd, vBorrowReader,true);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }

        /// <summary>
        /// Takes no firm number: the action code, file name and directory are all the procedure
        /// receives.
        /// </summary>
        public string SaveSlipReco(string vICUACT, string vICFILENAME, string vICFILEDIR)
        {
            DbCommand dbCmd = null;
            string vRetVal = string.Empty;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_allslipreco");

                DALDatabase.SetResult(currentDatabase, dbCmd);

                currentDatabase.AddInParameter(dbCmd, "ICUACT", System.Data.DbType.String, vICUACT);
                currentDatabase.AddInParameter(dbCmd, "ICFILENAME", System.Data.DbType.String, vICFILENAME);
                currentDatabase.AddInParameter(dbCmd, "ICFILEDIRECTORY", System.Data.DbType.String, vICFILEDIR);
                     
                currentDatabase.ExecuteNonQuery(dbCmd);

                vRetVal = DALDatabase.GetResult(currentDatabase, dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
            return vRetVal;
        }

        /// <summary>
        /// Takes the same criteria as GetSlipReconciliation plus a target file name. It registers
        /// no cursor and no result parameter, so the caller learns nothing back except whether an
        /// error was raised.
        /// </summary>
        public void ExportToExcelForSlipReco(SlipReconciliationSC vSlipReconciliationSC, string vCEXPORTFILENAME)
        {
            DbCommand dbCmd = null;
            try
            {
                dbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_slipreco.sp_instslipsexcel");

                currentDatabase.AddInParameter(dbCmd, "infirmnumber", System.Data.DbType.Int32, vSlipReconciliationSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCmd, "icoption", System.Data.DbType.String, vSlipReconciliationSC.ICOPTION);
                currentDatabase.AddInParameter(dbCmd, "icfromdate", System.Data.DbType.String, vSlipReconciliationSC.ICFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "ictodate", System.Data.DbType.String, vSlipReconciliationSC.ICTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCmd, "icpoa", System.Data.DbType.String, vSlipReconciliationSC.ICPOA);
                // The branch code is bound as icbranch here but as CBRANCHCODE in the listing.
                currentDatabase.AddInParameter(dbCmd, "icbranch", System.Data.DbType.String, vSlipReconciliationSC.CBRANCHCODE);
                currentDatabase.AddInParameter(dbCmd, "icmode", System.Data.DbType.String, vSlipReconciliationSC.ICRECEIVEDMODE);
                currentDatabase.AddInParameter(dbCmd, "icrecostatus", System.Data.DbType.String, vSlipReconciliationSC.ICSTATUS);
                currentDatabase.AddInParameter(dbCmd, "icexportfilename", System.Data.DbType.String, vCEXPORTFILENAME);

                // ExecuteNonQuery is enough here because no cursor or result parameter is
                // registered.
                currentDatabase.ExecuteNonQuery(dbCmd);
            }
            catch (Exception ex) { DALException.SendException(ex); }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
            }
        }
    }
}
