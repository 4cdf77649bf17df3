/*
 * Reads e-mail send details and starts e-mail sends for a firm through stored procedures on the
 * DALBase connection. GetSendEmailDetails fills a BorrowReader from five cursors. SendMail checks
 * the user's role, chooses one of three procedures from the option and report format, and sends
 * the date ranges and file names. SentEmailFile passes a single file name. The two sending methods
 * return the text read back through DALDatabase.GetResult, or "ERROR" from a failed role check in
 * SendMail. All three pass exceptions to DALException.SendException and dispose their command in
 * finally.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Data.Common;
using BelmeRa.Model.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;


namespace DAL.Utilities
{
    public sealed class SendMailDAL : DALBase
    {
        public SendMailDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        public void GetSendEmailDetails(int vFirmNumber, string vEndDate,string vOption, BorrowReader vBorrowReader)   {

            DbCommand command = null;

            try
            {
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.SP_GETSENDEMAILDETAILS");

                currentDatabase.AddInParameter(command, "infirmnumber", DbType.String, vFirmNumber);
                // vEndDate is sent unchanged as a string, so the caller sets its format.
                currentDatabase.AddInParameter(command, "icsenddate", DbType.String , vEndDate);
                currentDatabase.AddInParameter(command, "icoption", DbType.String, vOption);

                // Five cursors are added in a fixed order, one for each table the procedure
                // returns to vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_table_1");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_third_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_fourth_table");
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_fifth_table");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);

            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
                
            }
        }





        public string SendMail(SendMailSC vSendMailSC,string vReportFileName,string vClientFileName)
        {
            DbCommand command = null;

            string output = null;
            try
            {
                TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                // The user must hold the send-e-mail role. Otherwise the checker's message goes to
                // SendMessage and "ERROR" is returned before any procedure runs.
                string outputstatus = vValidateConnection.checkRoles("CDSLSENDEMAILOTHERS", CurrUserObj.LoginName, 0);


                if (outputstatus != "OK")
                {
                    DALException.SendMessage(outputstatus);
                    return "ERROR";
                }
                string vSPName = string.Empty;
                // Any option other than "SendEmailBranch" uses dpcdsl.Sp_sendemailnew. For branch
                // sends, "HTML Format" uses the branch package's sp_sendemailnew, and every other
                // format uses sp_sendemailbranch.
                if (vSendMailSC.COPTION != "SendEmailBranch")
                    vSPName = "dpcdsl.Sp_sendemailnew";
                else
                {
                    if (vSendMailSC.ReportFormat == "HTML Format")
                        vSPName = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailnew";
                    else
                        vSPName = "dpcdsl.pk_sendmailbranchwpf.sp_sendemailbranch";
                }
                command = currentDatabase.GetStoredProcCommand(vSPName);
                // SetResult is called before the inputs, and GetResult after ExecuteNonQuery reads
                // the procedure's result from this same command.
                DALDatabase.SetResult(currentDatabase, command);



                currentDatabase.AddInParameter(command, "Infirmnumber", DbType.Int32, vSendMailSC.NFIRMNUMBER);
                // The financial year comes from the logged-in user, not from vSendMailSC.
                currentDatabase.AddInParameter(command, "Icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                // These DateTime fields are formatted directly as dd/MM/yyyy strings, so 31 March
                // 2024 becomes "31/03/2024".
                currentDatabase.AddInParameter(command, "Idstartdate", DbType.String, vSendMailSC.DTRANSACTIONFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Idenddate", DbType.String, vSendMailSC.DTRANSACTIONTODATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Idclosingdate", DbType.String, vSendMailSC.DRATEASONDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Idholdingdate", DbType.String, vSendMailSC.DHOLDINGDATEDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Icexchangeid", DbType.String, vSendMailSC.ICEXCHANGEID);
                currentDatabase.AddInParameter(command, "Icfile1", DbType.String, vReportFileName);
                currentDatabase.AddInParameter(command, "Icfile2", DbType.String, vClientFileName);
                // The file directory is always passed as a single space.
                currentDatabase.AddInParameter(command, "Icfiledir", DbType.String, " ");
                
                currentDatabase.AddInParameter(command, "Icfinfromdate", DbType.String, vSendMailSC.DFINANCIALFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Icfintodate", DbType.String, vSendMailSC.DFINANCIALTODATE.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(command, "Icbilldate", DbType.String, vSendMailSC.DBILLFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Icbilldateto", DbType.String, vSendMailSC.DBILLTODATE.ToString("dd/MM/yyyy"));
                // The bill amount goes only to the non-branch procedure, and the branch procedures
                // get the same list without it.
                if (vSendMailSC.COPTION != "SendEmailBranch")
                    currentDatabase.AddInParameter(command, "Inbillamt", DbType.Double, vSendMailSC.NBILLAMT);

                currentDatabase.AddInParameter(command, "Icphyfrdate", DbType.String, vSendMailSC.DPHYSICALFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Icphytodate", DbType.String, vSendMailSC.DPHYSICALTODATE.ToString("dd/MM/yyyy"));

                currentDatabase.AddInParameter(command, "Icaccfromdate", DbType.String, vSendMailSC.DACCOPENFROMDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(command, "Icacctodate", DbType.String, vSendMailSC.DACCOPENTODATE.ToString("dd/MM/yyyy"));






                // ExecuteNonQuery runs the chosen procedure once, and no rows are read.
                currentDatabase.ExecuteNonQuery(command);

                output = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();
               
            }

            // This is null if an exception was caught and SendException returned, because output
            // starts as null here.
            return output;
        }





        public string SentEmailFile(int vFirmnumber, string vFilename)
        {
            DbCommand command = null;

            string output = null;
            try
            {
              
             

                // Sends one file name for the firm through the branch package and returns the
                // procedure's result text.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.pk_sendmailbranchwpf.sp_Wpfemail");
                DALDatabase.SetResult(currentDatabase, command);

                currentDatabase.AddInParameter(command, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(command, "icfilename", DbType.String , vFilename );
                








                currentDatabase.ExecuteNonQuery(command);

                output = DALDatabase.GetResult(currentDatabase, command);
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
            }
            finally
            {
                if (command != null) command.Dispose();

            }

            // As in SendMail, output stays null when an exception is caught and SendException
            // returns.
            return output;
        }


    }
}
