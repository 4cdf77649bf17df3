/*
 * Reads and saves power-of-attorney (POA) master data for one firm through Oracle stored
 * procedures, all run on the currentDatabase inherited from DALBase. The two Get methods each
 * build a stored-procedure command, add the input values and a set of output cursors, then hand
 * execution to DALDatabase.ExecuteReader so the rows reach the caller through the supplied
 * BorrowReader. CheckRefNo runs a plain SQL count, so a caller can learn whether an internal
 * reference id is already taken before it saves. SavePOAMasterDetails sends every field of a
 * MasterPOASC to one procedure and returns the result text that the procedure reports. Each method
 * hands its failures to DALException.SendException.
 */
using System;
using System.Data;
using System.Data.Common;
using Model.Masters;
using Model.Authentication;
using TelraVio;
using CustomException;
namespace DAL.Masters
{
    /// <summary>
    /// Statement      :	Data access file for Master POA module
    /// Project        :  BelmeRa
    /// Description    :	It has all methods of POA  related to database
    /// List of Methods
    /// 1)   GetPOAMAsterDetails    - Get details of POA  for the given firm number
    /// 2)   GetPOAComboDetails     - Get combo details of POA for the given firm number
    /// 3)   CheckRefNo             - Check whether the reference number already exists
    /// 4)   SavePOAMasterDetails   - Save Details to database for the given firm number and vUact
    /// </summary>
    public sealed class POAMasterDAL : DALBase
    {
        /// <summary>
        /// The user object goes only to DALBase; currentDatabase, which every method below uses, is
        /// not declared in this class and comes through that base.
        /// </summary>
        public POAMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        { }
        /// <summary>
        /// DAL method to get POA details for the given financernumber
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPOAMAsterDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {
            // The command starts as null so that the finally block can tell whether
            // GetStoredProcCommand ever produced one before it disposes it.
            DbCommand currentDbCommand = null;
            // Any failure while the command is built or run goes to DALException.SendException,
            // and the finally block still disposes the command; only the command is disposed here,
            // never the reader handed to vBorrowReader.
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getmasterpoa"); //Set the name of the stored proc to execute              
                // The firm number is the only input; it is bound as Int64 although the argument is
                // an int, so every value widens without loss.
                currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);                   
                // Ten output cursors follow, one per result set, and the reader meets the result
                // sets in the order the cursors are added here, so inserting or moving one cursor
                // shifts the position of every result set after it.
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_masterpoadetails");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_status");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_substatus");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_occupation");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_statement");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_title");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_state");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_authsignatories");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_signatories");
                // The product cursor is the last result set, so adding a new cursor after it
                // leaves the earlier positions unchanged for callers.
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_product");

                //Execute DataReader / donot dipose the reader
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }
        /// <summary>
        /// DAL method to get POAcombo details for the given financernumber
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vCMASTERPOAID"></param>
        /// <param name="vBorrowReader"></param>
        public void GetPOAComboDetails(int vFirmNumber, string vCMASTERPOAID, BorrowReader vBorrowReader)
        {
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcmlist"); //Set the name of the stored proc to execute              
                // The master POA id is passed on exactly as given, so a null or empty id reaches
                // the procedure unchanged; the firm number is bound as Int32 here but as Int64 in
                // the method above.
                currentDatabase.AddInParameter(currentDbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                currentDatabase.AddInParameter(currentDbCommand, "icmasterpoaid", DbType.String, vCMASTERPOAID);
                // The fixed ".NET" value fills the called-from input, and every call from this
                // method sends that same text.
                currentDatabase.AddInParameter(currentDbCommand, "iccalledfrom", DbType.String, ".NET");

                // Three cursors come back in this order: the CM list, the POA types and the POA
                // mappings. A caller that reads them by position depends on this sequence.
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_cmlist");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_poatype");
                DALDatabase.AddCursor(currentDatabase, currentDbCommand, "cur_out_poamapping");
                
                //Execute DataReader / donot dipose the reader
                DALDatabase.ExecuteReader(currentDatabase, currentDbCommand, vBorrowReader);
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
        }

        /// <summary>
        /// Checks whether the reference No is already present for the given firm
        /// </summary>
        /// <param name="vFirnumber"></param>
        /// <param name="vPOAinternalRefNo"></param>
        /// <returns></returns>
        public int CheckRefNo(int vFirnumber, string vPOAinternalRefNo)
        {
            // This stays null unless ExecuteScalar runs, and Convert.ToInt32 at the return turns
            // null into 0.
            object vRecordCount=null;
            DbCommand currentDbCommand = null;
            
            try
            {
                // The firm number is an int, so formatting it into the text yields a plain integer
                // literal, while the reference id stays a bound parameter. For firm 12 the text
                // becomes "select count(*) from tblpoaassignment where nfirmnumber=12 and
                // cpoainternalrefid=:cpoainternalrefid".
                string query = String.Format("select count(*) from tblpoaassignment where nfirmnumber={0} and cpoainternalrefid=:cpoainternalrefid", vFirnumber);
                currentDbCommand = currentDatabase.GetSqlStringCommand(query);
                // The parameter name matches the :cpoainternalrefid placeholder in the SQL text,
                // so the reference id is sent as a value and is not spliced into the statement.
                currentDatabase.AddInParameter(currentDbCommand, "cpoainternalrefid", DbType.String, vPOAinternalRefNo);
                // count(*) always yields exactly one row, so ExecuteScalar returns the count
                // itself, and that count is 0 when the id is not in use.
                vRecordCount = currentDatabase.ExecuteScalar(currentDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // Convert.ToInt32 accepts whichever numeric type the provider boxes the count in. A
            // result of 0 means the reference id is free for this firm, and anything above 0 means
            // it is already assigned.
            return Convert.ToInt32(vRecordCount);

        }
        /// <summary>
        /// DAL method to save POA details to database.Call the stp to perform the action
        /// </summary>
        /// <param name="vMasterPOASC">MasterPOASC instance</param>
        /// <param name="vUact">Unique action code to identify the requist</param>
        /// <returns>Result after save</returns>
        public string SavePOAMasterDetails(MasterPOASC vMasterPOASC, string vUact)
        {
            // This starts empty and changes only when GetResult is reached.
            string strResult = string.Empty;
            DbCommand currentDbCommand = null;
            try
            {
                //Create Command for calling stored proc
                currentDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_poaassignment.sp_poaassignment"); //Set the name of the stored proc to execute
                // SetResult is called before any IN parameter is added, and GetResult runs after
                // ExecuteNonQuery on the same command; the string this method returns is whatever
                // GetResult reads back.
                DALDatabase.SetResult(currentDatabase, currentDbCommand); //It works based on the convention query/Url
                                             
                // The firm number is read from the model object, not from a separate argument, so
                // callers must set NFIRMNUMBER before they save; vUact comes from the caller.
                currentDatabase.AddInParameter(currentDbCommand, "Infirmnumber", DbType.Int32, vMasterPOASC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentDbCommand, "icuact", DbType.String, vUact);
                //Add POA parameters
                currentDatabase.AddInParameter(currentDbCommand, "icpoainternalrefid", DbType.String, vMasterPOASC.CPOAINTERNALREFID);
                currentDatabase.AddInParameter(currentDbCommand, "icmasterpoaid", DbType.String, vMasterPOASC.CMASTERPOAID);
                // The customer status and sub-status fields of the model are sent under the
                // bostatus and bosubstatus names that the procedure expects.
                currentDatabase.AddInParameter(currentDbCommand, "inbostatuscode", DbType.Int32, vMasterPOASC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(currentDbCommand, "inbosubstatuscode", DbType.Int32, vMasterPOASC.NCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(currentDbCommand, "icconfirmationwaived", DbType.String, vMasterPOASC.CCONFIRMATIONWAIVED);
                currentDatabase.AddInParameter(currentDbCommand, "instatementfrequency", DbType.Int32, vMasterPOASC.NSTATEMENTFREQUENCY);
                currentDatabase.AddInParameter(currentDbCommand, "icpannumber", DbType.String, vMasterPOASC.CPANNUMBER);
                currentDatabase.AddInParameter(currentDbCommand, "innoofsigns", DbType.Int32, vMasterPOASC.NNUMBEROFSIGNS);
                currentDatabase.AddInParameter(currentDbCommand, "icaccountname", DbType.String, vMasterPOASC.CACCOUNTNAME);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress1", DbType.String, vMasterPOASC.CADDRESS1);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress2", DbType.String, vMasterPOASC.CADDRESS2);
                currentDatabase.AddInParameter(currentDbCommand, "icaddress3", DbType.String, vMasterPOASC.CADDRESS3);
                currentDatabase.AddInParameter(currentDbCommand, "iccity", DbType.String, vMasterPOASC.CCITY);
                currentDatabase.AddInParameter(currentDbCommand, "icstate", DbType.String, vMasterPOASC.CSTATE);
                currentDatabase.AddInParameter(currentDbCommand, "iccountry", DbType.String, vMasterPOASC.CCOUNTRY);
                currentDatabase.AddInParameter(currentDbCommand, "icpin", DbType.String, vMasterPOASC.CPIN);
                currentDatabase.AddInParameter(currentDbCommand, "ictelephone", DbType.String, vMasterPOASC.CTELEPHONE);
                currentDatabase.AddInParameter(currentDbCommand, "icfax", DbType.String, vMasterPOASC.CFAX);
                currentDatabase.AddInParameter(currentDbCommand, "icemail", DbType.String, vMasterPOASC.CEMAIL);
                currentDatabase.AddInParameter(currentDbCommand, "ictitle", DbType.String, vMasterPOASC.CTITLE);
                currentDatabase.AddInParameter(currentDbCommand, "icsuffix", DbType.String, vMasterPOASC.CSUFFIX);
                currentDatabase.AddInParameter(currentDbCommand, "icmiddlename", DbType.String, vMasterPOASC.CMIDDLENAME);
                currentDatabase.AddInParameter(currentDbCommand, "iclastname", DbType.String, vMasterPOASC.CLASTNAME);
                currentDatabase.AddInParameter(currentDbCommand, "incustomeroccupation", DbType.Int32, vMasterPOASC.NCUSTOMEROCCUPATION);
                currentDatabase.AddInParameter(currentDbCommand, "icuserfield4", DbType.String, vMasterPOASC.CUSERFIELD4);
                currentDatabase.AddInParameter(currentDbCommand, "inuserfield5", DbType.Int32, vMasterPOASC.NUSERFIELD5);
                // The sign folder is always "POASIGNS", and only the file name and directory that
                // follow vary with the input.
                currentDatabase.AddInParameter(currentDbCommand, "icsignfolder", DbType.String, "POASIGNS");//Hardcoded path
                currentDatabase.AddInParameter(currentDbCommand, "icfilename", DbType.String, vMasterPOASC.cfilename);
                currentDatabase.AddInParameter(currentDbCommand, "icfiledirectory", DbType.String, vMasterPOASC.cfiledirectory);
                
                // The rescan flag, the POA sign file name and the default flag travel as strings,
                // exactly as the model holds them.
                currentDatabase.AddInParameter(currentDbCommand, "icrescansigns", DbType.String, vMasterPOASC.Crescansigns);
                currentDatabase.AddInParameter(currentDbCommand, "icfilenameforpoasing", DbType.String, vMasterPOASC.filenameforpoasing);
                currentDatabase.AddInParameter(currentDbCommand, "icsetasdefault", DbType.String, vMasterPOASC.CSETASDEFAULT);

                // The product number, POA type, mapping flag and CM list file name are added last,
                // after the signature file values.
                currentDatabase.AddInParameter(currentDbCommand, "INCUSTOMERPRODUCTNO", DbType.Int32, vMasterPOASC.NCUSTOMERPRODUCTNO);
                currentDatabase.AddInParameter(currentDbCommand, "icmasterpoatype", DbType.String, vMasterPOASC.CPOATYPE);
                currentDatabase.AddInParameter(currentDbCommand, "inmappingflag", DbType.Int32, vMasterPOASC.NPOAMAPPINGFLAG);
                currentDatabase.AddInParameter(currentDbCommand, "icfilecmlist", DbType.String, vMasterPOASC.CCMIDFILENAME);
                
                // AnalyseParameter receives the finished command, with every parameter in place
                // and before execution.
                Analyser.AnalyseParameter(currentDbCommand, false);
                //Execute stored proc
                currentDatabase.ExecuteNonQuery(currentDbCommand);
                //Get Output from current Command.
                strResult = DALDatabase.GetResult(currentDatabase, currentDbCommand);
                
            }
            catch (Exception ex)
            {
                //Send Exception
                DALException.SendException(ex);
            }
            finally
            {
                //Dispose current connection / it should know which one to close
                if (currentDbCommand != null)
                    currentDbCommand.Dispose();
            }
            // This holds the procedure's result text, or the empty string it started with when the
            // call never reached GetResult.
            return strResult;
        }
    }
}
