/*
 * Reads, saves and exports family master records through Oracle stored procedures, using the
 * database handle and current-user object inherited from DALBase. Each method follows the same
 * sequence: build a stored-procedure command, bind its parameters, execute it, read any status or
 * output values, and dispose the command in a finally block. The read method streams two result
 * cursors into a caller-supplied BorrowReader instead of returning rows. The save and export
 * methods register a result slot on the command with DALDatabase.SetResult before running it, and
 * read that slot back with DALDatabase.GetResult afterwards. Any exception is handed to
 * DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using BelmeRa.Model.Masters;

namespace DAL.Masters
{
    public sealed class FamilyMasterDAL : DALBase
    {
        #region Constructor
        /// <summary>
        /// The user object goes to DALBase, which exposes it as CurrUserObj; GetFamilyDetails reads
        /// the branch-login flag and financial year from it.
        /// </summary>
        public FamilyMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Family Master

        /// <summary>
        /// To Get Family Master Details
        /// </summary>
        /// <param name="vINFIRMNUMBER"></param>
        /// <param name="vBorrowReader"></param>
        public void GetFamilyDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            // The command starts as null so the finally block can tell whether
            // GetStoredProcCommand ran before it disposes the command.
            DbCommand cmdGetEntity = null;
            try
            {
                cmdGetEntity = currentDatabase.GetStoredProcCommand("dpcdsl.pk_familymaster.sp_getfamilymasterwpf");
                currentDatabase.AddInParameter(cmdGetEntity, "infirmnumber", System.Data.DbType.Int64, vINFIRMNUMBER);
                // The branch-login flag and financial year come from the logged-in user rather
                // than from the caller, so two users can get different rows for the same firm
                // number.
                currentDatabase.AddInParameter(cmdGetEntity, "icisbranchuser", System.Data.DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(cmdGetEntity, "financialYear", System.Data.DbType.String, CurrUserObj.CFINANCIALYEAR);
                // Two output cursors are registered before execution, so the BorrowReader receives
                // two result sets from a single call.
                DALDatabase.AddCursor(currentDatabase, cmdGetEntity, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmdGetEntity, "cur_out_second_table");
                // ExecuteReader passes the open reader to vBorrowReader; this method returns
                // nothing, and all rows reach the caller through that object.
                DALDatabase.ExecuteReader(currentDatabase, cmdGetEntity, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdGetEntity != null)
                    cmdGetEntity.Dispose();
            }
        }

        /// <summary>
        /// To Save Family Master Details
        /// </summary>
        /// <returns></returns>
        public string SaveFamilyDetails(FamilyMasterSC mFamilyMasterSC, string vIUACT)
        {
            // The result starts empty, so if the catch path is taken without an exception leaving
            // the method, the caller gets an empty string rather than null.
            string result = string.Empty;
            DbCommand cmdInsertUpdateFamilyMaster = null;
            try
            {
                cmdInsertUpdateFamilyMaster = currentDatabase.GetStoredProcCommand("dpcdsl.pk_familymaster.sp_updatefamilymaster");

                // SetResult prepares the command for the status that GetResult reads after
                // ExecuteNonQuery, so both calls must use this same command object.
                DALDatabase.SetResult(currentDatabase, cmdInsertUpdateFamilyMaster);

                // The firm number is bound here as Int16, whereas GetFamilyDetails binds it as
                // Int64.
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "infirmnumber", System.Data.DbType.Int16, mFamilyMasterSC.NFIRMNUMBER);
                // vIUACT is passed through unchanged as the action code; this method does not
                // check its value.
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icuact", System.Data.DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icFamilyCode", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYCODE);

                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icFamilyName", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYNAME);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icBranchCode", System.Data.DbType.AnsiString, mFamilyMasterSC.CBRANCHCODE);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icaddress1", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS1);

                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icaddress2", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS2);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icaddress3", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS3);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "iccity", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYCITY);

                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icstate", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYSTATE);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "iccountry", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYCOUNTRY);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icpin", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYPIN);

                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icFamilyEmail", System.Data.DbType.AnsiString, mFamilyMasterSC.CFAMILYEMAIL);
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "iccontactperson", System.Data.DbType.AnsiString, mFamilyMasterSC.CCONTACTPERSON);

                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icdesignation", System.Data.DbType.AnsiString, mFamilyMasterSC.CDESIGNATION);
                // Both dates are sent as text, day first with two-digit day and month and a
                // four-digit year. An unset date is sent as a null parameter instead of being
                // formatted.
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "idactivatedate", System.Data.DbType.AnsiString, mFamilyMasterSC.DACTIVATEDATE == null ? null : mFamilyMasterSC.DACTIVATEDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "iddactivatedate", System.Data.DbType.AnsiString, mFamilyMasterSC.DDEACTIVATEDATE == null ? null : mFamilyMasterSC.DDEACTIVATEDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(cmdInsertUpdateFamilyMaster, "icOldBranchCode", System.Data.DbType.AnsiString, mFamilyMasterSC.COLDBRANCHCODE);

                currentDatabase.ExecuteNonQuery(cmdInsertUpdateFamilyMaster);
                // The status string is read only after the procedure has run, because the
                // procedure fills it during execution.
                result = DALDatabase.GetResult(currentDatabase, cmdInsertUpdateFamilyMaster);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmdInsertUpdateFamilyMaster != null)
                    cmdInsertUpdateFamilyMaster.Dispose();
            }
            return result;
        }

        /// <summary>
        /// ExportExcelFamilyMasterSetup
        /// </summary>
        /// <param name="vCOPTION"></param>
        /// <param name="vNFIRMNUMBER"></param>
        /// <returns></returns>
        public List<string> ExportToExcelForFamilyMasterSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            // The list is created up front, so a failed call returns an empty or partly filled
            // list rather than null.
            List<string> result = new List<string>();
            DbCommand cmdExportFamilyMaster = null;
            try
            {
                cmdExportFamilyMaster = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_familymaster");
                DALDatabase.SetResult(currentDatabase, cmdExportFamilyMaster);
                // oexcelfile is an output parameter of up to 100 characters that receives the name
                // of the generated file.
                currentDatabase.AddOutParameter(cmdExportFamilyMaster, "oexcelfile", System.Data.DbType.String, 100);
                currentDatabase.AddInParameter(cmdExportFamilyMaster, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(cmdExportFamilyMaster, "icoption", System.Data.DbType.String, vCOPTION);
                // The file directory is a single space, not an empty string.
                currentDatabase.AddInParameter(cmdExportFamilyMaster, "icfiledirectory", System.Data.DbType.String, " ");
                currentDatabase.ExecuteNonQuery(cmdExportFamilyMaster);
                // Callers rely on the order: index 0 holds the procedure's status and index 1
                // holds the output file name.
                result.Add(DALDatabase.GetResult(currentDatabase, cmdExportFamilyMaster));
                result.Add(DALDatabase.GetValue(currentDatabase, cmdExportFamilyMaster, "oexcelfile"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed even when execution failed, which releases its
                // parameters and cursors.
                if (cmdExportFamilyMaster != null)
                    cmdExportFamilyMaster.Dispose();
            }
            return result;
        }
        #endregion
    }
}
