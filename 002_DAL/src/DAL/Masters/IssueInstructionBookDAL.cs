/*
 * Runs the back office's instruction slip book work against one database. Every method builds a
 * DbCommand on the inherited currentDatabase, binds values, runs it and disposes the command in a
 * finally block. Lookups fill a BorrowReader that the caller passes in, from named cursors, or
 * return a DataSet. Saves, the next-book lookup and the Excel export read output parameters back,
 * such as the result message. A few checks are plain SQL text built with String.Format over
 * tblchqbookinward and tblchqbookindet. Any exception goes to DALException.SendException, and if
 * that returns, the method hands back the starting value of its return variable.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using DAL.Database;
using Model;
using Model.Authentication;
using Model.Masters;
using Model.Transaction;
using DAL.ReportGenerator;


namespace DAL.Masters
{
    /// <summary>
    /// Sealed data-access class with no fields of its own: currentDatabase and CurrUserObj come
    /// from DALBase, so calls share nothing but the user object given at construction.
    /// </summary>
    public sealed class IssueInstructionBookDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase; later methods read its CFINANCIALYEAR and
        /// IsBranchLogin, so this one instance decides which rows branch and head-office logins see
        /// and what infiredfrom a client save sends.
        /// </summary>
        public IssueInstructionBookDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }

        #region Get Data

        /// <summary>
        /// GetChqBookDetails     
        /// </summary>
        /// <returns></returns>
        public DataSet GetChqBookDetails(ref IssueInstructionBookParam vIssueInstructionBookParam)
        {
            // Stays null and is returned as null when execution throws and SendException returns,
            // so callers must allow for a null DataSet.
            DataSet ds = null;
            DbCommand command = null;
            try
            {
                // One round trip answers with four cursors and three numeric outputs; the caller
                // reads the tables from the returned DataSet and the slip numbers from the param
                // object it passed by ref.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sp_getchqbookdetails");
                // SetResult registers the result parameter that GetResult reads after execution,
                // so it has to be on the command before ExecuteDataSet runs.
                DALDatabase.SetResult(currentDatabase, command);
                // The firm number, book range and file type all come from the param object and are
                // bound as Int64.
                currentDatabase.AddInParameter(command, "ionfirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "inbooknumberfrom", DbType.Int64, vIssueInstructionBookParam.inbooknumberfrom);
                currentDatabase.AddInParameter(command, "inbooknumberto", DbType.Int64, vIssueInstructionBookParam.inbooknumberto);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Int64, vIssueInstructionBookParam.infiletype);

                // These three outputs are read back by these exact names after execution, so
                // renaming one here means changing the matching GetValue call below.
                currentDatabase.AddOutParameter(command, "onstartslipnumber", DbType.Int64, 500);
                currentDatabase.AddOutParameter(command, "onendslipnumber", DbType.Int64, 500);
                currentDatabase.AddOutParameter(command, "onnumberofslips", DbType.Int64, 500);

                // Cursor names must match the procedure's output cursors; the fourth,
                // cur_out_disbooktype, is added after the three numbered tables.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_disbooktype");
                // Outputs hold values only once the command has run, which is why every GetValue
                // call comes after ExecuteDataSet.
                ds = currentDatabase.ExecuteDataSet(command);
                // The Int64 outputs are read as int and written into the param object in place;
                // this is how the start slip, end slip and slip count reach the caller alongside
                // the DataSet.
                vIssueInstructionBookParam.onstartslipnumber = DALDatabase.GetValue<int>(currentDatabase, command, "onstartslipnumber");
                vIssueInstructionBookParam.onendslipnumber = DALDatabase.GetValue<int>(currentDatabase, command, "onendslipnumber");
                vIssueInstructionBookParam.onnumberofslips = DALDatabase.GetValue<int>(currentDatabase, command, "onnumberofslips");

                // ocresult holds the procedure's result message, so a caller should check it as
                // well as the DataSet.
                vIssueInstructionBookParam.ocresult = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception e)
            {
                // The failure is passed on instead of being handled here; if SendException
                // returns, execution goes on to return whatever ds holds.
                DALException.SendException(e);
            }
            finally
            {
                // The null check covers a failure in GetStoredProcCommand itself, before command
                // was assigned.
                if (command != null)
                    command.Dispose();
            }
            return ds;
        }

        /// <summary>
        ///  Get branch details
        /// </summary>
        /// <returns></returns>
        public void GetBranchRecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Branch lookup: three cursors, cbranchrecord, cchequebookissued and
                // cBranchToClient, are added in this order and go straight into the caller's
                // BorrowReader.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetbranchrecord");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                // icmultipledp is passed through as a string from the param object, as in the
                // client, POA and distinct-book lookups.
                currentDatabase.AddInParameter(command, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(command, "icbranchcode", DbType.String, vIssueInstructionBookParam.icbranchcode);
                DALDatabase.AddCursor(currentDatabase, command, "cbranchrecord");
                DALDatabase.AddCursor(currentDatabase, command, "cchequebookissued");
                DALDatabase.AddCursor(currentDatabase, command, "cBranchToClient");
                // Results reach the caller only through vBorrowReader; the method returns nothing,
                // so a failure shows only through SendException.
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        ///  Get client details
        /// </summary>
        /// <returns></returns>
        public void GetClientRecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Client lookup also binds the logged-in user's financial year and branch-login
                // flag, so two users who ask for the same client BO id can get different rows.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetborecordwpf");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(command, "icclientboid", DbType.String, vIssueInstructionBookParam.icclientboid);
                currentDatabase.AddInParameter(command, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                // IsBranchLogin is sent as the string stored on the user; elsewhere in this class
                // it is compared with "Y".
                currentDatabase.AddInParameter(command, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_second_table");
                // Two cursors come back: cur_out_first_table, then cur_out_second_table.
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        ///  Get power of attorney details
        /// </summary>
        /// <returns></returns>
        public void GetPOARecord(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // POA lookup keyed on icmasterpoaid; the reader gets the cclientrecord cursor,
                // then cchequebookissued.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetpoarecord");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(command, "icmasterpoaid", DbType.String, vIssueInstructionBookParam.icmasterpoaid);
                DALDatabase.AddCursor(currentDatabase, command, "cclientrecord");
                DALDatabase.AddCursor(currentDatabase, command, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        ///  Get data of instruction book issue client
        /// </summary>
        /// <returns></returns>
        public void GetChqBookIssueClient(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Lists the books issued to one client BO id; here the firm number is bound as
                // Int32, while most lookups use Int64.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequebookissued");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "icclientboid", DbType.String, vIssueInstructionBookParam.icclientboid);
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        /// Get instruction book issue poa
        /// </summary>
        /// <returns></returns>
        public void GetChqBookIssuePOA(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Same shape as the client issue list, keyed on the master POA id instead of the
                // BO id.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoachequebookissued");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "icmasterpoaid", DbType.String, vIssueInstructionBookParam.icmasterpoaid);
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        /// Get details of issue slip branch
        /// </summary>
        /// <returns></returns>
        public void GetChqBookIssueBranch(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // The branch issue list comes from pk_branchchequebook, not pk_chequebook, and the
                // branch code is bound under the name lcbranchcode, which must match the
                // procedure's parameter.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spgetslipesissued");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "lcbranchcode", DbType.String, vIssueInstructionBookParam.icbranchcode);
                DALDatabase.AddCursor(currentDatabase, command, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        /// Gets the branch to client
        /// </summary>
        /// <param name="vFirmNumber">The v firm number.</param>
        /// <param name="vBranchCode">The v branch code.</param>
        /// <param name="vBorrowReader">The v borrow reader.</param>
        public void GetBranchToClient(int vFirmNumber, string vBranchCode, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Takes the firm number and code directly instead of the param object; vBranchCode
                // is bound to the input named inbooknumber as a string.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchqbookbranchtoclient");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "inbooknumber", DbType.String, vBranchCode);
                DALDatabase.AddCursor(currentDatabase, command, "cchequebookissued");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (command != null) command.Dispose(); }
        }

        /// <summary>
        ///  Get available slip nos
        /// </summary>
        /// <returns></returns>
        public void GetUnusedSlipForClient(Int32 vFirmNumber, Int64 vStartSlip, Int64 vEndSlip, Int64 vFileType, String vSlipChar, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // The three unused-slip lookups share one signature and bind the same five inputs.
                // Only the procedure differs (client here, then the branch package, then POA), and
                // each returns its rows through a cursor named CurrRef.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spunusedslips");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(command, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Int64, vFileType);
                // vSlipChar is passed as given; unlike SaveClientInstructionBook, this path has no
                // fallback for a null or empty value.
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vSlipChar);
                DALDatabase.AddCursor(currentDatabase, command, "CurrRef");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (command != null) command.Dispose(); }
        }

        /// <summary>
        ///  Get available slip nos
        /// </summary>
        /// <returns></returns>
        public void GetUnusedSlipForBranch(Int32 vFirmNumber, Int64 vStartSlip, Int64 vEndSlip, Int64 vFileType, String vSlipChar, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // Branch variant: the procedure lives in pk_branchchequebook, while the client and
                // POA variants use pk_chequebook.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spunusedbranch");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(command, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vSlipChar);
                DALDatabase.AddCursor(currentDatabase, command, "CurrRef");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (command != null) command.Dispose(); }
        }

        /// <summary>
        ///  Get available slip nos
        /// </summary>
        /// <returns></returns>
        public void GetUnusedSlipForPOA(Int32 vFirmNumber, Int64 vStartSlip, Int64 vEndSlip, Int64 vFileType, String vSlipChar, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // POA variant: same inputs and cursor name as the client lookup, with a different
                // procedure.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spunusedpoaslips");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "instartslip", DbType.Int64, vStartSlip);
                currentDatabase.AddInParameter(command, "inendslip", DbType.Int64, vEndSlip);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vSlipChar);
                DALDatabase.AddCursor(currentDatabase, command, "CurrRef");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (command != null) command.Dispose(); }
        }

        /// <summary>
        /// Get distint data of instruction book issue
        /// </summary>
        /// <returns></returns>
        public void GetDistintClientInstructionBook(IssueInstructionBookParam vIssueInstructionBookParam, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                // The param object's icoption is bound under the name icoptioncode. Rows are
                // scoped by the user's branch-login flag and financial year, as in
                // GetClientRecord.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spGetDistintInstructionBook");
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vIssueInstructionBookParam.infirmnumber);
                currentDatabase.AddInParameter(command, "icmultipledp", DbType.String, vIssueInstructionBookParam.icmultipledp);
                currentDatabase.AddInParameter(command, "icoptioncode", DbType.String, vIssueInstructionBookParam.icoption);
                currentDatabase.AddInParameter(command, "icbranchlogin", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(command, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_first_table");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        #endregion

        #region Save Data

        /// <summary>
        /// Save instruction book issue client
        /// </summary>
        /// <returns></returns>
        public string SaveClientInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, Int64 vOldSlipNo, Int64 vOldBookNo, String vUact)
        {
            String vMessage = String.Empty;
            DbCommand command = null;
            try
            {
                // Client save: vUact goes in as icuact, and vOldSlipNo and vOldBookNo go in
                // unchanged as inoldslip and inoldbook, next to the new book values.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spchequeBook");
                DALDatabase.SetResult(currentDatabase, command);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "icuact", DbType.String, vUact);
                // The master object must really be a ClientDetailsSC; any other type makes this
                // cast throw inside the try, and the error goes to SendException.
                currentDatabase.AddInParameter(command, "icclientboid", DbType.String, ((ClientDetailsSC)vIssueInstructionMstSC).CCLIENTBOID);
                // Issue and dispatch dates are turned into strings by DALDatabase.GetDate and
                // bound as DbType.String.
                currentDatabase.AddInParameter(command, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));
                currentDatabase.AddInParameter(command, "inbooknumber", DbType.Int64, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(command, "instartchequeno", DbType.Int64, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                // intotalcheques takes NTOTALSLIPSTO here, while the POA save sends NTOTALSLIPS
                // for the same input.
                currentDatabase.AddInParameter(command, "intotalcheques", DbType.Int64, vIssueInstructionBookSC.NTOTALSLIPSTO);
                currentDatabase.AddInParameter(command, "icoperator", DbType.String, vIssueInstructionBookSC.COPERATOR);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Int32, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(command, "indispatchcode", DbType.Int32, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(command, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));
                currentDatabase.AddInParameter(command, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
                currentDatabase.AddInParameter(command, "icdisbooktype", DbType.String, vIssueInstructionBookSC.CDISBOOKTYPE);
                currentDatabase.AddInParameter(command, "inoldslip", DbType.Int64, vOldSlipNo);
                currentDatabase.AddInParameter(command, "inoldbook", DbType.Int64, vOldBookNo);
                currentDatabase.AddInParameter(command, "intobooknumber", DbType.Int64, vIssueInstructionBookSC.NBOOKNUMBERTO);
                // infiredfrom is 2 only when IsBranchLogin is exactly "Y", and 0 for anything
                // else, including null or "N"; the POA save always sends 0.
                currentDatabase.AddInParameter(command, "infiredfrom", DbType.Int32, CurrUserObj.IsBranchLogin == "Y" ? 2 : 0);
                // A null or empty slip character is replaced by four spaces, so this path never
                // sends an empty icslipno.
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, string.IsNullOrEmpty(vIssueInstructionBookSC.CSLIPNO) ? "    " : vIssueInstructionBookSC.CSLIPNO);
                // The date of receipt is sent as a 14-character string: two-digit day and month,
                // four-digit year, then 24-hour hours, minutes and seconds. This field skips the
                // DALDatabase.GetDate conversion the other dates use.
                currentDatabase.AddInParameter(command, "indateofreceipt", DbType.String, vIssueInstructionBookSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));

                // Runs after every parameter is bound and before execution, so it sees the full
                // list; of the three saves, only the client save makes this call.
                Analyser.AnalyseParameter(command, false);
                currentDatabase.ExecuteNonQuery(command);
                // The returned string is the procedure's result message; it stays String.Empty if
                // execution throws and SendException returns.
                vMessage = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return vMessage;
        }

        /// <summary>
        /// Save instruction book issue poa
        /// </summary>
        /// <returns></returns>
        public String SavePOAInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, Int64 vOldSlipNo, Int64 vOldBookNo, String vUact)
        {
            String vMessage = String.Empty;
            DbCommand command = null;
            try
            {
                // POA save: numbers are bound as DbType.Double, the POA id as icpoaid, and no
                // icdisbooktype is sent.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.sppoachequebook");
                DALDatabase.SetResult(currentDatabase, command);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Double, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(command, "icpoaid", DbType.String, vIssueInstructionMstSC.CMASTERPOAID);
                currentDatabase.AddInParameter(command, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));
                currentDatabase.AddInParameter(command, "inbooknumber", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(command, "instartchequeno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                currentDatabase.AddInParameter(command, "intotalcheques", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPS);
                currentDatabase.AddInParameter(command, "icoperator", DbType.String, vIssueInstructionBookSC.COPERATOR);
                currentDatabase.AddInParameter(command, "infiletype", DbType.Double, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(command, "indispatchcode", DbType.Double, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(command, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));
                currentDatabase.AddInParameter(command, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
                currentDatabase.AddInParameter(command, "inoldslip", DbType.Double, vOldSlipNo);
                currentDatabase.AddInParameter(command, "inoldbook", DbType.Double, vOldBookNo);
                currentDatabase.AddInParameter(command, "intobooknumber", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBERTO);
                currentDatabase.AddInParameter(command, "infiredfrom", DbType.Double, 0);
                // CSLIPNO goes in as it is, with no four-space fallback for an empty value.
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vIssueInstructionBookSC.CSLIPNO);
                // Same 14-character day-month-year-time format as the client save.
                currentDatabase.AddInParameter(command, "indateofreceipt", DbType.String, vIssueInstructionBookSC.DDATEOFRECEIPT.ToString("ddMMyyyyHHmmss"));

                currentDatabase.ExecuteNonQuery(command);
                vMessage = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return vMessage;
        }

        /// <summary>
        /// Save branch instruction book
        /// </summary>
        /// <returns></returns>
        public String SaveBranchInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, String vUact)
        {
            String vMessage = String.Empty;
            DbCommand command = null;
            try
            {
                // Branch save from pk_branchchequebook sends the from-book and to-book in full,
                // each with start slip, end slip and total, plus a transaction number. It takes no
                // old slip or book numbers.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_branchchequebook.spchequebook");
                DALDatabase.SetResult(currentDatabase, command);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Double, vIssueInstructionMstSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(command, "icuact", DbType.String, vUact);
                // Same ClientDetailsSC cast as the client save, here reading CBRANCHCODE.
                currentDatabase.AddInParameter(command, "icbranchcode", DbType.String, ((ClientDetailsSC)vIssueInstructionMstSC).CBRANCHCODE);
                currentDatabase.AddInParameter(command, "idissuedon", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DISSUEDON));
                currentDatabase.AddInParameter(command, "infiletype", DbType.Double, vIssueInstructionBookSC.NFILETYPE);
                currentDatabase.AddInParameter(command, "icoperator", DbType.String, vIssueInstructionBookSC.COPERATOR);
                currentDatabase.AddInParameter(command, "indispatchcode", DbType.Double, vIssueInstructionBookSC.NDISPATCHCODE);
                currentDatabase.AddInParameter(command, "iddispatchdate", DbType.String, DALDatabase.GetDate(vIssueInstructionBookSC.DDISPATCHDATE));
                currentDatabase.AddInParameter(command, "icreference", DbType.String, vIssueInstructionBookSC.CREFERENCE);
                currentDatabase.AddInParameter(command, "instartbookno", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBER);
                currentDatabase.AddInParameter(command, "infromstartslipno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBER);
                currentDatabase.AddInParameter(command, "infromendslipno", DbType.Double, vIssueInstructionBookSC.NENDSLIPNUMBER);
                currentDatabase.AddInParameter(command, "infromtotalslips", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPS);
                currentDatabase.AddInParameter(command, "inendbookno", DbType.Double, vIssueInstructionBookSC.NBOOKNUMBERTO);
                currentDatabase.AddInParameter(command, "inendstartslipno", DbType.Double, vIssueInstructionBookSC.NSTARTSLIPNUMBERTO);
                currentDatabase.AddInParameter(command, "inendendslipno", DbType.Double, vIssueInstructionBookSC.NENDSLIPNUMBERTO);
                currentDatabase.AddInParameter(command, "inendtotalslips", DbType.Double, vIssueInstructionBookSC.NTOTALSLIPSTO);
                // NTRANSACTIONNO comes from the master object, not from the book object like the
                // other numbers.
                currentDatabase.AddInParameter(command, "intransactionno", DbType.Double, vIssueInstructionMstSC.NTRANSACTIONNO);
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vIssueInstructionBookSC.CSLIPNO);
                currentDatabase.ExecuteNonQuery(command);
                vMessage = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return vMessage;
        }

        #endregion

        #region Valid Data

        /// <summary>
        /// Validate booknumber
        /// </summary>
        /// <returns></returns>
        public Int32 ValidateBookNo(Int32 vFirmNumber, Int64 vFrombookNo)
        {
            // Zero is the starting count and is returned unchanged if execution throws and
            // SendException returns.
            Int32 checkCount = 0;
            DbCommand command = null;
            String currentSQl = String.Empty;
            try
            {
                // Counts the firm's inward rows whose book range covers the given number and whose
                // cslipbooktag is 'P'. BETWEEN includes both ends, so a row spanning books 10 to
                // 20 matches book 10, 15 or 20 but not 21. A result of 0 means no such range
                // exists. The numbers are formatted into the SQL text.
                currentSQl = String.Format(@"select count(*) from tblchqbookinward where nfirmnumber = {0}
                                        and {1}  between nstartbookno and nendbookno and cslipbooktag = 'P'", vFirmNumber, vFrombookNo);
                command = currentDatabase.GetSqlStringCommand(currentSQl);
                // Read as a single integer value, the count from the query.
                checkCount = DALDatabase.ExecuteScalarInt(currentDatabase, command);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return checkCount;
        }

        #endregion

        #region Get New Record

        /// <summary>
        /// Reads the start slip, end slip and slip character of one book of one file type from
        /// tblchqbookindet; which rows count depends on the login type.
        /// </summary>
        public void GetNextBookNoDetailsClient(Int32 vFirmNumber, Int64 vFrombookNo, Int32 vFileType, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            String currentSQl = String.Empty;
            try
            {
                // Branch logins exclude only calloted 'D'; other logins also exclude 'B'. So a
                // book row with calloted 'B' comes back for IsBranchLogin "Y" but not for "N".
                if (CurrUserObj.IsBranchLogin == "Y")
                {
                    currentSQl = String.Format(@"select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
                                            tblchqbookindet where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
                                            and calloted!='D'", vFirmNumber, vFrombookNo, vFileType);
                }
                else
                {
                    currentSQl = String.Format(@"select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
                                            tblchqbookindet where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
                                            and calloted!='D' and calloted!='B'", vFirmNumber, vFrombookNo, vFileType);
                }
                command = currentDatabase.GetSqlStringCommand(currentSQl);
                // Plain-text query read into the caller's reader, without the trailing flag that
                // the cursor-based calls pass.
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        /// Branch variant: always excludes only calloted 'D', whatever the login type.
        /// </summary>
        public void GetNextBookNoDetailsBranch(Int32 vFirmNumber, Int64 vFrombookNo, Int32 vFileType, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            String currentSQl = String.Empty;
            try
            {
                // Same columns and filters as the client branch-login query.
                currentSQl = String.Format(@" select NSTARTSLIPNO,NENDSLIPNO,cslipno    from 
tblchqbookindet where nfirmnumber = {0}  and nbooknumber= {1}  and nfiletype = {2}
and calloted!='D'", vFirmNumber, vFrombookNo, vFileType);
                command = currentDatabase.GetSqlStringCommand(currentSQl);
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        public void GetNextBookNoDetailsPOA(Int32 vFirmNumber, Int64 vFrombookNo, Int32 vFileType, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            String currentSQl = String.Empty;
            try
            {
                // Uses the non-branch filter, excluding 'D' and 'B', plus an EXISTS that requires
                // the book number to lie inside a 'P'-tagged inward range of the same firm, the
                // same test ValidateBookNo counts. A book listed in tblchqbookindet but outside
                // every such range returns no rows. {0} and {1} are each used twice, in the outer
                // query and in the subquery.
                currentSQl = String.Format(@"select tblchqbookindet.nstartslipno, tblchqbookindet.nendslipno,tblchqbookindet.cslipno 
  from tblchqbookindet
 where nfirmnumber = {0}
   and nbooknumber = {1}
   and nfiletype = {2}
   and calloted != 'D'
   and calloted != 'B'
   and exists (select 'X'
          from tblchqbookinward
         where nfirmnumber = {0}
           and {1} between tblchqbookinward.nstartbookno and tblchqbookinward.nendbookno
           and tblchqbookinward.cslipbooktag = 'P')", vFirmNumber, vFrombookNo, vFileType);
                command = currentDatabase.GetSqlStringCommand(currentSQl);
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
        }

        /// <summary>
        /// Get details of Next Book No Details
        /// </summary>
        /// <returns></returns>
        public Int64 GetNextBookNo(Int32 vFirmNumber, String vGetOnlot, String vFileType, String vLot, WindowType vWindowType)
        {
            // Starts at 0 and is returned unchanged if execution throws and SendException returns.
            Int64 nNextBookNo = 0;
            DbCommand command = null;
            try
            {
                // All three listed window types select the same procedure, spgetnextslipbook.
                switch (vWindowType)
                {
                    case WindowType.ChequeBookIssuePOA:
                        command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetnextslipbook");
                        break;
                    case WindowType.ChequeBookIssueBranch:
                        command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetnextslipbook");
                        break;
                    case WindowType.ChequeBookIssueClient:
                        command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_chequebook.spgetnextslipbook");
                        break;
                }

                // The next number comes back in onnextslipnumber and is read by that name after
                // ExecuteNonQuery.
                currentDatabase.AddOutParameter(command, "onnextslipnumber", DbType.Int64, 5000);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(command, "icgetonlot", DbType.String, vGetOnlot);
                // vFileType and vLot arrive as strings but are bound with DbType.Int64, so they
                // must hold text that converts to a whole number.
                currentDatabase.AddInParameter(command, "innfiletype", DbType.Int64, vFileType);
                currentDatabase.AddInParameter(command, "inlot", DbType.Int64, vLot);

                currentDatabase.ExecuteNonQuery(command);
                // Read as Int64; this output is the method's only result.
                nNextBookNo = DALDatabase.GetValue<Int64>(currentDatabase, command, "onnextslipnumber");
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return nNextBookNo;
        }

        /// <summary>
        /// Get details of issue slip details
        /// </summary>
        /// <returns></returns>
        public String GetIssueSlipDetails(Int32 vFirmNumber, Int64 vStartSlipNo, Int64 vEndSlipNo, String vSlipChar)
        {
            DbCommand command = null;
            String currentSQl = String.Empty;
            String nNextBookNo = String.Empty;
            try
            {
                // Finds the start book number of the 'L' inward row whose slip range holds both
                // the start and the end slip and whose slip character matches. A row with slips
                // 1001 to 1100 matches start 1010 with end 1050, but not end 1150, because both
                // bounds are tested against the same row. Slip numbers are formatted into the
                // text; the slip character is bound.
                currentSQl = String.Format(@"Select tblchqbookinward.nstartbookno as nstartbookno From tblchqbookinward 
                                            Where tblchqbookinward.nfirmnumber = {0}
                                            and tblchqbookinward.cdisbooktype='L' 
                                            and {1} between tblchqbookinward.nstartslipno and tblchqbookinward.nendslipno 
                                            and {2} between tblchqbookinward.nstartslipno and tblchqbookinward.nendslipno 
                                            and tblchqbookinward.cslipno = :icslipno", vFirmNumber, vStartSlipNo, vEndSlipNo);
                command = currentDatabase.GetSqlStringCommand(currentSQl);
                // This is the only bound parameter, and it fills the :icslipno placeholder.
                currentDatabase.AddInParameter(command, "icslipno", DbType.String, vSlipChar);
                // Read as a single string value; it is returned as the book number text, or as
                // String.Empty if execution throws and SendException returns.
                nNextBookNo = DALDatabase.ExecuteScalarString(currentDatabase, command);
            }
            catch (Exception e)
            {
                DALException.SendException(e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
            }
            return nNextBookNo;
        }

        /// <summary>
        /// Asks pk_excel.sp_branchchqbook to produce the branch book Excel data for an option and
        /// firm, and returns its result message and oexcelfile value.
        /// </summary>
        public List<string> ExportToExcelForIssueInstructionBookSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            // On success the list has two entries: index 0 is the result message, index 1 the
            // oexcelfile output. A failure can leave fewer, so callers should check Count before
            // indexing.
            List<string> retVal = new List<string>();
            DbCommand command = null;
            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_branchchqbook");
                DALDatabase.SetResult(currentDatabase, command);
                // oexcelfile is a string output of size 100, read back by name once the command
                // has run.
                currentDatabase.AddOutParameter(command, "oexcelfile", DbType.String, 100);
                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(command, "icoption", DbType.String, vCOPTION);
                // The file directory is sent as a single space, not as an empty string.
                currentDatabase.AddInParameter(command, "icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(command);
                // The order of these two Add calls fixes the list layout the caller indexes into.
                retVal.Add(DALDatabase.GetResult(currentDatabase, command));
                retVal.Add(DALDatabase.GetValue(currentDatabase, command, "oexcelfile"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally { if (command != null) command.Dispose(); }
            return retVal;
        }
        #endregion
    }
}
