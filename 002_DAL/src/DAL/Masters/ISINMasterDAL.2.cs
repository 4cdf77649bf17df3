/*
 * Looks up one ISIN by its code and an integer ID named vInRTAID. The results come back as three
 * output cursors read through the caller's BorrowReader. A single stored-procedure call fills all
 * three cursors, in the order they are added. The class holds no state of its own beyond the
 * DALBase connection.
 */
using System;
using System.Data.Common;
using System.Data;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;

using BelmeRa.Model.Masters;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace DAL.Masters
{
    public sealed class ISINMasterDAL : DALBase
    {
        #region Constructor
        public ISINMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion Constructor

        #region Public Methods
        #region Gets
        #region ISINDetails
        /// <summary>
        /// Nothing is returned. The caller reads the main ISIN cursor first, then the master
        /// cursor, then the details cursor for vInRTAID, from vBorrowReader.
        /// </summary>
        public void GetISINDetails(string vCISINCode, int vInRTAID, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_executequerymasters.sp_viewisindetails");

                //Input parameters
                currentDatabase.AddInParameter(dbCommand, "Icisincode", DbType.String, vCISINCode);
                currentDatabase.AddInParameter(dbCommand, "inrtaid", DbType.Int32, vInRTAID);

                //Output Parameters
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinmain");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinmaster");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_isinrtadetails");

                // Unlike the other readers in these files, this call passes an extra true argument
                // to ExecuteReader.
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion ISINDetails
        #endregion Gets
        #endregion Public Methods
    }
}
