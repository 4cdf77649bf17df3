/*
 * Revokes client transfer instructions and supports that step with slip lookups through the
 * internal rejection procedures. Two read methods stream instruction and slip-total rows into a
 * BorrowReader, and ValidateSlipNo counts matching rows in tblserial for a firm, numeric slip and
 * slip text. SaveInstructionRevoke first asks ValidateConnection.checkRoles about the
 * IREOTHERSINST role of the logged-in user, then runs the revoke under a new slip number. All
 * methods use the inherited currentDatabase and pass failures to DALException.SendException.
 */
using System;
using System.Data;
using Model.Authentication;
using Model.Transactions;
using Model.CRUD;
using TelraVio;

namespace DAL.Transactions
{
    /// <summary>
    /// InstructionRevokeDAL Class
    /// </summary>
    public sealed class InstructionRevokeDAL : DALBase
    {

        #region Constructors Block

        /// <summary>
        /// InstructionRevokeDAL Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public InstructionRevokeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }

        #endregion

        #region Get Method

        /// <summary>
        /// Lists instructions for revocation for a firm and file type through the single
        /// cur_out_instrevoke cursor.
        /// </summary>
        public void GetInstructionRevokeDetails(int vFirmnumber,int vFiletype, BorrowReader vBorrowReader)
        {
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getinstrevoke"))
                {
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vFiletype);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_instrevoke");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }


        /// <summary>
        /// A slip is identified by both its numeric serial and its text form. Both go to the
        /// procedure, and the totals arrive through cur_total_slips.
        /// </summary>
        public void GetTotalSlipDetails(int vFirmnumber,long vSlipNo,string vSlipNoChar, int vFiletype, BorrowReader vBorrowReader)
        {
            try
            {
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_getsliptotal"))
                {
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vFiletype);
                    currentDatabase.AddInParameter(cmd, "inserialno", DbType.Int64, vSlipNo);
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String,vSlipNoChar);
                    DALDatabase.AddCursor(currentDatabase, cmd, "cur_total_slips");
                    DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
        }

        /// <summary>
        /// Returns how many tblserial rows match the firm, numeric serial and slip text. A result
        /// of 0 means none, and any count above 0 means such a slip row exists.
        /// </summary>
        public int ValidateSlipNo(int vFirmnumber, long vNewSlipNo,string vSlipNoChar)
        {
            // Stays 0 if the scalar is never read.
            int NTOTALSLIPS = 0 ;
            try
            {
                // Firm and serial are numeric, so string.Format writes them as digits into the
                // SQL: firm 12 and serial 900 give nfirmnumber=12 and nserialno=900. The slip text
                // is bound through the :icslipno parameter.
                using (var cmd = this.currentDatabase.GetSqlStringCommand(string.Format("select count(*) from tblserial where tblserial.nfirmnumber={0} and tblserial.nserialno={1} and tblserial.cslipno=:icslipno", vFirmnumber, vNewSlipNo)))
                {
                    currentDatabase.AddInParameter(cmd, "icslipno", DbType.String, vSlipNoChar);
                    NTOTALSLIPS = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return NTOTALSLIPS;
        }

        public string SaveInstructionRevoke(InstructionRevokeParamSC vInstructionRevokeParamSC)
        {
            string OUTREMARKS = null;
            try
            {
                // The role check uses the same database as the revoke. Any reply other than the
                // exact text OK is passed to DALException.SendMessage before the procedure is
                // built.
                ValidateConnection vValidateConnection = new ValidateConnection { OraConnection = currentDatabase };
                string vValidMessage = vValidateConnection.checkRoles("IREOTHERSINST", CurrUserObj.LoginName);
                if (vValidMessage != "OK")
                    DALException.SendMessage(vValidMessage);
                using (var cmd = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_internalrejection.sp_instructionrevoke"))
                {
                    DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vInstructionRevokeParamSC.FirmNumber);
                    currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vInstructionRevokeParamSC.ICUACT);
                    currentDatabase.AddInParameter(cmd, "infiletype", DbType.Int32, vInstructionRevokeParamSC.FileType);
                    currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vInstructionRevokeParamSC.FileName);
                    currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, "");
                    // Old serial and subtransaction are always 0. The revoke is keyed by firm,
                    // file type, file name and the new slip number, with the execution date passed
                    // as text from the parameter object.
                    currentDatabase.AddInParameter(cmd, "inoldserialno", DbType.Int32, 0);
                    currentDatabase.AddInParameter(cmd, "innewserialno", DbType.Int64, vInstructionRevokeParamSC.NewSlipNo);
                    currentDatabase.AddInParameter(cmd, "icexecutiondate", DbType.String, vInstructionRevokeParamSC.ExecutionDate);
                    currentDatabase.AddInParameter(cmd, "insubtransaction", DbType.Int32,0);
                    currentDatabase.ExecuteNonQuery(cmd);
                    OUTREMARKS = DALDatabase.GetResult(currentDatabase, cmd);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            return OUTREMARKS;
        }

        #endregion

    }
}
