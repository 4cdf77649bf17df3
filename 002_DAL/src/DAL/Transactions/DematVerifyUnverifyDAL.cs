/*
 * Lists demat requests awaiting verification or un-verification and records verify, unverify and
 * rejection outcomes. GetDematVerifyUnverify turns the caller's WindowType into the option text
 * the query procedure expects and streams the resulting cursor to a BorrowReader.
 * SaveDematVerifyUnverify checks the matching role for the user, then passes the checker names and
 * import file details from DematVerifyUnVerifyParamSC to SP_instverify. SaveDematVerifyRejection
 * stores one rejection, keyed by DRF number, with its date, code and remark.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.Transactions;

namespace DAL.Transactions
{
    public sealed class DematVerifyUnverifyDAL : DALBase
    {
        #region Constructor
        public DematVerifyUnverifyDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor
     
     
        public void GetDematVerifyUnverify(Int32 vFirmnumber, WindowType vType, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryverify.sp_getdematrecords");
                // The firm number is bound as a 64-bit integer here, widened from the Int32
                // argument.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                // WindowType.Verify sends the text Verify; every other WindowType value sends
                // Un-Verify.
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, (vType == WindowType.Verify ? "Verify" : "Un-Verify"));
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_dematdetails");
                // Rows from Cur_out_dematdetails reach the caller only through vBorrowReader.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader,true);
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
        /// vWindowType does two jobs: it chooses the role to check and it is sent unchanged as
        /// Icoption, so the letter passed decides both the permission required and the action
        /// taken.
        /// </summary>
        public String SaveDematVerifyUnverify(Int32 vFirmNumber, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC,String vWindowType)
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
                // V checks DEMATVERIFY and U checks DEMATUNVERIFY. A result other than the exact
                // string OK is handed to DALException.SendMessage.
                if (vWindowType=="V")
                {
                    isvalidate = validationCondition.checkRoles("DEMATVERIFY", CurrUserObj.LoginName);
                    if (isvalidate != "OK")
                        DALException.SendMessage(isvalidate);
                }
                else if(vWindowType=="U")
                {
                    isvalidate = validationCondition.checkRoles("DEMATUNVERIFY", CurrUserObj.LoginName);
                    if (isvalidate != "OK")
                        DALException.SendMessage(isvalidate);
                }
                
              
                // SP_instverify is also used by the destat verify save, which fills it from the
                // same parameter class.
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.SP_instverify");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vFirmNumber);
                // The account parameter is sent as a single space rather than a value from the
                // caller.
                currentDatabase.AddInParameter(dbCommand, "Icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "Infiletype", DbType.String, vDematVerifyUnVerifyParamSC.FileType);
                currentDatabase.AddInParameter(dbCommand, "Icoption", DbType.String, vWindowType);
                // The checker, re-checker and dormant checker are passed as three separate strings
                // taken from the parameter object.
                currentDatabase.AddInParameter(dbCommand, "Icchecker", DbType.String, vDematVerifyUnVerifyParamSC.Checker);
                currentDatabase.AddInParameter(dbCommand, "Icrechecker", DbType.String, vDematVerifyUnVerifyParamSC.ReChecker);
                currentDatabase.AddInParameter(dbCommand, "Icdormantchecker", DbType.String, vDematVerifyUnVerifyParamSC.DormantChecker);
                currentDatabase.AddInParameter(dbCommand, "Icfilename", DbType.String, vDematVerifyUnVerifyParamSC.ImportFileName);
                // Both the file name and the directory come from the parameter object here. The
                // internal revoke saves, by contrast, send an empty directory.
                currentDatabase.AddInParameter(dbCommand, "Icfiledirectory", DbType.String, vDematVerifyUnVerifyParamSC.FileDirectory);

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

        /// <summary>
        /// Records one rejection for the given DRF number. This method runs no role check before
        /// calling sp_dematrejremark.
        /// </summary>
        public String SaveDematVerifyRejection(Int32 vFirmnumber,String vDRFNo, DematVerifyUnverifySC vDematVerifyUnverifySC)
        {
            DbCommand dbCommand = null;
            String result = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_dematrejremark");
                DALDatabase.SetResult(currentDatabase, dbCommand);

                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmnumber);
                // As in the verify save, the account parameter is a single space.
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, " ");
                currentDatabase.AddInParameter(dbCommand, "icdrfno", DbType.String, vDRFNo);
                // The rejection date is sent as text in day/month/year form, with two-digit day
                // and month and a four-digit year, so the procedure receives a string rather than
                // a date value.
                currentDatabase.AddInParameter(dbCommand, "icerrordate", DbType.String, vDematVerifyUnverifySC.DREJDATE.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(dbCommand, "icerrorcode", DbType.String, vDematVerifyUnverifySC.CREJCODE);
                currentDatabase.AddInParameter(dbCommand, "icerrorremark", DbType.String, vDematVerifyUnverifySC.CREJREMARK);
                  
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
