/*
 * Reads and saves a client's FATCA tax declaration through pk_clientmaster stored procedures,
 * keyed by firm number and client BO id. The read opens six named ref cursors and hands them to
 * the caller's BorrowReader as one multi-result read. They cover client details, city and country
 * lists, marital status, and the individual and non-individual declarations. The save sends the
 * firm, action, client type and one file name chosen by that client type, and returns the
 * procedure's result string.
 */
using System;
using System.Collections.Generic;

using DAL;
using System.Data.Common;
using System.Data;
using Model.Masters.FATCA
    ;
using System.Resources;
using Model;
using Model;
using Model;
namespace BelmeRa.DAL.Masters
{
    public sealed class FatcaDAL : DALBase
    {
        #region Constructor

        public FatcaDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        public void GetFatcaDetails( int vFirmNumber, string vClientBOID, BorrowReader vBorrowReader)
        {
            DataSet dsFatcaDetails = null;
            DbCommand dbCommand = null;
            List<string> retValue = new List<string>();
            try
            {
                dsFatcaDetails = new DataSet();
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_getfatcadetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vClientBOID);



                // The six result sets come back in the order these cursors are added. A reader
                // consumer indexes them by that order, so inserting a cursor shifts every later
                // one.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cldetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clcity");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clcountry");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_maritalstatus");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clfatcadetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clfatcadetailsni");



               

                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
                retValue.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult"));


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

        public string SaveFatcaDetails(FatcaParam vParam, int vFirmNumber, string vUact)
        {
            string retValue = null;
            //Variable declaration and Object initialization
            DbCommand dbCommand = null;
            try
            {

                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_savefatcadetails");
                DALDatabase.SetResult(currentDatabase, dbCommand);


                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Double, vFirmNumber);
                currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);

                currentDatabase.AddInParameter(dbCommand, "icclienttype", DbType.String, vParam.FatcaBaseSC.CCLIENTTPYE);

                // Client type "I" sends the individual file name and "N" the non-individual one.
                // For any other value icfilename is not added at all, and the procedure is called
                // without it.
                if (vParam.FatcaBaseSC.CCLIENTTPYE == "I")
                {
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vParam.CFILEHOLDER1DETAILSInd);
                }
                else if (vParam.FatcaBaseSC.CCLIENTTPYE == "N")
                {
                    currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vParam.CFILEHOLDER1DETAILSNonInd);
                }

                // Runs once the parameter list is final, so it sees icfilename only when one of
                // the branches above added it.
                Analyser.AnalyseParameter(dbCommand, false);

                currentDatabase.ExecuteNonQuery(dbCommand);

                // retValue starts as null, not empty, so a failed call where SendException returns
                // gives callers null.
                retValue = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return retValue;

        }

    }
}
