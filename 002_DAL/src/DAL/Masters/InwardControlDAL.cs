/*
 * Records and queries instruction-slip book stock for a firm through dpcdsl procedures.
 * GetChqBookInwardMst loads the master lists, GetChqBookInwardDet narrows them to a slip range or
 * slip number, and GetChqBookIssuedTo queries by book number and file type. These three read
 * methods hand their rows back only through the vBorrowReader they receive. SaveChqBookInward
 * writes an inward record and, for action "I", also reads back the firm's highest transaction
 * number, while SaveChqBookDestroy posts a destruction import file. Every method routes exceptions
 * to DALException.SendException and disposes its command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;


namespace DAL.Masters
{
    public sealed class InwardControlDAL : DALBase
    {
        #region Constructor

        public InwardControlDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor
        #region ChequeBookInward
        /// <summary>
        /// Declares four named cursor outputs, the last for book types, so a caller reading
        /// vBorrowReader must be ready for each set these produce.
        /// </summary>
        public void GetChqBookInwardMst(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqinward");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_BookType");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// The slip range and file type are nullable and are passed through unchanged.
        /// </summary>
        public void GetChqBookInwardDet(int vFirmNumber, long? vStartSlipNo, long? vEndSlipNo, long? vFileType, string cslipno, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqinwarddet");

                currentDatabase.AddInParameter(dbCommand, "ionfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "instartslipnumber", DbType.Int64, vStartSlipNo);
                currentDatabase.AddInParameter(dbCommand, "inendslipnumber", DbType.Int64, vEndSlipNo);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int64, vFileType);
                // A null or empty slip number is replaced by four spaces, so incslipno is never
                // null or empty. Any other value, including whitespace, passes unchanged.
                currentDatabase.AddInParameter(dbCommand, "incslipno", DbType.String, (String.IsNullOrEmpty(cslipno) ? "    " : cslipno));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        public void GetChqBookIssuedTo(int vFirmNumber, long? vBookNo, long? vFileType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqissuedto");

                currentDatabase.AddInParameter(dbCommand, "ionfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "inbooknumber", DbType.Int64, vBookNo);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int64, vFileType);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// The out value is set to empty on entry, so it is assigned on every path, including an
        /// exception that SendException does not rethrow. It gets a real value only when vUact is
        /// exactly "I", and that comparison is case-sensitive.
        /// </summary>
        public string SaveChqBookInward(InwardControlMstSC vInwardControlMstSC, String vUact, out String vNTRANSACTIONNO)
        {
            String strReturnMessage = string.Empty;
            DbCommand dbCommand = null;
            vNTRANSACTIONNO = string.Empty;         
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_chqbookinward");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vInwardControlMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "icslipbooktag", DbType.String, vInwardControlMstSC.CSLIPBOOKTAG);
                currentDatabase.AddInParameter(dbCommand, "idinwarddate", DbType.String, vInwardControlMstSC.DINWARDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "instartslipno", DbType.Int64, vInwardControlMstSC.NSTARTSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "inendslipno", DbType.Int64, vInwardControlMstSC.NENDSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "instartbookno", DbType.Int64, vInwardControlMstSC.NSTARTBOOKNO);
                currentDatabase.AddInParameter(dbCommand, "innoofslipsperbook", DbType.Int64, vInwardControlMstSC.NNOOFSLIPSPERBOOK);
                currentDatabase.AddInParameter(dbCommand, "inendbookno", DbType.String, vInwardControlMstSC.NENDBOOKNO);
                // The operator is the logged-in user's LoginName, not a field of
                // vInwardControlMstSC.
                currentDatabase.AddInParameter(dbCommand, "icoperator", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int16, vInwardControlMstSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icdisbooktype", DbType.String, vInwardControlMstSC.CDISBOOKTYPE);
                currentDatabase.AddInParameter(dbCommand, "intransactionno", DbType.String, vInwardControlMstSC.NTRANSACTIONNO);
                // Applies the same four-space substitution as GetChqBookInwardDet, written here as
                // an explicit null-or-empty test.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, (vInwardControlMstSC.CSLIPNO == null || vInwardControlMstSC.CSLIPNO == string.Empty) ? "    " : vInwardControlMstSC.CSLIPNO);

                
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The message registered by SetResult is read back whatever the action, and it is
                // the method's return value.
                strReturnMessage = DALDatabase.GetResult(currentDatabase, dbCommand);                

                if (vUact == "I")
                {
                    // The procedure command is disposed and nulled before the query is built. This
                    // way the finally block only ever disposes the command currently held, even if
                    // GetSqlStringCommand throws.
                    dbCommand.Dispose();
                    dbCommand = null;
                    // The transaction number comes from a separate max() query over
                    // tblchqbookinward for the same firm, run after the procedure has finished.
                    // The firm number is formatted straight into the SQL text.
                    string strSql = String.Format(@"select max(ntransactionno)
                                                    from tblchqbookinward
                                                    where nfirmnumber = {0}", vInwardControlMstSC.NFIRMNUMBER);
                    dbCommand = currentDatabase.GetSqlStringCommand(strSql);
                    // ExecuteScalarString returns the value as text, which is the form the out
                    // parameter carries back.
                    vNTRANSACTIONNO = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
                }                
            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return strReturnMessage;

        }

        /// <summary>
        /// Sends a destroy import to dpcdsl.sp_ChqBookDestroy. Here the firm number and file type
        /// are bound as DbType.Double, unlike the integer types used in SaveChqBookInward. The
        /// directory is always empty, so only vImportFileName names the file.
        /// </summary>
        public string SaveChqBookDestroy(InwardControlMstSC vInwardControlMstSC, String vUact, String vImportFileName)
        {
            DbCommand dbCommand = null;
            String strReturnMessage = String.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ChqBookDestroy");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vInwardControlMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);                
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Double, vInwardControlMstSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, "");
                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportFileName);
                currentDatabase.ExecuteNonQuery(dbCommand);
                strReturnMessage = DALDatabase.GetResult(currentDatabase, dbCommand);


            }
            catch (Exception objException)
            {
                DALException.SendException(objException);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // Returns the empty string if the call throws and SendException returns; otherwise it
            // returns the procedure's result message.
            return strReturnMessage;
        }

        #endregion ChequeBookInward

    }
}
