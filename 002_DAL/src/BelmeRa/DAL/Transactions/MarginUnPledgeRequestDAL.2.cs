/*
 * Reads and saves unpledge requests for a firm through procedures in one package, following the
 * same pattern as the other margin classes. The help and detail reads write their cursors into the
 * caller's BorrowReader. The save call returns the procedure's result string. Nothing is cached
 * between calls; each method creates, runs and disposes its own command. Exceptions are handed to
 * DALException.SendException instead of propagating directly from here.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using System;
    using System.Data;
    using System.Data.Common;


    sealed public class MarginUnPledgeRequestDAL : DALBase
    {
        #region ------ CONSTANT DECLARATION ------
        #endregion

        #region ------ MEMBER VARIABLES DECLARATION ------
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public MarginUnPledgeRequestDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region ------ PUBLIC METHODS ------
        /// <summary>
        /// Two option strings and the pledge sequence number filter the list, which comes back in
        /// one cursor of rows available for unpledging.
        /// </summary>
        public void GetMarginHelp(MargineUnPledgeParam vMargineUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spmarginunpledgehelp");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vMargineUnPledgeParam.ICoption);
                currentDatabase.AddInParameter(cmd, "icmpmrpoption", DbType.String, vMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(cmd, "inpledgeseqno", DbType.Int64, vMargineUnPledgeParam.NPLEDGESEQUENCENO);
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_unpledgeavailable");
                // Unlike the invocation and repledge readers, these calls pass no trailing flag to
                // ExecuteReader.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }

        
         

        /// <summary>
        /// Both the serial number and the pledge sequence number identify the request. The unpledge
        /// option and the general option are passed separately.
        /// </summary>
        public void GetMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginUnpledge.spgetmarginunpledge");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);                
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vMargineUnPledgeParam.NSerialNo);
                currentDatabase.AddInParameter(cmd, "inpledgeseqno", DbType.Int64, vMargineUnPledgeParam.NPLEDGESEQUENCENO);
                currentDatabase.AddInParameter(cmd, "icmpmrpoption", DbType.String, vMargineUnPledgeParam.CUnpledgeoption);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vMargineUnPledgeParam.ICoption);
                // The first cursor holds the request details. The next three are lookup lists
                // (pledge types, subtypes and extra pledge rows), added in the order the reader
                // receives them.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_unpledgedetails");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_addmrpledge");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
        }


        /// <summary>
        /// Only the firm number and the file name reach the procedure. The returned string is
        /// whatever GetResult reads from the result parameter set up by SetResult.
        /// </summary>
        public string SaveMargineUnPledgeDetails(MargineUnPledgeParam vMargineUnPledgeParam, string vUact)
        {
            DbCommand cmd = null;
            // If the catch returns without GetResult having run, the caller gets string.Empty
            // rather than null.
            string vResult = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginunpledge.sp_marginunpledge");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMargineUnPledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vMargineUnPledgeParam.CFilename);
                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception Ex)
            {
                DALException.SendException(Ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return vResult;
        }
        #endregion        
    }
}
