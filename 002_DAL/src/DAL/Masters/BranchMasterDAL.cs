/*
 * Reads the branch records for a firm, saves one branch, and asks a stored procedure to produce an
 * Excel export of the branch list. The read also sends the branch-login flag and the financial
 * year of the session user from CurrUserObj, and passes four result sets to a caller-supplied
 * BorrowReader. The save turns a BranchMasterSC into string inputs, formats its two optional dates
 * as text, and returns the procedure's result message. The export returns that message together
 * with the name of the generated file. Each method disposes its command in a finally block and
 * sends failures to DALException.SendException.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Data.Common;
using Model;
using Model.Authentication;
using Model.CustomException;
using Model.Masters;
using Common;

namespace DAL.Masters
{
    public sealed class BranchMasterDAL : DALBase
    {
        #region Constructor

        public BranchMasterDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Only the firm number comes from the caller. The other two inputs come from the session
        /// user, so the same call made under different logins sends different inputs.
        /// </summary>
        public void GetBranchDetails(int vFirmnumber, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_branchmaster.sp_getbranchmasterwpf");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmnumber);

                currentDatabase.AddInParameter(cmd, "icisbranchuser", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                // Four cursor outputs are declared, so one execution gives vBorrowReader four
                // result sets.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_branch_status");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_persontrained");


                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
        }

        /// <summary>
        /// vIUACT is sent unchanged as the procedure's action code, so this one method serves every
        /// kind of save the procedure accepts. It returns the text that GetResult reads back, or an
        /// empty string if SendException returns.
        /// </summary>
        public string SaveBranchDetails(BranchMasterSC mBranchMasterSC, string vIUACT)
        {
            string vResult = string.Empty;
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.Pk_branchmaster.sp_updatebranchmaster");
                DALDatabase.SetResult(currentDatabase, cmd);

                // The firm number is typed Int16 for this procedure, unlike the Int64 that
                // GetBranchDetails uses.
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, mBranchMasterSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmd, "icbranchcode", DbType.AnsiString, mBranchMasterSC.CBRANCHCODE);

                currentDatabase.AddInParameter(cmd, "icbranchname", DbType.AnsiString, mBranchMasterSC.CBRANCHNAME);
                currentDatabase.AddInParameter(cmd, "icbranchaddress1", DbType.AnsiString, mBranchMasterSC.CBRANCHADD1);
                currentDatabase.AddInParameter(cmd, "icbranchaddress2", DbType.AnsiString, mBranchMasterSC.CBRANCHADD2);

                currentDatabase.AddInParameter(cmd, "icbranchaddress3", DbType.AnsiString, mBranchMasterSC.CBRANCHADD3);
                currentDatabase.AddInParameter(cmd, "icbranchcity", DbType.AnsiString, mBranchMasterSC.CBRANCHCITY);

                currentDatabase.AddInParameter(cmd, "icbranchstate", DbType.AnsiString, mBranchMasterSC.CBRANCHSTATE);
                currentDatabase.AddInParameter(cmd, "icbranchcountry", DbType.AnsiString, mBranchMasterSC.CBRANCHCOUNTRY);
                currentDatabase.AddInParameter(cmd, "icbranchzip", DbType.AnsiString, mBranchMasterSC.CBRANCHPIN);

                currentDatabase.AddInParameter(cmd, "icbranchphone1", DbType.AnsiString, mBranchMasterSC.CBRANCHPHONE);
                currentDatabase.AddInParameter(cmd, "icbranchfax", DbType.AnsiString, mBranchMasterSC.CBRANCHFAX);
                currentDatabase.AddInParameter(cmd, "icbranchemail", DbType.AnsiString, mBranchMasterSC.CBRANCHEMAIL);
                currentDatabase.AddInParameter(cmd, "icrocode", DbType.AnsiString, mBranchMasterSC.CREGIONCODE);

                // A missing date is sent as null, and a present one as text with a two-digit day,
                // a two-digit month and a four-digit year. The invariant culture is used, so the
                // three parts are always joined by slashes whatever the current culture is.
                currentDatabase.AddInParameter(cmd, "icactivatedate", DbType.AnsiString, mBranchMasterSC.DACTIVATEDATE == null ? null : mBranchMasterSC.DACTIVATEDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                currentDatabase.AddInParameter(cmd, "icdeactivatedate", DbType.AnsiString, mBranchMasterSC.DDEACTIVATEDATE == null ? null : mBranchMasterSC.DDEACTIVATEDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                currentDatabase.AddInParameter(cmd, "icremarks", DbType.AnsiString, mBranchMasterSC.CREMARKS);
                currentDatabase.AddInParameter(cmd, "icbranchstatus", DbType.AnsiString, mBranchMasterSC.CBRSTATUS);
                currentDatabase.AddInParameter(cmd, "iccontactperson", DbType.AnsiString, mBranchMasterSC.CCONTACTPERSON);
                currentDatabase.AddInParameter(cmd, "icdesignation", DbType.AnsiString, mBranchMasterSC.CDESIGNATION);
                currentDatabase.AddInParameter(cmd, "icpersontrainedin", DbType.AnsiString, mBranchMasterSC.CTRDESC);
                // The caller marker is a fixed literal and is the same on every save from this
                // class.
                currentDatabase.AddInParameter(cmd, "icalledfrom", DbType.AnsiString, ".NET");

                currentDatabase.ExecuteNonQuery(cmd);
                vResult = DALDatabase.GetResult(currentDatabase, cmd);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return vResult;
        }
        /// <summary>
        /// Runs the export procedure and returns a list of two items: index 0 is the result text
        /// from GetResult and index 1 is the oexcelfile output. If a step fails and SendException
        /// returns, the list can be empty or hold only the first item.
        /// </summary>
        public List<string> ExportToExcelForBranchMasterSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            List<string> mResultList = new List<string>();
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_branchmaster");

                DALDatabase.SetResult(currentDatabase, cmd);
                // The file-name output is declared with a size of 100, which caps the length of
                // the name that comes back.
                currentDatabase.AddOutParameter(cmd, "oexcelfile", System.Data.DbType.String, 100);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vCOPTION);
                // The directory is always sent as a single space, so callers cannot choose it.
                currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(cmd);
                mResultList.Add(DALDatabase.GetResult(currentDatabase, cmd));
                mResultList.Add(DALDatabase.GetValue(currentDatabase, cmd, "oexcelfile"));
              
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            return mResultList;
        }
        #endregion

    }
}
