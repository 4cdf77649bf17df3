/*
 * Runs the depository masters lookup procedure with one output cursor and streams its rows to the
 * caller's BorrowReader, passing failures to DALException.SendException and disposing the command
 * either way.
 */
using System;
using Model.Masters;
using Model.Reports;
using System.Data.Common;
using Model.CustomExceptions;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Utilities;
using Model;
using DAL;

namespace BelmeRa.DAL.Masters
{
    public sealed class CDSLLookUpMasterDAL : global::DAL.DALBase
    {
        public CDSLLookUpMasterDAL(Model.Authentication.UserSC vCurrUserobj) : base(vCurrUserobj) { }
        
        public void GetCDSLMasters(CDSLLookUpMasterSC vCDSLLookUpMasterSC, BorrowReader vBorrowReader)
        {
            DbCommand _vGetStoredProc = null;

            try
            {
                _vGetStoredProc = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_getcdslmasters");
                // The output cursor is registered before execution so ExecuteReader has a result
                // set to hand to vBorrowReader; the method itself returns nothing.
                global::DAL.DALDatabase.AddCursor(currentDatabase, _vGetStoredProc, "cur_out_cdslmasters");
                global::DAL.DALDatabase.ExecuteReader(currentDatabase, _vGetStoredProc, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                global::DAL.DALException.SendException(ex);
            }
            finally
            {
                if (_vGetStoredProc != null)
                    _vGetStoredProc.Dispose();
            }
        }


    }
}
