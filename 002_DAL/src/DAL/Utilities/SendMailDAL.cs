/*
 * Runs Oracle procedures in the dpcdsl schema that drive statement and report emails: one streams
 * five result cursors of send details to a caller-supplied reader, one checks the user's send role
 * and then starts the mailing, and one records a sent file for a firm. Every method builds a
 * stored-procedure command from the inherited currentDatabase, binds parameters by name, executes
 * it and disposes the command in a finally block. The two string-returning methods bracket
 * execution with DALDatabase.SetResult and DALDatabase.GetResult to read the procedure's result
 * text. Any exception is passed to DALException.SendException instead of being rethrown here.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model;
using Model.Authentication;
using Model.Utilities;
using TelraVio;
#endregion

namespace DAL.Utilities
{
	/// <summary>
	/// Holds no state of its own; it relies on the base class for currentDatabase and for
	/// CurrUserObj, whose login name and financial year feed the role check and the send
	/// parameters.
	/// </summary>
	public sealed class SendMailDAL : DALBase
	{
		#region Constructors
		public SendMailDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
		{
		}
		#endregion Constructors


        #region GetSendEmailDetails
        /// <summary>
        /// Returns nothing itself: the rows reach the caller only through vBorrowReader, which
        /// DALDatabase.ExecuteReader is given. Unlike SendMail, there is no role check and no
        /// SetResult/GetResult pair, so no status text is read back.
        /// </summary>
        public void GetSendEmailDetails(int vFirmNumber, string vEndDate, string vOption, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.SP_GETSENDEMAILDETAILS");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.String, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "icsenddate", DbType.String, vEndDate);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vOption);
                // Five output cursors are bound in this fixed order, and their names must match
                // the procedure's cursor parameters; adding or removing one here must be mirrored
                // in the procedure.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_table_1");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_third_table");


                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fourth_table");

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_fifth_table");



                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
            }
            catch (Exception ex)
            {
                // After SendException returns, the method simply ends, so the caller's reader may
                // never have been called.
                DALException.SendException(ex);
            }
            finally
            {
                // cmd is still null only when GetStoredProcCommand itself threw, so Dispose is
                // skipped in that case.
                if (cmd != null)
                    cmd.Dispose();
            }


        }
        #endregion GetSendEmailDetails

        #region SendMail

        /// <summary>
        /// Returns "ERROR" when the role check fails, the procedure's result text on success, and
        /// null when an exception was caught. The two file names are passed straight through as
        /// Icfile1 and Icfile2.
        /// </summary>
        public string SendMail(SendMailSC vSendMailSC, string vReportFileName,string vClientFileName)
        {

            var cmd = (DbCommand)null;
            string outResult = null;
            try 
            {
                var ValidateConnectionObj = new ValidateConnection { OraConnection = currentDatabase };
                // The role check comes before any command is built. A user without SENDEMAILOTHERS
                // gets the message from checkRoles and "ERROR", and finally sees cmd as null.
                var retResult = ValidateConnectionObj.checkRoles("SENDEMAILOTHERS", CurrUserObj.LoginName);
                if (retResult != "OK")
                {
                    DALException.SendMessage(retResult);
                    return "ERROR";
                }
                // For example, COPTION "SendEmailBranch" with ReportFormat "HTML Format" runs
                // pk_sendmailbranchwpf.sp_sendemailnew. The same option with any other format runs
                // pk_sendmailbranchwpf.sp_sendemailbranch, and every other COPTION runs
                // dpcdsl.Sp_sendemailnew.
                if (vSendMailSC.COPTION != "SendEmailBranch")
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_sendemailnew");
                else
                {
                    if (vSendMailSC.ReportFormat == "HTML Format")
                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_sendmailbranchwpf.sp_sendemailnew");
                    else
                        cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_sendmailbranchwpf.sp_sendemailbranch");
                }
                               
                
                // SetResult must be called on the command before execution so that GetResult can
                // read the result back afterwards.
                DALDatabase.SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "Infirmnumber", DbType.Int32, vSendMailSC.NFIRMNUMBER);
                    // The financial year comes from the logged-in user, not from vSendMailSC.
                    currentDatabase.AddInParameter(cmd, "Icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                    // Every DateTime field is sent as text in the pattern dd/MM/yyyy with
                    // DbType.String, so the procedures receive day-first strings rather than date
                    // values.
                    currentDatabase.AddInParameter(cmd, "Idstartdate", DbType.String, vSendMailSC.DTRANSACTIONFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Idenddate", DbType.String, vSendMailSC.DTRANSACTIONTODATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Idclosingdate", DbType.String, vSendMailSC.DRATEASONDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Idholdingdate", DbType.String, vSendMailSC.DHOLDINGDATEDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Inexchangeid", DbType.Int32, vSendMailSC.INEXCHANGEID);
                    currentDatabase.AddInParameter(cmd, "Icfile1", DbType.String, vReportFileName);
                    currentDatabase.AddInParameter(cmd, "Icfile2", DbType.String, vClientFileName);
                    // The file directory is always sent as a single space.
                    currentDatabase.AddInParameter(cmd, "Icfiledir", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "Icfinfromdate", DbType.String, vSendMailSC.DFINANCIALFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icfintodate", DbType.String, vSendMailSC.DFINANCIALTODATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icbilldate", DbType.String, vSendMailSC.DBILLFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icbilldateto", DbType.String, vSendMailSC.DBILLTODATE.ToString("dd/MM/yyyy"));
                    // Inbillamt is bound only for Sp_sendemailnew. Both branch procedures receive
                    // one parameter fewer.
                    if (vSendMailSC.COPTION != "SendEmailBranch")
                    currentDatabase.AddInParameter(cmd, "Inbillamt", DbType.Double, vSendMailSC.NBILLAMT);
                    currentDatabase.AddInParameter(cmd, "Icphyfrdate", DbType.String, vSendMailSC.DPHYSICALFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icphytodate", DbType.String, vSendMailSC.DPHYSICALTODATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icaccfromdate", DbType.String, vSendMailSC.DACCOPENFROMDATE.ToString("dd/MM/yyyy"));
                    currentDatabase.AddInParameter(cmd, "Icacctodate", DbType.String, vSendMailSC.DACCOPENTODATE.ToString("dd/MM/yyyy"));

                currentDatabase.ExecuteNonQuery(cmd);
                // The result text is read only after ExecuteNonQuery completes. If execution
                // throws, outResult stays null.
                outResult = DALDatabase.GetResult(currentDatabase, cmd);
            
            
            
               }
             catch (Exception ex)
            {
                 DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return outResult; 

        }
        #endregion SendMail

        #region SentEmailResult

        public string SentEmailFile(int vFirmnumber, string vFilename)
        {

            var cmd = (DbCommand)null;
            string outResult = null;
            try
            {
                

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_sendmailbranchwpf.sp_Wpfemail"); 
                DALDatabase.SetResult(currentDatabase, cmd);
               
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vFirmnumber);
                    currentDatabase.AddInParameter(cmd, "icfilename", DbType.String, vFilename);
             

                    currentDatabase.ExecuteNonQuery(cmd);
                    outResult = DALDatabase.GetResult(currentDatabase, cmd);



             }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }
            return outResult;

        }
        #endregion SentEmailResult
	}
}
