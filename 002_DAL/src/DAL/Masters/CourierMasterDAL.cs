/*
 * Reads and saves courier records through Oracle stored procedures on the inherited
 * currentDatabase. The read call attaches two cursors and hands the command, with the caller's
 * BorrowReader, to DALDatabase.ExecuteReader. The save call binds every field as an ANSI string,
 * runs as a non-query and returns the result text from DALDatabase.GetResult. The read has no
 * catch, so its exceptions reach the caller directly, though its command is still disposed; the
 * save routes them to DALException.SendException.
 */
using System;
using System.Data.Common;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Authentication;

namespace DAL.Masters
{
    public sealed class CourierMasterDAL : DALBase
    {
        #region "constructor"
        public CourierMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj) { }
        #endregion

        #region get courier details
        /// <summary>
        /// getting courier details
        /// </summary>
        /// <param name="vBorrowReader"></param>
        public void GetCourierDetails( DALBase.BorrowReader vBorrowReader)
        {
            DbCommand courierDbCmd = null;
            try
            {
                courierDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcourier");
                // The cursors are added in this order, and the reader's first and second result
                // sets follow it.
                DALDatabase.AddCursor(currentDatabase, courierDbCmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, courierDbCmd, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, courierDbCmd, vBorrowReader);
            }
            finally
            {
                if (courierDbCmd != null) courierDbCmd.Dispose();
            }
        }
        #endregion

        #region save courier details
        /// <summary>
        /// Save courier details
        /// </summary>
        /// <param name="mCourierMasterSC"></param>
        /// <param name="vIUACT"></param>
        /// <returns></returns>
        public string SaveCourierDetails(CourierMasterSC mCourierMasterSC, string vIUACT)
        {

            // Returns an empty string if an exception is handled before the result is read.
            DbCommand CourierSaveDbCmd = null;
            string vResult = string.Empty;
            try
            {
                CourierSaveDbCmd = currentDatabase.GetStoredProcCommand("dpcdsl.SP_COURIER");
                // The result output is set up before the inputs, and GetResult reads it back from
                // the same command after execution.
                DALDatabase.SetResult(currentDatabase, CourierSaveDbCmd);
                // Parameters here are bound as AnsiString, while the other save methods in these
                // classes use DbType.String.
                currentDatabase.AddInParameter(CourierSaveDbCmd, "IUACT", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERCODE", DbType.AnsiString, mCourierMasterSC.CCOURIERCODE);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERNAME", DbType.AnsiString, mCourierMasterSC.CCOURIERNAME);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERADDRESS1", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS1);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERADDRESS2", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS2);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERADDRESS3", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS3);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERCITY", DbType.AnsiString, mCourierMasterSC.CCOURIERCITY);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERSTATE", DbType.AnsiString, mCourierMasterSC.CCOURIERSTATE);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERCOUNTRY", DbType.AnsiString, mCourierMasterSC.CCOURIERCOUNTRY);
                // The model's CPIN value fills the courier zip parameter.
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERZIP", DbType.AnsiString, mCourierMasterSC.CPIN);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERPHONE1", DbType.AnsiString, mCourierMasterSC.CPHONE1);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERPHONE2", DbType.AnsiString,mCourierMasterSC.CPHONE2);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERFAX", DbType.AnsiString, mCourierMasterSC.CFAX);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIEREMAIL", DbType.AnsiString, mCourierMasterSC.CEMAIL);
                // CCONTACT and CDESIGNATION fill the contact person's name and designation.
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERCONTACTPERSONNAME", DbType.AnsiString, mCourierMasterSC.CCONTACT);
                currentDatabase.AddInParameter(CourierSaveDbCmd, "ICCOURIERCONTACTPERSONDESG", DbType.AnsiString, mCourierMasterSC.CDESIGNATION);
                currentDatabase.ExecuteNonQuery(CourierSaveDbCmd);
                vResult = DALDatabase.GetResult(currentDatabase, CourierSaveDbCmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (CourierSaveDbCmd != null) CourierSaveDbCmd.Dispose();
            }

            return vResult;

        }
        #endregion

    }
}
