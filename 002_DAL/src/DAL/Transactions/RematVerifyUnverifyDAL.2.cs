/*
 * Lists remat requests for verification or unverification and saves the decision. The list call
 * sends a one-letter status flag derived from the window and streams one cursor into the caller's
 * BorrowReader. The save call first checks the user's role for status "V" or "UV" through a
 * TelraVio.ValidateConnection bound to currentDatabase. It then runs the shared sp_instverify
 * procedure with vStatus as its option and returns the result text.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
//---------------------------------------------------------------------------------------------
/*
	File name		    : RematVerifyUnverifyDAL.cs
	Purpose			      : Data Handling for Remat Verify and Unverify Window.
*/
//---------------------------------------------------------------------------------------------
namespace DAL.Transactions
{
    public sealed class RematVerifyUnverifyDAL : DALBase
    {
        public RematVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #region Remat Verify Unverify
        /// <summary>
        /// Get Remat Verify UnVerify Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vWindowType"></param>
        /// <param name="vBorrowReader"></param>
        public void GetRematVerifyUnverify(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getrematverify");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                // The flag is "V" only for TransactionsRematVerify. Every other WindowType, not
                // just the unverify window, sends "U".
                currentDatabase.AddInParameter(dbCommand, "icstatusflag", DbType.String, ((vWindowType == WindowType.TransactionsRematVerify) ? "V" : "U"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        ///Save Remat Verify UnVerify Details
        /// </summary>
        /// <param name="vFirmnumber"></param>
        /// <param name="vRematVerifyUnverifyParamSC"></param>
        /// <param name="vStatus"></param>
        public string SaveRematVerifyUnverify(int vFirmnumber, RematVerifyUnverifyParamSC vRematVerifyUnverifyParamSC, string vStatus)
        {
            // vStatus does double duty: it chooses which role is checked and is also sent
            // unchanged as the procedure's option.
            DbCommand dbCommand = null;
            string vResult = null;
            try
            {
                //Create object for Reference and InitOraConnection
                TelraVio.ValidateConnection _ValidateConnection = new TelraVio.ValidateConnection();
                //Set the connection objects
                _ValidateConnection.OraConnection = this.currentDatabase;
                //Check Roles
                if (vStatus == "V")
                {
                    // Status "V" requires the verify role and "UV" the unverify role, and
                    // checkRoles must answer exactly "OK".
                    string vErrString = _ValidateConnection.checkRoles("CDSLVERIFYREMAT", CurrUserObj.LoginName,
                             0);
                    // A denial message goes to DALException.SendMessage before the command is
                    // built.
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                else if (vStatus == "UV")
                {
                    string vErrString = _ValidateConnection.checkRoles("CDSLUNVERIFYREMAT", CurrUserObj.LoginName,
                             0);
                    if (vErrString != "OK") DALException.SendMessage(vErrString);
                }
                // Any vStatus other than "V" or "UV" skips the role check and goes straight to the
                // procedure.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // The action code is always a single space on this path.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vRematVerifyUnverifyParamSC.FileType);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vStatus);
                currentDatabase.AddInParameter(dbCommand, "icchecker", DbType.String, vRematVerifyUnverifyParamSC.Checker);
                // Unlike the pledge verify save, rechecker, dormant checker and file directory
                // come from the parameter object instead of fixed spaces.
                currentDatabase.AddInParameter(dbCommand, "icrechecker", DbType.String, vRematVerifyUnverifyParamSC.Rechecker);
                currentDatabase.AddInParameter(dbCommand, "icdormantchecker", DbType.String, vRematVerifyUnverifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vRematVerifyUnverifyParamSC.FileName);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vRematVerifyUnverifyParamSC.FileDirectory);
                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                //Rethrow the exception so that the LogFactory can catch the exception
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            // vResult stays null if SendException returns after an error.
            return vResult;
        }
        #endregion
    }
}
