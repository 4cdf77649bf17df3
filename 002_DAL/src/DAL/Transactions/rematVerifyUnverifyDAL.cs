/*
 * Lists rematerialisation requests pending verification or unverification, and records the
 * checker's decision. The list call maps the window type to a V or U flag for sp_getrematverify.
 * The save call checks the user's verify or unverify role against the same database. It then runs
 * sp_instverify with the checker details and returns its result string. Exceptions go to
 * DALException.SendException, and commands are disposed in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Model.Transactions;
using Model;
using TelraVio;
namespace DAL.Transactions
{
    public sealed class RematVerifyUnverifyDAL : DALBase
    {
        public RematVerifyUnverifyDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Only TransactionsRematVerify sends V; every other window type sends U, not just the
        /// unverify window. The single cursor is streamed into vBorrowReader.
        /// </summary>
        public void GetRematVerifyUnverify(int vFirmNumber, WindowType vWindowType, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getrematverify");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icstatusflag", DbType.String, (vWindowType == WindowType.TransactionsRematVerify ? "V" : "U"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_rematdetails");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// vStatus chooses both the role to check and the icoption sent to the procedure. Only V
        /// and UV trigger a role check; any other value reaches sp_instverify without one.
        /// </summary>
        public string SaveRematVerifyUnverify(int vFirmnumber, RematVerifyUnverifyParamSC vRematVerifyUnverifyParamSC, string vStatus)
        {
            DbCommand dbCommand = null;
            string cResult = null;
            try
            {
                ValidateConnection vALIDATECONNECTION = new ValidateConnection();
                // The role lookup shares currentDatabase, so it runs against the same database as
                // the verify call that follows.
                vALIDATECONNECTION.OraConnection = currentDatabase;
                string vAUTHstatus;
                if (vStatus == "V")
                {
                    vAUTHstatus = vALIDATECONNECTION.checkRoles("VERIFYREMAT", CurrUserObj.LoginName);
                    if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);
                }
                else if (vStatus == "UV")
                {
                    vAUTHstatus = vALIDATECONNECTION.checkRoles("UNVERIFYREMAT", CurrUserObj.LoginName);
                    if (vAUTHstatus != "OK") DAL.DALException.SendMessage(vAUTHstatus);
                }

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // The action code is always a single space here, whereas the pledge verify save
                // passes the caller's vUact.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vRematVerifyUnverifyParamSC.FileType);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vStatus);
                currentDatabase.AddInParameter(dbCommand, "icchecker", DbType.String, vRematVerifyUnverifyParamSC.Checker);
                currentDatabase.AddInParameter(dbCommand, "icrechecker", DbType.String, vRematVerifyUnverifyParamSC.Rechecker);
                currentDatabase.AddInParameter(dbCommand, "icdormantchecker", DbType.String, vRematVerifyUnverifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vRematVerifyUnverifyParamSC.FileName);
                // Rechecker, dormant checker, file name and file directory all come from the
                // parameter object, unlike the pledge verify path, which sends fixed spaces for
                // some of them.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vRematVerifyUnverifyParamSC.FileDirectory);

                currentDatabase.ExecuteNonQuery(dbCommand);
                cResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception vEx)
            {
                DAL.DALException.SendException(vEx);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();

            }
            return cResult;
        }
    }
}
