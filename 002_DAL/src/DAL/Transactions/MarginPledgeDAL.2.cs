/*
 * Reads and saves margin pledge data for a firm through procedures in the dpcdsl.pk_marginpledge
 * package, plus one count query on tblcdslmarginpl. GetMarginPledgeDetails and MPGetBOName deliver
 * result sets through the caller's BorrowReader. The save and the name lookups return a string
 * read back from the command, and CheckPRFNoForMargin reports whether a serial number already
 * exists. Each method disposes its own command in finally. The save, details and PRF check hand
 * exceptions to DALException.SendException, while MPGetBOName and MPGetPledgeeName have no catch,
 * so their exceptions go straight to the caller.
 */
using System;
using System.Data.Common;
using System.Data;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;



namespace DAL.Transactions
{
    public sealed class MarginPledgeDAL : DALBase
    {
        public MarginPledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        /// <summary>
        /// Calls sp_getpledgedata with firm, CONFORMLOAD, pager option, serial number and
        /// ClientBoid. It adds seven output cursors in a fixed order, from cur_out_pledge_type
        /// through Cur_out_holding to cur_out_clientucc, all read through vBorrowReader.
        /// </summary>
        public void GetMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_getpledgedata");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);
                currentDatabase.AddInParameter(dbCommand, "iconformload", DbType.String, vMarginPledgeParam.CONFORMLOAD);
                currentDatabase.AddInParameter(dbCommand, "icgetonlypager", DbType.String, vMarginPledgeParam.PagerOption);
                currentDatabase.AddInParameter(dbCommand, "inserialno", DbType.Int64, vMarginPledgeParam.SerialNo);
                currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vMarginPledgeParam.ClientBoid);

                
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_main");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_details");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_pledge_isin");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "Cur_out_holding");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clientucc");         


                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception _exception)
            {
                DALException.SendException (_exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose ();
            }
        }

        /// <summary>
        /// Submits a pledge file for a firm to sp_marginpledge, passing only the firm number and
        /// IFileName. It returns the procedure's result text, or string.Empty if an exception was
        /// passed to SendException and that call returned.
        /// </summary>
        public string SaveMarginPledgeDetails(MarginPledgeParam vMarginPledgeParam)
        {
            DbCommand dbCommand = null;
            string vResult = string.Empty;

            try
            {
                string vStoredProcedureName = string.Empty;
                
                    // The procedure name is fixed; no branch chooses another.
                    vStoredProcedureName = "dpcdsl.pk_marginpledge.sp_marginpledge";

                
               dbCommand = currentDatabase.GetStoredProcCommand(vStoredProcedureName);
            

                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vMarginPledgeParam.FirmNumber);               
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vMarginPledgeParam.IFileName);  


                currentDatabase.ExecuteNonQuery(dbCommand);
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

            }
            catch (Exception _exception)
            {
                DALException.SendException(_exception);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Loads cur_out_clientucc and cur_out_holding for a ClientBoid into vBorrowReader, and
        /// returns the ocresult value read by DALDatabase.GetValue. With no catch block, any
        /// failure reaches the caller after the command is disposed.
        /// </summary>
        public string MPGetBOName(int vNFirmnumber,string vClientBoid , BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string vValue = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_getboname");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter (dbCommand, "icclientboid,", DbType.String, vClientBoid);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_clientucc");
               DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_holding");
               DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader, true);
               currentDatabase.ExecuteNonQuery(dbCommand);
               vValue = DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult");
             }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return vValue;
        }

        /// <summary>
        /// Returns the ocresult value of sp_getpledgeename for a firm and ClientBoid; it reads no
        /// result set.
        /// </summary>
        public string MPGetPledgeeName(int vNFirmnumber, string vClientBoid)
        {
            DbCommand dbCommand = null;
            string vValue = string.Empty;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginpledge.sp_getpledgeename");
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber,", DbType.Int32, vNFirmnumber);
                currentDatabase.AddInParameter(dbCommand, "icclientboid,", DbType.String, vClientBoid);
                currentDatabase.ExecuteNonQuery(dbCommand);
                vValue = DALDatabase.GetValue(currentDatabase, dbCommand, "ocresult");
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            return vValue;
        }

        /// <summary>
        /// This method checks whether entered PRF No exists in the database
        /// </summary>
        public bool CheckPRFNoForMargin(int vPRFNo, int vFirmNumber)
        {
            DbCommand dbCommand = null;
            bool vReturnValue = false;
            string vCommandText = string.Empty;
            try
            {
                // Both numbers are formatted into the SQL as integers. count(*) without GROUP BY
                // always yields exactly one row, so ExecuteScalar returns that count.
                vCommandText = String.Format("select count(*) from tblcdslmarginpl where tblcdslmarginpl.nfirmnumber={0} and tblcdslmarginpl.nserialno = {1}", vFirmNumber, vPRFNo);

                dbCommand = currentDatabase.GetSqlStringCommand(vCommandText);

                object returnValue = currentDatabase.ExecuteScalar(dbCommand);

                // Any count above zero means the serial number exists: 1 or 3 gives true, and 0
                // gives false.
                if (System.Convert.ToInt32(returnValue) > 0)
                    vReturnValue = true;

                else
                    vReturnValue = false;
            }
            catch (Exception _exception)
            {
                DALException.SendException(_exception);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
            // This is also false when the query failed and SendException returned, so false does
            // not prove the number is absent.
            return vReturnValue;
        }


    }

}
