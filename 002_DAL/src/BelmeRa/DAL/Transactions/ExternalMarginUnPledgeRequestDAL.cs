/*
 * Looks up and saves external margin unpledge requests through the margin-unpledge Oracle package.
 * GetMarginHelp returns a single cursor for a firm, an option pair and a pledge sequence.
 * GetExternalMargineUnPledgeDetails adds a serial number and returns four cursors. Both write into
 * the caller's BorrowReader rather than returning data. SaveExternalMargineUnPledgeDetails sends
 * the firm and a file name and returns the result string read back from the command.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using DAL;
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Transactions
{
    public sealed class ExternalMarginUnPledgeRequestDAL : DALBase
    {
        public ExternalMarginUnPledgeRequestDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// No serial number is sent here, unlike the details query below. The caller reads the one
        /// available-unpledge cursor from vBorrowReader.
        /// </summary>
        public void GetMarginHelp(MargineUnPledgeParam vExternalMargineUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spmarginunpledgehelp");
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vExternalMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(oCmd, "icoption", DbType.String, vExternalMargineUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(oCmd, "icmpmrpoption", DbType.String, vExternalMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(oCmd, "inpledgeseqno", DbType.Int64, vExternalMargineUnPledgeParam.NPLEDGESEQUENCENO);
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_unpledgeavailable");             
                // This uses the ExecuteReader overload without the trailing true that the
                // re-pledge and invocation readers pass.
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // Disposal runs on every exit path. oCmd is still null if GetStoredProcCommand
                // itself failed.
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }
        /// <summary>
        /// Takes the same inputs as the invocation request reader, in the order firm, serial,
        /// pledge sequence, unpledge option, option.
        /// </summary>
        public void GetExternalMargineUnPledgeDetails(MargineUnPledgeParam vExternalMargineUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spgetExternalmarginunpledge");
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vExternalMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(oCmd, "inserialno", DbType.Int64, vExternalMargineUnPledgeParam.NSerialNo);
                currentDatabase.AddInParameter(oCmd, "inpledgeseqno", DbType.Int64, vExternalMargineUnPledgeParam.NPLEDGESEQUENCENO);
                currentDatabase.AddInParameter(oCmd, "icmpmrpoption", DbType.String, vExternalMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(oCmd, "icoption", DbType.String, vExternalMargineUnPledgeParam.ICoption);
                // Only the first cursor differs from the re-pledge and invocation readers. The
                // pledge type, subtype and add cursors keep the same names.
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_unpledgedetails");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_addmrpledge");
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }
        public string SaveExternalMargineUnPledgeDetails(MargineUnPledgeParam vExternalMargineUnPledgeParam, string vUact)
        {
            DbCommand oCmd = null;
            string vResult = string.Empty;
            try
            {
                // The package name is lowercase here and mixed-case above. Unquoted Oracle
                // identifiers are case-insensitive, so both refer to the same package.
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginunpledge.sp_Externalmarginunpledge");
                DALDatabase.SetResult(currentDatabase, oCmd);
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vExternalMargineUnPledgeParam.NFirmNumber);
                // Only the firm number and file name reach the procedure.
                currentDatabase.AddInParameter(oCmd, "Icfilename", DbType.String, vExternalMargineUnPledgeParam.CFilename);                
                currentDatabase.ExecuteNonQuery(oCmd);
                // The result is read back after ExecuteNonQuery. It stays empty if an exception is
                // passed to SendException and that returns.
                vResult = DALDatabase.GetResult(currentDatabase, oCmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
            return vResult;
        }


    }
}
