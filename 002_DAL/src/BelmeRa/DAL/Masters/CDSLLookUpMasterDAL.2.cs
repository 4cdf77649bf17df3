/*
 * Streams the CDSL master lists from one stored procedure into a caller-supplied BorrowReader. The
 * procedure gets no input parameters, only the output cursor, so every call reads the same lists.
 */
using System;
using DAL;
using BelmeRa.Model.Masters;
using System.Data.Common;
using BelmeRa.Model.Authentication;

namespace BelmeRa.DAL.Masters
{
    public sealed class CDSLLookUpMasterDAL : DALBase
    {
        public CDSLLookUpMasterDAL(UserSC vCurrUserobj)
            : base(vCurrUserobj)
        { }

        public void GetCDSLMasters(CDSLLookUpMasterSC vCDSLLookUpMasterSC, BorrowReader vBorrowReader)
        {
            DbCommand command = null;
            try
            {
                command = currentDatabase.GetStoredProcCommand(@"dpcdsl.pk_executequeryutils.sp_getcdslmasters");
                // The cursor is registered before ExecuteReader so that the procedure's output
                // cursor has a parameter to bind to.
                DALDatabase.AddCursor(currentDatabase, command, "cur_out_cdslmasters");
                DALDatabase.ExecuteReader(currentDatabase, command, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on every path, including after a caught exception.
                if (command != null) command.Dispose();
            }
        }

    }
}
