/*
 * Reads and saves the inward/outward document register. GetDataForInwardOutward delegates to
 * InwardOutwardLanrorex from TelraVio, giving it this class's database. It returns the helper's
 * table only when the status message is OK. SaveInwardOutwardRegister sends every register field
 * to dpcdsl.sp_inwardoutwardreg and returns the string read back with DALDatabase.GetResult.
 */
using System;
using System.Data;
using System.Data.Common;
using Model;
using Model.Masters;
using Model.Authentication;
using Model.Transactions;
using DAL;
using TelraVio;

namespace BelmeRa.DAL.Transactions
{
    /// <summary>
    /// Takes the current user through the DALBase constructor and uses the inherited
    /// currentDatabase for both reading and saving.
    /// </summary>
    public sealed class InwardOutwardRegisterDAL : DALBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj">UserSC</param>
        public InwardOutwardRegisterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Returns the register rows for one firm and date, or null when the helper reports
        /// anything other than OK.
        /// </summary>
        public DataTable GetDataForInwardOutward(long vFirmnumber, DateTime vIODate)
        {
            try
            {
                // msg starts empty and is filled by reference. If the helper leaves it unchanged,
                // Trim gives an empty string and the method returns null.
                string msg = "";
                InwardOutwardLanrorex oIORegister = new InwardOutwardLanrorex();
                oIORegister.OraConnection = currentDatabase;
                DataTable dtIOReg = oIORegister.GetDataForInwardOutward(vFirmnumber, vIODate, ref msg);
                // The status is trimmed before comparing, so " OK " counts as success, but the
                // comparison is case-sensitive, so "ok" returns null. A null msg makes Trim throw,
                // which lands in the catch.
                if (msg.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return dtIOReg;
                }

            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
                // After the exception is passed on, null is returned, so callers get null both for
                // a failed status and for a thrown error.
                return null;
            }
        }

        /// <summary>
        /// Saves one register entry. vIUAct is passed unchanged as iuact, and the return value is
        /// the procedure's result string.
        /// </summary>
        public string SaveInwardOutwardRegister(InwardOutwardRegisterSC vInwardOutwardRegisterSC, string vIUAct)
        {
            DbCommand lvDbCommand = null;
            string lvResult = string.Empty;
            try
            {
                lvDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_inwardoutwardreg");

                // As in SaveInstructionVerify, SetResult comes before the inputs and GetResult
                // after execution.
                DALDatabase.SetResult(currentDatabase, lvDbCommand);

                currentDatabase.AddInParameter(lvDbCommand, "iNfirmnumber", DbType.Int32, vInwardOutwardRegisterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lvDbCommand, "iuact", DbType.String, vIUAct);
                // Dates here go as DbType.DateTime values, not as dd/MM/yyyy text as in the
                // instruction classes.
                currentDatabase.AddInParameter(lvDbCommand, "iDiodate", DbType.DateTime, vInwardOutwardRegisterSC.DDATE);
                currentDatabase.AddInParameter(lvDbCommand, "iROWID", DbType.String, vInwardOutwardRegisterSC.ROWID);
                currentDatabase.AddInParameter(lvDbCommand, "iCinwardoutward", DbType.String, vInwardOutwardRegisterSC.CINOUTCBO);
                currentDatabase.AddInParameter(lvDbCommand, "iCioreceivedfrom", DbType.String, vInwardOutwardRegisterSC.CRECEIVEDFROM);
                currentDatabase.AddInParameter(lvDbCommand, "iCiodpid", DbType.String, vInwardOutwardRegisterSC.CDPID);
                currentDatabase.AddInParameter(lvDbCommand, "iCioname", DbType.String, vInwardOutwardRegisterSC.CNAME);
                currentDatabase.AddInParameter(lvDbCommand, "iCioparticulars", DbType.String, vInwardOutwardRegisterSC.CPARTICULAR);
                currentDatabase.AddInParameter(lvDbCommand, "iCiodescription", DbType.String, vInwardOutwardRegisterSC.CDESCRIPTION);

                currentDatabase.AddInParameter(lvDbCommand, "iCiodrfdrnnumber", DbType.String, vInwardOutwardRegisterSC.CDRFDRNNUMBER);
                // Quantity and certificate count are both sent as Int32.
                currentDatabase.AddInParameter(lvDbCommand, "iNioquantity", DbType.Int32, vInwardOutwardRegisterSC.NQUANTITY);
                currentDatabase.AddInParameter(lvDbCommand, "iNionoofcertificate", DbType.Int32, vInwardOutwardRegisterSC.NNOOFCERTIFICATE);
                currentDatabase.AddInParameter(lvDbCommand, "iCiosignature", DbType.String, vInwardOutwardRegisterSC.CSIGNATURE);
                currentDatabase.AddInParameter(lvDbCommand, "iCioactiontaken", DbType.String, vInwardOutwardRegisterSC.CACTIONTAKEN);
                currentDatabase.AddInParameter(lvDbCommand, "iCioreasonforpending", DbType.String, vInwardOutwardRegisterSC.CREASONFORPENDING);
                currentDatabase.AddInParameter(lvDbCommand, "iCioremarks", DbType.String, vInwardOutwardRegisterSC.CREMARKS);

                currentDatabase.AddInParameter(lvDbCommand, "iCioremarks1", DbType.String, vInwardOutwardRegisterSC.CREMARKS1);
                currentDatabase.AddInParameter(lvDbCommand, "iCiodestination   ", DbType.String, vInwardOutwardRegisterSC.CDESTINATION);
                currentDatabase.AddInParameter(lvDbCommand, "iCiocity", DbType.String, vInwardOutwardRegisterSC.CCITY);
                currentDatabase.AddInParameter(lvDbCommand, "iCiopincode", DbType.String, vInwardOutwardRegisterSC.CPINCODE);
                currentDatabase.AddInParameter(lvDbCommand, "iCiothrough", DbType.String, vInwardOutwardRegisterSC.CTHROUGH);
                currentDatabase.AddInParameter(lvDbCommand, "iCiowaybillnumber", DbType.String, vInwardOutwardRegisterSC.CWAYBILLNO);
                currentDatabase.AddInParameter(lvDbCommand, "iDiortodate", DbType.DateTime, vInwardOutwardRegisterSC.DRTODATE);
                currentDatabase.AddInParameter(lvDbCommand, "iCiortoreason", DbType.String, vInwardOutwardRegisterSC.CRTOREASON);

                currentDatabase.AddInParameter(lvDbCommand, "iCioresenddetails", DbType.String, vInwardOutwardRegisterSC.CRESENDDETAILS);
                currentDatabase.AddInParameter(lvDbCommand, "iCiotradingcode", DbType.String, vInwardOutwardRegisterSC.CTRADINGCODE);

                currentDatabase.ExecuteNonQuery(lvDbCommand);

                lvResult = DALDatabase.GetResult(currentDatabase, lvDbCommand);
            }
            catch (Exception lvExp)
            {
                DALException.SendException(lvExp);
            }
            finally
            {
                if (lvDbCommand != null)
                    lvDbCommand.Dispose();
            }
            // lvResult is still string.Empty when the save fails before GetResult and control
            // reaches this return.
            return lvResult;
        }
    }
}
