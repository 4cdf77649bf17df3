/*
 * Lists destat requests for verification and records verify or unverify actions.
 * GetDestatVerifyUnverify forwards a status flag to sp_getdestatverify and streams
 * cur_out_destatdetails to a BorrowReader. SaveDestatVerifyUnverify checks VERIFYDESTAT or
 * UNVERIFYDESTAT for the user according to that flag. It then calls sp_instverify with the checker
 * names and import file fields of DematVerifyUnVerifyParamSC and returns the text that
 * DALDatabase.GetResult reads back.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class DestatVerifyUnverifyDAL : DALBase
    {
        #region Constructor
        public DestatVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor
     
     
        /// <summary>
        /// vStatusFlag goes to the procedure unchanged, unlike the demat listing, which maps a
        /// WindowType to text first.
        /// </summary>
        public void GetDestatVerifyUnverify(Int32 vFirmnumber, String vStatusFlag, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getdestatverify");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icstatusflag", DbType.String, vStatusFlag);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_destatdetails");
                // Rows reach the caller only through vBorrowReader; nothing is returned.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }

        /// <summary>
        /// One flag drives both the role check and the icoption value sent to sp_instverify. V and
        /// U therefore select both the permission required and the action performed.
        /// </summary>
        public String SaveDestatVerifyUnverify(Int32 vFirmnumber, String vStatusFlag, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                var validationCondition = new TelraVio.ValidateConnection()
                {
                    OraConnection = currentDatabase
                };
                String isvalidate;
                // V needs VERIFYDESTAT and U needs UNVERIFYDESTAT. Only the exact string OK from
                // checkRoles counts as permission.
                if (vStatusFlag == "V")
                {
                   isvalidate = validationCondition.checkRoles("VERIFYDESTAT", CurrUserObj.LoginName);
                    if (isvalidate != "OK")
                        DALException.SendMessage(isvalidate);
                }
                else if (vStatusFlag == "U")
                {
                     isvalidate = validationCondition.checkRoles("UNVERIFYDESTAT", CurrUserObj.LoginName);
                    if (isvalidate != "OK")
                        DALException.SendMessage(isvalidate);
                }
                
              
                // This is the same procedure the demat verify save calls, given the same checker
                // and file fields from the same parameter class.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // The account parameter is a single space, as in the demat verify save.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "infiletype", DbType.Int32, vDematVerifyUnVerifyParamSC.FileType);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vStatusFlag);
                currentDatabase.AddInParameter(dbCommand, "icchecker", DbType.String, vDematVerifyUnVerifyParamSC.Checker);
                currentDatabase.AddInParameter(dbCommand, "icrechecker", DbType.String, vDematVerifyUnVerifyParamSC.ReChecker);
                currentDatabase.AddInParameter(dbCommand, "icdormantchecker", DbType.String, vDematVerifyUnVerifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vDematVerifyUnVerifyParamSC.ImportFileName);
                // Both the file name and the directory come from the parameter object, so the
                // caller controls where the import file is looked for.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vDematVerifyUnVerifyParamSC.FileDirectory);

                currentDatabase.ExecuteNonQuery(dbCommand);
                result = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception error)
            {
                DALException.SendException(error);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return result;
        }
    }
}
