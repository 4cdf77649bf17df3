/*
 * Fetches the details of one security by ISIN code and RTA id from
 * dpcdsl.Pk_executequerymasters.sp_viewisindetails. It declares three cursor outputs, for the
 * isinmain, isinmaster and isinrtadetails sets, and hands the rows back only through
 * vBorrowReader.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;

namespace DAL.Masters
{
    public sealed class ISINMasterDAL : DALBase
    {
        #region Constructor

        public ISINMasterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region ISINMaster
        public void GetISINDetails(string vCISINCode, int vInRTAID, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewisindetails");

                currentDatabase.AddInParameter(dbCommand, "Icisincode", DbType.String, vCISINCode);
                currentDatabase.AddInParameter(dbCommand, "inrtaid", DbType.Int32, vInRTAID);

                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinmain");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinmaster");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinrtadetails");

                // Unlike the other reads in these classes, this ExecuteReader call passes an extra
                // true argument.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
        }
        #endregion ISINMaster
   }
}
