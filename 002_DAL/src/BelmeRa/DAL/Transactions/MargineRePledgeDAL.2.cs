/*
 * Loads and saves margin repledge data through two procedures in one package. The read fills the
 * caller's BorrowReader with one detail cursor and three lookup cursors. The save returns the
 * procedure's result text. No state is shared between the two calls, and each disposes its command
 * in finally.
 */
namespace BelmeRa.DAL.Transactions
{
    using global::DAL;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Transactions;
    using System;
    using System.Data;
    using System.Data.Common;
    

    sealed public class MargineRePledgeDAL : DALBase
    {
        #region ------ CONSTANT DECLARATION ------
        #endregion

        #region ------ MEMBER VARIABLES DECLARATION ------
        #endregion

        #region ------ CONSTRUCTORS AND END METHODS ------
        public MargineRePledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region ------ PUBLIC METHODS ------
        /// <summary>
        /// The record is picked by firm, option, pledge sequence number, serial number and client
        /// BO id. Sequence and serial numbers go as Int64.
        /// </summary>
        public void GetMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginRepledge.spmarginrepledge");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vMargineRePledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vMargineRePledgeParam.ICoption);
                currentDatabase.AddInParameter(cmd, "inpledgesequenceno", DbType.Int64, vMargineRePledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vMargineRePledgeParam.Nserialno);
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vMargineRePledgeParam.CClientBoid);
                // The cursors are added in the order the reader will expose them: details, pledge
                // types, subtypes, then the extra pledge rows.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_cMRpledgedetails ");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, cmd, " cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, cmd, " cur_out_addMRpledge");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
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
        /// Unlike the invocation and unpledge saves, this save sends the user action vUact and no
        /// firm number. The file directory is always a single space.
        /// </summary>
        public string SaveMargineRePledgeDetails(MargineRePledgeParam vMargineRePledgeParam,string vUact)
        {
            DbCommand cmd = null;
            string vResult = string.Empty;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand ("dpcdsl.pk_marginRepledge.spmarginrepladgedetais");
                // SetResult is called before the inputs, and GetResult is called after
                // ExecuteNonQuery on the same command.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(cmd, "Icfilename", DbType.String, vMargineRePledgeParam.CFilename);
                currentDatabase.AddInParameter(cmd, "Icfiledirectory", DbType.String, " ");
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
