/*
 * Manages the cheque or slip book inward register through stored procedures and one inline query.
 * Three readers fill the caller's BorrowReader: the master data as four cursors, inward details
 * for a slip range, and the holder a given book was issued to. SaveChqBookInward records an inward
 * batch. On an insert it also looks up the firm's highest transaction number. SaveChqBookDestroy
 * runs a destroy import from a named file. Both saves return procedure result text through the
 * SetResult/GetResult pair. Commands are disposed in finally.
 */
using System;
using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    public sealed class InwardControlDAL : DALBase
    {


        #region Constructor
        public InwardControlDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        #endregion Constructor

        #region Public Methods
        #region Gets
        #region ChqBookInward
        /// <summary>
        /// Nothing is returned. vBorrowReader receives all four cursors from one procedure call.
        /// </summary>
        public void GetChqBookInwardMst(int vFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqinward");

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);

                //Get Cursors
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");
                // The reader gets the cursors in this order: first, second and third table, then
                // the book-type cursor.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_BookType");


                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }

            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        /// <summary>
        /// Each nullable slip number and the file type are handed to AddInParameter as given.
        /// </summary>
        public void GetChqBookInwardDet(int vFirmNumber, long? vStartSlipNo, long? vEndSlipNo, long? vFileType,string cslipno, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqinwarddet");

                currentDatabase.AddInParameter(dbCommand, "ionfirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "instartslipnumber", DbType.Int64, vStartSlipNo);
                currentDatabase.AddInParameter(dbCommand, "inendslipnumber", DbType.Int64, vEndSlipNo);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int64, vFileType);
                // A null or empty slip number is replaced by four spaces before it is sent.
                currentDatabase.AddInParameter(dbCommand, "incslipno", DbType.String, string.IsNullOrEmpty(cslipno) ? "    " : cslipno);
                //Get Cursors
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_first_table");

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        /// <summary>
        /// Looks up who the book was issued to, by firm, book number and file type, and returns the
        /// result in a single cursor.
        /// </summary>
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
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion ChqBookInward
        #endregion Gets

        #region Saves
        #region ChqBookInward

        /// <summary>
        /// Returns the procedure's result text. vNTRANSACTIONNO is filled only when vUact is "I".
        /// In every other case it keeps the empty string it is given first.
        /// </summary>
        public string SaveChqBookInward(InwardControlMstSC vInwardControlMstSC, string vUact, out string vNTRANSACTIONNO)
        {
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            vNTRANSACTIONNO = string.Empty;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_chqbookinward");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int16, vInwardControlMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "icslipbooktag", DbType.String, vInwardControlMstSC.CSLIPBOOKTAG);
                // The inward date is formatted with the current culture, so the culture decides
                // which separator replaces "/".
                currentDatabase.AddInParameter(dbCommand, "idinwarddate", DbType.String, vInwardControlMstSC.DINWARDDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "instartslipno", DbType.Int64, vInwardControlMstSC.NSTARTSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "inendslipno", DbType.Int64, vInwardControlMstSC.NENDSLIPNO);
                currentDatabase.AddInParameter(dbCommand, "instartbookno", DbType.Int64, vInwardControlMstSC.NSTARTBOOKNO);
                currentDatabase.AddInParameter(dbCommand, "innoofslipsperbook", DbType.Int64, vInwardControlMstSC.NNOOFSLIPSPERBOOK);
                currentDatabase.AddInParameter(dbCommand, "inendbookno", DbType.String, vInwardControlMstSC.NENDBOOKNO);
                // The operator comes from the logged-in user held by DALBase, not from the record
                // being saved.
                currentDatabase.AddInParameter(dbCommand, "icoperator", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int16, vInwardControlMstSC.NFILETYPE);
                currentDatabase.AddInParameter(dbCommand, "icdisbooktype", DbType.String, vInwardControlMstSC.CDISBOOKTYPE);
                currentDatabase.AddInParameter(dbCommand, "intransactionno", DbType.String, vInwardControlMstSC.NTRANSACTIONNO);
                // A null or empty slip number becomes four spaces, the same substitution that
                // GetChqBookInwardDet makes.
                currentDatabase.AddInParameter(dbCommand, "icslipno", DbType.String, vInwardControlMstSC.CSLIPNO == null || vInwardControlMstSC.CSLIPNO == string.Empty ? "    " : vInwardControlMstSC.CSLIPNO);
               

                currentDatabase.ExecuteNonQuery(dbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

                // Only after an insert does a second query run, reading the highest transaction
                // number stored for this firm.
                if (vUact == "I")
                {
                    // The first command is disposed and set to null before the next one is
                    // created. If GetSqlStringCommand throws, the finally block then does not
                    // dispose the same command a second time.
                    dbCommand.Dispose();
                    dbCommand = null;
                    string vsqlString = @"select max(ntransactionno)
                                                    from TBLCDSLCHQBOOKINWARD
                                                    where nfirmnumber = :nfirmnumber";
                    dbCommand = currentDatabase.GetSqlStringCommand(vsqlString);
                    currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int64, vInwardControlMstSC.NFIRMNUMBER);

                    // The scalar is returned as text and passed to the caller as vNTRANSACTIONNO.
                    vNTRANSACTIONNO = DALDatabase.ExecuteScalarString(currentDatabase, dbCommand);
                }

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }
        /// <summary>
        /// Runs the destroy import for the given file name and file type. Returns the procedure's
        /// result text.
        /// </summary>
        public string SaveChqBookDestroy(InwardControlMstSC vInwardControlMstSC, string vUact, string vImportFileName)
        {
            DbCommand dbCommand = null;
            // This starts as null, unlike the other save methods, so a caught failure returns null
            // instead of an empty string.
            string vResult = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_ChqBookDestroy");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vInwardControlMstSC.NFIRMNUMBER);

                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);

                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Double, vInwardControlMstSC.NFILETYPE);

                // The file directory is always an empty string. Only the import file name
                // identifies the source.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, string.Empty);

                currentDatabase.AddInParameter(dbCommand, "icimportfilename", DbType.String, vImportFileName);

                currentDatabase.ExecuteNonQuery(dbCommand);

                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }

            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return vResult;
        }

        #endregion ChqBookInward
        #endregion Saves
        #endregion Public Methods

    }
}
