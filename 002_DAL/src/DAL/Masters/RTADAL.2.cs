/*
 * Fetches one RTA by its id through a stored procedure, and hands the main RTA cursor and then the
 * ISIN cursor to the caller's BorrowReader.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using TelraVio;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class RTADAL : DALBase
    {
        public RTADAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// No firm number is bound, so the RTA id alone selects the rows. The two cursors reach
        /// vBorrowReader in the order they are added.
        /// </summary>
        public void GetRTADetails(int vNRTAID, BorrowReader vBorrowReader)
        {
            DbCommand DALCommand = null;
            try
            {
                DALCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewrtadetails");
                currentDatabase.AddInParameter(DALCommand, "inrtaid", System.Data.DbType.Int32, vNRTAID);

                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_rtamain");
                DALDatabase.AddCursor(currentDatabase, DALCommand, "Cur_out_isin");
                DALDatabase.ExecuteReader(currentDatabase, DALCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (DALCommand != null)
                    DALCommand.Dispose();
            }

        }

 
    }
}
