/*
 * Handles the database side of issuing slip books to three kinds of holder: clients, POA holders
 * and branches. Most calls go to stored procedures in the chequebook packages, and a few run
 * inline SQL against the book inward and inward-detail tables. Each method builds one DbCommand on
 * the inherited currentDatabase, binds its inputs and runs it. It then reads output parameters, or
 * passes the rows to a caller-supplied BorrowReader, and disposes the command in finally whether
 * or not the call failed. Failures go to DALException.SendException rather than being thrown from
 * here, so when that call returns, the method ends with its default value. The logged-in user's
 * branch-login flag and financial year, read from CurrUserObj, change what several queries return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    /// <summary>
    /// Declares no fields of its own, so calls do not depend on each other and can run in any order
    /// on one instance.
    /// </summary>
    public sealed class IssueInstructionBookDAL : DALBase
    {
        /// <summary>
        /// Passes the user to DALBase. Several methods below read CurrUserObj.IsBranchLogin and
        /// CurrUserObj.CFINANCIALYEAR, so those calls depend on the user supplied here.
        /// </summary>
        public IssueInstructionBookDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Returns the DataSet built from four ref cursors for a book-number range and file type.
        /// It also writes the start slip, end slip, slip count and result text back into the
        /// parameter object, so the caller reads those outputs from the same object after the call.
        /// </summary>
        public DataSet GetChqBookDetails(ref IssueInstructionBookParam vIssueInstructionBookParam)
        {
            DataSet ldsTables = null;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqbookdetails");

                // SetResult is called first and paired with the GetResult read at the end; every
                // method here that reads GetResult calls SetResult before executing.
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                currentDatabase.AddInParameter(lDbCommand, "ionfirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "inbooknumberfrom", DbType.Int64, vIssueInstructionBookParam.inbooknumberfrom);
                currentDatabase.AddInParameter(lDbCommand, "inbooknumberto", DbType.Int64, vIssueInstructionBookParam.inbooknumberto);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int64, vIssueInstructionBookParam.infiletype);
                
                // These output slots are empty until the procedure has run, which is why they are
                // copied into the parameter object only after ExecuteDataSet.
                currentDatabase.AddOutParameter(lDbCommand, "onstartslipnumber", DbType.Int64, 500);
                currentDatabase.AddOutParameter(lDbCommand, "onendslipnumber", DbType.Int64, 500);
                currentDatabase.AddOutParameter(lDbCommand, "onnumberofslips", DbType.Int64, 500);

                // The four cursors added here are what ExecuteDataSet turns into the tables of the
                // returned DataSet.
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_disbooktype");

                ldsTables = currentDatabase.ExecuteDataSet(lDbCommand);
                
                // The Int64 outputs are read back as int into the parameter object's fields.
                vIssueInstructionBookParam.onstartslipnumber = DALDatabase.GetValue<int>(currentDatabase, lDbCommand, "onstartslipnumber");
                vIssueInstructionBookParam.onendslipnumber = DALDatabase.GetValue<int>(currentDatabase, lDbCommand, "onendslipnumber");
                vIssueInstructionBookParam.onnumberofslips = DALDatabase.GetValue<int>(currentDatabase, lDbCommand, "onnumberofslips");
                vIssueInstructionBookParam.ocresult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception lException)
            {
                // If SendException returns instead of throwing, ldsTables is still null, and the
                // output fields may keep their earlier values. Callers therefore need to handle a
                // null DataSet.
                DALException.SendException(lException);
            }
            finally
            {
                // Disposal sits in finally so the command is released on both paths. The null
                // check covers a failure inside GetStoredProcCommand, before any command exists.
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return ldsTables;
        }

        /// <summary>
        /// Streams a branch's data for one branch code through three cursors (branch record, issued
        /// books, branch-to-client rows) into vBorrowReader. Nothing is returned, so the caller
        /// sees results only through the reader.
        /// </summary>
        public void GetBranchRecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetbranchrecord");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                // icmultipledp is passed through unchanged from the parameter object, as in the
                // client, POA and listing calls.
                currentDatabase.AddInParameter(lDbCommand, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(lDbCommand, "icbranchcode", DbType.String, vIssueInstructionBookParam.icbranchcode);

                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cbranchrecord");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cchequebookissued");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cBranchToClient");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Looks up one client by icclientboid and streams two cursors to the reader. The lookup is
        /// scoped by the current user's financial year and branch-login flag.
        /// </summary>
        public void GetClientRecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetborecordwpf");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(lDbCommand, "icclientboid", DbType.String, vIssueInstructionBookParam.icclientboid);
                // These two inputs come from the logged-in user, not from the parameter object, so
                // the same parameter object can return different rows for different users.
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(lDbCommand, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_second_table");
                
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);

            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        
        /// <summary>
        /// Looks up a POA holder by icmasterpoaid and streams the holder's record cursor and
        /// issued-books cursor to the reader.
        /// </summary>
        public void GetPOARecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetpoarecord");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(lDbCommand, "icmasterpoaid", DbType.String, vIssueInstructionBookParam.icmasterpoaid);


                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cclientrecord");
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
               
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Lists the books already issued to one client through a single cursor. Firm number is
        /// bound as Int32 here, while the lookup methods above bind it as Int64.
        /// </summary>
        public void GetChqBookIssueClient(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequebookissued");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icclientboid", DbType.String,vIssueInstructionBookParam.icclientboid);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// POA counterpart of GetChqBookIssueClient: it is keyed by icmasterpoaid and calls the POA
        /// issued-books procedure.
        /// </summary>
        public void GetChqBookIssuePOA(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoachequebookissued");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icmasterpoaid", DbType.String,vIssueInstructionBookParam.icmasterpoaid);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Branch counterpart; it calls the pk_branchchequebook package rather than pk_chequebook.
        /// The branch code is bound under the name lcbranchcode.
        /// </summary>
        public void GetChqBookIssueBranch(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spgetslipesissued");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "lcbranchcode", DbType.String,vIssueInstructionBookParam.icbranchcode);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Takes the firm number and a string directly instead of the parameter object. The string
        /// is bound as text to inbooknumber, and rows come back through the cchequebookissued
        /// cursor.
        /// </summary>
        public void GetBranchToClient(int vFirmNumber,string vBranchCode, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchqbookbranchtoclient");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "inbooknumber", DbType.String, vBranchCode);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Streams unused slips between vStartSlip and vEndSlip for one file type and slip
        /// character, through the CurrRef cursor. The client, branch and POA variants bind the same
        /// five inputs and differ only in the procedure they call.
        /// </summary>
        public void GetUnusedSlipForClient(int vFirmNumber, long vStartSlip, long vEndSlip, long vFileType,string vSlipChar,BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spunusedslips");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(lDbCommand, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vSlipChar);
                
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "CurrRef");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Branch variant of the unused-slip lookup, served from the pk_branchchequebook package.
        /// </summary>
        public void GetUnusedSlipForBranch(int vFirmNumber, long vStartSlip, long vEndSlip, long vFileType, string vSlipChar, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spunusedbranch");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(lDbCommand, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vSlipChar);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "CurrRef");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// POA variant of the unused-slip lookup, using the POA unused-slips procedure in
        /// pk_chequebook.
        /// </summary>
        public void GetUnusedSlipForPOA(int vFirmNumber, long vStartSlip, long vEndSlip, long vFileType, string vSlipChar, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spunusedpoaslips");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(lDbCommand, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vSlipChar);
                DALDatabase.AddCursor(currentDatabase, lDbCommand, "CurrRef");

                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// Lists books for an option code, bound from icoption under the name icoptioncode. Like
        /// GetClientRecord, it is scoped by the user's branch-login flag and financial year.
        /// </summary>
        public void GetDistintClientInstructionBook(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spGetDistintInstructionBook");
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(lDbCommand, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(lDbCommand, "icoptioncode", DbType.String, vIssueInstructionBookParam.icoption);
                currentDatabase.AddInParameter(lDbCommand, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(lDbCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                DALDatabase.AddCursor(currentDatabase, lDbCommand, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader, true);
            }
            catch (Exception lException)
            {
                DALException.SendException(lException);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Posts one client book issue through spchequeBook and returns the procedure's result
        /// text. vUact goes straight to icuact, and vOldSlipNo and vOldBookNo go to inoldslip and
        /// inoldbook unchanged.
        /// </summary>
        public string SaveClientInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC,long vOldSlipNo, long vOldBookNo, string vUact)
        {
            string lcRetValue = string.Empty;
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequeBook");

                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vUact);
                // This cast throws InvalidCastException when the master object is not a
                // ClientDetailsSC. The catch then takes it, and the method returns string.Empty if
                // SendException returns.
                currentDatabase.AddInParameter(lDbCommand, "icclientboid", DbType.String, ((ClientDetailsSC)vIssueInstructionMstSC).CCLIENTBOID);
                // Issue and dispatch dates pass through DALDatabase.GetDate and are bound as
                // strings, not as date types.
                currentDatabase.AddInParameter(lDbCommand, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));
                currentDatabase.AddInParameter(lDbCommand, "inbooknumber", DbType.Int64, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "instartchequeno", DbType.Int64, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                // The total slip count comes from NTOTALSLIPSTO here, whereas the POA save reads
                // NTOTALSLIPS.
                currentDatabase.AddInParameter(lDbCommand, "intotalcheques", DbType.Int64, vIssueInstructionBookSC.NTOTALSLIPSTO);
                
                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Int32, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(lDbCommand, "indispatchcode", DbType.Int32, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(lDbCommand, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));

                currentDatabase.AddInParameter(lDbCommand, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
                currentDatabase.AddInParameter(lDbCommand, "icdisbooktype", DbType.String, vIssueInstructionBookSC.CDISBOOKTYPE);
               
                currentDatabase.AddInParameter(lDbCommand, "inoldslip", DbType.Int64, vOldSlipNo);
                currentDatabase.AddInParameter(lDbCommand, "inoldbook", DbType.Int64, vOldBookNo);
                currentDatabase.AddInParameter(lDbCommand, "intobooknumber", DbType.Int64, vIssueInstructionBookSC.NBOOKNUMBERTO);
                // A branch-login value of exactly "Y" sends 2; any other value, including null,
                // sends 0. The POA save always sends 0, and the branch save sends no infiredfrom
                // at all.
                currentDatabase.AddInParameter(lDbCommand, "infiredfrom", DbType.Int32, CurrUserObj.IsBranchLogin=="Y"?2:0);
                // A null or empty slip character is replaced by four spaces, so the procedure
                // always receives a non-empty string here. The POA and branch saves pass CSLIPNO
                // through unchanged.
                if (vIssueInstructionBookSC.CSLIPNO != null && !(vIssueInstructionBookSC.CSLIPNO == string.Empty))
                    currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vIssueInstructionBookSC.CSLIPNO);
                else
                    currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, "    ");
                // The receipt date skips GetDate. It is sent as fourteen digits with no
                // separators: two-digit day, two-digit month, four-digit year, then 24-hour hour,
                // minute and second.
                currentDatabase.AddInParameter(lDbCommand, "indateofreceipt", DbType.String, vIssueInstructionBookSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));
                 // AnalyseParameter receives the command after every input is bound and just
                 // before execution. This is the only save that calls it.
                 Analyser.AnalyseParameter(lDbCommand, false);
                // The procedure is run as a non-query, and the result text it set is read straight
                // afterwards.
                currentDatabase.ExecuteNonQuery(lDbCommand);
               
                lcRetValue = DALDatabase.GetResult(currentDatabase, lDbCommand);



            }
            catch (Exception e)
            {
                // On failure lcRetValue stays string.Empty if SendException returns. A caller
                // comparing the result text alone cannot tell that case apart from an empty
                // result.
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;
        }

        /// <summary>
        /// POA save: keyed by CMASTERPOAID, bound as icpoaid, and adds icoperator. All numeric
        /// inputs are bound as DbType.Double rather than Int32 or Int64.
        /// </summary>
        public string SavePOAInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, long vOldSlipNo, long vOldBookNo, string vUact)
        {
            string lcRetValue = string.Empty;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoachequebook");

                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Double, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lDbCommand, "icpoaid", DbType.String, vIssueInstructionMstSC.CMASTERPOAID);
                currentDatabase.AddInParameter(lDbCommand, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));
                currentDatabase.AddInParameter(lDbCommand, "inbooknumber", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "instartchequeno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "intotalcheques", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPS);
                currentDatabase.AddInParameter(lDbCommand, "icoperator", DbType.String, vIssueInstructionBookSC.COPERATOR);

                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Double, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(lDbCommand, "indispatchcode", DbType.Double, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(lDbCommand, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));

                currentDatabase.AddInParameter(lDbCommand, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
               
                currentDatabase.AddInParameter(lDbCommand, "inoldslip", DbType.Double, vOldSlipNo);
                currentDatabase.AddInParameter(lDbCommand, "inoldbook", DbType.Double, vOldBookNo);
                currentDatabase.AddInParameter(lDbCommand, "intobooknumber", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBERTO);
                // infiredfrom is fixed at 0 here, whatever the user's branch-login flag.
                currentDatabase.AddInParameter(lDbCommand, "infiredfrom", DbType.Double, 0);
                // CSLIPNO goes through as is, with no four-space substitution for null or empty.
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vIssueInstructionBookSC.CSLIPNO);
                currentDatabase.AddInParameter(lDbCommand, "indateofreceipt", DbType.String, vIssueInstructionBookSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));

                currentDatabase.ExecuteNonQuery(lDbCommand);
                lcRetValue = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;
        }
        /// <summary>
        /// Branch save passes both ends of a book range: the start book with its start slip, end
        /// slip and slip count, and the end book with its own three values, plus NTRANSACTIONNO. It
        /// takes no old slip or book numbers.
        /// </summary>
        public string SaveBranchInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, string vUact)
        {
            string lcRetValue = string.Empty;
            DbCommand lDbCommand = null;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spchequebook");

                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Double, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icuact", DbType.String, vUact);
                // Same cast as the client save, but it reads CBRANCHCODE; a master object of any
                // other type fails here.
                currentDatabase.AddInParameter(lDbCommand, "icbranchcode", DbType.String, ((ClientDetailsSC)vIssueInstructionMstSC).CBRANCHCODE);
                currentDatabase.AddInParameter(lDbCommand, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));

                currentDatabase.AddInParameter(lDbCommand, "infiletype", DbType.Double, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(lDbCommand, "icoperator", DbType.String, vIssueInstructionBookSC.COPERATOR);
                currentDatabase.AddInParameter(lDbCommand, "indispatchcode", DbType.Double, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(lDbCommand, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));

                currentDatabase.AddInParameter(lDbCommand, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
                currentDatabase.AddInParameter(lDbCommand, "instartbookno", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "infromstartslipno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "infromendslipno", DbType.Double, vIssueInstructionBookSC.NENDSLIPNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "infromtotalslips", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPS);
                currentDatabase.AddInParameter(lDbCommand, "inendbookno", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBERTO);
                currentDatabase.AddInParameter(lDbCommand, "inendstartslipno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBERTO);
                currentDatabase.AddInParameter(lDbCommand, "inendendslipno", DbType.Double, vIssueInstructionBookSC.NENDSLIPNUMBERTO);
                currentDatabase.AddInParameter(lDbCommand, "inendtotalslips", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPSTO);
                currentDatabase.AddInParameter(lDbCommand, "intransactionno", DbType.Double, vIssueInstructionMstSC.NTRANSACTIONNO);
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vIssueInstructionBookSC.CSLIPNO);
                currentDatabase.ExecuteNonQuery(lDbCommand);
                lcRetValue = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;
        }
        /// <summary>
        /// Returns how many inward rows for the firm have tag 'P' and a book range containing
        /// vFrombookNo, so 0 means no such range. BETWEEN is inclusive: with a range of 100 to 150,
        /// books 100 and 150 both count and 151 does not.
        /// </summary>
        public int ValidateBookNo(int vFirmNumber, long vFrombookNo)
        {
            int lcRetValue = 0;
            DbCommand lDbCommand = null;
            string sql=string.Empty;
            try
            {
                sql =string.Format( @"select count(*) from TBLCDSLCHQBOOKINWARD where nfirmnumber = {0}
                                        and {1}  between nstartbookno and nendbookno and cslipbooktag = 'P'",vFirmNumber,vFrombookNo);
                lDbCommand = currentDatabase.GetSqlStringCommand(sql);
                // The scalar count becomes the return value; if SendException returns, the result
                // stays 0, the same as "not found".
                lcRetValue =DALDatabase.ExecuteScalarInt(currentDatabase,lDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;

        }
        /// <summary>
        /// Streams the start slip, end slip and slip character of one book for a file type from the
        /// inward-detail table. Which allotment flags are hidden depends on vcBranchLogin.
        /// </summary>
        public void GetNextBookNoDetailsClient(int vFirmNumber, long vFrombookNo, int vFileType,
            string vcBranchLogin, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            string sql = string.Empty;
            try
            {
                // Only "Y" takes the first query, which hides only 'D' rows; any other value also
                // hides 'B' rows. In SQL, != is not true when calloted is null, so rows with a
                // null calloted are excluded by both queries.
                if (vcBranchLogin == "Y")
                {
                    sql = string.Format(@"select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
                                            TBLCDSLCHQBOOKINDET where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
                                            and calloted!='D'", vFirmNumber, vFrombookNo, vFileType);
                }
                else
                {
                    sql = string.Format(@"select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
                                            TBLCDSLCHQBOOKINDET where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
                                            and calloted!='D' and calloted!='B'", vFirmNumber, vFrombookNo, vFileType);
                }
                lDbCommand = currentDatabase.GetSqlStringCommand(sql);
                // The SQL-text readers call ExecuteReader without the trailing true that the
                // stored-procedure readers pass.
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

        }

        /// <summary>
        /// Branch form of the lookup: it always hides only 'D' rows, matching the branch-login
        /// query of GetNextBookNoDetailsClient.
        /// </summary>
        public void GetNextBookNoDetailsBranch(int vFirmNumber, long vFrombookNo, int vFileType, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            string sql = string.Empty;
            try
            {
                sql = string.Format(@" select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
TBLCDSLCHQBOOKINDET where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
and calloted!='D'", vFirmNumber, vFrombookNo, vFileType);
                lDbCommand = currentDatabase.GetSqlStringCommand(sql);
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }
        /// <summary>
        /// POA form of the lookup: it hides 'D' and 'B' rows like the non-branch client query. It
        /// also requires the book to fall inside a 'P' inward range, the same test ValidateBookNo
        /// counts.
        /// </summary>
        public void GetNextBookNoDetailsPOA(int vFirmNumber, long vFrombookNo, int vFileType, BorrowReader vBorrowReader)
        {
            DbCommand lDbCommand = null;
            string sql = string.Empty;
            try
            {
                // The EXISTS subquery never refers to the outer row, so it is true or false for
                // the whole query. If the book lies in no 'P' range, no detail rows come back at
                // all.
                sql = string.Format(@"select TBLCDSLCHQBOOKINDET.nstartslipno, TBLCDSLCHQBOOKINDET.nendslipno,TBLCDSLCHQBOOKINDET.cslipno 
  from TBLCDSLCHQBOOKINDET
 where nfirmnumber = {0}
   and nbooknumber = {1}
   and nfiletype = {2}
   and calloted != 'D'
   and calloted != 'B'
   and exists (select 'X'
          from TBLCDSLCHQBOOKINWARD
         where nfirmnumber = {0}
           and {1} between TBLCDSLCHQBOOKINWARD.nstartbookno and TBLCDSLCHQBOOKINWARD.nendbookno
           and TBLCDSLCHQBOOKINWARD.cslipbooktag = 'P')", vFirmNumber, vFrombookNo, vFileType);
                lDbCommand = currentDatabase.GetSqlStringCommand(sql);
                DALDatabase.ExecuteReader(currentDatabase, lDbCommand, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Gets the next number from the onnextslipnumber output of a procedure chosen by
        /// vWindowType. The client and branch windows share spgetnextslipbook, and the POA window
        /// uses spgetnextpoaslipbook. The method returns 0 when SendException returns after a
        /// failure.
        /// </summary>
        public long GetNextBookNo(int vFirmNumber, string vGetOnlot, string vFileType,string vLot,WindowType vWindowType)
        {
            long lcRetValue = 0;
            DbCommand lDbCommand = null;

            try
            {
                switch(vWindowType)
                {
                    case WindowType.Client_Instruction_Issue:
                        lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetnextslipbook");
                        break;
                    case WindowType.POA_Instruction_Issue:
                         lDbCommand = currentDatabase.GetStoredProcCommand(" dpcdsl.pk_chequebook.spgetnextpoaslipbook");
                        break;
                    case WindowType.Branch_Instruction_Issue:
                         lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetnextslipbook");
                        break;
                }


                // The output is registered before the inputs and read with GetValue<long> after
                // execution.
                currentDatabase.AddOutParameter(lDbCommand, "onnextslipnumber", DbType.Int64, 5000);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(lDbCommand, "icgetonlot", DbType.String, vGetOnlot);
                // vFileType and vLot arrive as strings but are bound as Int64, so they need to
                // hold numeric text for the provider to convert them.
                currentDatabase.AddInParameter(lDbCommand, "innfiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(lDbCommand, "inlot", DbType.Int64, vLot);
               

                currentDatabase.ExecuteNonQuery(lDbCommand);

                lcRetValue = DALDatabase.GetValue<long>(currentDatabase, lDbCommand, "onnextslipnumber");

            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;
        }

        /// <summary>
        /// Returns, as a string, the start book number of the 'L' inward book whose slip range
        /// contains both vStartSlipNo and vEndSlipNo and whose slip character matches. For a row
        /// covering slips 1001 to 1050, slips 1010 and 1040 match; slips 1040 and 1060 do not,
        /// because 1060 lies outside the range.
        /// </summary>
        public string GetIssueSlipDetails(int vFirmNumber, long vStartSlipNo, long vEndSlipNo, string vSlipChar)
        {
            DbCommand lDbCommand = null;
            string sql=string.Empty;
            string lcRetVal = string.Empty;
            try
            {
                // Firm and slip numbers are formatted into the SQL text, while the slip character
                // is bound through the :icslipno placeholder added below.
                sql = string.Format(@"Select TBLCDSLCHQBOOKINWARD.nstartbookno as nstartbookno From TBLCDSLCHQBOOKINWARD 
                                            Where TBLCDSLCHQBOOKINWARD.nfirmnumber = {0}
                                            and TBLCDSLCHQBOOKINWARD.cdisbooktype='L' 
                                            and {1} between TBLCDSLCHQBOOKINWARD.nstartslipno and TBLCDSLCHQBOOKINWARD.nendslipno 
                                            and {2} between TBLCDSLCHQBOOKINWARD.nstartslipno and TBLCDSLCHQBOOKINWARD.nendslipno 
                                            and TBLCDSLCHQBOOKINWARD.cslipno = :icslipno", vFirmNumber, vStartSlipNo, vEndSlipNo);
                lDbCommand = currentDatabase.GetSqlStringCommand(sql);
                currentDatabase.AddInParameter(lDbCommand, "icslipno", DbType.String, vSlipChar);
                lcRetVal =DALDatabase.ExecuteScalarString(currentDatabase,lDbCommand);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetVal;
        }
        /// <summary>
        /// Runs the spreadsheet-export procedure for a firm and option. It returns a list with the
        /// result text at index 0 and the oexcelfile output, up to 100 characters, at index 1.
        /// </summary>
        public List<string> ExportToExcelForIssueInstructionBookSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            List<string> lcRetValue = new List<string>();
            DbCommand lDbCommand = null;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_branchchqbook");

                DALDatabase.SetResult(currentDatabase, lDbCommand);
                currentDatabase.AddOutParameter(lDbCommand, "oexcelfile", DbType.String, 100);
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "icoption", DbType.String, vCOPTION);
                // The file directory input is a single space, not an empty string.
                currentDatabase.AddInParameter(lDbCommand, "icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(lDbCommand);
                // Both items are added only after execution succeeds. If the call fails and
                // SendException returns, the list comes back empty, so callers should check Count
                // before indexing.
                lcRetValue.Add(DALDatabase.GetResult(currentDatabase, lDbCommand));
                lcRetValue.Add(DALDatabase.GetValue(currentDatabase, lDbCommand, "oexcelfile"));
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (lDbCommand != null) lDbCommand.Dispose();
            }

            return lcRetValue;
        }

    }
}
