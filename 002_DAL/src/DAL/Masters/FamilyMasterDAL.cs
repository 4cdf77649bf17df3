/*
 * Loads and saves family groupings of clients, and asks the database to build an Excel export of
 * them, all through stored procedures in the dpcdsl schema. Reads put their result sets into a
 * caller-supplied BorrowReader, and the save returns the procedure's result string. The export
 * returns both that result and the generated file name. Each call creates, runs and disposes its
 * own command, keyed by firm number. The read also sends the logged-in user's branch flag and
 * financial year, taken from CurrUserObj.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Data.Common;
using System.Data;
using Model.Masters;
using Model;
using Model;
using Model;
namespace DAL.Masters
{
    public sealed class FamilyMasterDAL : DALBase
    {
        #region Constructor

        public FamilyMasterDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion
        public void GetFamilyDetails(int vINFIRMNUMBER, BorrowReader vBorrowReader)
        {
            //Variable declaration and Object initialization
            DbCommand cmd = null;
            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_familymaster.sp_getfamilymasterwpf");

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vINFIRMNUMBER);
                // These two values are not arguments of the method; they are read from the user
                // object given to the constructor, so the same firm number can be sent with
                // different session values.
                currentDatabase.AddInParameter(cmd, "icisbranchuser", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(cmd, "financialYear", DbType.String, CurrUserObj.CFINANCIALYEAR);


                // The two ref cursors come back as two result sets in the order added here, and
                // consumers of the reader depend on that first-then-second order.
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_second_table");

                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader, true);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }

        }
        public string SaveFamilyDetails(FamilyMasterSC mFamilyMasterSC, string vIUACT)
        {
            string result = string.Empty;
            //Variable declaration and Object initialization
            DbCommand cmd = null;
            try
            {

                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_familymaster.sp_updatefamilymaster");
               

                DALDatabase.SetResult(currentDatabase, cmd);

                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int16, mFamilyMasterSC.NFIRMNUMBER);
              
                currentDatabase.AddInParameter(cmd, "icuact", DbType.AnsiString, vIUACT);
                currentDatabase.AddInParameter(cmd, "icFamilyCode", DbType.AnsiString, mFamilyMasterSC.CFAMILYCODE);
                currentDatabase.AddInParameter(cmd, "icFamilyName", DbType.AnsiString, mFamilyMasterSC.CFAMILYNAME);
                currentDatabase.AddInParameter(cmd, "icBranchCode", DbType.AnsiString, mFamilyMasterSC.CBRANCHCODE);
                currentDatabase.AddInParameter(cmd, "icaddress1", DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS1);
                currentDatabase.AddInParameter(cmd, "icaddress2", DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS2);
                currentDatabase.AddInParameter(cmd, "icaddress3", DbType.AnsiString, mFamilyMasterSC.CFAMILYADDRESS3);
                currentDatabase.AddInParameter(cmd, "iccity", DbType.AnsiString, mFamilyMasterSC.CFAMILYCITY);
                currentDatabase.AddInParameter(cmd, "icstate", DbType.AnsiString, mFamilyMasterSC.CFAMILYSTATE);
                currentDatabase.AddInParameter(cmd, "iccountry", DbType.AnsiString, mFamilyMasterSC.CFAMILYCOUNTRY);
                currentDatabase.AddInParameter(cmd, "icpin", DbType.AnsiString, mFamilyMasterSC.CFAMILYPIN);
                currentDatabase.AddInParameter(cmd, "icFamilyEmail", DbType.AnsiString, mFamilyMasterSC.CFAMILYEMAIL);
                currentDatabase.AddInParameter(cmd, "iccontactperson", DbType.AnsiString, mFamilyMasterSC.CCONTACTPERSON);
                currentDatabase.AddInParameter(cmd, "icdesignation", DbType.AnsiString, mFamilyMasterSC.CDESIGNATION);
                // Dates travel as text in day/month/year form: day 5 of month 3 becomes 05/03/
                // followed by the four-digit year. A missing date is sent as null. The '/' in the
                // pattern is written as a literal slash, whatever the current culture.
                currentDatabase.AddInParameter(cmd, "idactivatedate", DbType.AnsiString, mFamilyMasterSC.DACTIVATEDATE.HasValue ? mFamilyMasterSC.DACTIVATEDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : (String)null);
                currentDatabase.AddInParameter(cmd, "iddactivatedate", DbType.AnsiString, mFamilyMasterSC.DDEACTIVATEDATE.HasValue ? mFamilyMasterSC.DDEACTIVATEDATE.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) : (String)null);
                
                currentDatabase.ExecuteNonQuery(cmd);
                // The result string is read only after ExecuteNonQuery, since the procedure fills
                // it during the call.
                result = DALDatabase.GetResult(currentDatabase, cmd);

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
            }
            return result;

        }
        /// <summary>
        /// Returns a list where index 0 is the procedure result and index 1 the generated Excel
        /// file name. If SendException returns instead of throwing, the list can hold fewer than
        /// two items, so callers should check Count before indexing.
        /// </summary>
        public List<string> ExportToExcelForFamilyMasterSetup(string vCOPTION, int vNFIRMNUMBER)
        {
            List<string> returnValue = new List<string>();

            //Variable declaration and Object initialization
            DbCommand dbCommand = null;

            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_excel.sp_familymaster");

                DALDatabase.SetResult(currentDatabase, dbCommand);

                // The file name comes back through this output parameter, declared with size 100,
                // and is read by name once the procedure has run.
                currentDatabase.AddOutParameter(dbCommand, "oexcelfile", DbType.String, 100);
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icoption", DbType.String, vCOPTION);
                // A single space, not an empty string, is sent as the file directory.
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");

                currentDatabase.ExecuteNonQuery(dbCommand);

                returnValue.Add(DALDatabase.GetResult(currentDatabase, dbCommand));
                returnValue.Add(DALDatabase.GetValue(currentDatabase, dbCommand, "oexcelfile"));
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
            }
            return returnValue;
        }
    }
}
