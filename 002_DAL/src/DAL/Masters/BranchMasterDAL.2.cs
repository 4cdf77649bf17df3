/*
 * Reads, saves and exports branch master data for a firm. GetBranchDetails streams four cursors to
 * a borrowed reader, passing along whether the current user is a branch login and the user's
 * financial year. SaveBranchDetails sends one branch record with an action code and returns the
 * procedure's result text. ExportToExcelForBranchMasterSetup runs an Excel export procedure and
 * returns its result and file name as a list. Every method disposes its command in finally and
 * routes failures to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;

namespace DAL.Masters{
    public sealed class BranchMasterDAL : DALBase{
        public BranchMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }
        public void GetBranchDetails(int vFirmnumber, DALBase.BorrowReader vBorrowReader){
            DbCommand currentCommand = null;
            try{
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.Pk_branchmaster.sp_getbranchmasterwpf");
                this.currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vFirmnumber);
                // Both of these values come from the CurrUserObj kept by DALBase, not from the
                // method's arguments.
                this.currentDatabase.AddInParameter(currentCommand, "icisbranchuser", DbType.String, CurrUserObj.IsBranchLogin);
                this.currentDatabase.AddInParameter(currentCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                this.currentDatabase.AddCursor(currentCommand, "cur_out_first_table");
                this.currentDatabase.AddCursor(currentCommand, "cur_out_second_table");
                this.currentDatabase.AddCursor(currentCommand, "cur_out_branch_status");
                this.currentDatabase.AddCursor(currentCommand, "cur_out_persontrained");
                // The rows of all four cursors go to vBorrowReader; nothing is returned.
                this.currentDatabase.ExecuteReader(currentCommand, vBorrowReader, true);
            }
            catch (Exception vException){
                DALException.SendException(vException);
            }
            finally{
                if (currentCommand != null) currentCommand.Dispose();
            }
        }
        /// <summary>
        /// vIUACT is the action code sent as icuact. Every other input comes from mBranchMasterSC,
        /// with the firm number bound as Int16 and all text bound as AnsiString.
        /// </summary>
        public string SaveBranchDetails(BranchMasterSC mBranchMasterSC, string vIUACT){
            string LResult = String.Empty;
            DbCommand currentCommand = null;
            try{
                currentCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.Pk_branchmaster.sp_updatebranchmaster");
                currentDatabase.SetResult(currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int16, mBranchMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(currentCommand, "icbranchcode", DbType.AnsiString, mBranchMasterSC.CBRANCHCODE);
                currentDatabase.AddInParameter(currentCommand, "icbranchname", DbType.AnsiString, mBranchMasterSC.CBRANCHNAME);
                currentDatabase.AddInParameter(currentCommand, "icbranchaddress1", DbType.AnsiString, mBranchMasterSC.CBRANCHADD1);
                currentDatabase.AddInParameter(currentCommand, "icbranchaddress2", DbType.AnsiString, mBranchMasterSC.CBRANCHADD2);
                currentDatabase.AddInParameter(currentCommand, "icbranchaddress3", DbType.AnsiString, mBranchMasterSC.CBRANCHADD3);
                currentDatabase.AddInParameter(currentCommand, "icbranchcity", DbType.AnsiString, mBranchMasterSC.CBRANCHCITY);
                currentDatabase.AddInParameter(currentCommand, "icbranchstate", DbType.AnsiString, mBranchMasterSC.CBRANCHSTATE);
                currentDatabase.AddInParameter(currentCommand, "icbranchcountry", DbType.AnsiString, mBranchMasterSC.CBRANCHCOUNTRY);
                currentDatabase.AddInParameter(currentCommand, "icbranchzip", DbType.AnsiString, mBranchMasterSC.CBRANCHPIN);
                currentDatabase.AddInParameter(currentCommand, "icbranchphone1", DbType.AnsiString, mBranchMasterSC.CBRANCHPHONE);
                currentDatabase.AddInParameter(currentCommand, "icbranchfax", DbType.AnsiString, mBranchMasterSC.CBRANCHFAX);
                currentDatabase.AddInParameter(currentCommand, "icbranchemail", DbType.AnsiString, mBranchMasterSC.CBRANCHEMAIL);
                currentDatabase.AddInParameter(currentCommand, "icrocode", DbType.AnsiString, mBranchMasterSC.CREGIONCODE);
                // A null date is sent as a null parameter; otherwise the date becomes text in the
                // pattern dd/MM/yyyy. In .NET custom formats, "/" stands for the current culture's
                // date separator, so the text depends on the thread's culture.
                currentDatabase.AddInParameter(currentCommand, "icactivatedate", DbType.AnsiString, mBranchMasterSC.DACTIVATEDATE==null ? null : mBranchMasterSC.DACTIVATEDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "icdeactivatedate", DbType.AnsiString, mBranchMasterSC.DDEACTIVATEDATE == null ? null : mBranchMasterSC.DDEACTIVATEDATE.Value.ToString("dd/MM/yyyy"));
                currentDatabase.AddInParameter(currentCommand, "icremarks", DbType.AnsiString, mBranchMasterSC.CREMARKS);
                currentDatabase.AddInParameter(currentCommand, "icbranchstatus", DbType.AnsiString, mBranchMasterSC.CBRSTATUS);
                currentDatabase.AddInParameter(currentCommand, "iccontactperson", DbType.AnsiString, mBranchMasterSC.CCONTACTPERSON);
                currentDatabase.AddInParameter(currentCommand, "icdesignation", DbType.AnsiString, mBranchMasterSC.CDESIGNATION);
                // CTRDESC supplies icpersontrainedin. The fixed text ".NET" is always sent as
                // icalledfrom.
                currentDatabase.AddInParameter(currentCommand, "icpersontrainedin", DbType.AnsiString, mBranchMasterSC.CTRDESC);
                currentDatabase.AddInParameter(currentCommand, "icalledfrom", DbType.AnsiString, ".NET");
                currentDatabase.ExecuteNonQuery(currentCommand);
                // LResult stays String.Empty if the call fails and SendException returns.
                LResult = currentDatabase.GetResult(currentCommand);
            }
            catch (Exception vException){
                DALException.SendException(vException);
            }
            finally {
                if (currentCommand != null) currentCommand.Dispose();
            }
            return LResult;
        }
        /// <summary>
        /// The returned list holds the procedure's result at index 0 and the oexcelfile output at
        /// index 1. If a step fails and SendException returns, the list comes back shorter. For
        /// example, it holds one item when GetResult succeeded but GetValue threw.
        /// </summary>
        public List<string> ExportToExcelForBranchMasterSetup(string vCOPTION, int vNFIRMNUMBER){
            List<string> lReportString = new List<string>();
            // _CURSOR holds the command object, not a cursor parameter. It stays null until
            // GetStoredProcCommand succeeds, which the null test in finally covers.
            DbCommand _CURSOR;_CURSOR = null;
            try{
                _CURSOR = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_branchmaster");
                currentDatabase.SetResult(_CURSOR);
                currentDatabase.AddOutParameter(_CURSOR, "oexcelfile", DbType.String, 100);
                currentDatabase.AddInParameter(_CURSOR, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(_CURSOR, "icoption", DbType.String, vCOPTION);
                // icfiledirectory is always passed a single space rather than a path supplied by
                // the caller.
                currentDatabase.AddInParameter(_CURSOR, "icfiledirectory", DbType.String," ");
                // ExecuteNonQuery runs first; only after it are the result slot and the output
                // value read.
                currentDatabase.ExecuteNonQuery(_CURSOR);
                lReportString.Add(currentDatabase.GetResult(_CURSOR));
                lReportString.Add(currentDatabase.GetValue(_CURSOR, "oexcelfile"));
            }
            catch (Exception vException) { DALException.SendException(vException); }
            finally { 
                if (_CURSOR != null) _CURSOR.Dispose(); 
            }
            return lReportString;
        }
    }
}
