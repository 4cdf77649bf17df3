/*
 * Reads and saves external margin re-pledge data through one Oracle package. The get method sends
 * the firm, option, pledge sequence, serial number and client BOID, then streams four cursors into
 * a BorrowReader. The save method submits a file name with an action code and returns the
 * procedure's result text. The two methods share no state beyond the inherited currentDatabase.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using DAL;
using System;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using System.Data.Common;

namespace BelmeRa.DAL.Transactions 
{
    public class ExternalMargineRePledgeDAL : DALBase
    {
        public ExternalMargineRePledgeDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        public void GetExternalMargineRePledgeDetails(ExternalMargineRePledgeParam vExternalMargineRePledgeParam, BorrowReader vBorrowReader)
        {
            DbCommand oCmd = null;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginRepledge.spextmarginrepledge");
                // The firm number, pledge sequence and serial number all go as 64-bit integers.
                // The option and client BOID go as strings, unchanged.
                currentDatabase.AddInParameter(oCmd, "infirmnumber", DbType.Int64, vExternalMargineRePledgeParam.NFirmNumber);
                currentDatabase.AddInParameter(oCmd, "icoption", DbType.String, vExternalMargineRePledgeParam.ICoption);
                currentDatabase.AddInParameter(oCmd, "inpledgesequenceno", DbType.Int64, vExternalMargineRePledgeParam.NSequenceNo);
                currentDatabase.AddInParameter(oCmd, "inserialno", DbType.Int64, vExternalMargineRePledgeParam.Nserialno);
                currentDatabase.AddInParameter(oCmd, "icclientboid", DbType.String, vExternalMargineRePledgeParam.CClientBoid);
                // The four cursors are registered after all the inputs. The order of these calls
                // fixes their position among the command's output parameters.
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_cMRpledgedetails ");
                DALDatabase.AddCursor(currentDatabase, oCmd, "cur_out_pledge_type");
                DALDatabase.AddCursor(currentDatabase, oCmd, " cur_out_pledge_subtype");
                DALDatabase.AddCursor(currentDatabase, oCmd, " cur_out_addMRpledge");               
                // This passes true as the last argument, as the daily-hits and invocation readers
                // do. The unpledge readers use the overload without it.
                DALDatabase.ExecuteReader(currentDatabase, oCmd, vBorrowReader,true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
        }
        public string SaveExternalMargineRePledgeDetails(ExternalMargineRePledgeParam vExternalMargineRePledgeParam , string vUact)
        {
            DbCommand oCmd = null;
            string vNPLEDGEDET = string.Empty;
            try
            {
                oCmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_marginRepledge.spextmarginrepladgedetais");
                DALDatabase.SetResult(currentDatabase, oCmd);

                currentDatabase.AddInParameter(oCmd, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(oCmd, "Icfilename", DbType.String, vExternalMargineRePledgeParam.CFilename);
                // The file directory is always sent as a single space. Only the action code and
                // the file name come from the caller.
                currentDatabase.AddInParameter(oCmd, "Icfiledirectory", DbType.String, " ");
                currentDatabase.ExecuteNonQuery(oCmd);
                // The return value is whatever GetResult reads back. If an exception is handed to
                // SendException and that returns, the method returns the empty string it started
                // with.
                vNPLEDGEDET = DALDatabase.GetResult(currentDatabase, oCmd);
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (oCmd != null)
                    oCmd.Dispose();
            }
            return vNPLEDGEDET;
        }
    }
}
