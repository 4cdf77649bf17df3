/*
 * Wraps the billing procedures and one inline query of an Oracle schema: each public method builds
 * one DbCommand on the inherited currentDatabase, binds inputs from a parameter object or the
 * logged-in user, runs it and disposes it in a finally block. Dates bound to commands built here
 * always travel as day/month/year text. Ref-cursor output is not read in this class; it is handed
 * to the caller's BorrowReader through DALDatabase.ExecuteReader, while scalar outputs come back
 * as a string or as a List whose positions form the contract with callers. Some methods go through
 * TelraVio helpers instead, for role checks and for tables returned with a status text. Every
 * caught exception is routed to DALException.
 */
using Model;
using Model.Authentication;
using Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

/// <summary>
///  Class thats holds the Bill Data DAL Methods
/// </summary>
namespace DAL.Transactions
{
    /// <summary>
    /// Sealed and without fields of its own, so it keeps no state between calls. Every method works
    /// only through the database object and the current user that it inherits from DALBase, and one
    /// instance can serve any number of consecutive calls.
    /// </summary>
    public sealed class BillDataDAL : DALBase
    {
        /// <summary>
        /// The user object goes to DALBase. CurrUserObj, read from the base class below, supplies
        /// the financial year and login name in many methods. GetBillData also takes the firm
        /// number from it, while the stored-procedure calls take the firm number from their
        /// parameter object, so callers should fill both consistently.
        /// </summary>
        public BillDataDAL(UserSC vCurrUserObj) :
            base(vCurrUserObj)
        {
        }

        /// <summary>
        /// Function to Get Bill Data
        /// </summary>
        public DataTable GetBillData()
        {

            DataSet dsTemp = null;

            DbCommand dbCommand = null;

            StringBuilder stbQry = null;

            try
            {
                stbQry = new StringBuilder();

                stbQry = new StringBuilder();

                // The SQL is fixed text. Only the firm number is inserted, as a literal, through
                // the AppendFormat call below; the command carries no bound parameters.
                stbQry.AppendLine(" select cFeesdescription,nfeescode ");

                stbQry.AppendLine(" from tbldpclfees,   ");

                // AppendFormat adds no line break, so each fragment keeps leading or trailing
                // spaces to stop keywords running together. Every fragment is parsed as a format
                // string even when no arguments are given, so any literal brace added to one must
                // be doubled or a FormatException is thrown.
                stbQry.AppendFormat(" (select nvl(tblparameter.CALLOWMULTIPLEADDCHGS,'N') as CALLOWMULTIPLEADDCHGS ");

                stbQry.AppendFormat("   from tblparameter where nfirmnumber={0} ) tempparam ", CurrUserObj.NFirmNumber);

                stbQry.AppendFormat(" where                                                    ");

                // The CASE yields 1 in two cases: when the flag is 'Y', so every fee passes, or
                // when the flag is 'N' and nadditionalcharges is 1. Anything else gives NULL,
                // which fails the 1 = test. For example, with flag 'N', a fee whose
                // nadditionalcharges is 0 or null is dropped. Because nvl only replaces NULL, a
                // flag stored as 'y' or any other letter removes every row.
                stbQry.AppendFormat("  1 = (case                                              ");

                stbQry.AppendFormat("       when tempparam.CALLOWMULTIPLEADDCHGS ='N'         ");

                stbQry.AppendFormat("            and tbldpclfees.nadditionalcharges=1         ");

                stbQry.AppendFormat("             then                                        ");

                stbQry.AppendFormat("        1                                                ");

                stbQry.AppendFormat("      when tempparam.CALLOWMULTIPLEADDCHGS ='Y' then     ");

                stbQry.AppendFormat("        1                                                ");

                stbQry.AppendFormat("   end)                                                  ");

                stbQry.AppendFormat(" order by nFeescode ");


                // GetSqlStringCommand runs the text as plain SQL rather than as a stored
                // procedure.
                dbCommand = this.currentDatabase.GetSqlStringCommand(stbQry.ToString());

                dsTemp = this.currentDatabase.ExecuteDataSet(dbCommand);

                 dbCommand = this.currentDatabase.GetSqlStringCommand(stbQry.ToString());

                dsTemp = this.currentDatabase.ExecuteDataSet(dbCommand);
            }
            catch (Exception ex)
            {
                // Any exception from building or running the query is handed to
                // DALException.SendException.
                DALException.SendException(ex);
            }
            finally
            {
                // The command is disposed on both the success path and the exception path. The
                // filled DataSet is disconnected and stays usable after the command is disposed.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return dsTemp.Tables[0];
        }

        /// <summary>
        /// Calls sp_getdataforadditionalchg in pk_data with a firm and a date range, and declares
        /// three ref cursors. The method returns nothing: its only output goes through
        /// vBorrowReader, which is passed to DALDatabase.ExecuteReader.
        /// </summary>
        public void Getdataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;

            try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_data.sp_getdataforadditionalchg");

                this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                // The '/' in a custom .NET format string is the current culture's date separator,
                // so the exact text depends on the thread culture. With a slash-separated culture,
                // the procedure receives a two-digit day, a two-digit month and a four-digit year,
                // and every other date parameter in this class is sent the same way.
                this.currentDatabase.AddInParameter(dbCommand, "vFromDate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "vToDate", DbType.String, vAdditionalChgParamSC.DTODATE.ToString("dd/MM/yyyy"));

                // The cursors are declared in the order first, second, third. Callers that walk
                // the result sets by position rely on this order, so keep it.
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_first_table");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_second_table");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_third_table");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }
        }

        /// <summary>
        /// Saves one additional charge for one client on one transaction date through
        /// sp_additionalchargeswpf. It returns the procedure's result text from
        /// DALDatabase.GetResult, and the rows of cur_out_recorddetails go to vBorrowReader. cUact
        /// is passed through unchanged and is not interpreted in this method.
        /// </summary>
        public string Savedataforadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            string result = null;
            try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_additionalchargeswpf");

                // SetResult is registered on the command before the inputs, and GetResult reads it
                // back from the same command after execution, so the two calls must stay paired on
                // one command object.
                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vAdditionalChgParamSC.cUact);
                this.currentDatabase.AddInParameter(dbCommand, "icclientboid", DbType.String, vAdditionalChgParamSC.cClientboid);
                this.currentDatabase.AddInParameter(dbCommand, "icclientname", DbType.String, vAdditionalChgParamSC.cClientname);
                this.currentDatabase.AddInParameter(dbCommand, "idtrandate", DbType.String, vAdditionalChgParamSC.dTrandate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "infeescode", DbType.Int32, vAdditionalChgParamSC.nFeescode);
                this.currentDatabase.AddInParameter(dbCommand, "icdescription", DbType.String, vAdditionalChgParamSC.cDescription);
                this.currentDatabase.AddInParameter(dbCommand, "inamount", DbType.Double, vAdditionalChgParamSC.nAmount);
                // The CDSL charge, the transaction number and the trade number are bound as
                // strings here. SavedataforBulkadditionalcharges binds the CDSL charge as Double
                // instead.
                this.currentDatabase.AddInParameter(dbCommand, "incdslcharge", DbType.String, vAdditionalChgParamSC.nCdslcharge);
                this.currentDatabase.AddInParameter(dbCommand, "incdsltranno", DbType.String, vAdditionalChgParamSC.ncdsltransactionno);
                this.currentDatabase.AddInParameter(dbCommand, "incdsltradeno", DbType.String, vAdditionalChgParamSC.ncdsltradeno);
                // The period dates are sent alongside the single transaction date, so the
                // procedure receives both the charge date and the range.
                this.currentDatabase.AddInParameter(dbCommand, "icfromdate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "ictodate", DbType.String, vAdditionalChgParamSC.DTODATE.ToString("dd/MM/yyyy"));

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_recorddetails");

                // The result text is read only after this reader call has completed.
                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);

                result = DALDatabase.GetResult(this.currentDatabase, dbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches candidate rows for a bulk charge through TelraVio.Transaction rather than a
        /// command built here. Rows are selected by firm, date, cUact, branch, family range, client
        /// range and fee code, and the helper reports its status through vResult by reference.
        /// </summary>
        public System.Data.DataTable GetdataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            // vResult starts empty, is filled by the helper through ref, and is checked only after
            // the call returns.
            string vResult = "";
            try
            { 
          TelraVio.Transaction Tdl = new TelraVio.Transaction();
          // The helper receives this class's database object as its connection, so it works
          // against the same database as the other methods.
          Tdl.OraConnection = currentDatabase;

          object dt = Tdl.GetDataForBulkAdditionalCHg(vAdditionalChgParamSC.NFIRMNUMBER,vAdditionalChgParamSC.DFROMDATE,vAdditionalChgParamSC.cUact,vAdditionalChgParamSC.CBRANCHCODE, vAdditionalChgParamSC.CFAMILYCODE, vAdditionalChgParamSC.CTOFAMILYCODE ,vAdditionalChgParamSC.CFROMCLIENTID ,vAdditionalChgParamSC.CTOCLIENTID, vAdditionalChgParamSC.nFeescode, ref vResult,true);
          // Only the first two characters of the trimmed status are compared. For example, " OK "
          // and "OK-5 rows" both return the table, while "ERROR" returns null. The catch path also
          // returns null, so callers must treat null as failure.
          if (!vResult.Trim().StartsWith("OK", StringComparison.Ordinal))
          {
              return null;
          }
          else
          {
              // The object is cast to DataTable. If the helper returns another type, an
              // InvalidCastException is thrown and the catch below handles it.
              return (DataTable)dt;
          }
            }
            catch(Exception ex)                   
       {
        DALException.SendException(ex);
              return null;
       }
        }

         /// <summary>
         /// Imports a bulk charge file through sp_bulkaddchgimport for the given firm and financial
         /// year. The cursor cur_out_clmastrevoke goes to vBorrowReader, and the method returns a
         /// list whose single entry is the ocresult output.
         /// </summary>
         public List<string> ImportDataForBulkAdditionalCharges(AdditionalChgParamSC vAdditionalChgParamSC, DALBase.BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            // The list is created before the try, so the final return statement never yields null.
            List<String> ResultList = new List<string>();
            try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkaddchgimport");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);
                // A single space, not an empty string, is sent as the directory. Oracle treats an
                // empty string as NULL, so the space arrives as a non-null one-character value.
                // The same holds for the other single-space inputs in this class.
                this.currentDatabase.AddInParameter(dbCommand, "icdirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vAdditionalChgParamSC.CFINANCIALYEAR);
                 
               
             
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_clmastrevoke");




                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader,true);
                // ocresult is read by name through GetValue after the reader call, not through
                // GetResult.
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));
                  // StartsWith is case-sensitive. "ERROR: bad row" is handed to
                  // DALException.SendMessage, while "Error..." or any other text stays in the list
                  // and is returned unchanged.
                  if (ResultList[0].StartsWith("ERROR"))
                {
                    DALException.SendMessage(ResultList[0]);
                }
             }
            catch (Exception ex)
            {
                if (ResultList.Count > 0)
                {
                    DALException.SendException(ex, ResultList[0]);
                }
                else
                {
                    DALException.SendException(ex);
                }
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }
      
        /// <summary>
        /// Runs the pre-load check sp_BillLoadcheck for a firm and returns [0] the result text and
        /// [1] the obilldate output. The bill frequency and bill parameter cursors go to
        /// vBorrowReader. If an exception occurs before both Add calls, the list is shorter, so
        /// callers must check Count before indexing.
        /// </summary>
        public List<string> BillLoadcheck(int vInFirmNumber, DALBase.BorrowReader vBorrowReader)
        {
             List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;
                try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillLoadcheck");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                // Output strings need a declared size; 100 is the room given to the returned bill
                // date text.
                this.currentDatabase.AddOutParameter(dbCommand, "obilldate", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vInFirmNumber);

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_BillFrequency");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);

                ResultList.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "obilldate"));

                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }


        /// <summary>
        /// Runs sp_BillRefreshCheckforMissData for a bill date, frequency and billing period. It
        /// returns five strings in fixed order: [0] the result text, [1] ocheck, [2] oHoldError,
        /// [3] oTranError, [4] oCIGNOREZEROCLRATE. The three cursors, including
        /// cur_out_BillMissrate, go to vBorrowReader.
        /// </summary>
        public List<string> BillRefreshCheckforMissData(BillGenerationParamSC vBillGenerationParamSC, DALBase.BorrowReader vBorrowReader)
        {

            List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;

                try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillRefreshCheckforMissData");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "ocheck", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "oHoldError", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "oTranError", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "oCIGNOREZEROCLRATE", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "icbilldate", DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "inBillFrequency", DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                // The financial year comes from the logged-in user, while the firm number and
                // dates come from the parameter object.
                this.currentDatabase.AddInParameter(dbCommand, "icFinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                this.currentDatabase.AddInParameter(dbCommand, "icBillStartDate", DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icBillEndDate", DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "iCENABLEBSDABILLING", DbType.String, vBillGenerationParamSC.CENABLEBSDABILLING);

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_ACChk");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_BillMissrate");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_billfreqcldata");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);

                // The order of these Add calls is the index contract with the caller, so new
                // outputs belong at the end.
                ResultList.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocheck"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "oHoldError"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "oTranError"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "oCIGNOREZEROCLRATE"));
                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }
        /// <summary>
        /// Calls sp_unbilltranupd with the firm, CUCACT, CFILENAME and CWRITEHIT, none of which are
        /// interpreted here. ExecuteNonQuery is used, so no cursor or reader callback is involved,
        /// and the only output is the result text.
        /// </summary>
        public string SaveBillMissData(BillGenerationParamSC vBillGenerationParamSC)
        {
              // Starts as string.Empty rather than null, unlike the two additional-charge save
              // methods, so the exception path hands back an empty string.
              string result = string.Empty;
            DbCommand dbCommand = null;
                try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_unbilltranupd");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "vIUCACT", DbType.String, vBillGenerationParamSC.CUCACT);
                this.currentDatabase.AddInParameter(dbCommand, "vICFileName1", DbType.String, vBillGenerationParamSC.CFILENAME);
                this.currentDatabase.AddInParameter(dbCommand, "vWriteHit", DbType.String, vBillGenerationParamSC.CWRITEHIT);
                 
                this.currentDatabase.ExecuteNonQuery(dbCommand);

                result = DALDatabase.GetResult(this.currentDatabase, dbCommand);



                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Calls sp_clrates with the firm, CUCACT, CFILENAME, the billing period and the
        /// CENABLEBSDABILLING flag. The generated file name is fixed in code as BillRates.csv. The
        /// method returns only the result text.
        /// </summary>
        public string SaveBillMissRate(BillGenerationParamSC vBillGenerationParamSC)
        {
             string result = string.Empty;
            DbCommand dbCommand = null;
                try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_clrates");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "vIUCACT", DbType.String, vBillGenerationParamSC.CUCACT);
                this.currentDatabase.AddInParameter(dbCommand, "vICFileName1", DbType.String, vBillGenerationParamSC.CFILENAME);
                this.currentDatabase.AddInParameter(dbCommand, "icBillStartDate", DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icBillEndDate", DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "iCENABLEBSDABILLING", DbType.String, vBillGenerationParamSC.CENABLEBSDABILLING);
                this.currentDatabase.AddInParameter(dbCommand, "icBillGenFile", DbType.String, "BillRates.csv");

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_BillMissrate");

                this.currentDatabase.ExecuteNonQuery(dbCommand);

                result = DALDatabase.GetResult(this.currentDatabase, dbCommand);



                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Generates bills after a role check. NFLAG 23 calls sp_amccreation with icobligetiry 'N';
        /// any other value calls sp_regen. The list shape depends on the branch: with 23 it holds
        /// ofilea, ofiles, ofileu, oErrormsg and the GetResult text (five entries); otherwise it
        /// holds ofilea, ofiles, ofileu and ocresult (four entries). Callers must choose indexes by
        /// the same flag.
        /// </summary>
        public List<string> SaveBillData(BillGenerationParamSC vBillGenerationParamSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;
            try
            {

                // The role check runs through TelraVio.ValidateConnection on the same database,
                // using the OTHERSBILLGEN role name and the user's login.
                TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;

                string vAppVal = vValidateConnection.checkRoles("OTHERSBILLGEN", CurrUserObj.LoginName);
                // Only an exact "OK" passes. Any other reply, including " OK" with a space, is
                // handed to DALException.SendMessage before any command is built.
                if (vAppVal != "OK") DALException.SendMessage(vAppVal);


                 // 23 is compared as a literal. ObligetoryBillData calls the same procedure with
                 // the same inputs except icobligetiry 'Y'.
                 if (vBillGenerationParamSC.NFLAG == 23)
                 {
                     dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_amccreation");
                     DALDatabase.SetResult(this.currentDatabase, dbCommand);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofilea", DbType.AnsiString, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofiles", DbType.AnsiString, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofileu", DbType.AnsiString, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "oErrormsg", DbType.AnsiString, 300);
                     this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                     this.currentDatabase.AddInParameter(dbCommand, "vIUCACT", DbType.String, vBillGenerationParamSC.CUCACT);
                     this.currentDatabase.AddInParameter(dbCommand, "ibillfrequency", DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                     // This branch sends only the period end date; the start date and post date
                     // are not used here.
                     this.currentDatabase.AddInParameter(dbCommand, "idtobilldate", DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                     this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                     this.currentDatabase.AddInParameter(dbCommand, "icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                     this.currentDatabase.AddInParameter(dbCommand, "icobligetiry", DbType.String, "N");
                     this.currentDatabase.AddInParameter(dbCommand, "icudsclient", DbType.String, vBillGenerationParamSC.UDSClients);

                     // cur_out_MissBillData sits between the first and second cursors, so a reader
                     // walking result sets by position sees it in second place.
                     DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_First");
                     DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_MissBillData");
                     DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_second");

                     DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofilea"));
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiles"));
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofileu"));
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "oErrormsg"));
                     ResultList.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                 }
                 else
                 {
                     // The regeneration branch sends the bill, closing, period and post dates, and
                     // fixes several inputs: icbillcontrol 'SYS3', ibillgenstatus 'G',
                     // ibillRegenstatus a single space and icobligetiry 'N'.
                     dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_regen");
                   

                     DALDatabase.SetResult(this.currentDatabase, dbCommand);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofilea", DbType.AnsiString, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofiles", DbType.AnsiString, 100);
                     this.currentDatabase.AddOutParameter(dbCommand, "ofileu", DbType.AnsiString, 100);
                     this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                     this.currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vBillGenerationParamSC.CUCACT);
                     this.currentDatabase.AddInParameter(dbCommand, "ibillfrequency", DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                     this.currentDatabase.AddInParameter(dbCommand, "iddate", DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                     this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                     this.currentDatabase.AddInParameter(dbCommand, "icbillcontrol", DbType.String, "SYS3");
                     this.currentDatabase.AddInParameter(dbCommand, "idclosingdate", DbType.String, vBillGenerationParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                     // Service tax is always bound as zero by this method, whatever the parameter
                     // object holds.
                     this.currentDatabase.AddInParameter(dbCommand, "inservicetax", DbType.Double, 0);
                     this.currentDatabase.AddInParameter(dbCommand, "icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                     this.currentDatabase.AddInParameter(dbCommand, "icincludecdslchg", DbType.String, vBillGenerationParamSC.CINCLUDECDSLCHG);
                     this.currentDatabase.AddInParameter(dbCommand, "idfromdt", DbType.String, vBillGenerationParamSC.dBillStartDate.ToString("dd/MM/yyyy"));
                     this.currentDatabase.AddInParameter(dbCommand, "idtodt", DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                     this.currentDatabase.AddInParameter(dbCommand, "idpostdt", DbType.String, vBillGenerationParamSC.dBillPostDate.ToString("dd/MM/yyyy"));
                     this.currentDatabase.AddInParameter(dbCommand, "icobligetiry", DbType.String, "N");
                     this.currentDatabase.AddInParameter(dbCommand, "icudsclient", DbType.String, vBillGenerationParamSC.UDSClients);
                     this.currentDatabase.AddInParameter(dbCommand, "ibillgenstatus", DbType.String, "G");
                     this.currentDatabase.AddInParameter(dbCommand, "ibillRegenstatus", DbType.String, " ");
                     this.currentDatabase.AddInParameter(dbCommand, "icmerge", DbType.String, vBillGenerationParamSC.CMERGECOURIERCHARGES);
                     this.currentDatabase.AddInParameter(dbCommand, "icnarration", DbType.String, vBillGenerationParamSC.CNARRATION);
                     
                     // Only two cursors here; this branch has no cur_out_MissBillData, so
                     // positional readers see one result set fewer.
                     DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_First");
                     DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_second");
                     DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofilea"));
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiles"));
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofileu"));
                     // This branch reads the final entry by the name ocresult, while the other
                     // branch uses GetResult.
                     ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));
                 }
            }
            catch (Exception ex)
            {
                // This catch writes the exception to the log before passing it on; the other
                // methods skip the log step.
                DALException.WriteLog(ex);
                DALException.SendException(ex);
                
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }

        /// <summary>
        /// Runs sp_amccreation with icobligetiry 'Y' after the same OTHERSBILLGEN role check as
        /// SaveBillData. It returns ofilea, ofiles, ofileu, oErrormsg and ocresult in that order,
        /// and the three cursors go to vBorrowReader.
        /// </summary>
        public List<string> ObligetoryBillData(BillGenerationParamSC vBillGenerationParamSC, DALBase.BorrowReader vBorrowReader)
        {
             List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;
            try
            {

                TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                vValidateConnection.OraConnection = currentDatabase;

                string vAppVal = vValidateConnection.checkRoles("OTHERSBILLGEN", CurrUserObj.LoginName);
                if (vAppVal != "OK") DALException.SendMessage(vAppVal);
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_amccreation");



                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "ofilea", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofiles", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofileu", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "oErrormsg", DbType.AnsiString, 300);
                this.currentDatabase.AddInParameter(dbCommand, "vInFirmNumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "vIUCACT", DbType.String, vBillGenerationParamSC.CUCACT);
                this.currentDatabase.AddInParameter(dbCommand, "ibillfrequency", DbType.Int32, vBillGenerationParamSC.nBillFrequency);
                this.currentDatabase.AddInParameter(dbCommand, "idtobilldate", DbType.String, vBillGenerationParamSC.dBillEndDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(dbCommand, "icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                this.currentDatabase.AddInParameter(dbCommand, "icobligetiry", DbType.String, "Y");
                this.currentDatabase.AddInParameter(dbCommand, "icudsclient", DbType.String, vBillGenerationParamSC.UDSClients);
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_First");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_MissBillData");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_second");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofilea"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiles"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofileu"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "oErrormsg"));
                // The fifth entry is read by name here, whereas the matching branch of
                // SaveBillData takes it from GetResult.
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));

                  
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }


        /// <summary>
        /// Calls sp_BillRegenDatecheck with dBillGenDate and the user's financial year. It returns
        /// [0] the result text and [1] obilldate, the same two-entry shape as BillLoadcheck, and
        /// the bill data and bill parameter cursors go to vBorrowReader.
        /// </summary>
        public List<string> BillRegenDatecheck(BillGenerationParamSC vBillGenerationParamSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;
            try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillRegenDatecheck");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "obilldate", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "idBillRegenDate", DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icFinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_BillData");
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);

                ResultList.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "obilldate"));

                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }


        /// <summary>
        /// Calls sp_manualrates with CFILENAME, CUCACT and cAction passed unchanged, plus the bill
        /// and closing dates, the CDSL charge and merge flags, and the login name as icuser. It
        /// returns ofilea, ofiles, ofileu and ocresult. SaveBillAmendData calls the same procedure
        /// with fixed action values.
        /// </summary>
        public List<string> SaveBillRegenData(BillGenerationParamSC vBillGenerationParamSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;
            try
            {

                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_manualrates");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "ofilea", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofiles", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofileu", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBillGenerationParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vBillGenerationParamSC.CUCACT);
                this.currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vBillGenerationParamSC.CFILENAME);
                this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(dbCommand, "icaction", DbType.String, vBillGenerationParamSC.cAction);
                this.currentDatabase.AddInParameter(dbCommand, "icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                this.currentDatabase.AddInParameter(dbCommand, "iddate", DbType.String, vBillGenerationParamSC.dBillGenDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "idclosingdate", DbType.String, vBillGenerationParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icincludecdslchg", DbType.String, vBillGenerationParamSC.CINCLUDECDSLCHG);
                this.currentDatabase.AddInParameter(dbCommand, "icmerge", DbType.String, vBillGenerationParamSC.CMERGECOURIERCHARGES);
                this.currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, CurrUserObj.LoginName);
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_First");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader);
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofilea"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiles"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofileu"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));

                 
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }

        /// <summary>
        /// Fetches a list through TelraVio.Transaction.GetListData for a firm, date range,
        /// cOption and cCode. Unlike GetdataforBulkadditionalcharges, the trimmed status must equal
        /// "OK" exactly, so "OK-5 rows" returns null here.
        /// </summary>
        public DataTable GetListData(BillAmendmentParamSC vBillAmendParamSC)
        {
           

            string vResult = "";
            try
            {
                TelraVio.Transaction Tdl = new TelraVio.Transaction();
                Tdl.OraConnection = currentDatabase;
              
                    // The cast to DataTable runs as soon as the helper returns, before the status
                    // is checked. A null return passes the cast and reaches the caller as null.
                    object dt = (DataTable)Tdl.GetListData(vBillAmendParamSC.NFIRMNUMBER, vBillAmendParamSC.DFROMDATE, vBillAmendParamSC.DTODATE, vBillAmendParamSC.cOption, vBillAmendParamSC.cCode,ref vResult,false);
                    if (vResult.Trim() != "OK")
                    {
                        return null;
                    }
                    else
                    {
                        return (DataTable)dt;
                    }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Loads amendment data for a firm and date range, with from/to bounds for branch, family,
        /// client, ISIN, bill and fee code. The helper's result is returned as a DataSet only when
        /// the trimmed status equals "OK"; any other status, or the exception path, gives null.
        /// </summary>
        public DataSet GetDataForBillAmendment(BillAmendmentParamSC vBillAmendParamSC)
        {
          

            string vResult = "";
            try
            {
                TelraVio.Transaction Tdl = new TelraVio.Transaction();
                Tdl.OraConnection = currentDatabase;

                object dt = Tdl.GetDataForBillAmendment(vBillAmendParamSC.NFIRMNUMBER, vBillAmendParamSC.DFROMDATE, vBillAmendParamSC.DTODATE, vBillAmendParamSC.CBRANCHCODEFROM, vBillAmendParamSC.CBRANCHCODETO,
                                                                            vBillAmendParamSC.CFAMILYFROM, vBillAmendParamSC.CFAMILYTO, vBillAmendParamSC.CCLIENTCODEFROM, vBillAmendParamSC.CCLIENTCODETO, vBillAmendParamSC.CISINFROM,
                                                                            vBillAmendParamSC.CISINTO, vBillAmendParamSC.CBILLFROM, vBillAmendParamSC.CBILLTO, vBillAmendParamSC.NFEESCODEFROM, vBillAmendParamSC.NFEESCODETO, ref vResult,false);
                if (vResult.Trim() != "OK")
                {
                    return null;
                }
                else
                {
                    return (DataSet)dt;
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
                return null;
            }
        }


        /// <summary>
        /// Saves amended bill data after an OTHERSAMENDBILLDATA role check. It uses the same
        /// sp_manualrates procedure as SaveBillRegenData but fixes iuact 'U' and icaction 'M', and
        /// returns the same four entries in the same order.
        /// </summary>
        public List<string> SaveBillAmendData(BillAmendmentParamSC vBillAmendmentParamSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> ResultList = new List<string>();
             DbCommand dbCommand = null;

            try
            {

               TelraVio.ValidateConnection vValidateConnection = new TelraVio.ValidateConnection();
                // The cast to object passes the same database instance the other helpers receive.
                vValidateConnection.OraConnection = (object)currentDatabase;

                string vAppVal = vValidateConnection.checkRoles("OTHERSAMENDBILLDATA", CurrUserObj.LoginName);
                if (vAppVal != "OK") DALException.SendMessage(vAppVal);
  

                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billgennewSLBO.sp_manualrates");

                 DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddOutParameter(dbCommand, "ofilea", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofiles", DbType.AnsiString, 100);
                this.currentDatabase.AddOutParameter(dbCommand, "ofileu", DbType.AnsiString, 100);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBillAmendmentParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String,"U");
                this.currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vBillAmendmentParamSC.CFILENAME);
                this.currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(dbCommand, "icaction", DbType.String,"M");
                this.currentDatabase.AddInParameter(dbCommand, "icfinanceyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                // No bill date is taken from the parameter object here; Model.DefaultValue.Date is
                // formatted and sent instead.
                this.currentDatabase.AddInParameter(dbCommand, "iddate", DbType.String, Model.DefaultValue.Date.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "idclosingdate", DbType.String, vBillAmendmentParamSC.dFinEndDate.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icincludecdslchg", DbType.String, vBillAmendmentParamSC.CINCLUDECDSLCHG);
                this.currentDatabase.AddInParameter(dbCommand, "icmerge", DbType.String, vBillAmendmentParamSC.CMERGECOURIERCHARGES);
                this.currentDatabase.AddInParameter(dbCommand, "icuser", DbType.String, CurrUserObj.LoginName);
                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_First");

                // Unlike SaveBillRegenData, this call passes true as the extra ExecuteReader
                // argument.
                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofilea"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofiles"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ofileu"));
                ResultList.Add(DALDatabase.GetValue(this.currentDatabase, dbCommand, "ocresult"));

                  
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }


        /// <summary>
        /// Commits bulk additional charges by one of two routes, chosen by cUact. Exactly "B" runs
        /// the file import sp_bulkaddchgimport, as ImportDataForBulkAdditionalCharges does but
        /// without a reader callback. Any other value, including "b", calls
        /// sp_ADDITIONALBulkCHARGES with cUact passed through. Both routes return the GetResult
        /// text, and result starts as null.
        /// </summary>
        public string SavedataforBulkadditionalcharges(AdditionalChgParamSC vAdditionalChgParamSC)
        {
            DbCommand dbCommand = null;
            string result = null;
            try
            {
                if(vAdditionalChgParamSC.cUact == "B")
                {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_bulkaddchgimport");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);
                this.currentDatabase.AddInParameter(dbCommand, "icdirectory", DbType.String, " ");
                this.currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, vAdditionalChgParamSC.CFINANCIALYEAR);

                 

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_clmastrevoke");

                // The Database object's own ExecuteReader is called directly, so no caller
                // callback sees the cursor rows; only the result text is taken afterwards.
                this.currentDatabase.ExecuteReader(dbCommand).Dispose();

                result = DALDatabase.GetResult(this.currentDatabase, dbCommand);
                }
                else
                {
                    dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.sp_ADDITIONALBulkCHARGES");

                    DALDatabase.SetResult(this.currentDatabase, dbCommand);
                    this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vAdditionalChgParamSC.NFIRMNUMBER);
                    this.currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vAdditionalChgParamSC.cUact);
                    // The transaction date comes from DFROMDATE here, not from dTrandate as in
                    // Savedataforadditionalcharges.
                    this.currentDatabase.AddInParameter(dbCommand, "idtrandate", DbType.String, vAdditionalChgParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                    this.currentDatabase.AddInParameter(dbCommand, "infeescode", DbType.Int32, vAdditionalChgParamSC.nFeescode);
                    this.currentDatabase.AddInParameter(dbCommand, "icdescription", DbType.String, vAdditionalChgParamSC.cDescription);
                    this.currentDatabase.AddInParameter(dbCommand, "inamount", DbType.Double, vAdditionalChgParamSC.nAmount);
                      // Both the new amount and NOLDAMOUNT are sent, so the procedure receives the
                      // previous value alongside the new one. The CDSL charge is bound as Double
                      // on this route.
                      this.currentDatabase.AddInParameter(dbCommand, "inoldamt", DbType.Double, vAdditionalChgParamSC.NOLDAMOUNT);
                      this.currentDatabase.AddInParameter(dbCommand, "incdslcharge", DbType.Double, vAdditionalChgParamSC.nCdslcharge);
                      this.currentDatabase.AddInParameter(dbCommand, "icdirectory", DbType.String, " ");
                    this.currentDatabase.AddInParameter(dbCommand, "icFileName", DbType.String, vAdditionalChgParamSC.CFILENAME);

                    

                    this.currentDatabase.ExecuteNonQuery(dbCommand);

                    result = DALDatabase.GetResult(this.currentDatabase, dbCommand);
                }
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Calls sp_BillAmendDatecheck with a transaction date range and the user's financial year.
        /// It returns a one-entry list holding the result text, and the bill parameter cursor goes
        /// to vBorrowReader.
        /// </summary>
        public List<string> BillAmendLoadcheck(BillAmendmentParamSC vBillAmendmentParamSC, DALBase.BorrowReader vBorrowReader)
        {
            List<string> ResultList = new List<string>();
            DbCommand dbCommand = null;

            try
            {
                dbCommand = this.currentDatabase.GetStoredProcCommand("dpcdsl.pk_billGenCheck.sp_BillAmendDatecheck");

                DALDatabase.SetResult(this.currentDatabase, dbCommand);
                this.currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vBillAmendmentParamSC.NFIRMNUMBER);
                this.currentDatabase.AddInParameter(dbCommand, "idTranFromdate", DbType.String, vBillAmendmentParamSC.DFROMDATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "idTranTodate ", DbType.String, vBillAmendmentParamSC.DTODATE.ToString("dd/MM/yyyy"));
                this.currentDatabase.AddInParameter(dbCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);

                DALDatabase.AddCursor(this.currentDatabase, dbCommand, "cur_out_Billparameter");

                DALDatabase.ExecuteReader(this.currentDatabase, dbCommand, vBorrowReader, true);

                ResultList.Add(DALDatabase.GetResult(this.currentDatabase, dbCommand));

            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
            }

            return ResultList;
        }
    }
}
