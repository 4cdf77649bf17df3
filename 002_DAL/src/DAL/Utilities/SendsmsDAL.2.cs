/*
 * Loads SMS and e-mail recipient data and send responses for a firm. GetSmsDetails, GetData and
 * GetDataEmailDetails delegate to TelraVio.Utility on the DALBase connection, read a status
 * through a ref parameter and return null unless it starts with "OK". GetData first checks the
 * user's SMS or e-mail role. Both GetData and GetDataEmailDetails turn CDATAOPTION into a
 * one-letter prefix for the option they pass on. The two response methods instead run stored
 * procedures that stream rows into a BorrowReader.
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
using TelraVio;

namespace DAL.Utilities
{
    /// <summary>
    /// Loads SMS and e-mail message data through TelraVio on the current connection.
    /// </summary>
    public sealed class SendsmsDAL : DALBase
    {
        public SendsmsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }




        public DataSet GetSmsDetails(SendsmsParamSC vSendsmsParamSC, long ndpid,string vSelectedOption)
        {
            string oStatusCode = string.Empty;

            try
            {
                TelraVio.Utility vUtility = new TelraVio.Utility();
                vUtility.OraConnection = currentDatabase;

                // ndpid is passed through as given, next to the firm number and the selected
                // option.
                DataSet dataSet = vUtility.GetSmsDetails(vSendsmsParamSC.NFIRMNUMBER, ndpid, vSelectedOption, ref oStatusCode, true);


                // Only the first two characters of the trimmed status are tested. A status shorter
                // than two characters makes Substring throw, and the catch returns null after
                // SendException.
                if (oStatusCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return dataSet;
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
                return null; 
            }
        }





        public DataTable GetData(SendsmsParamSC vSendsmsParamSC)
        {

            string oStatusCode = string.Empty;
            string coption = string.Empty;
            try
            {
                // The role checker is bound to the same connection as the Utility used below.
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                string outputstatus;


                // Any CDATAOPTION other than exactly "SendSMS" is treated as e-mail, both for the
                // role checked here and for the prefix below.
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS")

                    outputstatus = vValidateConnection.checkRoles("CDSLSENDEMAILMSGOTHERS", CurrUserObj.LoginName, 0);
                else
                    outputstatus = vValidateConnection.checkRoles("CDSLSENDSMSOTHERS", CurrUserObj.LoginName, 0);

                // A failed role check goes to SendMessage, but there is no return here, so whether
                // the data is still fetched depends on SendMessage.
                if (outputstatus != "OK")
                {
                    DALException.SendMessage(outputstatus);
                }
                // The prefix is "E" for e-mail and "S" for SMS, and it is joined to
                // OptionSelected, so "S" plus "2" is sent as "S2".
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS")
                    coption = "E";
                else
                    coption = "S";
                TelraVio.Utility vUtility = new TelraVio.Utility();
                vUtility.OraConnection = currentDatabase;

                // DLEDGDATE, FINANCIALYEAR and NFILTERAMT come from the parameter object, not from
                // the logged-in user.
                DataTable data = vUtility.GetData(vSendsmsParamSC.NFIRMNUMBER, vSendsmsParamSC.DFROMDATE,
                                                                vSendsmsParamSC.DTODATE, coption + vSendsmsParamSC.OptionSelected, vSendsmsParamSC.CBRANCHCODE,
                                                                vSendsmsParamSC.CGROUPCODE, vSendsmsParamSC.CFROMFAMILYCODE,
                                                                vSendsmsParamSC.CTOFAMILYCODE, vSendsmsParamSC.DLEDGDATE,
                                                                vSendsmsParamSC.FINANCIALYEAR, vSendsmsParamSC.NFILTERAMT, ref oStatusCode, true);


                if (oStatusCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return data;
            }
            catch (Exception vException)
            {
                // Any exception, including one from the status test, ends in null after
                // SendException.
                DALException.SendException(vException);
                return null;               
            }

        }




        public DataTable GetDataEmailDetails(SendsmsParamSC vSendsmsParamSC)
        {
            string oStatusCode = "";
            string coption = "";

            try
            {		
                ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;
                
                // The prefix rule is the same as in GetData: "E" unless CDATAOPTION is exactly
                // "SendSMS".
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS")
                    coption = "E";
                else
                    coption = "S";

                TelraVio.Utility vUtility = new TelraVio.Utility();
                vUtility.OraConnection = currentDatabase;

                // Takes the same arguments as GetData but calls GetDataEmailDetails on the
                // Utility.
                DataTable data = vUtility.GetDataEmailDetails(vSendsmsParamSC.NFIRMNUMBER, vSendsmsParamSC.DFROMDATE, vSendsmsParamSC.DTODATE, coption + vSendsmsParamSC.OptionSelected, vSendsmsParamSC.CBRANCHCODE, vSendsmsParamSC.CGROUPCODE, vSendsmsParamSC.CFROMFAMILYCODE, vSendsmsParamSC.CTOFAMILYCODE, vSendsmsParamSC.DLEDGDATE, vSendsmsParamSC.FINANCIALYEAR, vSendsmsParamSC.NFILTERAMT, ref oStatusCode, true);

                if (oStatusCode.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }

                return data;
            }
            catch (Exception vException)
            {
                DALException.SendException(vException);
                return null; 
            }

        }




        public void GetSMSSendResponse(int vFirmNumber, string vFileName, int vSMSType, BorrowReader vBorrowReader)
        {
            DbCommand command = null;

            try
            {
                // Runs the SMS response procedure for one file and SMS type, and the rows reach
                // vBorrowReader through the single cursor.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.sp_smssenttodaysl");
                // SetResult registers the result before the inputs. GetResult picks it up after
                // the read, but its value is not returned to the caller.
                DALDatabase.SetResult(currentDatabase, command);

                currentDatabase.AddInParameter(command, "vINFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(command, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(command, "vSMSType", DbType.Int32, vSMSType);

                DALDatabase.AddCursor(currentDatabase, command, "out sys_refcursor");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);

                DALDatabase.GetResult(currentDatabase, command);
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


        public void GetEmailSendResponse(int vFirmNumber, string vFileName, int vSMSType, BorrowReader vBorrowReader)
        {
            DbCommand command = null;

            try
            {
                // Follows the same sequence as GetSMSSendResponse against the e-mail response
                // procedure, and the type is still sent under the name vSMSType.
                command = currentDatabase.GetStoredProcCommand("dpcdsl.sp_emailsenttodaysl");
                DALDatabase.SetResult(currentDatabase, command);

                currentDatabase.AddInParameter(command, "vINFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(command, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(command, "vSMSType", DbType.Int32, vSMSType);

                DALDatabase.AddCursor(currentDatabase, command, "out sys_refcursor");

                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader);

                DALDatabase.GetResult(currentDatabase, command);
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
    }
}
