/*
 * Manages POA master records for a firm. GetPOAMAsterDetails loads the master POA details and nine
 * lookup lists into a BorrowReader. GetPOAComboDetails loads three lists for one master POA id.
 * CheckRefNo counts the assignment rows that already hold a given internal reference.
 * SavePOAMasterDetails sends one MasterPOASC as 38 input parameters and returns the procedure's
 * result text. Every method builds its own command on currentDatabase, hands exceptions to
 * DALException.SendException and disposes the command in finally.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
#endregion
namespace DAL.Masters
{
    public sealed class POAMasterDAL : DALBase
    {
        public POAMasterDAL(UserSC vCurrUserObj) : base(vCurrUserObj) { }

        #region GetPOAMAsterDetails        
        /// <summary>
        /// This Method is used to Get POAMAsterDetails.
        /// </summary>
        /// <param name="vFirmNumber">Holds the Numeric value of FirmNumber.</param>       
        /// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetPOAMAsterDetails(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getmasterpoa");
                // The firm number is an int but is sent as DbType.Int64.
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                // Ten output cursors are registered in this order: the master POA details first,
                // then nine lookup lists. Keep their names and order in step with the procedure
                // when changing either.
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_masterpoadetails");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_status");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_substatus");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_occupation");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_statement");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_title");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_state");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_authsignatories");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_signatories");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_product");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion
        #region GetPOAComboDetails

        /// <summary>
        /// This Method is used to Get POAComboDetails.
        /// </summary>
        /// <param name="vFirmNumber">Holds the Numeric value of FirmNumber.</param>
        /// <param name="vCMASTERPOAID">Holds the string value of CMASTERPOAID.</param>        
        /// <param name="vBorrowReader">Holds the Borrow IDataReader..</param>
        public void GetPOAComboDetails(int vFirmNumber, string vCMASTERPOAID, BorrowReader vBorrowReader)
        {
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcmlist");
                currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vFirmNumber);
                // The master POA id is sent as text alongside the firm number, and three cursors
                // come back.
                currentDatabase.AddInParameter(dbCommand, "icmasterpoaid", DbType.String, vCMASTERPOAID);
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_cmlist");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_poatype");
                DALDatabase.AddCursor(currentDatabase, dbCommand, "cur_out_poamapping");
                DALDatabase.ExecuteReader(currentDatabase, dbCommand, vBorrowReader);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
        }
        #endregion

        #region CheckRefNo
        public int CheckRefNo(int vFirnumber, string vPOAinternalRefNo)
        {
            // Holds the scalar result. It stays null if the query fails and SendException returns.
            Object vCount = null;
            DbCommand dbCommand = null;
            try
            {
                // This is plain SQL text with ":" named bind placeholders, so both values travel
                // as parameters and are not joined into the text. count(*) always yields one row,
                // so ExecuteScalar gets a single number: 0 when no assignment for this firm uses
                // the reference, and 1 or more when some do.
                string vQry = "select count(*) from TBLCDSLPOAASSIGNMENT where nfirmnumber=:nfirmnumber and cpoainternalrefid=:cpoainternalrefid";

                dbCommand = currentDatabase.GetSqlStringCommand(vQry);
                currentDatabase.AddInParameter(dbCommand, "nfirmnumber", DbType.Int32, vFirnumber);
                currentDatabase.AddInParameter(dbCommand, "cpoainternalrefid", DbType.String, vPOAinternalRefNo);
                vCount = currentDatabase.ExecuteScalar(dbCommand);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            // Convert.ToInt32 turns the boxed count into an int. A null vCount becomes 0, which is
            // the same answer as finding no matching row.
            return Convert.ToInt32(vCount);
        }
        #endregion

        #region SavePOAMasterDetails
        /// <summary>
        /// This Method is used to Save POAMaster into Database.
        /// </summary>
        /// <param name="vMasterPOASC">Holds the MasterPOASC Entity.</param>
        /// <returns>Returns string.</returns>
        public string SavePOAMasterDetails(MasterPOASC vMasterPOASC, string vUact)
        {
            // Returned as an empty string if the save fails and SendException returns.
            string vResult = string.Empty;
            DbCommand dbCommand = null;
            try
            {
                dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_poaassignment.sp_poaassignment");
                // SetResult is applied before the 38 input parameters that follow.
                DALDatabase.SetResult(currentDatabase, dbCommand);
                currentDatabase.AddInParameter(dbCommand, "Infirmnumber", DbType.Int32, vMasterPOASC.NFIRMNUMBER);
                currentDatabase.AddInParameter(dbCommand, "icuact", DbType.String, vUact);
                currentDatabase.AddInParameter(dbCommand, "icpoainternalrefid", DbType.String, vMasterPOASC.CPOAINTERNALREFID);
                currentDatabase.AddInParameter(dbCommand, "icmasterpoaid", DbType.String, vMasterPOASC.CMASTERPOAID);
                // Several names differ between the object and the procedure. NCUSTOMERSTATUSCODE
                // goes to inbostatuscode, NNUMBEROFSIGNS to innoofsigns, CPOATYPE to
                // icmasterpoatype, NPOAMAPPINGFLAG to inmappingflag, and CCMIDFILENAME to
                // icfilecmlist.
                currentDatabase.AddInParameter(dbCommand, "inbostatuscode", DbType.Int32, vMasterPOASC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(dbCommand, "iccustomersubstatuscode", DbType.String, vMasterPOASC.CCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(dbCommand, "icconfirmationwaived", DbType.String, vMasterPOASC.CCONFIRMATIONWAIVED);
                currentDatabase.AddInParameter(dbCommand, "icstatementfrequency", DbType.String, vMasterPOASC.CSTATEMENTFREQUENCY);
                currentDatabase.AddInParameter(dbCommand, "icpannumber", DbType.String, vMasterPOASC.CPANNUMBER);
                currentDatabase.AddInParameter(dbCommand, "innoofsigns", DbType.Int32, vMasterPOASC.NNUMBEROFSIGNS);
                currentDatabase.AddInParameter(dbCommand, "icaccountname", DbType.String, vMasterPOASC.CACCOUNTNAME);
                currentDatabase.AddInParameter(dbCommand, "icaddress1", DbType.String, vMasterPOASC.CADDRESS1);
                currentDatabase.AddInParameter(dbCommand, "icaddress2", DbType.String, vMasterPOASC.CADDRESS2);
                currentDatabase.AddInParameter(dbCommand, "icaddress3", DbType.String, vMasterPOASC.CADDRESS3);
                currentDatabase.AddInParameter(dbCommand, "iccity", DbType.String, vMasterPOASC.CCITY);                
                currentDatabase.AddInParameter(dbCommand, "icstate", DbType.String, vMasterPOASC.CSTATE);
                currentDatabase.AddInParameter(dbCommand, "iccountry", DbType.String, vMasterPOASC.CCOUNTRY);
                currentDatabase.AddInParameter(dbCommand, "icpin", DbType.String, vMasterPOASC.CPIN);
                currentDatabase.AddInParameter(dbCommand, "ictelephone", DbType.String, vMasterPOASC.CTELEPHONE);
                currentDatabase.AddInParameter(dbCommand, "icfax", DbType.String, vMasterPOASC.CFAX);
                currentDatabase.AddInParameter(dbCommand, "icemail", DbType.String, vMasterPOASC.CEMAIL);
                currentDatabase.AddInParameter(dbCommand, "ictitle", DbType.String, vMasterPOASC.CTITLE);
                currentDatabase.AddInParameter(dbCommand, "icsuffix", DbType.String, vMasterPOASC.CSUFFIX);
                currentDatabase.AddInParameter(dbCommand, "icmiddlename", DbType.String, vMasterPOASC.CMIDDLENAME);
                currentDatabase.AddInParameter(dbCommand, "iclastname", DbType.String, vMasterPOASC.CLASTNAME);
                currentDatabase.AddInParameter(dbCommand, "iccustomeroccupation", DbType.String, vMasterPOASC.CCUSTOMEROCCUPATION);
                currentDatabase.AddInParameter(dbCommand, "icuserfield4", DbType.String, vMasterPOASC.CUSERFIELD4);
                currentDatabase.AddInParameter(dbCommand, "inuserfield5", DbType.Int32, vMasterPOASC.NUSERFIELD5);
                // The sign folder is the fixed text "POASIGNS", not a field of vMasterPOASC.
                currentDatabase.AddInParameter(dbCommand, "icsignfolder", DbType.String, "POASIGNS");
                // The file name, directory, rescan flag and sign file name are passed as text
                // exactly as the object holds them; none of them is checked here.
                currentDatabase.AddInParameter(dbCommand, "icfilename", DbType.String, vMasterPOASC.cfilename);
                currentDatabase.AddInParameter(dbCommand, "icfiledirectory", DbType.String, vMasterPOASC.cfiledirectory);                
                currentDatabase.AddInParameter(dbCommand, "icrescansigns", DbType.String, vMasterPOASC.Crescansigns);
                currentDatabase.AddInParameter(dbCommand, "icfilenameforpoasing", DbType.String, vMasterPOASC.filenameforpoasing);
                currentDatabase.AddInParameter(dbCommand, "icsetasdefault", DbType.String, vMasterPOASC.CSETASDEFAULT);
                currentDatabase.AddInParameter(dbCommand, "iccustomerproductno", DbType.String, vMasterPOASC.CCUSTOMERPRODUCTNO);
                currentDatabase.AddInParameter(dbCommand, "icmasterpoatype", DbType.String, vMasterPOASC.CPOATYPE);
                currentDatabase.AddInParameter(dbCommand, "inmappingflag", DbType.Int32, vMasterPOASC.NPOAMAPPINGFLAG);
                currentDatabase.AddInParameter(dbCommand, "icfilecmlist", DbType.String, vMasterPOASC.CCMIDFILENAME);
                
                // Analyser.AnalyseParameter receives the command after all 38 parameters are added
                // and before it runs. A parameter added below this line would not be in the set it
                // is handed.
                Analyser.AnalyseParameter(dbCommand, false);
                currentDatabase.ExecuteNonQuery(dbCommand);
                // The result is read here, before the command is disposed in the finally block,
                // as in the other methods.
                vResult = DALDatabase.GetResult(currentDatabase, dbCommand);
            }
            catch (Exception exp) { DALException.SendException(exp); }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
            }

            return vResult;
        }
        #endregion
    }
}
