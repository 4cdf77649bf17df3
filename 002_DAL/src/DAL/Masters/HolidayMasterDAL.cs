/*
 * Reads and saves a firm's holidays through dpcdsl procedures. GetHolidayDetails passes a date
 * range as strings, fills a BorrowReader from one cursor, and also returns the database's current
 * date through an out parameter. SaveHolidayDetails formats the holiday and last-modified dates as
 * dd/MM/yyyy strings, sends them with a description, an apply-to-all flag and the operator, and
 * returns the result string captured by SetResult/GetResult.
 */
using System;

using Model.Authentication;
using System.Data.Common;
using System.Data;
using Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelraVio;
using System.Data.OracleClient;
using Oracle.ManagedDataAccess.Client;

namespace DAL.Masters
{
    sealed public class HolidayMasterDAL : DALBase
    {
        public HolidayMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { 
        }
        /// <summary>
        /// The range strings are sent exactly as given, so the caller must format them the way the
        /// procedure expects.
        /// </summary>
        public void GetHolidayDetails(Int32 vFirmnumber, String vStartDate, String vEndDate, out String vOutSysDate, BorrowReader vBorrowReader)
        {
            DbCommand lCommand = null;
            // An out parameter must be assigned on every path, including when an exception is
            // caught.
            vOutSysDate = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_holidaymaster");
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                currentDatabase.AddInParameter(lCommand, "Icstartdate", DbType.String, vStartDate);
                currentDatabase.AddInParameter(lCommand, "Icenddate", DbType.String, vEndDate);
                currentDatabase.AddOutParameter(lCommand, "ocurrdate", DbType.String, 100);
                DALDatabase.AddCursor(currentDatabase, lCommand, "Cur_out_holidaydetails");
                DALDatabase.ExecuteReader(currentDatabase, lCommand, vBorrowReader);
                // The out value is read only after the reader has run. Convert.ToString turns a
                // null or DBNull value into an empty string.
                vOutSysDate = Convert.ToString(currentDatabase.GetParameterValue(lCommand, "ocurrdate"));
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
        }
        public String SaveHolidayDetails(String vIUACT,HolidayMasterSC vHolidayMasterSC)
        {
            string lResult = string.Empty;
            DbCommand lCommand = null;
            try
            {
                lCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Sp_holiday");
                DALDatabase.SetResult(currentDatabase, lCommand);
                currentDatabase.AddInParameter(lCommand, "infirmnumber", DbType.Int32,(Int32) vHolidayMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lCommand, "Icuact", DbType.AnsiString, vIUACT);
                // DHOLIDAYDATE must have a value. If it is null, .Value throws
                // InvalidOperationException, which the catch below handles.
                currentDatabase.AddInParameter(lCommand, "Idholidaydate", DbType.String, vHolidayMasterSC.DHOLIDAYDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(lCommand, "icHolidayDescription", DbType.String, vHolidayMasterSC.CHOLIDAYDESCRIPTION);
                // DLASTMODIFIEDDATE is a plain date that is formatted directly, with no null
                // check.
                currentDatabase.AddInParameter(lCommand, "Idlastmodifieddate", DbType.String, vHolidayMasterSC.DLASTMODIFIEDDATE.ToString("dd/MM/yyyy"));
                // The apply-to-all flag is bound as Int16.
                currentDatabase.AddInParameter(lCommand, "Inapplytoall", DbType.Int16, vHolidayMasterSC.INAPPLTTOALL);
                currentDatabase.AddInParameter(lCommand, "Icoperator", DbType.String, vHolidayMasterSC.COPERATOR);
    
                currentDatabase.ExecuteNonQuery(lCommand);
                lResult = DALDatabase.GetResult(currentDatabase, lCommand);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (lCommand != null)
                {
                    lCommand.Dispose();
                }
            }
            return lResult;
        }


    }

}
