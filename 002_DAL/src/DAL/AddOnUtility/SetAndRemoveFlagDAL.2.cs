/*
 * Reads and changes four per-firm flags (financial transfer, internet client, digital and GST)
 * through Oracle stored procedures. Each Get method builds a procedure command, registers a result
 * parameter, adds the firm number and a flag string, registers an output cursor, and streams the
 * rows to the caller's BorrowReader. Each Save method first checks the current login against a
 * role picked from CWINDOWTYPE. It then calls a set or remove procedure picked by the same test
 * and returns that procedure's result string. All methods route exceptions to DALException and
 * dispose the command in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.AddOnUtility;
using TelraVio;

namespace DAL.AddOnUtility
{
    public sealed class SetAndRemoveFlagDAL : DALBase
    {
        /// <summary>
        /// The Save methods read CurrUserObj.LoginName from the base class for their role checks.
        /// </summary>
        public SetAndRemoveFlagDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }
        /// <summary>
        /// Returns nothing itself. The rows from the financial-flag procedure reach the caller only
        /// through vBorrowReader while ExecuteReader runs. The firm number arrives as an int but is
        /// bound as DbType.Int16.
        /// </summary>
        public void GetFinancialFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getfinancialflag");
                // The result parameter is registered before the inputs and the cursor. Every
                // getter and Save method in this class keeps this same order.
                DALDatabase.SetResult(currentDatabase, vCurrtComm);
                currentDatabase.AddInParameter(vCurrtComm, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrtComm, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cur_out_fincialrecs");
                // The callback is invoked from inside this call, and the command is disposed in
                // finally once ExecuteReader returns.
                DALDatabase.ExecuteReader(currentDatabase, vCurrtComm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                // If SendException returns instead of throwing, the method simply ends, and the
                // callback may never have been called.
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrtComm != null)
                    vCurrtComm.Dispose();
            }
        }

        /// <summary>
        /// Same sequence as the financial getter, run against the internet-client procedure and its
        /// cursor.
        /// </summary>
        public void GetInternetClientFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getinettrflag");
                DALDatabase.SetResult(currentDatabase, vCurrtComm);
                currentDatabase.AddInParameter(vCurrtComm, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrtComm, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cur_out_inetclflagrecs");
                DALDatabase.ExecuteReader(currentDatabase, vCurrtComm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrtComm != null)
                    vCurrtComm.Dispose();
            }
        }
        /// <summary>
        /// Same sequence again for the digital flag procedure.
        /// </summary>
        public void GetDigitalFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getdigitalflag");
                DALDatabase.SetResult(currentDatabase, vCurrtComm);
                currentDatabase.AddInParameter(vCurrtComm, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrtComm, "icsetflag", DbType.String, VCSETFLAG);
                // The cursor name passed here is the same one the internet-client getter uses.
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cur_out_inetclflagrecs");
                DALDatabase.ExecuteReader(currentDatabase, vCurrtComm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrtComm != null)
                    vCurrtComm.Dispose();
            }
        }
        /// <summary>
        /// Same sequence for the GST flag procedure, again with the internet-client cursor name.
        /// </summary>
        public void GetGSTFlagDetails(int vNFIRMNUMBER, string VCSETFLAG, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand vCurrtComm = null;

            try
            {
                vCurrtComm = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryaddonutils.sp_getgstflag");
                DALDatabase.SetResult(currentDatabase, vCurrtComm);
                currentDatabase.AddInParameter(vCurrtComm, "infirmnumber", DbType.Int16, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrtComm, "icsetflag", DbType.String, VCSETFLAG);
                DALDatabase.AddCursor(currentDatabase, vCurrtComm, "cur_out_inetclflagrecs");
                DALDatabase.ExecuteReader(currentDatabase, vCurrtComm, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrtComm != null)
                    vCurrtComm.Dispose();
            }
        }
        /// <summary>
        /// Returns "ERROR" when the role check fails and the procedure's result string on success.
        /// It returns string.Empty if an exception is caught before GetResult runs and
        /// SendException returns.
        /// </summary>
        public string SaveGSTFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string vResult = string.Empty;
            DbCommand vCurrComm = null;

            try
            {
                TelraVio.ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = this.currentDatabase;
                // Only the exact text "SetGSTFlag" selects the set role; any other window type,
                // including null, selects the remove role. For example, "RemoveGSTFlag" is checked
                // against CDSLREMGSTFLAGOTHERS.
                string vRoleResult = vValidateConnection.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetGSTFlag" ? "CDSLSETGSTFLAGOTHERS" : "CDSLREMGSTFLAGOTHERS", CurrUserObj.LoginName, 0);

                // Any result other than exactly "OK" is treated as a refusal. The message goes to
                // DALException.SendMessage and no procedure is run.
                if (vRoleResult != "OK")
                {
                    DALException.SendMessage(vRoleResult);
                    return "ERROR";
                }

                // The procedure is chosen by the same comparison as the role. A user cleared for
                // the set role therefore always runs the set procedure, and a user cleared for the
                // remove role runs the remove procedure.
                vCurrComm = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetGSTFlag" ? "dpcdsl.sp_setgststatus" : "dpcdsl.sp_removegststatus");
                DALDatabase.SetResult(currentDatabase, vCurrComm);
                currentDatabase.AddInParameter(vCurrComm, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                // The action code is fixed at "I" for both set and remove.
                currentDatabase.AddInParameter(vCurrComm, "iuact", DbType.String, "I");
                // NCount is sent as a 64-bit count. The digital save fixes this value at -1, and
                // the financial save sends no count parameter at all.
                currentDatabase.AddInParameter(vCurrComm, "incnt", DbType.Int64, vSetAndRemoveFlagSCParam.NCount);
                // A single space is sent rather than an empty string, which Oracle would receive
                // as NULL.
                currentDatabase.AddInParameter(vCurrComm, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(vCurrComm, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);
                // GetResult is read only after execution, and the value it returns becomes the
                // method's return value.
                currentDatabase.ExecuteNonQuery(vCurrComm);
                vResult = DALDatabase.GetResult(currentDatabase, vCurrComm);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrComm != null)
                    vCurrComm.Dispose();
            }
            return vResult;
        }
        /// <summary>
        /// Same flow as the GST save, keyed on the exact window type "SetFinanceTransferFlag" for
        /// both the role and the procedure. Any other value selects the remove role and procedure.
        /// </summary>
        public string SaveFinancialFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string vResult = string.Empty;
            DbCommand vCurrComm = null;

            try
            {
                TelraVio.ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = this.currentDatabase;
                string vRoleResult = vValidateConnection.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetFinanceTransferFlag" ? "CDSLSETFINTRFFLAGOTHERS" : "CDSLREMOVEFINTRFFLAGOTHERS", CurrUserObj.LoginName, 0);

                if (vRoleResult != "OK")
                {
                    DALException.SendMessage(vRoleResult);
                    return "ERROR";
                }
                // These procedures are given no incnt parameter, unlike the GST, internet-client
                // and digital saves.
                vCurrComm = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetFinanceTransferFlag" ? "dpcdsl.sp_fintransferupdate" : "dpcdsl.sp_fintransferremove");
                DALDatabase.SetResult(currentDatabase, vCurrComm);
                currentDatabase.AddInParameter(vCurrComm, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrComm, "iuact", DbType.String, "I");
                currentDatabase.AddInParameter(vCurrComm, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(vCurrComm, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);
                currentDatabase.ExecuteNonQuery(vCurrComm);
                vResult = DALDatabase.GetResult(currentDatabase, vCurrComm);
            }
            catch (Exception ex)
            {
                // When an exception is caught, vResult keeps its empty initial value unless
                // GetResult had already run.
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrComm != null)
                    vCurrComm.Dispose();
            }
            return vResult;
        }
        /// <summary>
        /// Same flow as the GST save, keyed on the exact window type "SetInternetClientFlag".
        /// NCount from the parameter object is passed through as the count.
        /// </summary>
        public string SaveInternetClientFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string vResult = string.Empty;
            DbCommand vCurrComm = null;

            try
            {
                TelraVio.ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = this.currentDatabase;
                string vRoleResult = vValidateConnection.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetInternetClientFlag" ? "CDSLSETINETTRDFLAGOTHERS" : "CDSLREMINETTRDFLAGOTHERS", CurrUserObj.LoginName, 0);

                // A refused role check returns "ERROR" before any command is created, so the
                // finally block finds vCurrComm still null.
                if (vRoleResult != "OK")
                {
                    DALException.SendMessage(vRoleResult);
                    return "ERROR";
                }

                vCurrComm = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetInternetClientFlag" ? "dpcdsl.sp_setinternetclientflag" : "dpcdsl.sp_removeinternetclientflag");
                DALDatabase.SetResult(currentDatabase, vCurrComm);
                currentDatabase.AddInParameter(vCurrComm, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrComm, "iuact", DbType.String, "I");
                currentDatabase.AddInParameter(vCurrComm, "incnt", DbType.Int64, vSetAndRemoveFlagSCParam.NCount);
                currentDatabase.AddInParameter(vCurrComm, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(vCurrComm, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);
                currentDatabase.ExecuteNonQuery(vCurrComm);
                vResult = DALDatabase.GetResult(currentDatabase, vCurrComm);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrComm != null)
                    vCurrComm.Dispose();
            }
            return vResult;
        }
        /// <summary>
        /// Same flow as the GST save, keyed on the exact window type "SetDigitalFlag". Any other
        /// value selects the remove role and procedure.
        /// </summary>
        public string SaveDigitalFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            string vResult = string.Empty;
            DbCommand vCurrComm = null;

            try
            {
                TelraVio.ValidateConnection vValidateConnection = new ValidateConnection();
                vValidateConnection.OraConnection = this.currentDatabase;
                string vRoleResult = vValidateConnection.checkRoles(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetDigitalFlag" ? "CDSLSETDIGFLAGOTHERS" : "CDSLREMDIGFLAGOTHERS", CurrUserObj.LoginName, 0);

                if (vRoleResult != "OK")
                {
                    DALException.SendMessage(vRoleResult);
                    return "ERROR";
                }

              
                vCurrComm = currentDatabase.GetStoredProcCommand(vSetAndRemoveFlagSCParam.CWINDOWTYPE == "SetDigitalFlag" ? "dpcdsl.sp_setdigitalstatus" : "dpcdsl.sp_removedigitalstatus");
                DALDatabase.SetResult(currentDatabase, vCurrComm);
                currentDatabase.AddInParameter(vCurrComm, "infirmnumber", DbType.Int16, vSetAndRemoveFlagSCParam.NFIRMNUMBER);
                currentDatabase.AddInParameter(vCurrComm, "iuact", DbType.String, "I");
                // The count is always -1 here; NCount from the parameter object is not read.
                currentDatabase.AddInParameter(vCurrComm, "incnt", DbType.Int64, -1);
                currentDatabase.AddInParameter(vCurrComm, "icfiledirectory", DbType.String, " ");
                currentDatabase.AddInParameter(vCurrComm, "icimportfilename", DbType.String, vSetAndRemoveFlagSCParam.CFILENAME);
                currentDatabase.ExecuteNonQuery(vCurrComm);
                vResult = DALDatabase.GetResult(currentDatabase, vCurrComm);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (vCurrComm != null)
                    vCurrComm.Dispose();
            }
            // The caller receives "ERROR" only from a failed role check; otherwise it gets
            // whatever GetResult produced, or an empty string.
            return vResult;
        }
    }
}
