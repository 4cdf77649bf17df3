/*
 * Wraps Oracle stored procedures in the dpcdsl schema that read and post journal vouchers between
 * the depository accounts and the LD ledger. Three loader methods bind filter values, register
 * named output cursors through DALDatabase and stream the results into the caller's BorrowReader.
 * Three save methods first run a role check for the logged-in user, replace null narrations with a
 * single space, bind the voucher fields from a FinancialTransferToLDSC, execute, and return the
 * procedure's ocresult output as a one-item list. Every method builds a fresh DbCommand from
 * currentDatabase and disposes it in finally. Before some debit postings, WriteMessageLog appends
 * each parameter value to a daily log file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Model.Utilities;
using Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.IO;
using TelraVio;
namespace DAL.Utilities
{
  /// <summary>
  /// Sealed data-access class; currentDatabase and CurrUserObj, used by every method here, come
  /// from DALBase and are set up through the constructor.
  /// </summary>
  public sealed class FinancialTransferToLDDAL : DALBase
    {
        /// <summary>
        /// The user object is passed to DALBase; its LoginName is what the save methods send to the
        /// role check, so this object must identify the user doing the posting.
        /// </summary>
        public FinancialTransferToLDDAL(UserSC vCurrUserObj)
          : base(vCurrUserObj)
        { }
        /// <summary>
        /// Loads the JV series, narrations, lock date, offset accounts and other lookup data for
        /// one firm, series tag and financial year. The data reaches the caller only through
        /// vBorrowReader. The returned list gets its single ocresult item only if execution reaches
        /// the GetValue call after the reader has run. When an exception is caught, it is handed to
        /// DALException.SendException instead.
        /// </summary>
        public List<String> GetTransferTOCDSLDetails(int infirmnumber, string icseriestag, string icfinancialyear, BorrowReader vBorrowReader)
        {
            //Cbrss
            DbCommand cmd = null;
            List<String> list = new List<String>();
            try
            {
                // The procedure is addressed by its package-qualified name, so a rename of the
                // package or procedure in the database must be mirrored here.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cashbankjournal.sp_getcdslldtransjvdatanew");
                // SetResult is called right after the command is created, and ocresult is read
                // back later with GetValue; the two loader methods that skip SetResult never read
                // ocresult.
                DALDatabase.SetResult(currentDatabase, cmd);
                // Bound as Int16, so the firm number must fit in -32768..32767 even though the
                // method takes an int.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, infirmnumber);
                currentDatabase.AddInParameter(cmd, "icseriestag", DbType.String, icseriestag);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, icfinancialyear);
                // The six cursor names must match the procedure's out parameters; keep this
                // registration order in line with the order in which the caller consumes result
                // sets from the BorrowReader.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvnarration");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvlockdate");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvOffsetAc");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_multibrdata");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_sys14");
                // GetValue can only return the output after the command has executed, so the read
                // of ocresult must stay after this call.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                // Whatever text the procedure leaves in ocresult is passed back unchanged; callers
                // decide success or failure from it.
                list.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));

            }
            catch (Exception exc)
            {
                DALException.SendException(exc);

            }
            finally
            {

                // Disposal runs on success and after a caught exception alike, so no command
                // outlives the call.
                if (cmd != null)
                    cmd.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Loads the LD-side JV series, exchange and LD offset-account cursors into vBorrowReader.
        /// There is no SetResult and no return value, so the caller sees only the cursor data. The
        /// firm number is taken as a string and the financial year as an int, which is the reverse
        /// of GetTransferTOCDSLDetails.
        /// </summary>
        public void GetTransferToLDdetails(string icfirmnumber, string icseriestag, int infinancialyear, BorrowReader vBorrowReader)
        {
            //Cbrss
            DbCommand cmd = null;
            try
            {
                // The procedure sits in pk_lddatabasequery, the same package that GetJVDetails
                // uses.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_ldjvdetails");
                currentDatabase.AddInParameter(cmd, "icfirmnumber", DbType.String, icfirmnumber);
                currentDatabase.AddInParameter(cmd, "icseriestag", DbType.String, icseriestag);
                currentDatabase.AddInParameter(cmd, "infinancialyear", DbType.String, infinancialyear);
                // The cursors are registered in the order cur_out_jvseries, cur_out_exch,
                // cur_out_Ldoffsetaccount; a reader that walks result sets positionally depends on
                // this order.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_jvseries");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_exch");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_Ldoffsetaccount");


                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
             
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);

            }
            finally
            {

                if (cmd != null)
                    cmd.Dispose();
            }
        }
        /// <summary>
        /// Looks up voucher-number details for a pair of series on both sides at once. It takes the
        /// depository firm number as Int32 and the LD firm number as a string, a series code for
        /// each side, and a financial year for each side (string for the depository, int for LD).
        /// Results come back only through vBorrowReader.
        /// </summary>
        public void GetJVDetails(int vNFirmNumber, String vCLDFirmNumber, String vCCDSLJVSeries, String vCLDJVSeries, String vCCDSLFinYear, int vNLDFinYear, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                // Unlike the other loaders, this command passes the firm number as Int32, so
                // values beyond the Int16 range are accepted here.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_lddatabasequery.sp_CdslldjvNodetails");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNFirmNumber);
                currentDatabase.AddInParameter(cmd, "icfirmnumber", DbType.String, vCLDFirmNumber);
                currentDatabase.AddInParameter(cmd, "icCdslSeriescode", DbType.String, vCCDSLJVSeries);
                currentDatabase.AddInParameter(cmd, "icLdseriescode", DbType.String, vCLDJVSeries);
                currentDatabase.AddInParameter(cmd, "icCdslfinancialyear", DbType.String, vCCDSLFinYear);
                currentDatabase.AddInParameter(cmd, "inLdfinancialyear", DbType.Int32, vNLDFinYear);

                DALDatabase.AddCursor(currentDatabase, cmd, "out sys_refcursor");
                DALDatabase.AddCursor(currentDatabase, cmd, "out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception exc)
            {
                DALException.SendException(exc);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }
        /// <summary>
        /// Posts a debit voucher through SP_LDJV after the role check FINTRFTOLDDROTHERS for the
        /// current login. It logs every input, binds the same values, runs the procedure, and
        /// returns ocresult in a one-item list. The narration fields of the passed object are
        /// changed in place, so after the call the caller sees a single space wherever a narration
        /// was null.
        /// </summary>
        public List<String> SaveDebitFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            List<String> list = new List<String>();
            try
            {

                // The validator is given this DAL's own database object, so the role lookup runs
                // against the same database as the posting.
                ValidateConnection valid = new ValidateConnection();
                valid.OraConnection = this.currentDatabase;
                string roleResult = valid.checkRoles("FINTRFTOLDDROTHERS", CurrUserObj.LoginName);
                // Any reply other than the exact string "OK" is passed to DALException.SendMessage
                // as the text to show.
                if (roleResult != "OK")
                {
                    DALException.SendMessage(roleResult);
                }

                // The command is created only after the role check has been made.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.SP_LDJV");
                DALDatabase.SetResult(currentDatabase, cmd);
                
                // Each log line is the parameter name glued directly to its value, with no
                // separator; for example, LASTNUMBER 125 is logged as "ijvnumber125". Every call
                // opens, appends to and closes the file separately.
                WriteMessageLog("WPF", "BillFinance", "infirmnumber" + vFinancialTransferToLDSC.NFIRMNUMBER.ToString());
                WriteMessageLog("WPF", "BillFinance", "iuact" + vFinancialTransferToLDSC.IUACT);
                WriteMessageLog("WPF", "BillFinance", "ijvcdslseries" + vFinancialTransferToLDSC.CBCODE);
                WriteMessageLog("WPF", "BillFinance", "ijvnumber" + vFinancialTransferToLDSC.LASTNUMBER);
                // The date is formatted day first with two-digit day and month and a four-digit
                // year; the same text is later bound as a string parameter, so the log shows
                // exactly what the procedure receives.
                WriteMessageLog("WPF", "BillFinance", "ijvdate" + vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                WriteMessageLog("WPF", "BillFinance", "ioffsetac" + vFinancialTransferToLDSC.CDSLCACCCODE);
                // A null narration becomes a single space before it is logged or bound, so the
                // procedure never receives null for inarration.
                vFinancialTransferToLDSC.CNARRATION = (vFinancialTransferToLDSC.CNARRATION) == null ? " " : vFinancialTransferToLDSC.CNARRATION;//Youcii482
                WriteMessageLog("WPF", "BillFinance", "inarration" + vFinancialTransferToLDSC.CNARRATION);
                WriteMessageLog("WPF", "BillFinance", "ildjvno" + vFinancialTransferToLDSC.LDLASTNUMBER);
                WriteMessageLog("WPF", "BillFinance", "ildexchng" + vFinancialTransferToLDSC.ILDEXCHNG);
                WriteMessageLog("WPF", "BillFinance", "ildoffsetac" + vFinancialTransferToLDSC.OWNCODE);
                vFinancialTransferToLDSC.ILDNAR1 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR1;//Youcii482
                WriteMessageLog("WPF", "BillFinance", "ildnar1" + vFinancialTransferToLDSC.ILDNAR1);
                vFinancialTransferToLDSC.ILDNAR2 = (vFinancialTransferToLDSC.ILDNAR2) == null ? " " : vFinancialTransferToLDSC.ILDNAR2;//Youcii482
                WriteMessageLog("WPF", "BillFinance", "ildnar2" + vFinancialTransferToLDSC.ILDNAR2);
                vFinancialTransferToLDSC.ILDNAR3 = (vFinancialTransferToLDSC.ILDNAR3) == null ? " " : vFinancialTransferToLDSC.ILDNAR3;//Youcii482
                WriteMessageLog("WPF", "BillFinance", "ildnar3" + vFinancialTransferToLDSC.ILDNAR3);
                vFinancialTransferToLDSC.ILDNAR4 = (vFinancialTransferToLDSC.ILDNAR4) == null ? " " : vFinancialTransferToLDSC.ILDNAR4;//Youcii482
                WriteMessageLog("WPF", "BillFinance", "ildnar4" + vFinancialTransferToLDSC.ILDNAR4);
                WriteMessageLog("WPF", "BillFinance", "icfinyear" + vFinancialTransferToLDSC.ICFINYEAR);
                WriteMessageLog("WPF", "BillFinance", "ildfirmno" + vFinancialTransferToLDSC.LDFIRMNUMBER);
                WriteMessageLog("WPF", "BillFinance", "icchkcredit" + vFinancialTransferToLDSC.ICCHKCREDIT);
                WriteMessageLog("WPF", "BillFinance", "idldbaldate" + vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                WriteMessageLog("WPF", "BillFinance", "intranbal" + vFinancialTransferToLDSC.INTRANBAL);
                WriteMessageLog("WPF", "BillFinance", "icnilldbal" + vFinancialTransferToLDSC.ICNILLDBAL);
                WriteMessageLog("WPF", "BillFinance", "iciscdslnarration" + vFinancialTransferToLDSC.CISCDSLNARRATION);
                WriteMessageLog("WPF", "BillFinance", "icisldnarration" + vFinancialTransferToLDSC.CISLDNARRATION);
                // Parameters follow the same names and order as the logged values above, which
                // lets a log line be matched to its bound parameter.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vFinancialTransferToLDSC.IUACT);
                currentDatabase.AddInParameter(cmd, "ijvcdslseries", DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(cmd, "ijvnumber", DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                // Dates are sent as dd/MM/yyyy text rather than as DbType.Date, so the procedure
                // has to parse them in that layout.
                currentDatabase.AddInParameter(cmd, "ijvdate", DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ioffsetac", DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                vFinancialTransferToLDSC.CNARRATION = (vFinancialTransferToLDSC.CNARRATION) == null ? " " : vFinancialTransferToLDSC.CNARRATION;//Youcii482
                currentDatabase.AddInParameter(cmd, "inarration", DbType.String, vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(cmd, "ildjvno", DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(cmd, "ildexchng", DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(cmd, "ildoffsetac", DbType.String, vFinancialTransferToLDSC.OWNCODE);
                // All four LD narrations are normalised again right before binding; each of these
                // lines tests its own field, so any narration still null at this point is sent as
                // a single space.
                vFinancialTransferToLDSC.ILDNAR1 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR1;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar1", DbType.String, vFinancialTransferToLDSC.ILDNAR1);
                vFinancialTransferToLDSC.ILDNAR2 = (vFinancialTransferToLDSC.ILDNAR2) == null ? " " : vFinancialTransferToLDSC.ILDNAR2;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar2", DbType.String, vFinancialTransferToLDSC.ILDNAR2);
                vFinancialTransferToLDSC.ILDNAR3 = (vFinancialTransferToLDSC.ILDNAR3) == null ? " " : vFinancialTransferToLDSC.ILDNAR3;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar3", DbType.String, vFinancialTransferToLDSC.ILDNAR3);
                vFinancialTransferToLDSC.ILDNAR4 = (vFinancialTransferToLDSC.ILDNAR4) == null ? " " : vFinancialTransferToLDSC.ILDNAR4;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar4", DbType.String, vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(cmd, "icfinyear", DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(cmd, "ildfirmno", DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icchkcredit", DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                currentDatabase.AddInParameter(cmd, "idldbaldate", DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                // INTRANBAL is the only numeric amount in this call and is bound as Double.
                currentDatabase.AddInParameter(cmd, "intranbal", DbType.Double, vFinancialTransferToLDSC.INTRANBAL);
                currentDatabase.AddInParameter(cmd, "icnilldbal", DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);
                currentDatabase.AddInParameter(cmd, "iciscdslnarration", DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(cmd, "icisldnarration", DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);

                // Rows from cur_out_ldjv are returned to the caller through vBorrowReader;
                // ocresult comes back separately as the list item.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ldjv");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);

                list.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));

            }
            catch (Exception exc)
            {
                // When an exception is caught, the list may come back empty because GetValue was
                // never reached.
                DALException.SendException(exc);

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return list;
        }

        // Youcii214
        public List<String> SaveDebitFinancialTransferToLDJVIndividual(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            List<String> list = new List<String>();
            try
            {

                ValidateConnection valid = new ValidateConnection();
                valid.OraConnection = this.currentDatabase;
                string roleResult = valid.checkRoles("FINTRFTOLDDROTHERS", CurrUserObj.LoginName);
                if (roleResult != "OK")
                {
                    DALException.SendMessage(roleResult);
                }
                //Youcii342
                if ((vFinancialTransferToLDSC.CPOSTGSTINLDSEPERATEAC == "Y")&&(vFinancialTransferToLDSC.NDPID == 70200))
                {
                    // Only this branch writes the parameter log; a lowercase "y" or any other
                    // NDPID takes the else branch and leaves no log lines.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.sp_ldbilljvindividual");
                    WriteMessageLog("WPF", "BillFinance", "infirmnumber" + vFinancialTransferToLDSC.NFIRMNUMBER.ToString());
                    WriteMessageLog("WPF", "BillFinance", "iuact" + vFinancialTransferToLDSC.IUACT);
                    WriteMessageLog("WPF", "BillFinance", "ijvcdslseries" + vFinancialTransferToLDSC.CBCODE);
                    WriteMessageLog("WPF", "BillFinance", "ijvnumber" + vFinancialTransferToLDSC.LASTNUMBER);
                    WriteMessageLog("WPF", "BillFinance", "ijvdate" + vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                    WriteMessageLog("WPF", "BillFinance", "ioffsetac" + vFinancialTransferToLDSC.CDSLCACCCODE);
                    vFinancialTransferToLDSC.CNARRATION = (vFinancialTransferToLDSC.CNARRATION) == null ? " " : vFinancialTransferToLDSC.CNARRATION;//Youcii482
                    WriteMessageLog("WPF", "BillFinance", "inarration" + vFinancialTransferToLDSC.CNARRATION);
                    WriteMessageLog("WPF", "BillFinance", "ildjvno" + vFinancialTransferToLDSC.LDLASTNUMBER);
                    WriteMessageLog("WPF", "BillFinance", "ildexchng" + vFinancialTransferToLDSC.ILDEXCHNG);
                    WriteMessageLog("WPF", "BillFinance", "ildoffsetac" + vFinancialTransferToLDSC.OWNCODE);
                    vFinancialTransferToLDSC.ILDNAR1 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR1;//Youcii482
                    WriteMessageLog("WPF", "BillFinance", "ildnar1" + vFinancialTransferToLDSC.ILDNAR1);
                    vFinancialTransferToLDSC.ILDNAR2 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR2;//Youcii482
                    WriteMessageLog("WPF", "BillFinance", "ildnar2" + vFinancialTransferToLDSC.ILDNAR2);
                    vFinancialTransferToLDSC.ILDNAR3 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR3;//Youcii482
                    WriteMessageLog("WPF", "BillFinance", "ildnar3" + vFinancialTransferToLDSC.ILDNAR3);
                    vFinancialTransferToLDSC.ILDNAR4 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR4;//Youcii482
                    WriteMessageLog("WPF", "BillFinance", "ildnar4" + vFinancialTransferToLDSC.ILDNAR4);
                    WriteMessageLog("WPF", "BillFinance", "icfinyear" + vFinancialTransferToLDSC.ICFINYEAR);
                    WriteMessageLog("WPF", "BillFinance", "ildfirmno" + vFinancialTransferToLDSC.LDFIRMNUMBER);
                    WriteMessageLog("WPF", "BillFinance", "icchkcredit" + vFinancialTransferToLDSC.ICCHKCREDIT);
                    WriteMessageLog("WPF", "BillFinance", "idldbaldate" + vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                    WriteMessageLog("WPF", "BillFinance", "intranbal" + vFinancialTransferToLDSC.INTRANBAL);
                    WriteMessageLog("WPF", "BillFinance", "icnilldbal" + vFinancialTransferToLDSC.ICNILLDBAL);
                    WriteMessageLog("WPF", "BillFinance", "iciscdslnarration" + vFinancialTransferToLDSC.CISCDSLNARRATION);
                    WriteMessageLog("WPF", "BillFinance", "icisldnarration" + vFinancialTransferToLDSC.CISLDNARRATION);
                }
                else cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.SP_LDJVindividual");
                // SetResult runs after the branch, so it is attached to whichever procedure was
                // chosen.
                DALDatabase.SetResult(currentDatabase, cmd);

                // The parameter list is shared by both procedures, so any new parameter added here
                // must exist in both.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vFinancialTransferToLDSC.IUACT);
                currentDatabase.AddInParameter(cmd, "ijvcdslseries", DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(cmd, "ijvnumber", DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                currentDatabase.AddInParameter(cmd, "ijvdate", DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ioffsetac", DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                // Narrations are normalised here for both branches; in the unlogged branch this is
                // the only place a null becomes a space.
                vFinancialTransferToLDSC.CNARRATION = (vFinancialTransferToLDSC.CNARRATION) == null ? " " : vFinancialTransferToLDSC.CNARRATION;//Youcii482
                currentDatabase.AddInParameter(cmd, "inarration", DbType.String, vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(cmd, "ildjvno", DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(cmd, "ildexchng", DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(cmd, "ildoffsetac", DbType.String, vFinancialTransferToLDSC.OWNCODE);//Youcii342
                vFinancialTransferToLDSC.ILDNAR1 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR1;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar1", DbType.String, vFinancialTransferToLDSC.ILDNAR1);
                vFinancialTransferToLDSC.ILDNAR2 = (vFinancialTransferToLDSC.ILDNAR2) == null ? " " : vFinancialTransferToLDSC.ILDNAR2;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar2", DbType.String, vFinancialTransferToLDSC.ILDNAR2);
                vFinancialTransferToLDSC.ILDNAR3 = (vFinancialTransferToLDSC.ILDNAR3) == null ? " " : vFinancialTransferToLDSC.ILDNAR3;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar3", DbType.String, vFinancialTransferToLDSC.ILDNAR3);
                vFinancialTransferToLDSC.ILDNAR4 = (vFinancialTransferToLDSC.ILDNAR4) == null ? " " : vFinancialTransferToLDSC.ILDNAR4;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar4", DbType.String, vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(cmd, "icfinyear", DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(cmd, "ildfirmno", DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icchkcredit", DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                currentDatabase.AddInParameter(cmd, "idldbaldate", DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "intranbal", DbType.Double, vFinancialTransferToLDSC.INTRANBAL);
                currentDatabase.AddInParameter(cmd, "icnilldbal", DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);
                currentDatabase.AddInParameter(cmd, "iciscdslnarration", DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(cmd, "icisldnarration", DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ldjv");
                // Execution uses the same extra flag as the CDSL loader and the credit posting,
                // unlike SaveDebitFinancialTransferToLD.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                list.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));

            }
            catch (Exception exc)
            {
                // A failure in either procedure, or in writing the log file, lands here, and the
                // voucher call is skipped if the failure came before execution.
                DALException.SendException(exc);

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return list;
        }
        
        /// <summary>
        /// Posts a credit voucher through sp_ldcrjv after the role check FINTRFTOLDCROTHERS, which
        /// is a different right from the debit methods. No log lines are written. Compared with the
        /// debit call, it drops intranbal and adds two amount limits and the iccheckminmax flag. It
        /// returns ocresult as a one-item list.
        /// </summary>
        public List<String> SaveCreditFinancialTransferToLD(FinancialTransferToLDSC vFinancialTransferToLDSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            List<String> list = new List<String>();
            try
            {

                ValidateConnection valid = new ValidateConnection();
                valid.OraConnection = this.currentDatabase;
                string roleResult = valid.checkRoles("FINTRFTOLDCROTHERS", CurrUserObj.LoginName);
                if (roleResult != "OK")
                {
                    DALException.SendMessage(roleResult);
                }

                // The command is built only after the role reply has been examined.
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_LdFinancialTran.sp_ldcrjv");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, vFinancialTransferToLDSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vFinancialTransferToLDSC.IUACT);
                currentDatabase.AddInParameter(cmd, "ijvcdslseries", DbType.String, vFinancialTransferToLDSC.CBCODE);
                currentDatabase.AddInParameter(cmd, "ijvnumber", DbType.String, vFinancialTransferToLDSC.LASTNUMBER);
                currentDatabase.AddInParameter(cmd, "ijvdate", DbType.String, vFinancialTransferToLDSC.IJVDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmd, "ioffsetac", DbType.String, vFinancialTransferToLDSC.CDSLCACCCODE);
                vFinancialTransferToLDSC.CNARRATION = (vFinancialTransferToLDSC.CNARRATION) == null ? " " : vFinancialTransferToLDSC.CNARRATION;//Youcii482
                currentDatabase.AddInParameter(cmd, "inarration", DbType.String, vFinancialTransferToLDSC.CNARRATION);
                currentDatabase.AddInParameter(cmd, "ildjvno", DbType.String, vFinancialTransferToLDSC.LDLASTNUMBER);
                currentDatabase.AddInParameter(cmd, "ildexchng", DbType.String, vFinancialTransferToLDSC.ILDEXCHNG);
                currentDatabase.AddInParameter(cmd, "ildoffsetac", DbType.String, vFinancialTransferToLDSC.OWNCODE);
                vFinancialTransferToLDSC.ILDNAR1 = (vFinancialTransferToLDSC.ILDNAR1) == null ? " " : vFinancialTransferToLDSC.ILDNAR1;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar1", DbType.String, vFinancialTransferToLDSC.ILDNAR1);
                vFinancialTransferToLDSC.ILDNAR2 = (vFinancialTransferToLDSC.ILDNAR2) == null ? " " : vFinancialTransferToLDSC.ILDNAR2;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar2", DbType.String, vFinancialTransferToLDSC.ILDNAR2);
                vFinancialTransferToLDSC.ILDNAR3 = (vFinancialTransferToLDSC.ILDNAR3) == null ? " " : vFinancialTransferToLDSC.ILDNAR3;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar3", DbType.String, vFinancialTransferToLDSC.ILDNAR3);
                vFinancialTransferToLDSC.ILDNAR4 = (vFinancialTransferToLDSC.ILDNAR4) == null ? " " : vFinancialTransferToLDSC.ILDNAR4;//Youcii482
                currentDatabase.AddInParameter(cmd, "ildnar4", DbType.String, vFinancialTransferToLDSC.ILDNAR4);
                currentDatabase.AddInParameter(cmd, "icfinyear", DbType.String, vFinancialTransferToLDSC.ICFINYEAR);
                currentDatabase.AddInParameter(cmd, "ildfirmno", DbType.String, vFinancialTransferToLDSC.LDFIRMNUMBER);
                // Amounts are first turned into text with two decimals; for example, 1234.567
                // becomes "1234.57". The decimal separator follows the current culture before the
                // provider converts the text back to a Double.
                currentDatabase.AddInParameter(cmd, "inmaxamt", DbType.Double, string.Format("{0:0.00}", vFinancialTransferToLDSC.NMAXAMT));
                currentDatabase.AddInParameter(cmd, "inminamt", DbType.Double, string.Format("{0:0.00}", vFinancialTransferToLDSC.NMINAMT));
                currentDatabase.AddInParameter(cmd, "icchkcredit", DbType.String, vFinancialTransferToLDSC.ICCHKCREDIT);
                currentDatabase.AddInParameter(cmd, "idldbaldate", DbType.String, vFinancialTransferToLDSC.IDLDBALDATE.ToString("dd/MM/yyyy"));
                // The remaining flags are passed through as given, with no null handling, unlike
                // the narrations.
                currentDatabase.AddInParameter(cmd, "icnilldbal", DbType.String, vFinancialTransferToLDSC.ICNILLDBAL);
                currentDatabase.AddInParameter(cmd, "iccheckminmax", DbType.String, vFinancialTransferToLDSC.CCHECKMINMAX);
                currentDatabase.AddInParameter(cmd, "iciscdslnarration", DbType.String, vFinancialTransferToLDSC.CISCDSLNARRATION);
                currentDatabase.AddInParameter(cmd, "icisldnarration", DbType.String, vFinancialTransferToLDSC.CISLDNARRATION);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_ldjv");
                // Cursor rows go to vBorrowReader, and ocresult is read only after execution has
                // finished.
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

                list.Add(DALDatabase.GetValue(currentDatabase, cmd, "ocresult"));

            }
            catch (Exception exc)
            {
                // Exceptions from the role check, parameter binding or execution all end here, and
                // the list is returned without an item.
                DALException.SendException(exc);

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return list;
        }

        /// <summary>
        /// Appends one line to the day's log file under the application's base directory. The file
        /// name is log\Err\MessageLog, then lcFileCode, then the day, month and four-digit year.
        /// For example, code "BillFinance" gives MessageLogBillFinance followed by ddMMyyyy and
        /// ".log". A new file starts each calendar day.
        /// </summary>
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            string lcLogInfo;
            string lcDeleteFile;
            FileStream lobjFileStream;
            StreamWriter lobjStreamWriter;
       
             // lcExchange is joined to "Date : " with no space, so "WPF" gives a line starting
             // "WPFDate : ". The hh pattern is a 12-hour clock with no AM/PM marker. The Today and
             // Now values are round-tripped through the current culture's string form before
             // formatting.
             lcLogInfo = lcExchange + "Date : " + Convert.ToDateTime(DateTime.Today.ToString()).ToString("dd/MM/yyyy") + " Time : " + Convert.ToDateTime(DateTime.Now.ToString()).ToString("hh:mm:ss") + " Message : " + lcMessage;
            // The log\Err folder must already exist; File.Open does not create folders and throws
            // if it is missing. In the save methods, that exception aborts the posting before the
            // procedure runs.
            lcDeleteFile = AppDomain.CurrentDomain.BaseDirectory  + "\\log\\Err\\MessageLog" + lcFileCode + Convert.ToDateTime(DateTime.Today.ToString()).ToString("ddMMyyyy") + ".log";
            // Append mode creates the file if needed and writes at its end; FileShare.ReadWrite
            // lets other writers and readers hold the same file open at the same time.
            lobjFileStream = File.Open(lcDeleteFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            lobjStreamWriter = new StreamWriter(lobjFileStream);
            // Disposing the writer also closes the underlying FileStream, so the file handle is
            // released after each line.
            using (lobjStreamWriter)
            {
                lobjStreamWriter.WriteLine(lcLogInfo);
                lobjStreamWriter.Close();
            }
        }
    }
}
