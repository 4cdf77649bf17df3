/*
 * Lists couriers and saves one courier record through stored procedures in the dpcdsl schema, on
 * the per-user currentDatabase from DALBase. GetCourierDetails registers two named cursors and
 * hands the run to the caller's BorrowReader. SaveCourierDetails binds every courier field as an
 * ANSI string and returns the procedure's result text. The two methods share no state beyond the
 * inherited database.
 */
#region USING DIRECTIVES
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
#endregion

namespace DAL.Masters
{
    public sealed class CourierMasterDAL : DALBase
    {
        #region   CONSTRUCTORS

        public CourierMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Get

        public void GetCourierDetails(BorrowReader vBorrowReader)
        {
            DbCommand cmdGet = null;

            // This try has no catch, so any exception reaches the caller unchanged once finally
            // has disposed the command. The save below instead routes its errors through
            // DALException.SendException.
            try
            {
                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcourier");

                // The cursors are registered in this order, first table and then second table.
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdGet, "cur_out_second_table");
                DALDatabase.ExecuteReader(currentDatabase, cmdGet, vBorrowReader);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
        }

        #endregion

        #region Save

        public string SaveCourierDetails(CourierMasterSC mCourierMasterSC, string vIUACT)
        {
            string vResult = string.Empty;
            DbCommand cmdGet = null;

            try
            {

                cmdGet = currentDatabase.GetStoredProcCommand("dpcdsl.SP_COURIER");
                // SetResult is applied before the inputs are added, and GetResult reads the
                // outcome from the same command after ExecuteNonQuery.
                DALDatabase.SetResult(currentDatabase, cmdGet);

                // Every parameter uses DbType.AnsiString, so values are sent as non-Unicode text;
                // the action flag vIUACT is bound first as IUACT.
                currentDatabase.AddInParameter(cmdGet, "IUACT", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERCODE", DbType.AnsiString, mCourierMasterSC.CCOURIERCODE);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERNAME", DbType.AnsiString, mCourierMasterSC.CCOURIERNAME);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERADDRESS1", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS1);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERADDRESS2", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS2);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERADDRESS3", DbType.AnsiString, mCourierMasterSC.CCOURIERADDRESS3);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERCITY", DbType.AnsiString, mCourierMasterSC.CCOURIERCITY);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERSTATE", DbType.AnsiString, mCourierMasterSC.CCOURIERSTATE);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERCOUNTRY", DbType.AnsiString, mCourierMasterSC.CCOURIERCOUNTRY);
                // The model's CPIN value feeds the zip parameter, and further down the contact
                // name and designation come from CCONTACT and CDESIGNATION.
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERZIP", DbType.AnsiString, mCourierMasterSC.CPIN);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERPHONE1", DbType.AnsiString, mCourierMasterSC.CPHONE1);
                // The second phone number has its own parameter.
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERPHONE2", DbType.AnsiString, mCourierMasterSC.CPHONE2);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERFAX", DbType.AnsiString, mCourierMasterSC.CFAX);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIEREMAIL", DbType.AnsiString, mCourierMasterSC.CEMAIL);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERCONTACTPERSONNAME", DbType.AnsiString, mCourierMasterSC.CCONTACT);
                currentDatabase.AddInParameter(cmdGet, "ICCOURIERCONTACTPERSONDESG", DbType.AnsiString, mCourierMasterSC.CDESIGNATION);

                currentDatabase.ExecuteNonQuery(cmdGet);
                vResult = DALDatabase.GetResult(currentDatabase, cmdGet);

            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (cmdGet != null)
                    cmdGet.Dispose();
            }
            // Remains string.Empty when a failure reaches SendException and that call returns.
            return vResult;
        }

        #endregion


    }
}
