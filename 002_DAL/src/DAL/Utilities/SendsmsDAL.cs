/*
 * Gathers recipient data for SMS and email messaging and reads back what was sent today for a
 * firm. The data methods go through the Utility helper on the shared currentDatabase and treat its
 * errMsg output as a status, returning null unless the message starts with "OK". GetData also
 * checks a role first. Both GetData and GetDataEmailDetails prefix the selected option with "S" or
 * "E" depending on whether CDATAOPTION is "SendSMS". The two response methods run stored
 * procedures that return one cursor each, streamed to a caller-supplied reader, with the command
 * disposed in finally.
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
    public sealed class SendsmsDAL : DALBase
    {
        #region Constructors
        public SendsmsDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {

        }

        #endregion Constructors
        #region GetSmsDetails
        /// <summary>
        /// This path has no role check. It returns the Utility data set only when its status starts
        /// with "OK", and null on any other status or on a caught exception.
        /// </summary>
        public DataSet GetSmsDetails(SendsmsParamSC vSendsmsParamSC, long ndpid, string vSelectedOption)
        {
            string errMsg = "";
            try
            {
                var UtilityObj = new Utility { OraConnection = currentDatabase };
                #region
                var retDs = UtilityObj.GetSmsDetails(vSendsmsParamSC.NFIRMNUMBER, ndpid, vSelectedOption, out errMsg);
                // Only the first two characters of the trimmed status are compared, so "OK"
                // followed by any further text still counts as success.
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;
                }
                return retDs;
                #endregion
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion GetSmsDetails

        #region GetData
        public DataTable GetData(SendsmsParamSC vSendsmsParamSC)
        {
            string errMsg = "";
            string optionValue = "";
            try
            {
                var ValidateConnectionObj = new ValidateConnection();
                ValidateConnectionObj.OraConnection = currentDatabase;
                string retResult = null;
                // The role depends on the channel: "SendSMS" needs SENDSMSOTHERS, and every other
                // CDATAOPTION value needs SENDEMAILMSGOTHERS. On failure the message goes to
                // SendMessage and null is returned before any data is read.
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS")
                    retResult = ValidateConnectionObj.checkRoles("SENDEMAILMSGOTHERS", CurrUserObj.LoginName);
                else
                    retResult = ValidateConnectionObj.checkRoles("SENDSMSOTHERS", CurrUserObj.LoginName);


                if (retResult != "OK")
                {
                    DALException.SendMessage(retResult);
                    return null;
                }
                // For example, with OptionSelected "1", a "SendSMS" request passes "S1" and any
                // other request passes "E1".
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS") optionValue = "E";
                else optionValue = "S";
                var UtilityObj = new Utility();
                UtilityObj.OraConnection = currentDatabase;
                // All filter fields pass unchanged from vSendsmsParamSC. Only the combined option
                // is built here, and errMsg is filled by Utility.GetData.
                DataTable retDt = UtilityObj.GetData(vSendsmsParamSC.NFIRMNUMBER, vSendsmsParamSC.DFROMDATE, vSendsmsParamSC.DTODATE, optionValue + vSendsmsParamSC.OptionSelected, vSendsmsParamSC.CBRANCHCODE, vSendsmsParamSC.CGROUPCODE, vSendsmsParamSC.CFROMFAMILYCODE, vSendsmsParamSC.CTOFAMILYCODE, vSendsmsParamSC.DLEDGDATE,vSendsmsParamSC.FINANCIALYEAR, vSendsmsParamSC.NFILTERAMT, out errMsg);
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;

                }

                return retDt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        #endregion GetData
        #region GetDataEmailDetails
        /// <summary>
        /// Same option prefixing and status check as GetData, but without the role check, and it
        /// calls Utility.GetDataEmailDetails instead.
        /// </summary>
        public DataTable GetDataEmailDetails(SendsmsParamSC vSendsmsParamSC)
        {
            string errMsg = "";
            string optionValue = "";
            try
            {
                var ValidateConnectionObj = new ValidateConnection();
                ValidateConnectionObj.OraConnection = currentDatabase;
                if (vSendsmsParamSC.CDATAOPTION != "SendSMS") optionValue = "E";
                else optionValue = "S";
                var UtilityObj = new Utility();
                UtilityObj.OraConnection = currentDatabase;
                DataTable retDt = UtilityObj.GetDataEmailDetails(vSendsmsParamSC.NFIRMNUMBER, vSendsmsParamSC.DFROMDATE, vSendsmsParamSC.DTODATE, optionValue + vSendsmsParamSC.OptionSelected, vSendsmsParamSC.CBRANCHCODE, vSendsmsParamSC.CGROUPCODE, vSendsmsParamSC.CFROMFAMILYCODE, vSendsmsParamSC.CTOFAMILYCODE, vSendsmsParamSC.DLEDGDATE,vSendsmsParamSC.FINANCIALYEAR, vSendsmsParamSC.NFILTERAMT, out errMsg);
                if (errMsg.Trim().Substring(0, 2) != "OK")
                {
                    return null;

                }

                return retDt;
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        #endregion GetDataEmailDetails

        #region GetSmsSendResponse
        /// <summary>
        /// Rows reach the caller only through vBorrowReader. The method returns nothing and signals
        /// failure only through DALException.SendException.
        /// </summary>
        public void GetSMSSendResponse(int vFirmNumber, string vFileName, int vSMSType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_smssenttodaysl");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "vINFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(cmd, "vSMSType", DbType.Int32, vSMSType);
                // The cursor parameter is registered under the literal name "out sys_refcursor",
                // which must match what the procedure declares.
                DALDatabase.AddCursor(currentDatabase, cmd, "out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch(Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }
        #endregion GetSmsSendResponse
        #region GetEmailSendResponse
        /// <summary>
        /// Same shape as GetSMSSendResponse but runs sp_emailsenttodaysl. The numeric type is still
        /// bound under the vSMSType parameter name.
        /// </summary>
        public void GetEmailSendResponse(int vFirmNumber, string vFileName, int vSMSType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_emailsenttodaysl");
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "vINFirmNumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(cmd, "vFileName", DbType.String, vFileName);
                currentDatabase.AddInParameter(cmd, "vSMSType", DbType.Int32, vSMSType);
                DALDatabase.AddCursor(currentDatabase, cmd, "out sys_refcursor");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader);
                DALDatabase.GetResult(currentDatabase, cmd);




            }
            catch(Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }
        #endregion GetEmailSendResponse
    }
}
