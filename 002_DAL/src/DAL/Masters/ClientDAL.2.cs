/*
 * Reads and writes client master data through the database that DALBase exposes as
 * currentDatabase. Stored procedures load a client record, load revert details, save the full
 * client record and run an export. Inline SQL covers lookups, default values and duplicate checks
 * on email, mobile and PAN. Each method builds a DbCommand, adds its parameters, runs it through a
 * DALDatabase helper, passes any exception to DALException.SendException and disposes the command
 * in finally. Results reach the caller either through a caller-supplied BorrowReader or as a
 * return value. GetTableNames sets how many output cursors GetClientDetails binds, so the two must
 * change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;

namespace DAL.Masters
{
    /// <summary>
    /// Sealed, so no subclass can change these commands. It declares no fields of its own. Every
    /// method reads only inherited members (currentDatabase and CurrUserObj) plus its arguments, so
    /// calls do not depend on each other's order.
    /// </summary>
    public sealed class ClientDAL : DALBase
    {
        /// <summary>
        /// Only forwards the user object to DALBase and does nothing else. The login name,
        /// financial year and branch-login value that several commands below send come from
        /// CurrUserObj, not from method arguments.
        /// </summary>
        public ClientDAL(UserSC vCurrUserObj) : base(vCurrUserObj)
        {

        }

        /// <summary>
        /// Loads one client record through a package procedure that returns one output cursor per
        /// entry of GetTableNames. The rows are handed to vBorrowReader by
        /// DALDatabase.ExecuteReader. The DataSet this method returns is created empty and nothing
        /// in this method adds tables to it.
        /// </summary>
        public DataSet GetClientDetails(int vFirmNumber, string vClientBOID, string vPagerOption, string vCalledToZoom, string vModifyForCDSL, string vCONFORMLOAD, string vCSEARCHONINSTREF, BorrowReader vBorrowReader)
        {
            // Declared outside the try so that finally can dispose it. It stays null if
            // GetStoredProcCommand throws, which is why finally checks for null first.
            DbCommand vCommand = null;
            DataSet vResult = null;            
            string[] arrTableNames = null;                      
            try
            {
                // Created before any database call. Unless SendException throws, the method
                // returns this DataSet rather than null, even when a later step fails.
                vResult = new DataSet();
                // Only the length of this array is used here. It fixes how many cursor parameters
                // are added, so a name added or removed in GetTableNames changes this command's
                // parameter list.
                arrTableNames = GetTableNames();                
                // The procedure's parameter list must agree with the names added below. A misspelt
                // or missing parameter surfaces only at execution time, as an exception handed to
                // SendException.
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_getclientrecord");
                // The int firm number is sent as Int64. The value is unchanged, since every int
                // fits in a long.
                currentDatabase.AddInParameter(vCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vCommand, "icclientboid", DbType.String, vClientBOID);
                // The C# argument names do not line up with the procedure's names: vCONFORMLOAD
                // goes to "icfirst" and vPagerOption goes to "icrefresh". A maintainer must follow
                // this mapping rather than the argument order.
                currentDatabase.AddInParameter(vCommand, "icfirst", DbType.String, vCONFORMLOAD);
                currentDatabase.AddInParameter(vCommand, "icrefresh", DbType.String, vPagerOption);
                currentDatabase.AddInParameter(vCommand, "icsearchonintref", DbType.String, vCSEARCHONINSTREF);
                currentDatabase.AddInParameter(vCommand, "icmodifyforcdsl", DbType.String, vModifyForCDSL);
                // The value comes from the logged-in user object, not from an argument, so two
                // users loading the same BO ID can send different values here.
                currentDatabase.AddInParameter(vCommand, "iccalledfrombrach", DbType.String, CurrUserObj.IsBranchLogin);
                currentDatabase.AddInParameter(vCommand, "iccalledtozoom", DbType.String, vCalledToZoom);
                // Login name and financial year also come from CurrUserObj, so a caller cannot
                // load a record under another user or year through this method.
                currentDatabase.AddInParameter(vCommand, "icuser", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(vCommand, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR); 
                // The loop runs from 1 to the array length inclusive. With the current 214 names
                // it adds cursors cur_out_table_1 through cur_out_table_214. Cursor n sits beside
                // arrTableNames[n - 1]; for example n = 53 pairs with index 52, "Exchange".
                for (int n = 1; n <= arrTableNames.Count(); n++)
                {
                    // The cursor names are built from the loop counter, not from the table names.
                    // Renaming an entry in GetTableNames therefore leaves the cursor parameters
                    // unchanged, while adding or removing an entry shifts the count.
                    DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_table_" + n.ToString(System.Globalization.CultureInfo.CurrentCulture));
                }
                // This runs after every input and cursor parameter is in place. Moving it earlier
                // would run the procedure with an incomplete parameter list.
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                // Every exception in the try, from building parameters to execution, goes here.
                // The caller sees a failure only if SendException throws. Otherwise the empty
                // DataSet is returned.
                DALException.SendException(exp);
            }
            finally
            {
                // Runs on success and on failure alike, so the command is released even when
                // SendException throws.
                if (vCommand != null) vCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Fetches the revert details of one client through a package procedure. The rows go to
        /// vBorrowReader from the "cur_out_cldetails" cursor. SetResult is called on the fresh
        /// command and GetResult after execution, the same pair SaveClientDetails uses.
        /// </summary>
        public void GetRevertDetails(int vFirmNumber, string vClientBOID, string vOption, string vRevertStatus, BorrowReader vBorrowReader)
        {
            // Kept outside the try so finally can see it. It is null if command creation fails.
            DbCommand vCommand = null;            
            string vCMAINVALUE = null;
            try
            {                
                // The procedure lives in a different package from the one GetClientDetails calls,
                // so each package's parameter names must be checked separately when either
                // changes.
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodifynew.sp_clrevertdetails");
                // SetResult is called straight after the command is created and before the inputs.
                // GetResult below reads from the same command after execution, so the two calls
                // must stay on the same command object.
                DALDatabase.SetResult(currentDatabase, vCommand);
                currentDatabase.AddInParameter(vCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vCommand, "icclientboid", DbType.String, vClientBOID);
                currentDatabase.AddInParameter(vCommand, "icoption", DbType.String, vOption);
                // The login name and financial year are again taken from CurrUserObj, so the
                // revert is always tied to the current user's session, whatever the caller passes.
                currentDatabase.AddInParameter(vCommand, "icloginname", DbType.String, CurrUserObj.LoginName);
                currentDatabase.AddInParameter(vCommand, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                currentDatabase.AddInParameter(vCommand, "icrevertstatus", DbType.String, vRevertStatus);
                // The only output cursor here. Its rows are what ExecuteReader hands to
                // vBorrowReader.
                DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_cldetails");
                // Unlike the other ExecuteReader calls in this class, this one passes a fourth
                // argument, true. Its effect is decided inside DALDatabase.
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader, true);
                // Called after ExecuteReader on the same command. The method returns void, so this
                // value stays local.
                vCMAINVALUE = DALDatabase.GetResult(currentDatabase, vCommand);
            }
            catch (Exception exp)
            {
                // Any failure, including one inside ExecuteReader or GetResult, is passed to
                // SendException. Nothing else reports the error to the caller.
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }            
        }

        /// <summary>
        /// Static: it needs no instance or database and builds a fresh 214-entry array on every
        /// call. A caller that edits the returned array therefore affects no other caller. Entry i
        /// is the name that belongs with output cursor i + 1 in GetClientDetails.
        /// </summary>
        public static string[] GetTableNames()
        {
            string[] arrTableNames = null;
            // The size must equal the highest index assigned plus one (213 + 1 = 214). Adding a
            // name at index 214 without raising this value throws IndexOutOfRangeException, and
            // with no catch here that exception reaches the caller.
            int iCount = 214;
            try
            {
                // Every slot starts as null. Any index left unassigned between 0 and 213 would
                // stay null while GetClientDetails still binds a cursor for it.
                arrTableNames = new string[iCount];
                // The early entries start with their own index, such as "0_Client" at 0 and
                // "51_AnnualRpt" at 51. That prefix makes it easier to match a name to its cursor
                // number, which is its index plus one.
                arrTableNames[0] = "0_Client";
                arrTableNames[1] = "1_ClientDetails";
                arrTableNames[2] = "2_Product";
                arrTableNames[3] = "3_Status";
                arrTableNames[4] = "4_SubStatus";
                arrTableNames[5] = "5_Category";
                arrTableNames[6] = "6_StaffRelative";
                arrTableNames[7] = "7_Title";
                arrTableNames[8] = "8_State";
                arrTableNames[9] = "9_PhoneIndicator";
                arrTableNames[10] = "10_Nationality";
                arrTableNames[11] = "11_Occupation";
                arrTableNames[12] = "12_Gender";
                arrTableNames[13] = "13_BranchName";
                arrTableNames[14] = "14_FamilyName";
                arrTableNames[15] = "15_BankAccountType";
                arrTableNames[16] = "16_Currency";
                arrTableNames[17] = "17_Education";
                arrTableNames[18] = "18_Billing";
                arrTableNames[19] = "19_Statement";
                arrTableNames[20] = "20_GEO";
                arrTableNames[21] = "21_AI";
                arrTableNames[22] = "22_Launguage";
                arrTableNames[23] = "23_Category4";
                arrTableNames[24] = "24_PanEnclosed";
                arrTableNames[25] = "25_PanExemptedCode";
                arrTableNames[26] = "26_CompanyCode";
                arrTableNames[27] = "27_Nationality1";
                arrTableNames[28] = "28_ResdStatusCode1";
                arrTableNames[29] = "29_NRIProofCode1";
                arrTableNames[30] = "30_CorState";
                arrTableNames[31] = "31_CorCountry";
                arrTableNames[32] = "32_CorAddProof";
                arrTableNames[33] = "33_AICode1";
                arrTableNames[34] = "11_Occupation";
                arrTableNames[35] = "35_MaritalStatus1";
                arrTableNames[36] = "36_PEPStatus1";
                arrTableNames[37] = "37_DocSubmission1";
                arrTableNames[38] = "38_PanExemptId";
                arrTableNames[39] = "39_FeesMainCode";
                arrTableNames[40] = "40_Remissier";
                arrTableNames[41] = "41_RemissierIndividual";
                arrTableNames[42] = "42_SMSOutput";
                arrTableNames[43] = "43";
                arrTableNames[44] = "44_BOAutorisedSignatory";
                arrTableNames[45] = "45_SendEmail";
                arrTableNames[46] = "46_BOPOAHolder";
                arrTableNames[47] = "47_BankName";
                arrTableNames[48] = "48_MasterPOA";
                arrTableNames[49] = "49_RemisserCode";
                arrTableNames[50] = "50_FeesMaster";
                arrTableNames[51] = "51_AnnualRpt";
                // From index 52 onward the names carry no index prefix. Only the position in the
                // array ties them to a cursor: "Exchange" at 52 goes with cur_out_table_53.
                arrTableNames[52] = "Exchange";
                arrTableNames[53] = "Freeze";
                arrTableNames[54] = "Trust";
                arrTableNames[55] = "RiskCategory";
                arrTableNames[56] = "RemissierScheme";
                arrTableNames[57] = "ClientDetails";
                arrTableNames[58] = "BOSignatures";
                arrTableNames[59] = "POASignatures";
                arrTableNames[60] = "SlipImage";
                arrTableNames[61] = "CASMode";
                arrTableNames[62] = "CASFlag";
                arrTableNames[63] = "CASPreferDP";
                arrTableNames[64] = "64";
                // Entries 65 and 66 sit between "64" and "Entity". The order here has to follow
                // the order in which the procedure opens its cursors, so inserting a name mid-list
                // shifts every later pairing by one.
                arrTableNames[65] = "NomineeRelationship";
                arrTableNames[66] = "NomineeResidualFlag";
                arrTableNames[67] = "Entity";
                arrTableNames[68] = "PanExempted";
                arrTableNames[69] = "UpdateType";
                arrTableNames[70] = "PFAddressCode";
                arrTableNames[71] = "PFAState";
                arrTableNames[72] = "PFACountry";
                arrTableNames[73] = "NationalityOthers1";
                arrTableNames[74] = "IPVDocCode1";
                arrTableNames[75] = "GenderCode1";
                arrTableNames[76] = "AppTypeCode";
                // The names from here to 97 form one group ending in "2", and the following groups
                // end in "3" (98–118), "ni" (119–133) and "ai" (134–137). Each group keeps the
                // same internal order where the entries overlap.
                arrTableNames[77] = "Coraddproof2";
                arrTableNames[78] = "Country2";
                arrTableNames[79] = "States2";
                arrTableNames[80] = "Occupation2";
                arrTableNames[81] = "Anualincome2";
                arrTableNames[82] = "Maritalstatus2";
                arrTableNames[83] = "Tpepstatus2";
                arrTableNames[84] = "Docsubmission2";
                arrTableNames[85] = "Gendercode2";
                arrTableNames[86] = "Pfadd2";
                arrTableNames[87] = "Pfstate2";
                arrTableNames[88] = "Pfcountry2";
                arrTableNames[89] = "Resdstatus2";
                arrTableNames[90] = "Nriprof2";
                arrTableNames[91] = "Ipvdoc2";
                arrTableNames[92] = "Panexempted2";
                arrTableNames[93] = "Panexempt2";
                arrTableNames[94] = "Panexemptproof2";
                arrTableNames[95] = "Ipvdoccode2";
                arrTableNames[96] = "Nationality2";
                arrTableNames[97] = "Others2";
                arrTableNames[98] = "Coraddproof3";
                arrTableNames[99] = "Country3";
                arrTableNames[100] = "States3";
                arrTableNames[101] = "Occupation3";
                arrTableNames[102] = "Anualincome3";
                arrTableNames[103] = "Maritalstatus3";
                arrTableNames[104] = "Tpepstatus3";
                arrTableNames[105] = "Docsubmission3";
                arrTableNames[106] = "Gendercode3";
                arrTableNames[107] = "Pfadd3";
                arrTableNames[108] = "Pfstate3";
                arrTableNames[109] = "Pfcountry3";
                arrTableNames[110] = "Resdstatus3";
                arrTableNames[111] = "Nriprof3";
                arrTableNames[112] = "Ipvdoc3";
                arrTableNames[113] = "Panexempted3";
                arrTableNames[114] = "Panexempt3";
                arrTableNames[115] = "Panexemptproof3";
                arrTableNames[116] = "Ipvdoccode3";
                arrTableNames[117] = "Nationality3";
                arrTableNames[118] = "Others3";
                arrTableNames[119] = "Coraddproofni";
                arrTableNames[120] = "Countryni";
                arrTableNames[121] = "Statesni";
                arrTableNames[122] = "Tpepstatusni";
                arrTableNames[123] = "Docsubmissionni";
                arrTableNames[124] = "Pfaddni";
                arrTableNames[125] = "Pfstateni";
                arrTableNames[126] = "Pfcountryni";
                arrTableNames[127] = "Resdstatusni";
                arrTableNames[128] = "Nriprofni";
                arrTableNames[129] = "Ipvdocni";
                arrTableNames[130] = "Panexemptedni";
                arrTableNames[131] = "Panexemptni";
                arrTableNames[132] = "Panexemptproofni";
                arrTableNames[133] = "Ipvdoccodeni";
                arrTableNames[134] = "Countryai";
                arrTableNames[135] = "Statesai";
                arrTableNames[136] = "Tpepstatusai";
                arrTableNames[137] = "Relationai";
                arrTableNames[138] = "Companytypeni";
                // The names from 139 carry the suffixes "ckyc1", "ckyc2" and "ckyc3". The second
                // and third groups each have two extra entries ("Fsflagprefix..." and
                // "Appmaidenprefix..."), so the groups are not the same length: 11, 13 and 13
                // entries.
                arrTableNames[139] = "Riskcategoryckyc1";
                arrTableNames[140] = "Acholdertypeckyc1";
                arrTableNames[141] = "Acholdertypeflagckyc1";
                arrTableNames[142] = "Actypeckyc1";
                arrTableNames[143] = "Countryckyc1";
                arrTableNames[144] = "Countryofresdckyc1";
                arrTableNames[145] = "Idtypeckyc1";
                arrTableNames[146] = "Countryoftinckyc1";
                arrTableNames[147] = "Peraddflagckyc1";
                arrTableNames[148] = "Corraddflagckyc1";
                arrTableNames[149] = "Idproofckyc1";
                arrTableNames[150] = "Riskcategoryckyc2";
                arrTableNames[151] = "Acholdertypeckyc2";
                arrTableNames[152] = "Acholdertypeflagckyc2";
                arrTableNames[153] = "Actypeckyc2";
                arrTableNames[154] = "Fsflagprefixckyc2";
                arrTableNames[155] = "Countryckyc2";
                arrTableNames[156] = "Countryofresdckyc2";
                arrTableNames[157] = "Idtypeckyc2";
                arrTableNames[158] = "Countryoftinckyc2";
                arrTableNames[159] = "Peraddflagckyc2";
                arrTableNames[160] = "Corraddflagckyc2";
                arrTableNames[161] = "Idproofckyc2";
                arrTableNames[162] = "Appmaidenprefixckyc2";
                arrTableNames[163] = "Riskcategoryckyc3";
                arrTableNames[164] = "Acholdertypeckyc3";
                arrTableNames[165] = "Acholdertypeflagckyc3";
                arrTableNames[166] = "Actypeckyc3";
                arrTableNames[167] = "Fsflagprefixckyc3";
                arrTableNames[168] = "Countryckyc3";
                arrTableNames[169] = "Countryofresdckyc3";
                arrTableNames[170] = "Idtypeckyc3";
                arrTableNames[171] = "Countryoftinckyc3";
                arrTableNames[172] = "Peraddflagckyc3";
                arrTableNames[173] = "Corraddflagckyc3";
                arrTableNames[174] = "Idproofckyc3";
                arrTableNames[175] = "Appmaidenprefixckyc3";

                
                // The "cgrd" group takes indices 176 to 188 and the "cpoa" group follows from 189.
                // An entry added inside either group moves the indices of all later ones, up to
                // 213.
                arrTableNames[176] = "Acholdertypeflagcgrd";
                arrTableNames[177] = "Acholdertypecgrd";
                arrTableNames[178] = "Actypecgrd";
                arrTableNames[179] = "Fsflagcgrd";
                arrTableNames[180] = "Fsflagprefixcgrd";
                arrTableNames[181] = "Countrycgrd";
                arrTableNames[182] = "Countryofresdcgrd";
                arrTableNames[183] = "Idtypecgrd";
                arrTableNames[184] = "Countryoftincgrd";
                arrTableNames[185] = "Peraddflagcgrd";
                arrTableNames[186] = "Corraddflagcgrd";
                arrTableNames[187] = "Riskcategorycgrd";
                arrTableNames[188] = "Appmaidenprefixcgrd";
                arrTableNames[189] = "Idproofcpoa";

                arrTableNames[190] = "Acholdertypeflagcpoa";
                arrTableNames[191] = "Acholdertypecpoa";
                arrTableNames[192] = "Actypecpoa";
                arrTableNames[193] = "Fsflagcpoa";
                arrTableNames[194] = "Fsflagprefixcpoa";
                arrTableNames[195] = "Countrycpoa";
                arrTableNames[196] = "Countryofresdcpoa";
                arrTableNames[197] = "Idtypecpoa";
                arrTableNames[198] = "Countryoftincpoa";
                arrTableNames[199] = "Peraddflagcpoa";
                arrTableNames[200] = "Corraddflagcpoa";
                arrTableNames[201] = "Riskcategorycpoa";
                arrTableNames[202] = "Appmaidenprefixcpoa ";
                arrTableNames[203] = "Idproofcpoa";
                arrTableNames[204] = "BonafiedFlag";

                // Indices 205 to 208 are loose names rather than part of a suffixed group. Only
                // their position ties them to cursors 206 to 209.
                arrTableNames[205] = "ClientUcc";
                arrTableNames[206] = "ClientAmcfees";
                arrTableNames[207] = "ClientAmcfeesHelp";
                arrTableNames[208] = "AcOpenSource";

                arrTableNames[209] = "PanVerify";
                arrTableNames[210] = "AICode";

                arrTableNames[211] = "AddnlKYC";
                arrTableNames[212] = "CdslPoaFlag";

                // Index 213 is the last slot, iCount - 1. A new name goes after it only if iCount
                // is raised to match.
                arrTableNames[213] = "AcOperationMode";
            }
            finally
            {
            }
            // The finally block above is empty, so any exception from the assignments propagates
            // unchanged. Otherwise the filled array is returned.
            return arrTableNames;
        }
   
        /// <summary>
        /// Builds the default values for a new client as one string, "feeCode~stateName". It first
        /// looks for a fee code marked as default, then falls back to the "NIL" code, then looks up
        /// the default state. The caller must split on the tilde.
        /// </summary>
        public string GetDefaultOnAdd(int vFirmNumber)
        {
            // One variable is reused for up to three commands. Only the command it holds when
            // finally runs is disposed there.
            DbCommand vCommand = null;
            string value = string.Empty;
            string query = string.Empty;
            string state = string.Empty;
            try
            {
                // The firm number is formatted into the SQL text. Since it is an int, only digits
                // and an optional minus sign can appear there.
                query = string.Format("select distinct CFEESMAINCODE from TBLCDSLCLFEES where TBLCDSLCLFEES.csetasdefault ='Y' and nfirmnumber={0}", vFirmNumber);
                vCommand = currentDatabase.GetSqlStringCommand(query);
                value = DALDatabase.ExecuteScalarString(currentDatabase, vCommand);
                // Both empty and whitespace-only results trigger the fallback. A firm with no row
                // flagged 'Y' therefore gets the "NIL" fee code, if it has one.
                if (string.IsNullOrWhiteSpace(value))
                {
                    // This query can only ever return 'NIL' or nothing. If neither query finds a
                    // row, value stays null or empty and the fee part of the result is blank.
                    query = string.Format("select distinct CFEESMAINCODE from TBLCDSLCLFEES where nfirmnumber={0} and CFEESMAINCODE='NIL'", vFirmNumber);
                    vCommand = currentDatabase.GetSqlStringCommand(query);
                    value = DALDatabase.ExecuteScalarString(currentDatabase, vCommand);
                }
                // Unlike the fee queries, this one has no firm filter, so every firm gets the same
                // default state from TBLCDSLBACKOFFSTATES.
                query= string.Format("select CSTATENAME from TBLCDSLBACKOFFSTATES where  CDEFAULTSTATE = 'Y'  ");
                vCommand = currentDatabase.GetSqlStringCommand(query);
                state = DALDatabase.ExecuteScalarString(currentDatabase, vCommand);
                // A null value concatenates as an empty string in C#. A missing state becomes a
                // single space, so the tilde is always followed by at least one character. For
                // example, fee code "X" with no default state gives "X~ ", and no fee code with
                // state "S" gives "~S".
                value = value + "~" + (!string.IsNullOrWhiteSpace(state) ? state : " ");
            }
            catch (Exception exp)
            {
                // If any of the three queries fails, SendException receives the exception. If it
                // returns, value holds whatever was assigned before the failure.
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
            // Returns at most one tilde-joined string. The fee code comes first and the state
            // second.
            return value;
        }

        /// <summary>
        /// Checks whether an internal reference number is already used by an existing client. It
        /// then streams the matching active inward-client row to vBorrowReader. The second query
        /// runs only if the first step does not end the method.
        /// </summary>
        public void CheckInternalRefNo(int vFirmNumber, string vIntRefNo, BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;

            string query = string.Empty;
            try
            {
                // Only the firm number is formatted into the text. The reference number goes in as
                // the bind variable :prefno, so its content is never parsed as SQL.
                query = string.Format("select cclientboid from TBLCDSLCLMAST where nfirmnumber={0} and cdpinternalreferenceno=:prefno", vFirmNumber);

                vCommand = currentDatabase.GetSqlStringCommand(query);
                // The parameter name "prefno" matches the bind variable ":prefno" without the
                // colon, the form Oracle-style bind names take here.
                currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vIntRefNo);
                // ADO.NET ExecuteScalar returns null when the query finds no row. Convert.ToString
                // turns both null and DBNull into an empty string, so "not found" and "found with
                // a null BO ID" are treated alike by the test below.
                object result = currentDatabase.ExecuteScalar(vCommand);

                // A non-empty BO ID means the reference number is taken, and SendMessage is called
                // with the notice. If SendMessage throws, the inward-client lookup below is
                // skipped. If it returns, the lookup still runs.
                if (!string.IsNullOrEmpty(Convert.ToString(result)))
                    DALException.SendMessage("Internal Ref No. Already Exists");

                // Reads name, address and contact columns from TBLCDSLINWARDCLIENT for the same
                // firm and reference. Only rows whose status flag is 'A' qualify.
                query = string.Format(@"select TBLCDSLINWARDCLIENT.cclientfirstname, TBLCDSLINWARDCLIENT.cclientmiddlename, TBLCDSLINWARDCLIENT.cclientlastname, TBLCDSLINWARDCLIENT.ctitle, 
                                         TBLCDSLINWARDCLIENT.caddressline1, TBLCDSLINWARDCLIENT.caddressline2,
                                         TBLCDSLINWARDCLIENT.caddressline3, TBLCDSLINWARDCLIENT.ccity, TBLCDSLINWARDCLIENT.cstate, 
                                         TBLCDSLINWARDCLIENT.ccountry, TBLCDSLINWARDCLIENT.cpincode, TBLCDSLINWARDCLIENT.ctelindicator, 
                                         TBLCDSLINWARDCLIENT.ctelephoneno, TBLCDSLINWARDCLIENT.cfaxno,
                                         TBLCDSLINWARDCLIENT.cemailaddress
                                         from TBLCDSLINWARDCLIENT
                                         where nfirmnumber = {0}
                                         and cdpinternalreferenceno = :prefno
                                         and cstatusflag = 'A'"
                                         , vFirmNumber);
                // A new command replaces the previous one in vCommand. The parameter must be added
                // again because it belonged to the old command.
                vCommand = currentDatabase.GetSqlStringCommand(query);
                currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vIntRefNo);
                // Zero, one or more rows may reach vBorrowReader. This method does not check how
                // many.
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                // Failures of either query land here. The caller learns of them only through what
                // SendException does.
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }        
        }
              
        /// <summary>
        /// Saves a full client record in one call to the package procedure "sp_clientbomaster". It
        /// maps several hundred properties of vParam and its sub-objects onto named parameters,
        /// runs the procedure, and returns the text DALDatabase.GetResult reads back. vUact is
        /// passed through unchanged.
        /// </summary>
        public string SaveClientDetails(ClientParamSC vParam, int vFirmNumber, string vUact)
        {
            // Stays null unless execution and GetResult both complete. A null return therefore
            // signals that the save did not reach that point.
            string vResult = null;
            DbCommand vCommand = null;            
            try
            {
                // The procedure's parameter list must match the names below. A renamed or extra
                // parameter on either side only shows up as an exception at execution.
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_clientbomaster");
                // SetResult is called first, on the bare command, and GetResult is called after
                // ExecuteNonQuery. The same pairing appears in GetRevertDetails.
                DALDatabase.SetResult(currentDatabase, vCommand);
                // The int firm number goes as Double here, while GetClientDetails sends the same
                // value as Int64. The procedure receives a number either way.
                currentDatabase.AddInParameter(vCommand, "infirmnumber", DbType.Double, vFirmNumber);
                currentDatabase.AddInParameter(vCommand, "iuact", DbType.String, vUact);
                // The customer status code is always the literal "00", whatever vParam holds.
                currentDatabase.AddInParameter(vCommand, "incustomerstatuscode", DbType.String, "00");
                // From here on most values come straight from vParam.ClientBaseSC. A null
                // sub-object such as ClientBaseSC would throw NullReferenceException when its
                // property is read, and that exception goes to SendException before the procedure
                // runs.
                currentDatabase.AddInParameter(vCommand, "iccustomersubstatuscode", DbType.String,vParam.ClientBaseSC.CCUSTOMERSUBSTATUSCODE);
                currentDatabase.AddInParameter(vCommand, "iccustomercategorycode", DbType.String, vParam.ClientBaseSC.CCUSTOMERCATEGORYCODE);
                currentDatabase.AddInParameter(vCommand, "iccustomereducationcode", DbType.String, vParam.ClientBaseSC.CCUSTOMEREDUCATIONCODE);
                currentDatabase.AddInParameter(vCommand, "icpoaid", DbType.String, vParam.ClientBaseSC.CPOAID);
                currentDatabase.AddInParameter(vCommand, "icstaffrelative", DbType.String, vParam.ClientBaseSC.CSTAFFRELATIVE);
                currentDatabase.AddInParameter(vCommand, "icdpinternalreferenceno", DbType.String, vParam.ClientBaseSC.CDPINTERNALREFERENCENO);
                currentDatabase.AddInParameter(vCommand, "icldclientcode", DbType.String, vParam.ClientBaseSC.CLDCLIENTCODE);
                currentDatabase.AddInParameter(vCommand, "ictitle", DbType.String, vParam.ClientBaseSC.CTITLE);
                currentDatabase.AddInParameter(vCommand, "icsuffix", DbType.String, vParam.ClientBaseSC.CSUFFIX);
                currentDatabase.AddInParameter(vCommand, "icclientfirstname", DbType.String, vParam.ClientBaseSC.CCLIENTFIRSTNAME);
                currentDatabase.AddInParameter(vCommand, "icclientmiddlename", DbType.String, vParam.ClientBaseSC.CCLIENTMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icclientlastname", DbType.String, vParam.ClientBaseSC.CCLIENTLASTNAME);
                currentDatabase.AddInParameter(vCommand, "icfatherhusbandname", DbType.String, vParam.ClientBaseSC.CFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(vCommand, "icclientaddress1", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icclientaddress2", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icclientaddress3", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icclientcity", DbType.String, vParam.ClientBaseSC.CCLIENTCITY);
                currentDatabase.AddInParameter(vCommand, "icclientstate", DbType.String, vParam.ClientBaseSC.CCLIENTSTATE);
                currentDatabase.AddInParameter(vCommand, "icclientcountry", DbType.String, vParam.ClientBaseSC.CCLIENTCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icclientpincode", DbType.String, vParam.ClientBaseSC.CCLIENTPINCODE);
                currentDatabase.AddInParameter(vCommand, "icisdcode", DbType.String, vParam.ClientBaseSC.CISDCODE);
                // Telephone, email and PAN values are read from the properties whose names end in
                // FORMASK / FORMASk. The plain-named properties are not used for these parameters.
                currentDatabase.AddInParameter(vCommand, "icclienttelephoneno", DbType.String, vParam.ClientBaseSC.CCLIENTTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(vCommand, "icclientfaxno", DbType.String, vParam.ClientBaseSC.CCLIENTFAXNO);
                currentDatabase.AddInParameter(vCommand, "icemailaddress", DbType.String, vParam.ClientBaseSC.CEMAILADDRESSFORMASK);
                // Dates pass through DALDatabase.GetDate and are sent as strings, not as
                // DbType.Date. The procedure receives whatever text GetDate produces.
                currentDatabase.AddInParameter(vCommand, "iddateofbirth", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DDATEOFBIRTH));
                currentDatabase.AddInParameter(vCommand, "icnationality", DbType.String, vParam.ClientBaseSC.CNATIONALITY);
                currentDatabase.AddInParameter(vCommand, "iccustomeroccupation", DbType.String, vParam.ClientBaseSC.CCUSTOMEROCCUPATION);
                currentDatabase.AddInParameter(vCommand, "icsex", DbType.String, vParam.ClientBaseSC.CSEX);
                currentDatabase.AddInParameter(vCommand, "icbranchcode", DbType.String, vParam.ClientBaseSC.CBRANCHCODE);
                currentDatabase.AddInParameter(vCommand, "icfamilycode", DbType.String, vParam.ClientBaseSC.CFAMILYCODE);
                // The annual-report parameter takes its value from BackOfficeSecondSC.CARTYPE, not
                // from a property of ClientBaseSC.
                currentDatabase.AddInParameter(vCommand, "icannualreport", DbType.String, vParam.BackOfficeSecondSC.CARTYPE);
                currentDatabase.AddInParameter(vCommand, "icuid", DbType.String, vParam.ClientBaseSC.CUID);
                // The null-coalescing operator sends "N" only when the property is null. An empty
                // string is sent as empty.
                currentDatabase.AddInParameter(vCommand, "icdownloademailidtorta", DbType.String, vParam.BackOfficeSecondSC.CDOWNLOADEMAILIDTORTA?? "N");
                currentDatabase.AddInParameter(vCommand, "icplprocessingstandInst", DbType.String, vParam.BackOfficeSecondSC.CPLPROCESSINGSTANDINST?? "N");
                currentDatabase.AddInParameter(vCommand, "icrgess", DbType.String, vParam.BackOfficeSecondSC.CRGESS?? "N");
                currentDatabase.AddInParameter(vCommand, "icdividendbank", DbType.String, vParam.ClientBaseSC.CDIVIDEND);
                currentDatabase.AddInParameter(vCommand, "incurrency", DbType.Double, vParam.ClientBaseSC.NCURRENY);
                currentDatabase.AddInParameter(vCommand, "icecs", DbType.String, vParam.ClientBaseSC.CECS);
                currentDatabase.AddInParameter(vCommand, "icdividendbankcode", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKCODE);
                currentDatabase.AddInParameter(vCommand, "icdividendbankacno", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKACNO);
                // A null account type is sent as "0". Other null values in this list are passed as
                // they are.
                currentDatabase.AddInParameter(vCommand, "icdividendbankactype", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKACTYPE?? "0");
                currentDatabase.AddInParameter(vCommand, "individendbankid", DbType.Double, vParam.ClientBaseSC.NDIVIDENDBANKID);
                currentDatabase.AddInParameter(vCommand, "icdividendbankbranch", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKBRANCH);
                currentDatabase.AddInParameter(vCommand, "icitpannumber", DbType.String, vParam.ClientBaseSC.CITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(vCommand, "icitcirclewarddistrict", DbType.String, vParam.ClientBaseSC.CITCIRCLEWARDDISTRICT);
                currentDatabase.AddInParameter(vCommand, "ictaxdeductionstatus", DbType.String, vParam.ClientBaseSC.CTAXDEDUCTIONSTATUS);
                currentDatabase.AddInParameter(vCommand, "idaccountopeningdate", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DACCOUNTOPENINGDATE));
                currentDatabase.AddInParameter(vCommand, "idaccountclosingdate", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DACCOUNTCLOSINGDATE));
                currentDatabase.AddInParameter(vCommand, "icpurchasewaiver", DbType.String, vParam.ClientBaseSC.CPURCHASEWAIVER);
                currentDatabase.AddInParameter(vCommand, "icstatementfrequency", DbType.String, vParam.ClientBaseSC.CSTATEMENTFREQUENCY);
                // Numeric settings such as billing frequency, currency and language code go as
                // Double, matching the procedure's numeric parameters.
                currentDatabase.AddInParameter(vCommand, "inbillingfrequency", DbType.Double, vParam.ClientBaseSC.NBILLINGFREQUENCY); 
                currentDatabase.AddInParameter(vCommand, "icminorstatus", DbType.String, vParam.ClientBaseSC.CMINORSTATUS);
                currentDatabase.AddInParameter(vCommand, "idmnrdateofbirth", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DMINORDATEOFBIRTH));
                currentDatabase.AddInParameter(vCommand, "icgeocode", DbType.String, vParam.ClientBaseSC.CGEOCODE);
                currentDatabase.AddInParameter(vCommand, "icaicode", DbType.String, vParam.ClientBaseSC.CAICODE);
                currentDatabase.AddInParameter(vCommand, "inlanguagecode", DbType.Double, vParam.ClientBaseSC.NLANGUAGECODE);
                // The second-holder ("sh") and third-holder ("th") fields below come from
                // SecondThirdHolderSC. The two holders use parallel parameter names that differ
                // only in that prefix.
                currentDatabase.AddInParameter(vCommand, "icshtitle", DbType.String, vParam.SecondThirdHolderSC.CSHTITLE);
                currentDatabase.AddInParameter(vCommand, "icshsuffix", DbType.String, vParam.SecondThirdHolderSC.CSHSUFFIX);
                currentDatabase.AddInParameter(vCommand, "icshfirstname", DbType.String, vParam.SecondThirdHolderSC.CSHFIRSTNAME);
                currentDatabase.AddInParameter(vCommand, "icshmiddlename", DbType.String, vParam.SecondThirdHolderSC.CSHMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icshlastname", DbType.String, vParam.SecondThirdHolderSC.CSHLASTNAME);
                currentDatabase.AddInParameter(vCommand, "icshfatherhusbandname", DbType.String, vParam.SecondThirdHolderSC.CSHFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(vCommand, "icshitpannumber", DbType.String, vParam.SecondThirdHolderSC.CSHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(vCommand, "icshitwarddistrict", DbType.String, vParam.SecondThirdHolderSC.CSHITWARDDISTRICT);
                currentDatabase.AddInParameter(vCommand, "icthtitle", DbType.String, vParam.SecondThirdHolderSC.CTHTITLE);
                currentDatabase.AddInParameter(vCommand, "icthsuffix", DbType.String, vParam.SecondThirdHolderSC.CTHSUFFIX);
                currentDatabase.AddInParameter(vCommand, "icthfirstname", DbType.String, vParam.SecondThirdHolderSC.CTHFIRSTNAME);
                currentDatabase.AddInParameter(vCommand, "icthmiddlename", DbType.String, vParam.SecondThirdHolderSC.CTHMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icthlastname", DbType.String, vParam.SecondThirdHolderSC.CTHLASTNAME);
                currentDatabase.AddInParameter(vCommand, "icthfatherhusbandname", DbType.String, vParam.SecondThirdHolderSC.CTHFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(vCommand, "icthitpannumber", DbType.String, vParam.SecondThirdHolderSC.CTHITPANNUMBERFORMASK);
                currentDatabase.AddInParameter(vCommand, "icthitwarddistrict", DbType.String, vParam.SecondThirdHolderSC.CTHITWARDDISTRICT);
                // Guardian fields come from MinorDetailSC. They are sent even when the client is
                // not a minor; the procedure decides what to do with them.
                currentDatabase.AddInParameter(vCommand, "icguardianname", DbType.String, vParam.MinorDetailSC.CGUARDIANNAME);
                currentDatabase.AddInParameter(vCommand, "icguardianrelationship", DbType.String, vParam.MinorDetailSC.CGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(vCommand, "icguardianaddress1", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icguardianaddress2", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icguardianaddress3", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icguardiancity", DbType.String, vParam.MinorDetailSC.CGUARDIANCITY);
                currentDatabase.AddInParameter(vCommand, "icguardianstate", DbType.String, vParam.MinorDetailSC.CGUARDIANSTATE);
                currentDatabase.AddInParameter(vCommand, "icguardiancountry", DbType.String, vParam.MinorDetailSC.CGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icguardianpincode", DbType.String, vParam.MinorDetailSC.CGUARDIANPINCODE);
                currentDatabase.AddInParameter(vCommand, "icguardiantelephoneno", DbType.String, vParam.MinorDetailSC.CGUARDIANTELEPHONENOFORMASk);
                currentDatabase.AddInParameter(vCommand, "icguardianfaxno", DbType.String, vParam.MinorDetailSC.CGUARDIANFAXNO);
                currentDatabase.AddInParameter(vCommand, "icguardianemail", DbType.String, vParam.MinorDetailSC.CGUARDIANEMAILFORMASk);
                currentDatabase.AddInParameter(vCommand, "icnomineename", DbType.String, vParam.NomineeSC.CNOMINEENAME);
                currentDatabase.AddInParameter(vCommand, "icminor", DbType.String, vParam.NomineeSC.CMINOR);
                currentDatabase.AddInParameter(vCommand, "idminordateofbirth", DbType.String, DALDatabase.GetDate(vParam.NomineeSC.DNOMINEEDOB));
                currentDatabase.AddInParameter(vCommand, "icnomineeaddress1", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icnomineeaddress2", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS2);
                // Registration and approval dates in BackOfficeFirstSC go through GetDate like the
                // other dates, so their text format is set in one place.
                currentDatabase.AddInParameter(vCommand, "icsebirocregistrationno", DbType.String, vParam.BackOfficeFirstSC.CSEBIROCREGISTRATIONNO);
                currentDatabase.AddInParameter(vCommand, "icsebirocregistrationdate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.CSEBIROCREGISTRATIONDATE));
                // Foreign address fields come from BackOfficeThirdSC, a different sub-object from
                // the client's main address above.
                currentDatabase.AddInParameter(vCommand, "icforeignaddress1", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icforeignaddress2", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icforeignaddress3", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icforeigncity", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNCITY);
                currentDatabase.AddInParameter(vCommand, "icforeignstate", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNSTATE);
                currentDatabase.AddInParameter(vCommand, "icforeigncountry", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icforeignzip", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNZIP);
                currentDatabase.AddInParameter(vCommand, "icforeignphone", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNPHONE);
                currentDatabase.AddInParameter(vCommand, "icforeignfax", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNFAX);
                currentDatabase.AddInParameter(vCommand, "icrbireferenceno", DbType.String, vParam.BackOfficeFirstSC.CRBIREFERENCENO);
                currentDatabase.AddInParameter(vCommand, "icrbiapprovaldate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.CRBIAPPROVALDATE));
                currentDatabase.AddInParameter(vCommand, "icsmartcardrequired", DbType.String, vParam.BackOfficeFirstSC.CSMARTCARDREQUIRED);
                currentDatabase.AddInParameter(vCommand, "icsmartcardnumber", DbType.String, vParam.BackOfficeFirstSC.CSMARTCARDNUMBER);
                // The PIN is nullable, and GetValueOrDefault sends 0 when it is null, so the
                // parameter always carries a number.
                currentDatabase.AddInParameter(vCommand, "insmartcardpin", DbType.Double, vParam.BackOfficeFirstSC.NSMARTCARDPIN.GetValueOrDefault());
                currentDatabase.AddInParameter(vCommand, "icpanverifyflag", DbType.String, vParam.ClientBaseSC.CPANVERIFYFLAG);
                currentDatabase.AddInParameter(vCommand, "icshpanverifyflag", DbType.String, vParam.SecondThirdHolderSC.CSHPANVERIFYFLAG);
                currentDatabase.AddInParameter(vCommand, "icthpanverifyflag", DbType.String, vParam.SecondThirdHolderSC.CTHPANVERIFYFLAG);
                currentDatabase.AddInParameter(vCommand, "icpanexemptcode", DbType.String, vParam.BackOfficeSecondSC.CPANEXEMPTCODE);
                currentDatabase.AddInParameter(vCommand, "icuidverifyflag", DbType.String, vParam.ClientBaseSC.CFirstHolderuidverifyflag);
                currentDatabase.AddInParameter(vCommand, "icsignattached", DbType.String, vParam.BackOfficeSecondSC.CSIGNATTACHED);
                // The "pclient" fields also come from BackOfficeThirdSC, unlike the client's main
                // address, which comes from ClientBaseSC.
                currentDatabase.AddInParameter(vCommand, "icpclientaddress1", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icpclientaddress2", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icpclientaddress3", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icpclientcity", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTCITY);
                currentDatabase.AddInParameter(vCommand, "icpclientstate", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTSTATE);
                currentDatabase.AddInParameter(vCommand, "icpclientcountry", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icpclientpincode", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTPINCODE);
                // This telephone indicator, the telephone number and the email address below are
                // sent as a single space rather than from vParam. The SQL in this class uses
                // Oracle forms, and Oracle treats an empty string as NULL, so a space gives the
                // procedure a non-null value.
                currentDatabase.AddInParameter(vCommand, "icptelindicator", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icpclienttelephoneno", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icpclientfaxno", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTFAXNO);
                currentDatabase.AddInParameter(vCommand, "icpemailaddress", DbType.String, " ");
                // The statement, bill and facility flags from BackOfficeSecondSC are sent as
                // given. No "N" default is applied to them, unlike the three flags near the start.
                currentDatabase.AddInParameter(vCommand, "icomittransactionstatement", DbType.String, vParam.BackOfficeSecondSC.COMITTRANSACTIONSTATEMENT);
                currentDatabase.AddInParameter(vCommand, "icomitboholdingstatement", DbType.String, vParam.BackOfficeSecondSC.COMITBOHOLDINGSTATEMENT);
                currentDatabase.AddInParameter(vCommand, "icomitbill", DbType.String, vParam.BackOfficeSecondSC.COMITBILL);
                currentDatabase.AddInParameter(vCommand, "iceasifacility", DbType.String, vParam.BackOfficeSecondSC.CEASIFACILITY);
                currentDatabase.AddInParameter(vCommand, "iceasiestfacility", DbType.String, vParam.BackOfficeSecondSC.CEASIESTFACILITY);
                currentDatabase.AddInParameter(vCommand, "idrequestedclosuredate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeSecondSC.DREQUESTEDCLOSUREDATE));
                currentDatabase.AddInParameter(vCommand, "inclosurereasoncode", DbType.Double, vParam.BackOfficeSecondSC.NCLOSUREREASONCODE);
                currentDatabase.AddInParameter(vCommand, "idclosureapprovaldate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeSecondSC.DCLOSUREAPPROVALDATE));
                // The client's name, BO ID and status are sent here, well after the detail fields.
                // Parameter order only matters if the provider binds by position.
                currentDatabase.AddInParameter(vCommand, "icclientname", DbType.String, vParam.ClientBaseSC.CCLIENTNAME);
                currentDatabase.AddInParameter(vCommand, "icclientboid", DbType.String, vParam.ClientBaseSC.CCLIENTBOID);
                currentDatabase.AddInParameter(vCommand, "icclientstatus", DbType.String, vParam.ClientBaseSC.CCLIENTSTATUS);
                currentDatabase.AddInParameter(vCommand, "icnomineemiddlename", DbType.String, vParam.NomineeSC.CNOMINEEMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icnomineelastname", DbType.String, vParam.NomineeSC.CNOMINEELASTNAME);
                currentDatabase.AddInParameter(vCommand, "icfinancetransfer", DbType.String, vParam.BackOfficeSecondSC.CFINANCETRANSFER);
                currentDatabase.AddInParameter(vCommand, "inregno", DbType.Double, vParam.BackOfficeFirstSC.NREGNO);
                currentDatabase.AddInParameter(vCommand, "icnomineeaddress3", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icnomineecity", DbType.String, vParam.NomineeSC.CNOMINEECITY);
                currentDatabase.AddInParameter(vCommand, "icnomineestate", DbType.String, vParam.NomineeSC.CNOMINEESTATE);
                currentDatabase.AddInParameter(vCommand, "icnomineecountry", DbType.String, vParam.NomineeSC.CNOMINEECOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icnomineepin", DbType.String, vParam.NomineeSC.CNOMINEEPIN);
                // Three mobile numbers are sent as strings from BackOfficeSecondSC. The KRA blocks
                // further down send their own numeric phone fields separately.
                currentDatabase.AddInParameter(vCommand, "icmobilenumber1", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER1);
                currentDatabase.AddInParameter(vCommand, "icmobilenumber2", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER2);
                currentDatabase.AddInParameter(vCommand, "icmobilenumber3", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER3);
                // The second telephone indicator is a fixed single space, while the second
                // telephone number itself comes from ClientBaseSC.
                currentDatabase.AddInParameter(vCommand, "ictelindicator2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icclienttelephoneno2", DbType.String, vParam.ClientBaseSC.CCLIENTTELEPHONENO2); 
                currentDatabase.AddInParameter(vCommand, "icadditionalphone", DbType.String, vParam.BackOfficeFirstSC.CADDITIONALPHONE); 
                currentDatabase.AddInParameter(vCommand, "icemailaddresscc", DbType.String, vParam.BackOfficeFirstSC.CEMAILADDRESSCC);
                currentDatabase.AddInParameter(vCommand, "icemailaddressbcc", DbType.String, vParam.BackOfficeFirstSC.CEMAILADDRESSBCC);
                // Interest rate, grace period and advance amount are numeric and sent as Double. A
                // non-nullable property with no value set arrives as 0.
                currentDatabase.AddInParameter(vCommand, "inrateofinterest", DbType.Double, vParam.BackOfficeFirstSC.NRATEOFINTEREST);
                currentDatabase.AddInParameter(vCommand, "ingraceperiod", DbType.Double, vParam.BackOfficeFirstSC.NGRACEPERIOD);
                // These fields come from BackOfficeFirstSC and are sent as given. Blank values are
                // not replaced with a space here.
                currentDatabase.AddInParameter(vCommand, "icnriindianaddress1", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icnriindianaddress2", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icnriindianaddress3", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icnriindiancity", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANCITY);
                currentDatabase.AddInParameter(vCommand, "icnriindianstate", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANSTATE);
                currentDatabase.AddInParameter(vCommand, "icnriindianpin", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANPIN);
                currentDatabase.AddInParameter(vCommand, "icnriindianphone", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANPHONE);
                currentDatabase.AddInParameter(vCommand, "icnriindianfax", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANFAX);
                // The password value is taken from BackOfficeFirstSC and handed to the procedure
                // as a plain string parameter.
                currentDatabase.AddInParameter(vCommand, "icpassword", DbType.String, vParam.BackOfficeFirstSC.CPASSWORD);
                currentDatabase.AddInParameter(vCommand, "icintroducedby", DbType.String, vParam.BackOfficeFirstSC.CINTRODUCEDBY);
                currentDatabase.AddInParameter(vCommand, "icgeneralremarks", DbType.String, vParam.BackOfficeFirstSC.CGENERALREMARKS);
                currentDatabase.AddInParameter(vCommand, "icfreezereason", DbType.String, vParam.BackOfficeFirstSC.CFREEZEREASON);
                currentDatabase.AddInParameter(vCommand, "inadvanceamount", DbType.Double, vParam.BackOfficeFirstSC.NADVANCEAMOUNT);
                currentDatabase.AddInParameter(vCommand, "icremissiercode", DbType.String, vParam.BackOfficeFirstSC.CREMISSIERCODE);
                currentDatabase.AddInParameter(vCommand, "icremifeescode", DbType.String, vParam.BackOfficeFirstSC.CREMIFEESCODE);
                // The nominee's guardian details follow with the "nmguardian" prefix. They are
                // separate from the minor's guardian fields sent earlier from MinorDetailSC.
                currentDatabase.AddInParameter(vCommand, "icnmguardianfirstname", DbType.String, vParam.NomineeSC.CNMGUARDIANFIRSTNAME); 
                currentDatabase.AddInParameter(vCommand, "icnmguardianmiddlename", DbType.String, vParam.NomineeSC.CNMGUARDIANMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icnmguardianlastname", DbType.String, vParam.NomineeSC.CNMGUARDIANLASTNAME); 
                currentDatabase.AddInParameter(vCommand, "icnmguardianaddress1", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icnmguardianaddress2", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icnmguardianaddress3", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icnmguardiancity", DbType.String, vParam.NomineeSC.CNMGUARDIANCITY);
                currentDatabase.AddInParameter(vCommand, "icnmguardianstate", DbType.String, vParam.NomineeSC.CNMGUARDIANSTATE);
                currentDatabase.AddInParameter(vCommand, "icnmguardiancountry", DbType.String, vParam.NomineeSC.CNMGUARDIANCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icnmguardianpin", DbType.String, vParam.NomineeSC.CNMGUARDIANPIN);
                currentDatabase.AddInParameter(vCommand, "idnomineesetupdate", DbType.String, DALDatabase.GetDate(vParam.NomineeSC.DNOMINEESETUPDATE));
                currentDatabase.AddInParameter(vCommand, "icomittranstmtwhilebillprn", DbType.String, vParam.BackOfficeSecondSC.COMITTRANSTMTWHILEBILLPRN);
                // Address lines for the second and third holders are sent together in this block.
                // Each holder's ISD code goes last in its group.
                currentDatabase.AddInParameter(vCommand, "icsecondholderadd1", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD1);
                currentDatabase.AddInParameter(vCommand, "icsecondholderadd2", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD2);
                currentDatabase.AddInParameter(vCommand, "icsecondholderadd3", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD3);
                currentDatabase.AddInParameter(vCommand, "icsecondholdercity", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERCITY);
                currentDatabase.AddInParameter(vCommand, "icsecondholderstate", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERSTATE);
                currentDatabase.AddInParameter(vCommand, "icsecondholdercountry", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icsecondholderpin", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERPIN);
                currentDatabase.AddInParameter(vCommand, "icshisdcode", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERISDCODE);
                currentDatabase.AddInParameter(vCommand, "icthirdholderadd1", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD1);
                currentDatabase.AddInParameter(vCommand, "icthirdholderadd2", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD2);
                currentDatabase.AddInParameter(vCommand, "icthirdholderadd3", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD3);
                currentDatabase.AddInParameter(vCommand, "icthirdholdercity", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERCITY);
                currentDatabase.AddInParameter(vCommand, "icthirdholderstate", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERSTATE);
                currentDatabase.AddInParameter(vCommand, "icthirdholdercountry", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icthirdholderpin", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERPIN);
                currentDatabase.AddInParameter(vCommand, "icthisdcode", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERISDCODE);
                currentDatabase.AddInParameter(vCommand, "icnomineeemail", DbType.String, vParam.NomineeSC.CNOMINEEEMAILFORMASK);
                currentDatabase.AddInParameter(vCommand, "icnomineephone", DbType.String, vParam.NomineeSC.CNOMINEEPHONEFORMASK);
                currentDatabase.AddInParameter(vCommand, "iddateofincorporation", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.DDATEOFINCORPORATION));
                // The clearing-corporation value is sent as a string even though its parameter
                // name starts with "in", the prefix most numeric parameters here use.
                currentDatabase.AddInParameter(vCommand, "icexchangeid", DbType.String, vParam.BackOfficeFirstSC.CEXCHANGEID);
                currentDatabase.AddInParameter(vCommand, "icclearingmemberid", DbType.String, vParam.BackOfficeFirstSC.CCLEARINGMEMBERID);
                currentDatabase.AddInParameter(vCommand, "inclearingcorporationid", DbType.String, vParam.BackOfficeFirstSC.CCLEARINGCORPORATIONID); 
                currentDatabase.AddInParameter(vCommand, "ictradingid", DbType.String, vParam.BackOfficeFirstSC.CTRADINGID);
                currentDatabase.AddInParameter(vCommand, "iccustomerproductno", DbType.String, vParam.ClientBaseSC.CCUSTOMERPRODUCTNO);
                // KRADetailsSC fills the first holder's block, with parameter names ending in "1".
                // The same layout repeats for suffixes "2", "3" and "nind", so a new KRA field
                // normally needs four matching parameters.
                currentDatabase.AddInParameter(vCommand, "icposcode1", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                currentDatabase.AddInParameter(vCommand, "icentitycode1", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icapplicationnumber1", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                currentDatabase.AddInParameter(vCommand, "idapplicationdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                currentDatabase.AddInParameter(vCommand, "icpancopyenclosed1", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED1);
                currentDatabase.AddInParameter(vCommand, "icpanexempted1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED1);
                currentDatabase.AddInParameter(vCommand, "icpanexemptcode1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE1);
                currentDatabase.AddInParameter(vCommand, "icpanexemptidproof1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF1);
                currentDatabase.AddInParameter(vCommand, "icoccupationcode1", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE1);
                currentDatabase.AddInParameter(vCommand, "icoccupationothers1", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS1);
                currentDatabase.AddInParameter(vCommand, "icnationalitycode1", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icnationalityothers1", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS1);
                currentDatabase.AddInParameter(vCommand, "inadharuidnumber1", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER1);
                currentDatabase.AddInParameter(vCommand, "icdocipvcode1", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE1);
                currentDatabase.AddInParameter(vCommand, "iddocipvdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE1));
                currentDatabase.AddInParameter(vCommand, "icresdstatuscode1", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE1);
                currentDatabase.AddInParameter(vCommand, "icnriproofcode1", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE1);
                currentDatabase.AddInParameter(vCommand, "innetworth1", DbType.Double, vParam.KRADetailsSC.NNETWORTH1);
                currentDatabase.AddInParameter(vCommand, "idnetworthdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE1));
                currentDatabase.AddInParameter(vCommand, "icaddressproofcode1", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE1);
                currentDatabase.AddInParameter(vCommand, "icaddressproofrefid1", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID1);
                currentDatabase.AddInParameter(vCommand, "idaddressproofdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE1));
                currentDatabase.AddInParameter(vCommand, "icstatecode1", DbType.String, vParam.KRADetailsSC.CCORSTATECODE1);
                currentDatabase.AddInParameter(vCommand, "iccountrycode1", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE1);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofcode1", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE1);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofrefid1", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID1);
                currentDatabase.AddInParameter(vCommand, "idpfraddressproofdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE1));
                currentDatabase.AddInParameter(vCommand, "icpfrstatecode1", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE1);
                currentDatabase.AddInParameter(vCommand, "icpfrcountrycode1", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE1);
                
                // The phone parts of the block go as Double. A phone number held as a number loses
                // any leading zeros before it reaches the procedure.
                currentDatabase.AddInParameter(vCommand, "inisdnumber1", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER1);
                currentDatabase.AddInParameter(vCommand, "instdnumber1", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER1);
                currentDatabase.AddInParameter(vCommand, "inofftelnumber1", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER1);
                currentDatabase.AddInParameter(vCommand, "inrestelnumber1", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER1);
                currentDatabase.AddInParameter(vCommand, "inmobilenumber1", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER1);
                // The first holder's fax number is the fixed value 0, not a property value.
                currentDatabase.AddInParameter(vCommand, "infaxnumber1", DbType.Double, 0);
                currentDatabase.AddInParameter(vCommand, "icaicode1", DbType.String, vParam.KRADetailsSC.CAICODE1);
                currentDatabase.AddInParameter(vCommand, "icmaritalstatuscode1", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE1);
                currentDatabase.AddInParameter(vCommand, "icpepstatuscode1", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE1);
                currentDatabase.AddInParameter(vCommand, "icdocsubmissioncode1", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE1);

                // The company-related fields close each KRA block. They are sent for every holder
                // block whether or not the client is a company.
                currentDatabase.AddInParameter(vCommand, "iccompanycode1", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE1);
                currentDatabase.AddInParameter(vCommand, "idcommencementdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE1));
                currentDatabase.AddInParameter(vCommand, "iccompanyothers1", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS1);
                currentDatabase.AddInParameter(vCommand, "icplaceofincorporateion1", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION1);
                currentDatabase.AddInParameter(vCommand, "icanyotherinformation1", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION1);
                currentDatabase.AddInParameter(vCommand, "icregistrationnumber1", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER1);
                
                currentDatabase.AddInParameter(vCommand, "icposcode2", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                currentDatabase.AddInParameter(vCommand, "icentitycode2", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icapplicationnumber2", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                currentDatabase.AddInParameter(vCommand, "idapplicationdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                // From here the second block reads the properties ending in "2". Its first four
                // parameters above take the values ending in "1".
                currentDatabase.AddInParameter(vCommand, "icpancopyenclosed2", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED2);
                currentDatabase.AddInParameter(vCommand, "icpanexempted2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED2);
                currentDatabase.AddInParameter(vCommand, "icpanexemptcode2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE2);
                currentDatabase.AddInParameter(vCommand, "icpanexemptidproof2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF2);
                currentDatabase.AddInParameter(vCommand, "icoccupationcode2", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE2);
                currentDatabase.AddInParameter(vCommand, "icoccupationothers2", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS2);
                currentDatabase.AddInParameter(vCommand, "icnationalitycode2", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE2);
                currentDatabase.AddInParameter(vCommand, "icnationalityothers2", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS2);
                currentDatabase.AddInParameter(vCommand, "inadharuidnumber2", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER2);
                currentDatabase.AddInParameter(vCommand, "icdocipvcode2", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE2);
                currentDatabase.AddInParameter(vCommand, "iddocipvdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE2));
                currentDatabase.AddInParameter(vCommand, "icresdstatuscode2", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE2);
                currentDatabase.AddInParameter(vCommand, "icnriproofcode2", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE2);
                currentDatabase.AddInParameter(vCommand, "innetworth2", DbType.Double, vParam.KRADetailsSC.NNETWORTH2);
                currentDatabase.AddInParameter(vCommand, "idnetworthdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE2));
                currentDatabase.AddInParameter(vCommand, "icaddressproofcode2", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE2);
                currentDatabase.AddInParameter(vCommand, "icaddressproofrefid2", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID2);
                currentDatabase.AddInParameter(vCommand, "idaddressproofdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE2));
                currentDatabase.AddInParameter(vCommand, "icstatecode2", DbType.String, vParam.KRADetailsSC.CCORSTATECODE2);
                currentDatabase.AddInParameter(vCommand, "iccountrycode2", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE2);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofcode2", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE2);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofrefid2", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID2);
                currentDatabase.AddInParameter(vCommand, "idpfraddressproofdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE2));
                currentDatabase.AddInParameter(vCommand, "icpfrstatecode2", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE2);
                currentDatabase.AddInParameter(vCommand, "icpfrcountrycode2", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE2);

                // The second holder's phone parts, like the first's, go as Double. A null nullable
                // value would be sent as null rather than 0.
                currentDatabase.AddInParameter(vCommand, "inisdnumber2", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER2);
                currentDatabase.AddInParameter(vCommand, "instdnumber2", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER2);
                currentDatabase.AddInParameter(vCommand, "inofftelnumber2", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER2);
                currentDatabase.AddInParameter(vCommand, "inrestelnumber2", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER2);
                currentDatabase.AddInParameter(vCommand, "inmobilenumber2", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER2);
                currentDatabase.AddInParameter(vCommand, "infaxnumber2", DbType.Double, vParam.KRADetailsSC.NCORFAXNUMBER2);
                currentDatabase.AddInParameter(vCommand, "icaicode2", DbType.String, vParam.KRADetailsSC.CAICODE2);
                currentDatabase.AddInParameter(vCommand, "icmaritalstatuscode2", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE2);
                currentDatabase.AddInParameter(vCommand, "icpepstatuscode2", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE2);
                currentDatabase.AddInParameter(vCommand, "icdocsubmissioncode2", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE2);

                currentDatabase.AddInParameter(vCommand, "iccompanycode2", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE2);
                currentDatabase.AddInParameter(vCommand, "idcommencementdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE2));
                currentDatabase.AddInParameter(vCommand, "iccompanyothers2", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS2);
                currentDatabase.AddInParameter(vCommand, "icplaceofincorporateion2", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION2);
                currentDatabase.AddInParameter(vCommand, "icanyotherinformation2", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION2);
                currentDatabase.AddInParameter(vCommand, "icregistrationnumber2", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER2);


                currentDatabase.AddInParameter(vCommand, "icposcode3", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                currentDatabase.AddInParameter(vCommand, "icentitycode3", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icapplicationnumber3", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                currentDatabase.AddInParameter(vCommand, "idapplicationdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                // The third block reads the properties ending in "3" from this point. The four
                // parameters before it mirror the first block's values.
                currentDatabase.AddInParameter(vCommand, "icpancopyenclosed3", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED3);
                currentDatabase.AddInParameter(vCommand, "icpanexempted3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED3);
                currentDatabase.AddInParameter(vCommand, "icpanexemptcode3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE3);
                currentDatabase.AddInParameter(vCommand, "icpanexemptidproof3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF3);
                currentDatabase.AddInParameter(vCommand, "icoccupationcode3", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE3);
                currentDatabase.AddInParameter(vCommand, "icoccupationothers3", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS3);
                currentDatabase.AddInParameter(vCommand, "icnationalitycode3", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE3);
                currentDatabase.AddInParameter(vCommand, "icnationalityothers3", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS3);
                currentDatabase.AddInParameter(vCommand, "inadharuidnumber3", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER3);
                currentDatabase.AddInParameter(vCommand, "icdocipvcode3", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE3);
                currentDatabase.AddInParameter(vCommand, "iddocipvdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE3));
                currentDatabase.AddInParameter(vCommand, "icresdstatuscode3", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE3);
                currentDatabase.AddInParameter(vCommand, "icnriproofcode3", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE3);
                currentDatabase.AddInParameter(vCommand, "innetworth3", DbType.Double, vParam.KRADetailsSC.NNETWORTH3);
                currentDatabase.AddInParameter(vCommand, "idnetworthdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE3));
                currentDatabase.AddInParameter(vCommand, "icaddressproofcode3", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE3);
                currentDatabase.AddInParameter(vCommand, "icaddressproofrefid3", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID3);
                currentDatabase.AddInParameter(vCommand, "idaddressproofdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE3));
                currentDatabase.AddInParameter(vCommand, "icstatecode3", DbType.String, vParam.KRADetailsSC.CCORSTATECODE3);
                currentDatabase.AddInParameter(vCommand, "iccountrycode3", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE3);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofcode3", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE3);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofrefid3", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID3);
                currentDatabase.AddInParameter(vCommand, "idpfraddressproofdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE3));
                currentDatabase.AddInParameter(vCommand, "icpfrstatecode3", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE3);
                currentDatabase.AddInParameter(vCommand, "icpfrcountrycode3", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE3);
                currentDatabase.AddInParameter(vCommand, "inisdnumber3", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER3);
                currentDatabase.AddInParameter(vCommand, "instdnumber3", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER3);
                currentDatabase.AddInParameter(vCommand, "inofftelnumber3", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER3);
                currentDatabase.AddInParameter(vCommand, "inrestelnumber3", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER3);
                currentDatabase.AddInParameter(vCommand, "inmobilenumber3", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER3);
                currentDatabase.AddInParameter(vCommand, "infaxnumber3", DbType.Double, vParam.KRADetailsSC.NCORFAXNUMBER3);
                currentDatabase.AddInParameter(vCommand, "icaicode3", DbType.String, vParam.KRADetailsSC.CAICODE3);
                currentDatabase.AddInParameter(vCommand, "icmaritalstatuscode3", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE3);
                currentDatabase.AddInParameter(vCommand, "icpepstatuscode3", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE3);
                currentDatabase.AddInParameter(vCommand, "icdocsubmissioncode3", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE3);

                currentDatabase.AddInParameter(vCommand, "iccompanycode3", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE3);
                currentDatabase.AddInParameter(vCommand, "idcommencementdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE3));
                currentDatabase.AddInParameter(vCommand, "iccompanyothers3", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS3);
                currentDatabase.AddInParameter(vCommand, "icplaceofincorporateion3", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION3);
                currentDatabase.AddInParameter(vCommand, "icanyotherinformation3", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION3);
                currentDatabase.AddInParameter(vCommand, "icregistrationnumber3", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER3);


                // The "nind" block mixes two sources: several values repeat the first holder's
                // KRADetailsSC fields, and the rest come from KRANonIndHolderSC.
                currentDatabase.AddInParameter(vCommand, "icposcodenind", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                currentDatabase.AddInParameter(vCommand, "icentitycodenind", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icapplicationnumbernind", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                currentDatabase.AddInParameter(vCommand, "idapplicationdatenind", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                currentDatabase.AddInParameter(vCommand, "icpancopyenclosednind", DbType.String, vParam.KRANonIndHolderSC.CPANCOPYENCLOSEDNI);
                currentDatabase.AddInParameter(vCommand, "icpanexemptednind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTEDNI);
                currentDatabase.AddInParameter(vCommand, "icpanexemptcodenind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTCODENI);
                currentDatabase.AddInParameter(vCommand, "icpanexemptidproofnind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTIDPROOFNI);
                currentDatabase.AddInParameter(vCommand, "icoccupationcodenind", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE1);
                currentDatabase.AddInParameter(vCommand, "icoccupationothersnind", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS1);
                currentDatabase.AddInParameter(vCommand, "icnationalitycodenind", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE1);
                currentDatabase.AddInParameter(vCommand, "icnationalityothersnind", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS1);
                currentDatabase.AddInParameter(vCommand, "inadharuidnumbernind", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER1);
                currentDatabase.AddInParameter(vCommand, "icdocipvcodenind", DbType.String, vParam.KRANonIndHolderSC.CDOCIPVCODENI);
                currentDatabase.AddInParameter(vCommand, "iddocipvdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DDOCIPVDATENI));
                currentDatabase.AddInParameter(vCommand, "icresdstatuscodenind", DbType.String, vParam.KRANonIndHolderSC.CRESDSTATUSCODENI);
                currentDatabase.AddInParameter(vCommand, "icnriproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CNRIPROOFCODENI);
                currentDatabase.AddInParameter(vCommand, "innetworthnind", DbType.Double, vParam.KRANonIndHolderSC.NNETWORTHNI);
                currentDatabase.AddInParameter(vCommand, "idnetworthdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DNETWORTHDATENI));
                currentDatabase.AddInParameter(vCommand, "icaddressproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CCORADDRESSPROOFCODENI);
                currentDatabase.AddInParameter(vCommand, "icaddressproofrefidnind", DbType.String, vParam.KRANonIndHolderSC.CCORADDRESSPROOFREFIDNI);
                currentDatabase.AddInParameter(vCommand, "idaddressproofdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DCORADDRESSPROOFDATENI));
                // The state code for this block comes from the property CSTATEOTHERNI.
                currentDatabase.AddInParameter(vCommand, "icstatecodenind", DbType.String, vParam.KRANonIndHolderSC.CSTATEOTHERNI);
                currentDatabase.AddInParameter(vCommand, "iccountrycodenind", DbType.String, vParam.KRANonIndHolderSC.CCORCOUNTRYCODENI);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRADDRESSPROOFCODENI);
                currentDatabase.AddInParameter(vCommand, "icpfraddressproofrefidnind", DbType.String, vParam.KRANonIndHolderSC.CPFRADDRESSPROOFREFIDNI);
                currentDatabase.AddInParameter(vCommand, "idpfraddressproofdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DPFRADDRESSPROOFDATENI));
                currentDatabase.AddInParameter(vCommand, "icpfrstatecodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRSTATECODENI);
                currentDatabase.AddInParameter(vCommand, "icpfrcountrycodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRCOUNTRYCODENI);
                currentDatabase.AddInParameter(vCommand, "inisdnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORISDNUMBERNI);
                currentDatabase.AddInParameter(vCommand, "instdnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORSTDNUMBERNI);
                currentDatabase.AddInParameter(vCommand, "inofftelnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCOROFFTELNUMBERNI);
                currentDatabase.AddInParameter(vCommand, "inrestelnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORRESTELNUMBERNI);
                // This parameter is Double and takes CMOBILEAI. The value must convert to a number
                // when the provider builds the parameter; if it cannot, the resulting exception
                // goes to SendException.
                currentDatabase.AddInParameter(vCommand, "inmobilenumbernind", DbType.Double, vParam.KRANonIndHolderSC.CMOBILEAI);
                currentDatabase.AddInParameter(vCommand, "infaxnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORFAXNUMBER);
                currentDatabase.AddInParameter(vCommand, "icaicodenind", DbType.String, vParam.KRADetailsSC.CAICODE1);
                currentDatabase.AddInParameter(vCommand, "icmaritalstatuscodenind", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE1);
                currentDatabase.AddInParameter(vCommand, "icpepstatuscodenind", DbType.String, vParam.KRANonIndHolderSC.CPEPSTATUSCODENI);
                currentDatabase.AddInParameter(vCommand, "icdocsubmissioncodenind", DbType.String, vParam.KRANonIndHolderSC.CDOCSUBMISSIONCODENI);
                currentDatabase.AddInParameter(vCommand, "iccompanycodenind", DbType.String, vParam.KRANonIndHolderSC.CCOMPANYCODENI);
                currentDatabase.AddInParameter(vCommand, "idcommencementdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DCOMMENCEMENTDATENI));
                currentDatabase.AddInParameter(vCommand, "iccompanyothersnind", DbType.String, vParam.KRANonIndHolderSC.CCOMPANYOTHERSNI);
                currentDatabase.AddInParameter(vCommand, "icplaceofincorporateionnind", DbType.String, vParam.KRANonIndHolderSC.CPLACEOFINCORPORATEIONNI);
                currentDatabase.AddInParameter(vCommand, "icanyotherinformationnind", DbType.String, vParam.KRANonIndHolderSC.CANYOTHERINFORMATIONNI);
                currentDatabase.AddInParameter(vCommand, "icregistrationnumbernind", DbType.String, vParam.KRANonIndHolderSC.CREGISTRATIONNUMBERNI);

                // Group code, the BSDA flag (defaulting to "N" when null) and the holders' UIDs
                // follow. They come from different sub-objects, as their prefixes show.
                currentDatabase.AddInParameter(vCommand, "icgroupcode", DbType.String, vParam.ClientBaseSC.CGROUPCODE); 
                currentDatabase.AddInParameter(vCommand, "icbsdaaccount", DbType.String, vParam.BackOfficeSecondSC.CBSDAACCOUNT?? "N");
                currentDatabase.AddInParameter(vCommand, "icshuid", DbType.String, vParam.SecondThirdHolderSC.CSHUID);
                currentDatabase.AddInParameter(vCommand, "icthuid", DbType.String, vParam.SecondThirdHolderSC.CTHUID);
                // A null, empty or whitespace reason code is sent as a single space. For example
                // "" and "  " both become " ", while "R1" is sent unchanged.
                currentDatabase.AddInParameter(vCommand, "icreasoncode", DbType.String, string.IsNullOrWhiteSpace(vParam.ClientBaseSC.CREASONCODE)?" ": vParam.ClientBaseSC.CREASONCODE);
                currentDatabase.AddInParameter(vCommand, "icdigitalstatus", DbType.String, vParam.BackOfficeFirstSC.CDIGITALSTATUS);
                currentDatabase.AddInParameter(vCommand, "icbackofficefreez", DbType.String, vParam.BackOfficeFourthSC.CBACKOFFICEFREEZ);
                currentDatabase.AddInParameter(vCommand, "icbackofffreezreason", DbType.String, vParam.BackOfficeFourthSC.CBACKOFFFREEZREASON);

                // One KRA registration flag per holder (1, 2 and 3), all from BackOfficeFourthSC.
                currentDatabase.AddInParameter(vCommand, "ickraholder1reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER1REG);
                currentDatabase.AddInParameter(vCommand, "ickraholder2reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER2REG);
                currentDatabase.AddInParameter(vCommand, "ickraholder3reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER3REG);

                currentDatabase.AddInParameter(vCommand, "icfaxindeminity", DbType.String, vParam.BackOfficeFourthSC.CFAXINDEMINITY);
                currentDatabase.AddInParameter(vCommand, "icemailforsms", DbType.String, vParam.ClientBaseSC.CEMAILFORSMS);
                currentDatabase.AddInParameter(vCommand, "ictrust", DbType.String, vParam.BackOfficeFourthSC.CTRUST);

                currentDatabase.AddInParameter(vCommand, "iccategory", DbType.String, vParam.BackOfficeFourthSC.CCATEGORY);
                currentDatabase.AddInParameter(vCommand, "icnomineepan", DbType.String, vParam.NomineeSC.CNOMINEEPANFORMASK);
                currentDatabase.AddInParameter(vCommand, "icnomineeuid", DbType.String, vParam.NomineeSC.CNOMINEEUID);
                // The CAS mode, CAS flag and preferred-DP values come from BackOfficeFourthSC and
                // are sent as given.
                currentDatabase.AddInParameter(vCommand, "iccasmode", DbType.String, vParam.BackOfficeFourthSC.CCASMODE);
                currentDatabase.AddInParameter(vCommand, "iccasflag", DbType.String, vParam.BackOfficeFourthSC.CCASFLAG);
                currentDatabase.AddInParameter(vCommand, "icprefdp", DbType.String, vParam.BackOfficeFourthSC.CCASPREFERDP);
 
                currentDatabase.AddInParameter(vCommand, "icemailof", DbType.String, vParam.ClientBaseSC.CEMAILIDOF);
                currentDatabase.AddInParameter(vCommand, "icmobileof", DbType.String, vParam.ClientBaseSC.CPHONENOOF);

                // The address flag, gender code and update code are sent per block. The
                // update-code parameters for blocks 2, 3 and nind all take CUPDATECODE1.
                currentDatabase.AddInParameter(vCommand, "icaddressflag1", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG1);
                currentDatabase.AddInParameter(vCommand, "icgendercode1", DbType.String, vParam.KRADetailsSC.CGENDERCODE1);
                currentDatabase.AddInParameter(vCommand, "icupdatecode1", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                currentDatabase.AddInParameter(vCommand, "icaddressflag2", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG2);
                currentDatabase.AddInParameter(vCommand, "icgendercode2", DbType.String, vParam.KRADetailsSC.CGENDERCODE2);
                currentDatabase.AddInParameter(vCommand, "icupdatecode2", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                currentDatabase.AddInParameter(vCommand, "icaddressflag3", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG3);
                currentDatabase.AddInParameter(vCommand, "icgendercode3", DbType.String, vParam.KRADetailsSC.CGENDERCODE3);
                currentDatabase.AddInParameter(vCommand, "icupdatecode3", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                // The integer 0 is passed with DbType.String, so the provider sends it as text.
                currentDatabase.AddInParameter(vCommand, "icaddressflagnind", DbType.String,0);
                currentDatabase.AddInParameter(vCommand, "icgendercodenind", DbType.String, vParam.KRADetailsSC.CGENDERCODE1);
                currentDatabase.AddInParameter(vCommand, "icupdatecodenind", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);

                // CKYCDetailsSC feeds one block per holder. In the first block several fields are
                // fixed single spaces, while the second and third blocks take prefix and
                // maiden-name values from the object.
                currentDatabase.AddInParameter(vCommand, "icacholdertypeflag1", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC1);
                currentDatabase.AddInParameter(vCommand, "icacholdertype1", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC1);
                currentDatabase.AddInParameter(vCommand, "icaccounttype1", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC1);
                currentDatabase.AddInParameter(vCommand, "icfatherspouseflag1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfatherorspouseprefix1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "iccountryofincorpo1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC1);
                currentDatabase.AddInParameter(vCommand, "iccountryofresidenence1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC1);
                currentDatabase.AddInParameter(vCommand, "icidentificationtype1", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC1);
                currentDatabase.AddInParameter(vCommand, "ictaxidentificationno1", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC1);
                currentDatabase.AddInParameter(vCommand, "ictinissuingcountry1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC1);
                currentDatabase.AddInParameter(vCommand, "icpermaddresstypeflag1", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC1);
                currentDatabase.AddInParameter(vCommand, "iccorresaddresstypeflag1", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC1);
                currentDatabase.AddInParameter(vCommand, "icriskcategory1", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC1);
                currentDatabase.AddInParameter(vCommand, "icipvbranch1", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC1);
                currentDatabase.AddInParameter(vCommand, "icipvempcode1", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC1);
                currentDatabase.AddInParameter(vCommand, "iddeclarationdate1", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC1));
                currentDatabase.AddInParameter(vCommand, "icdeclarationplace1", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC1);             
                currentDatabase.AddInParameter(vCommand, "icrelpersonidproof1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icappmaidenprefix1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icappmaidenname1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icmothersmaidenname1 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "inckycreferenceno1 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycresponserefno1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycremark1 ", DbType.String, " ");
                // Some parameter names in these blocks end in a trailing space inside the quotes.
                // The name sent to the provider is exactly that string, space included.
                currentDatabase.AddInParameter(vCommand, "icckycno1 ", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC1);
                currentDatabase.AddInParameter(vCommand, "iceidnumber1 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycidproof1 ", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC1);
                currentDatabase.AddInParameter(vCommand, "icnameasperpan1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "ickycapptype1 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfnameasperpan1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icmnameasperpan1", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "iclnameasperpan1", DbType.String, " ");

                // The second holder's CKYC block starts here. Unlike the first, it sends the
                // father/spouse prefix and the maiden-name fields from CKYCDetailsSC.
                currentDatabase.AddInParameter(vCommand, "icacholdertypeflag2", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC2);
                currentDatabase.AddInParameter(vCommand, "icacholdertype2", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC2);
                currentDatabase.AddInParameter(vCommand, "icaccounttype2", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC2);
                currentDatabase.AddInParameter(vCommand, "icfatherspouseflag2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfatherorspouseprefix2", DbType.String, vParam.CKYCDetailsSC.CFATHERSPOUSEPREFIXCKYC2);
                currentDatabase.AddInParameter(vCommand, "iccountryofincorpo2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC2);
                currentDatabase.AddInParameter(vCommand, "iccountryofresidenence2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC2);
                currentDatabase.AddInParameter(vCommand, "icidentificationtype2", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC2);
                currentDatabase.AddInParameter(vCommand, "ictaxidentificationno2", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC2);
                currentDatabase.AddInParameter(vCommand, "ictinissuingcountry2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC2);
                currentDatabase.AddInParameter(vCommand, "icpermaddresstypeflag2", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC2);
                currentDatabase.AddInParameter(vCommand, "iccorresaddresstypeflag2", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC2);
                currentDatabase.AddInParameter(vCommand, "icriskcategory2", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC2);
                currentDatabase.AddInParameter(vCommand, "icipvbranch2", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC2);
                currentDatabase.AddInParameter(vCommand, "icipvempcode2", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC2);
                currentDatabase.AddInParameter(vCommand, "iddeclarationdate2", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC2));
                currentDatabase.AddInParameter(vCommand, "icdeclarationplace2", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC2);
                currentDatabase.AddInParameter(vCommand, "icrelpersonidproof2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icappmaidenprefix2", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENPREFIXCKYC2);
                currentDatabase.AddInParameter(vCommand, "icappmaidenname2", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENNAMECKYC2);
                currentDatabase.AddInParameter(vCommand, "icmothersmaidenname2 ", DbType.String, vParam.CKYCDetailsSC.CMOTHERSMAIDENNAMECKYC2);
                currentDatabase.AddInParameter(vCommand, "inckycreferenceno2 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycresponserefno2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycremark2 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycno2 ", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC2);
                currentDatabase.AddInParameter(vCommand, "iceidnumber2 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycidproof2 ", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC2);
                currentDatabase.AddInParameter(vCommand, "icnameasperpan2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "ickycapptype2 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfnameasperpan2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icmnameasperpan2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "iclnameasperpan2", DbType.String, " ");

                // The third holder's CKYC block follows the second block's layout, reading the
                // properties ending in "3".
                currentDatabase.AddInParameter(vCommand, "icacholdertypeflag3", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC3);
                currentDatabase.AddInParameter(vCommand, "icacholdertype3", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC3);
                currentDatabase.AddInParameter(vCommand, "icaccounttype3", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC3);
                currentDatabase.AddInParameter(vCommand, "icfatherspouseflag3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfatherorspouseprefix3", DbType.String, vParam.CKYCDetailsSC.CFATHERSPOUSEPREFIXCKYC3);
                currentDatabase.AddInParameter(vCommand, "iccountryofincorpo3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC3);
                currentDatabase.AddInParameter(vCommand, "iccountryofresidenence3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC3);
                currentDatabase.AddInParameter(vCommand, "icidentificationtype3", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC3);
                currentDatabase.AddInParameter(vCommand, "ictaxidentificationno3", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC3);
                currentDatabase.AddInParameter(vCommand, "ictinissuingcountry3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC3);
                currentDatabase.AddInParameter(vCommand, "icpermaddresstypeflag3", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC3);
                currentDatabase.AddInParameter(vCommand, "iccorresaddresstypeflag3", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC3);
                currentDatabase.AddInParameter(vCommand, "icriskcategory3", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC3);
                currentDatabase.AddInParameter(vCommand, "icipvbranch3", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC3);
                currentDatabase.AddInParameter(vCommand, "icipvempcode3", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC3);
                currentDatabase.AddInParameter(vCommand, "iddeclarationdate3", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC3));
                currentDatabase.AddInParameter(vCommand, "icdeclarationplace3", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC3);
                currentDatabase.AddInParameter(vCommand, "icrelpersonidproof3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icappmaidenprefix3", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENPREFIXCKYC3);
                currentDatabase.AddInParameter(vCommand, "icappmaidenname3", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENNAMECKYC3);
                currentDatabase.AddInParameter(vCommand, "icmothersmaidenname3 ", DbType.String, vParam.CKYCDetailsSC.CMOTHERSMAIDENNAMECKYC3);
                currentDatabase.AddInParameter(vCommand, "inckycreferenceno3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycresponserefno3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycremark3 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycno3", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC3);
                currentDatabase.AddInParameter(vCommand, "iceidnumber3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycidproof3", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC3);
                currentDatabase.AddInParameter(vCommand, "icnameasperpan3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "ickycapptype3 ", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icmnameasperpan2", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icfnameasperpan3", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "iclnameasperpan3", DbType.String, " ");

                // "G" marks the guardian block and "P" marks the power-of-attorney block below.
                // Both blocks take their values from POAGardianSC.
                currentDatabase.AddInParameter(vCommand, "ictypegrd", DbType.String, "G");
                currentDatabase.AddInParameter(vCommand, "icacholdertypeflaggrd", DbType.String, vParam.POAGardianSC.CHOLDERTYPEFLAGCODECGRD);
                currentDatabase.AddInParameter(vCommand, "icacholdertypegrd", DbType.String, vParam.POAGardianSC.CHOLDERTYPECODECGRD);
                currentDatabase.AddInParameter(vCommand, "icaccounttypegrd", DbType.String, vParam.POAGardianSC.CACTYPECODECGRD);
                currentDatabase.AddInParameter(vCommand, "icfatherspouseflaggrd", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEFLAGCGRD);
                currentDatabase.AddInParameter(vCommand, "icfatherorspouseprefixgrd", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEPREFIXCGRD);
                currentDatabase.AddInParameter(vCommand, "iccountryofincorpogrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODECGRD);
                currentDatabase.AddInParameter(vCommand, "iccountryofresidenencegrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODERESDCGRD);
                currentDatabase.AddInParameter(vCommand, "icidentificationtypegrd", DbType.String, vParam.POAGardianSC.CIDTYPECODECGRD);
                currentDatabase.AddInParameter(vCommand, "ictaxidentificationnogrd", DbType.String, vParam.POAGardianSC.CTAXIDENTIFICATIONNOCGRD);
                currentDatabase.AddInParameter(vCommand, "ictinissuingcountrygrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODETINCGRD);
                currentDatabase.AddInParameter(vCommand, "icpermaddresstypeflaggrd", DbType.String, vParam.POAGardianSC.CPERADDTYPECODECGRD);
                currentDatabase.AddInParameter(vCommand, "iccorresaddresstypeflaggrd", DbType.String, vParam.POAGardianSC.CCORRADDTYPECODECGRD);
                currentDatabase.AddInParameter(vCommand, "icriskcategorygrd", DbType.String, vParam.POAGardianSC.CRISKCATEGORYCGRD);
                currentDatabase.AddInParameter(vCommand, "icipvempcodegrd", DbType.String, vParam.POAGardianSC.CIPVEMPCODECGRD);
                currentDatabase.AddInParameter(vCommand, "icipvbranchgrd", DbType.String, vParam.POAGardianSC.CIPVBRANCHCGRD);
                currentDatabase.AddInParameter(vCommand, "iddeclarationdategrd", DbType.String, DALDatabase.GetDate(vParam.POAGardianSC.DDECLARATIONDATECGRD));
                currentDatabase.AddInParameter(vCommand, "icdeclarationplacegrd", DbType.String, vParam.POAGardianSC.CDECLARATIONPLACECGRD);
                currentDatabase.AddInParameter(vCommand, "icmothersmaidennamegrd", DbType.String, vParam.POAGardianSC.CMOTHERSMAIDENNAMECGRD);             
                // The father/husband name is a fixed space in both the guardian and the POA
                // blocks.
                currentDatabase.AddInParameter(vCommand, "icfatherhusbandnamegrd", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycidproofgrd", DbType.String, vParam.POAGardianSC.CIDPROOFCODECGRD);

                // The POA block repeats the guardian layout field for field. Its values come from
                // the properties ending in "CPOA" instead of "CGRD".
                currentDatabase.AddInParameter(vCommand, "ictypepoa", DbType.String, "P"); //POA
                currentDatabase.AddInParameter(vCommand, "icacholdertypeflagpoa", DbType.String, vParam.POAGardianSC.CHOLDERTYPEFLAGCODECPOA);
                currentDatabase.AddInParameter(vCommand, "icacholdertypepoa", DbType.String, vParam.POAGardianSC.CHOLDERTYPECODECPOA);
                currentDatabase.AddInParameter(vCommand, "icaccounttypepoa", DbType.String, vParam.POAGardianSC.CACTYPECODECPOA);
                currentDatabase.AddInParameter(vCommand, "icfatherspouseflagpoa", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEFLAGCPOA);
                currentDatabase.AddInParameter(vCommand, "icfatherorspouseprefixpoa", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEPREFIXCPOA);
                currentDatabase.AddInParameter(vCommand, "iccountryofincorpopoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODECPOA);
                currentDatabase.AddInParameter(vCommand, "iccountryofresidenencepoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODERESDCPOA);
                currentDatabase.AddInParameter(vCommand, "icidentificationtypepoa", DbType.String, vParam.POAGardianSC.CIDTYPECODECPOA);
                currentDatabase.AddInParameter(vCommand, "ictaxidentificationnopoa", DbType.String, vParam.POAGardianSC.CTAXIDENTIFICATIONNOCPOA);
                currentDatabase.AddInParameter(vCommand, "ictinissuingcountrypoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODETINCPOA);
                currentDatabase.AddInParameter(vCommand, "icpermaddresstypeflagpoa", DbType.String, vParam.POAGardianSC.CPERADDTYPECODECPOA);
                currentDatabase.AddInParameter(vCommand, "iccorresaddresstypeflagpoa", DbType.String, vParam.POAGardianSC.CCORRADDTYPECODECPOA);
                currentDatabase.AddInParameter(vCommand, "icriskcategorypoa", DbType.String, vParam.POAGardianSC.CRISKCATEGORYCPOA);
                currentDatabase.AddInParameter(vCommand, "icipvempcodepoa", DbType.String, vParam.POAGardianSC.CIPVEMPCODECPOA);
                currentDatabase.AddInParameter(vCommand, "icipvbranchpoa", DbType.String, vParam.POAGardianSC.CIPVBRANCHCPOA);
                currentDatabase.AddInParameter(vCommand, "iddeclarationdatepoa", DbType.String, DALDatabase.GetDate(vParam.POAGardianSC.DDECLARATIONDATECPOA));
                currentDatabase.AddInParameter(vCommand, "icdeclarationplacepoa", DbType.String, vParam.POAGardianSC.CDECLARATIONPLACECPOA);
                currentDatabase.AddInParameter(vCommand, "icmothersmaidennamepoa", DbType.String, vParam.POAGardianSC.CMOTHERSMAIDENNAMECPOA);              
                currentDatabase.AddInParameter(vCommand, "icfatherhusbandnamepoa", DbType.String, " ");
                currentDatabase.AddInParameter(vCommand, "icckycidproofpoa", DbType.String, vParam.POAGardianSC.CIDPROOFCODECPOA);

                // POA holder setup values come from BOPOAHolderSC. Its three dates pass through
                // GetDate like every other date here.
                currentDatabase.AddInParameter(vCommand, "idpoasetupdate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DPOASETUPDATE));
                currentDatabase.AddInParameter(vCommand, "icclpoaid", DbType.String, vParam.BOPOAHolderSC.CPOAID);
                currentDatabase.AddInParameter(vCommand, "ideffectivefromdate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DEFFECTIVEFROMDATE));
                currentDatabase.AddInParameter(vCommand, "ideffectiveenddate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DEFFECTIVEENDDATE));
                currentDatabase.AddInParameter(vCommand, "icpoatooperateaccount", DbType.String, vParam.BOPOAHolderSC.CPOATOOPERATEACCOUNT);
                currentDatabase.AddInParameter(vCommand, "icgpabpaflag", DbType.String, vParam.BOPOAHolderSC.CGPABPAFLAG);
                currentDatabase.AddInParameter(vCommand, "icremarks", DbType.String, vParam.BOPOAHolderSC.CREMARKS);

                // These two flags go as Double and come from two different back-office
                // sub-objects.
                currentDatabase.AddInParameter(vCommand, "ininitiatedbydp", DbType.Double, vParam.BackOfficeSecondSC.NINITIATEDBYDP);
                currentDatabase.AddInParameter(vCommand, "indisflag", DbType.Double, vParam.BackOfficeFourthSC.NDISFLAG);
                currentDatabase.AddInParameter(vCommand, "icmaker", DbType.String, vParam.ClientBaseSC.CMAKER);
                currentDatabase.AddInParameter(vCommand, "inentrymethod", DbType.Double, vParam.ClientBaseSC.NENTRYMETHOD);
                currentDatabase.AddInParameter(vCommand, "icinclexcl", DbType.String, vParam.ClientBaseSC.CINCLEXCL);
                currentDatabase.AddInParameter(vCommand, "icemailstmt", DbType.String, vParam.ClientBaseSC.CSETEMAILSTATEMENT);
                currentDatabase.AddInParameter(vCommand, "icmentallydisable", DbType.String, vParam.NomineeSC.CMENTALLYDISABLED);
                // Unlike the other dates, this one is formatted in place with "ddMMyyyyHHmmss":
                // two-digit day, month, four-digit year, then 24-hour hours, minutes and seconds,
                // with no separators. It is always 14 characters, and the time of day is kept.
                currentDatabase.AddInParameter(vCommand, "icdateofreceipt", DbType.String, vParam.ClientBaseSC.DRECEIPTDATE.ToString("ddMMyyyyHHmmss"));
                // A null or empty family flag becomes "N", but whitespace is sent as it is,
                // because this check uses IsNullOrEmpty rather than IsNullOrWhiteSpace.
                currentDatabase.AddInParameter(vCommand, "icfamilyflag", DbType.String, string.IsNullOrEmpty(vParam.ClientBaseSC.CSETFAMILYACC)? "N": vParam.ClientBaseSC.CSETFAMILYACC);
                currentDatabase.AddInParameter(vCommand, "iccustodianemail", DbType.String, vParam.BackOfficeFirstSC.CCUSTODIANPMSEMAIL);
                currentDatabase.AddInParameter(vCommand, "icecsflag", DbType.String, vParam.BackOfficeFourthSC.CECSFLAG);
                currentDatabase.AddInParameter(vCommand, "icnomineeisdcode", DbType.String, vParam.NomineeSC.CNOMINEEISDCODE);
                currentDatabase.AddInParameter(vCommand, "icshmobilenumber", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(vCommand, "icshemailid", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDEREEMAILFORMASK);
                currentDatabase.AddInParameter(vCommand, "icthmobilenumber", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERMOBILEFORMASK);
                currentDatabase.AddInParameter(vCommand, "icthemailid", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDEREMAILFORMASK);
                // The nominee number is always 1, so this call carries exactly one main nominee.
                // Nominees 2 and 3 travel in the import-file parameters further down.
                currentDatabase.AddInParameter(vCommand, "innomineeno", DbType.Int32, 1);
                currentDatabase.AddInParameter(vCommand, "icrelationcode", DbType.String, vParam.NomineeSC.CNOMINEERELATIONSHIP);
                currentDatabase.AddInParameter(vCommand, "icresidualcode", DbType.String, vParam.NomineeSC.CNOMINEERESIDUALFLAG);
                currentDatabase.AddInParameter(vCommand, "insharepercent", DbType.Double, vParam.NomineeSC.NNOMINEESHARES);

                currentDatabase.AddInParameter(vCommand, "iCrelationcodenm", DbType.String, vParam.NomineeSC.CNOMINEEGUARDIANRELATIONSHIP);
                currentDatabase.AddInParameter(vCommand, "icresidualcodenm", DbType.String, vParam.NomineeSC.CNOMINEEGUARDIANRESIDUALFLAG);
                // This share percentage is sent as Int32, while the main nominee's share above
                // goes as Double, so a fractional guardian share would be cut to its integer part.
                currentDatabase.AddInParameter(vCommand, "insharepercentnm", DbType.Int32, vParam.NomineeSC.NNOMINEEGUARDIANSHARES);
                // The GST state and number come from BackOfficeFourthSC and are sent under client
                // service-state and GST parameter names.
                currentDatabase.AddInParameter(vCommand, "icclientservicestate", DbType.String, vParam.BackOfficeFourthSC.CGSTSTATE);
                currentDatabase.AddInParameter(vCommand, "icclientgstno", DbType.String, vParam.BackOfficeFourthSC.CGSTNUMBER);

                // The UID status flags use "in" prefixes yet are sent as strings, like the text
                // values around them.
                currentDatabase.AddInParameter(vCommand, "icinstaboflag", DbType.String, vParam.ClientBaseSC.CINSTABOFLAG);
                currentDatabase.AddInParameter(vCommand, "inshuidflag", DbType.String, vParam.SecondThirdHolderSC.CSHUIDSTATUS);
                currentDatabase.AddInParameter(vCommand, "inthuidflag", DbType.String, vParam.SecondThirdHolderSC.CTHUIDSTATUS);
                currentDatabase.AddInParameter(vCommand, "innomineeuidflag", DbType.String, vParam.NomineeSC.CNOMINEEUIDSTATUS);
                currentDatabase.AddInParameter(vCommand, "icgenremarks", DbType.String, vParam.BackOfficeThirdSC.CGENREMARKS);
                currentDatabase.AddInParameter(vCommand, "icrestrictdisissue", DbType.String, vParam.BackOfficeFourthSC.CRESTRICTDISISSUE);
                currentDatabase.AddInParameter(vCommand, "icnmguardianisdcode", DbType.String, vParam.NomineeSC.CNMGUARDIANISDCODE);
                currentDatabase.AddInParameter(vCommand, "icnmguardianmobile", DbType.String, vParam.NomineeSC.CNMGUARDIANPHONEFORMASK);
                currentDatabase.AddInParameter(vCommand, "icnmguardianuid", DbType.String, vParam.NomineeSC.CNMGUARDIANUID);
                currentDatabase.AddInParameter(vCommand, "icnmguardianpan", DbType.String, vParam.NomineeSC.CNMGUARDIANPANFORMASK);
                currentDatabase.AddInParameter(vCommand, "icnmguardianemail", DbType.String, vParam.NomineeSC.CNMGUARDIANEMAILFORMASK);
                currentDatabase.AddInParameter(vCommand, "icnmguardianfax", DbType.String, vParam.NomineeSC.CNMGUARDIANFAX);
                currentDatabase.AddInParameter(vCommand, "icnomineefax", DbType.String, vParam.NomineeSC.CNOMINEEFAX);
                currentDatabase.AddInParameter(vCommand, "icsmartregind", DbType.String, vParam.ClientBaseSC.CSMARTREGIND);
                currentDatabase.AddInParameter(vCommand, "icisdcode2", DbType.String, vParam.ClientBaseSC.CISDCODEIIND);
                currentDatabase.AddInParameter(vCommand, "icguardianuid", DbType.String, vParam.MinorDetailSC.CMINORUID); ;
                currentDatabase.AddInParameter(vCommand, "icguardianpan", DbType.String, vParam.MinorDetailSC.CMINORPANFORMASk);
                currentDatabase.AddInParameter(vCommand, "icguardianisdcode", DbType.String, vParam.MinorDetailSC.CGUARDIANISDCODE);
                currentDatabase.AddInParameter(vCommand, "inguardianuidflag", DbType.String, vParam.MinorDetailSC.CMINORUIDFLAG);
                currentDatabase.AddInParameter(vCommand, "icbonafideflag", DbType.String, vParam.BackOfficeSecondSC.CBONAFIDEFLAG);                
                currentDatabase.AddInParameter(vCommand, "icspecialcategory", DbType.String, vParam.BackOfficeFourthSC.CSPECIALCATEGORY);

                // One KYC number per holder, all from BackOfficeFourthSC. The parameter names
                // differ in case for holders 2 and 3.
                currentDatabase.AddInParameter(vCommand, "ickycnumberholder1", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER1);
                currentDatabase.AddInParameter(vCommand, "ickycnumberHolder2", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER2);
                currentDatabase.AddInParameter(vCommand, "ickycnumberHolder3", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER3);

                currentDatabase.AddInParameter(vCommand, "icnachid", DbType.String, vParam.ClientBaseSC.CNACHID);
                currentDatabase.AddInParameter(vCommand, "icupiid", DbType.String, vParam.ClientBaseSC.CUPIID);

                currentDatabase.AddInParameter(vCommand, "icacopensource", DbType.String, vParam.ClientBaseSC.CACOPENSOURCE);

                // The net worth goes as a string here, while the KRA blocks send their net-worth
                // values as Double.
                currentDatabase.AddInParameter(vCommand, "innetworth", DbType.String, vParam.BackOfficeFirstSC.NNETWORTH);
                currentDatabase.AddInParameter(vCommand, "icoperationmode", DbType.String, vParam.BackOfficeThirdSC.COPERATIONMODE);
                currentDatabase.AddInParameter(vCommand, "iclegalentityidentifier", DbType.String, vParam.BackOfficeThirdSC.CLEGALENTITYIDENTIFIER);
                currentDatabase.AddInParameter(vCommand, "icoptoutnomination", DbType.String, vParam.BackOfficeFirstSC.COPTOUTNOMINATION);
                currentDatabase.AddInParameter(vCommand, "iccommunicationpref", DbType.String, vParam.BackOfficeFirstSC.CCOMMUNICATIONPREF);

                // Only the PMS first name falls back to a single space when null or empty. The
                // other PMS fields are sent as given, including null.
                currentDatabase.AddInParameter(vCommand, "icpmsfirstname", DbType.String, string.IsNullOrEmpty(vParam.PMSDetailsSC.CPMSFIRSTNAME)?" ": vParam.PMSDetailsSC.CPMSFIRSTNAME);
                currentDatabase.AddInParameter(vCommand, "icpmsmiddlename", DbType.String, vParam.PMSDetailsSC.CPMSMIDDLENAME);
                currentDatabase.AddInParameter(vCommand, "icpmslastname", DbType.String, vParam.PMSDetailsSC.CPMSLASTNAME);
                currentDatabase.AddInParameter(vCommand, "icpmstitle", DbType.String, vParam.PMSDetailsSC.CPMSTITLE);
                currentDatabase.AddInParameter(vCommand, "icpmssuffix", DbType.String, vParam.PMSDetailsSC.CPMSSUFFIX);
                currentDatabase.AddInParameter(vCommand, "icpmsfatherhusbandname", DbType.String, vParam.PMSDetailsSC.CPMSFATHERHUSBANDNAME);
                currentDatabase.AddInParameter(vCommand, "icpmsaddress1", DbType.String, vParam.PMSDetailsSC.CPMSADDRESS1);
                currentDatabase.AddInParameter(vCommand, "icpmsaddress2", DbType.String, vParam.PMSDetailsSC.CPMSADDRESS2);
                currentDatabase.AddInParameter(vCommand, "icpmsaddress3", DbType.String, vParam.PMSDetailsSC.CPMSADDRESS3);
                currentDatabase.AddInParameter(vCommand, "icpmscountrycode", DbType.String, vParam.PMSDetailsSC.CPMSCOUNTRYCODE);
                currentDatabase.AddInParameter(vCommand, "icpmscountry", DbType.String, vParam.PMSDetailsSC.CPMSCOUNTRY);
                currentDatabase.AddInParameter(vCommand, "icpmspincode", DbType.String, vParam.PMSDetailsSC.CPMSPINCODE);
                currentDatabase.AddInParameter(vCommand, "icpmsstatecode", DbType.String, vParam.PMSDetailsSC.CPMSSTATECODE);
                currentDatabase.AddInParameter(vCommand, "icpmsstate", DbType.String, vParam.PMSDetailsSC.CPMSSTATE);
                currentDatabase.AddInParameter(vCommand, "icpmscity", DbType.String, vParam.PMSDetailsSC.CPMSCITY);
                // The PMS sequence number and the numeric user-defined fields 3 and 5 go as
                // Double. Everything else in the PMS block is text.
                currentDatabase.AddInParameter(vCommand, "inpmscseqno", DbType.Double, vParam.PMSDetailsSC.NPMSCSEQNO);
                currentDatabase.AddInParameter(vCommand, "icpmsisdcode", DbType.String, vParam.PMSDetailsSC.CPMSISDCODE);
                currentDatabase.AddInParameter(vCommand, "icpmsmobileno", DbType.String, vParam.PMSDetailsSC.CPMSMOBILENO);
                currentDatabase.AddInParameter(vCommand, "idpmsdateofbirth", DbType.String, DALDatabase.GetDate(vParam.PMSDetailsSC.DPMSDATEOFBIRTH));
                currentDatabase.AddInParameter(vCommand, "icpmsfaxno", DbType.String, vParam.PMSDetailsSC.CPMSFAXNO);
                currentDatabase.AddInParameter(vCommand, "icpmsitpan", DbType.String, vParam.PMSDetailsSC.CPMSITPAN);
                currentDatabase.AddInParameter(vCommand, "icaadharnumber", DbType.String, vParam.PMSDetailsSC.CAADHARNUMBER);
                currentDatabase.AddInParameter(vCommand, "icpmsuidverifyflag", DbType.String, vParam.PMSDetailsSC.CPMSUIDVERIFYFLAG);
                currentDatabase.AddInParameter(vCommand, "icpmsitcircle", DbType.String, vParam.PMSDetailsSC.CPMSITCIRCLE);
                currentDatabase.AddInParameter(vCommand, "icpmsemailaddress", DbType.String, vParam.PMSDetailsSC.CPMSEMAILADDRESS);
                currentDatabase.AddInParameter(vCommand, "icpmsuserdefined1", DbType.String, vParam.PMSDetailsSC.CPMSUSERDEFINED1);
                currentDatabase.AddInParameter(vCommand, "icpmsuserdefined2", DbType.String, vParam.PMSDetailsSC.CPMSUSERDEFINED2);
                currentDatabase.AddInParameter(vCommand, "inpmsuserdefined3", DbType.Double, vParam.PMSDetailsSC.NPMSUSERDEFINED3);
                currentDatabase.AddInParameter(vCommand, "icpmsuserdefined4", DbType.String, vParam.PMSDetailsSC.CPMSUSERDEFINED4);
                currentDatabase.AddInParameter(vCommand, "inpmsuserdefined5", DbType.Double, vParam.PMSDetailsSC.NPMSUSERDEFINED5);

                // The fourteen import-file parameters are filled in order from vParam's
                // iCImportFileName properties.
                currentDatabase.AddInParameter(vCommand, "icimportfilename1", DbType.String, vParam.iCImportFileName1);
                currentDatabase.AddInParameter(vCommand, "icimportfilename2", DbType.String, vParam.iCImportFileName2);
                currentDatabase.AddInParameter(vCommand, "icimportfilename3", DbType.String, vParam.iCImportFileName3);
                currentDatabase.AddInParameter(vCommand, "icimportfilename4", DbType.String, vParam.iCImportFileName4);
                currentDatabase.AddInParameter(vCommand, "icimportfilename5", DbType.String, vParam.iCImportFileName5);
                currentDatabase.AddInParameter(vCommand, "icimportfilename6", DbType.String, vParam.iCImportFileName6);
                currentDatabase.AddInParameter(vCommand, "icimportfilename7", DbType.String, vParam.iCImportFileName7);
                currentDatabase.AddInParameter(vCommand, "icimportfilename8", DbType.String, vParam.iCImportFileName8);
                currentDatabase.AddInParameter(vCommand, "icimportfilename9", DbType.String, vParam.iCImportFileName9);
                // Slots 10 and 11 carry the nominee 2 and 3 details and their guardian details
                // rather than file names. Slots 12 to 14 then take iCImportFileName10 to 12, so
                // the slot numbers and property numbers differ by two.
                currentDatabase.AddInParameter(vCommand, "icimportfilename10", DbType.String, vParam.CNOMINEE2ANDNOMINEE3DETAILS);
                currentDatabase.AddInParameter(vCommand, "icimportfilename11", DbType.String, vParam.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS);
                currentDatabase.AddInParameter(vCommand, "icimportfilename12", DbType.String, vParam.iCImportFileName10);
                currentDatabase.AddInParameter(vCommand, "icimportfilename13", DbType.String, vParam.iCImportFileName11);
                currentDatabase.AddInParameter(vCommand, "icimportfilename14", DbType.String, vParam.iCImportFileName12);
                // The BO-modify flag is the literal "N" on every save made through this method.
                currentDatabase.AddInParameter(vCommand, "icbomodifyforcdsl", DbType.String, "N");
                // Runs only after every parameter has been added, so it sees the complete list,
                // and before execution.
                Analyser.AnalyseParameter(vCommand, false);
                // Executed as a non-query. Any rows the procedure might select are not read; only
                // the value fetched next is used.
                currentDatabase.ExecuteNonQuery(vCommand);
                // Read only after successful execution. If ExecuteNonQuery throws, this line is
                // skipped and vResult stays null.
                vResult = DALDatabase.GetResult(currentDatabase, vCommand);
            }                          
            catch (Exception exp)
            {
                // Errors from building the several hundred parameters and from execution all end
                // up here, passed to SendException.
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
            // Null unless GetResult completed. Otherwise it is the text GetResult read from the
            // command.
            return vResult;
        }

        /// <summary>
        /// Streams every bank row, with name, code, branch and id, to vBorrowReader, sorted by bank
        /// name. It takes no filter and no firm number, so all firms see the same list.
        /// </summary>
        public void GetBankDetails(BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            string vQuery = string.Empty;
            try
            {
                // The query has no parameters. The string pieces join with a leading space on the
                // second part, so the column list and FROM stay separated.
                vQuery = "select tblcdslbank.cdpbankname, tblcdslbank.cdpbankmicrcode, tblcdslbank.cdpbranch, tblcdslbank.ndpbankid " +
                          " from tblcdslbank order by tblcdslbank.cdpbankname";
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Finds banks whose code contains the given text anywhere, sorted by name. The code in
        /// vBankMasterSC is the only input used.
        /// </summary>
        public void CheckBankDetails(BankMasterSC vBankMasterSC, BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            string vQuery = string.Empty;
            try
            {
                // The pattern is built in SQL with '%' on both sides of the bind value. For
                // example "4001" matches any code containing "4001", not only codes starting with
                // it. In Oracle a null bind joins as empty text, so the pattern becomes '%%' and
                // every row with a non-null code matches.
                vQuery = @"select tblcdslbank.cdpbankname, tblcdslbank.cdpbankmicrcode, 
tblcdslbank.cdpbranch, tblcdslbank.ndpbankid from tblcdslbank where tblcdslbank.cdpbankmicrcode like '%' || :pmicrcode || '%' order by tblcdslbank.cdpbankname";
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                // The code is bound rather than formatted into the text, so characters in it stay
                // data. A '%' or '_' inside it still acts as a LIKE wildcard.
                currentDatabase.AddInParameter(vCommand, "pmicrcode", DbType.String, vBankMasterSC.CDPBANKMICRCODE);
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Streams all reason codes with their descriptions to vBorrowReader, ordered by code.
        /// There is no filter.
        /// </summary>
        public void GetResonCode(BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            string vQuery = string.Empty;
            try
            {
                // Ordering is on the code column, so codes sort as text; for example "10" comes
                // before "9".
                vQuery = "select TBLCDSLCHANGENAMEREASON.cdescription, TBLCDSLCHANGENAMEREASON.creasoncode from TBLCDSLCHANGENAMEREASON " +
                         " order by TBLCDSLCHANGENAMEREASON.creasoncode";
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Same lookup as GetResonCode, narrowed to codes that contain the given text. The value
        /// comes from vHolderDetailSC.CREASONCODE.
        /// </summary>
        public void CheckReasonCode(HolderDetailSC vHolderDetailSC, BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            string vQuery = string.Empty;
            try
            {
                // The bind value is wrapped in '%' on both sides by the SQL. "2" matches "12",
                // "20" and "2". A null value gives '%%' and lists every non-null code.
                vQuery = @"select TBLCDSLCHANGENAMEREASON.cdescription, TBLCDSLCHANGENAMEREASON.creasoncode from TBLCDSLCHANGENAMEREASON
                 where TBLCDSLCHANGENAMEREASON.creasoncode like '%' || :preasoncode || '%' order by TBLCDSLCHANGENAMEREASON.creasoncode";
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                // The bind name "preasoncode" matches ":preasoncode" in the text.
                currentDatabase.AddInParameter(vCommand, "preasoncode", DbType.String, vHolderDetailSC.CREASONCODE);
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Runs the export procedure with the option, file name, firm number and main option. It
        /// reads nothing back, so the caller sees only whether execution failed.
        /// </summary>
        public void ExportToExcelForClientMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vMAINOPTION)
        {
            DbCommand vCommand = null;
            try
            {
                // The procedure name has no package part, unlike the other procedures in this
                // class.
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_excelii");
                currentDatabase.AddInParameter(vCommand, "icoption", DbType.String, vCOPTION);
                currentDatabase.AddInParameter(vCommand, "icexportfilename", DbType.String, vCEXPORTFILENAME);
                currentDatabase.AddInParameter(vCommand, "infirmnumber", DbType.Int32, vNFIRMNUMBER);
                currentDatabase.AddInParameter(vCommand, "icmainoption", DbType.String, vMAINOPTION);
                // The file directory is always a single space rather than an argument. As
                // elsewhere, a space is a non-null value where Oracle would treat an empty string
                // as NULL.
                currentDatabase.AddInParameter(vCommand, "icfiledirectory", DbType.String, " ");
                // The export is run as a non-query. Whatever the procedure produces is not
                // returned through this method.
                currentDatabase.ExecuteNonQuery(vCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Looks for other clients already using a given email, mobile number or PAN. vHELPOPTION
        /// picks which column and which pair of tables to search. A cheap count runs first, and a
        /// detailed listing is streamed to vBorrowReader only when the count is above zero.
        /// </summary>
        public void CheckDuplicateMobileNoAndEmailID(int vFirmnumber, string vHELPOPTION, string vEmailOrMoBileNo,string vInternalReferenceNo, BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            string vQuery = string.Empty;
            // Holds the count from whichever branch ran. When no branch matches it stays 0 and
            // nothing is read.
            int nCount = 0;
                        
            try
            {
               // String.Equals is case-sensitive: "EmailID" matches, "emailid" does not, and no
               // branch runs for it. A null vHELPOPTION throws NullReferenceException, which goes
               // to SendException. The five tests are separate ifs, but since the option strings
               // all differ, at most one branch runs.
               if (vHELPOPTION.Equals("EmailID"))
                {
                    // The count compares trimmed values exactly, so letter case matters here. The
                    // listing query below also applies upper() to both sides.
                    vQuery = string.Format("select count(*) as nitpannumber from  TBLCDSLCLDETAILS where TBLCDSLCLDETAILS.nfirmnumber={0} and trim(TBLCDSLCLDETAILS.cemailaddress)=trim(:pvalue) ", vFirmnumber);
                    vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                    currentDatabase.AddInParameter(vCommand, "pvalue", DbType.String, vEmailOrMoBileNo);
                    // With a count of 0 the listing query is skipped and vBorrowReader receives
                    // nothing, which is how the caller learns of no duplicates.
                    nCount = DALDatabase.ExecuteScalarInt(currentDatabase, vCommand);

                    // Only a positive count leads to the listing. Both this count and the listing
                    // use the same firm and value.
                    if (nCount > 0)
                    {
                        // The first half lists clients whose main detail row holds the address.
                        // The second half lists clients whose row in Tblcdslcldetailscdas holds
                        // it, leaving out any BO ID that has a row there with the given internal
                        // reference. UNION drops identical rows, and "order by 2,4" sorts by the
                        // Type label and then by BO ID.
                        vQuery = string.Format(@"select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main EmailID' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   TBLCDSLCLDETAILS.daccountopeningdate as ""A/c Op Date""
                                              from TBLCDSLCLDETAILS, TBLCDSLCLMAST
                                             where TBLCDSLCLDETAILS.nfirmnumber = {0}
                                               and upper(trim(TBLCDSLCLDETAILS.cemailaddress)) = upper(trim(:pvalue1))
                                               and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid
                                           union 
                                           select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified EmailID' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   Tblcdslcldetailscdas.daccountopeningdate as ""A/c Op Date""
                                              from Tblcdslcldetailscdas, TBLCDSLCLMAST
                                             where Tblcdslcldetailscdas.nfirmnumber = {1}
                                               and upper(trim(Tblcdslcldetailscdas.cemailaddress)) = upper(trim(:pvalue2))
                                               and not exists (select 'x' from Tblcdslcldetailscdas t where
                                                    Tblcdslcldetailscdas.nfirmnumber=t.nfirmnumber
                                                    and Tblcdslcldetailscdas.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                               and Tblcdslcldetailscdas.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and Tblcdslcldetailscdas.cclientboid = TBLCDSLCLMAST.cclientboid
                                             order by 2,4", 
                                            vFirmnumber, vFirmnumber);
                        vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                        currentDatabase.AddInParameter(vCommand, "pvalue1", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "pvalue2", DbType.String, vEmailOrMoBileNo);
                        // The reference number feeds the NOT EXISTS test. A client with a row
                        // under this reference drops out of the second half of the listing, while
                        // its main-row match in the first half stays.
                        currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vInternalReferenceNo);
                        DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
                    }
                }
               // The mirror of the "EmailID" branch. The count runs on Tblcdslcldetailscdas, and
               // the two halves of the listing swap tables.
               if (vHELPOPTION.Equals("EmailIDCDSL"))
               {
                   // As in the main-table branch, the count is case-sensitive after trimming,
                   // while the listing ignores case.
                   vQuery = string.Format("select count(*) as nitpannumber from  Tblcdslcldetailscdas where Tblcdslcldetailscdas.nfirmnumber={0} and trim(Tblcdslcldetailscdas.cemailaddress)= trim(:pvalue) ", vFirmnumber);
                   vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                   currentDatabase.AddInParameter(vCommand, "pvalue", DbType.String, vEmailOrMoBileNo);
                   nCount = DALDatabase.ExecuteScalarInt(currentDatabase, vCommand);

                   if (nCount > 0)
                   {
                       // Rows found in Tblcdslcldetailscdas are labelled 'Main EmailID' here, and
                       // rows from TBLCDSLCLDETAILS 'Modified EmailID'. That is the reverse of the
                       // table-to-label pairing in the "EmailID" branch. The NOT EXISTS filter now
                       // applies to TBLCDSLCLDETAILS.
                       vQuery = string.Format(@"select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main EmailID' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   Tblcdslcldetailscdas.daccountopeningdate as ""A/c Op Date""
                                              from Tblcdslcldetailscdas, TBLCDSLCLMAST
                                             where Tblcdslcldetailscdas.nfirmnumber = {0}
                                               and upper(trim(Tblcdslcldetailscdas.cemailaddress)) = upper(trim(:pvalue1))
                                               and Tblcdslcldetailscdas.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and Tblcdslcldetailscdas.cclientboid = TBLCDSLCLMAST.cclientboid
                                           union 
                                           select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified EmailID' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   TBLCDSLCLDETAILS.daccountopeningdate as ""A/c Op Date""
                                              from TBLCDSLCLDETAILS, TBLCDSLCLMAST
                                             where TBLCDSLCLDETAILS.nfirmnumber = {1}
                                               and upper(trim(TBLCDSLCLDETAILS.cemailaddress)) = upper(trim(:pvalue2))
                                               and not exists (select 'x' from TBLCDSLCLDETAILS t where
                                                    TBLCDSLCLDETAILS.nfirmnumber=t.nfirmnumber
                                                    and TBLCDSLCLDETAILS.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                               and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid
                                             order by 2,4",
                                           vFirmnumber, vFirmnumber);
                       vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                       currentDatabase.AddInParameter(vCommand, "pvalue1", DbType.String, vEmailOrMoBileNo);
                       currentDatabase.AddInParameter(vCommand, "pvalue2", DbType.String, vEmailOrMoBileNo);
                       currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vInternalReferenceNo);
                       DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
                   }
               }
               // The mobile-number check compares the telephone column after trimming only.
               // Neither the count nor the listing applies upper().
               if (vHELPOPTION.Equals("MobileNo"))
                {
                    // A stored number with spaces inside it does not match one without them, since
                    // trim removes only leading and trailing spaces.
                    vQuery = string.Format("select count(*) as nitpannumber from  TBLCDSLCLDETAILS where TBLCDSLCLDETAILS.nfirmnumber={0} and trim(TBLCDSLCLDETAILS.cclienttelephoneno)= trim(:pvalue) ", vFirmnumber);
                    vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                    currentDatabase.AddInParameter(vCommand, "pvalue", DbType.String, vEmailOrMoBileNo);
                    nCount = DALDatabase.ExecuteScalarInt(currentDatabase, vCommand);

                    if (nCount > 0)
                    {
                        // The telephone-indicator conditions in this SQL are commented out with
                        // "--". Any telephone number, of whatever indicator, is matched.
                        vQuery = string.Format(@"select TBLCDSLCLDETAILS.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main Mobile No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLDETAILS.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   TBLCDSLCLDETAILS.daccountopeningdate as ""A/c Op Date""
                                              from TBLCDSLCLDETAILS, TBLCDSLCLMAST
                                             where TBLCDSLCLDETAILS.nfirmnumber = {0}
                                               and trim(TBLCDSLCLDETAILS.cclienttelephoneno) = trim(:pvalue1)
                                             --  and TBLCDSLCLDETAILS.ctelindicator = 'M'
                                               and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid
                                             union
                                             select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified Mobile No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   Tblcdslcldetailscdas.daccountopeningdate as ""A/c Op Date""
                                              from Tblcdslcldetailscdas, TBLCDSLCLMAST
                                             where Tblcdslcldetailscdas.nfirmnumber = {1}
                                               and trim(Tblcdslcldetailscdas.cclienttelephoneno) = trim(:pvalue2)
                                               and not exists (select 'x' from Tblcdslcldetailscdas t where
                                                    Tblcdslcldetailscdas.nfirmnumber=t.nfirmnumber
                                                    and Tblcdslcldetailscdas.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                           --    and Tblcdslcldetailscdas.ctelindicator = 'M'
                                               and Tblcdslcldetailscdas.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and Tblcdslcldetailscdas.cclientboid = TBLCDSLCLMAST.cclientboid
                                             order by 2,4", vFirmnumber, vFirmnumber);
                        vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                        currentDatabase.AddInParameter(vCommand, "pvalue1", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "pvalue2", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vInternalReferenceNo);
                        DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
                    }
                }
               // Mirror of the "MobileNo" branch. The count looks at Tblcdslcldetailscdas and the
               // listing puts that table's matches first.
               if (vHELPOPTION.Equals("MobileNoCDSL"))
                {
                    vQuery = string.Format("select count(*) as nitpannumber from  Tblcdslcldetailscdas where Tblcdslcldetailscdas.nfirmnumber={0} and trim(Tblcdslcldetailscdas.cclienttelephoneno)= trim(:pvalue) ", vFirmnumber);
                    vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                    currentDatabase.AddInParameter(vCommand, "pvalue", DbType.String, vEmailOrMoBileNo);
                    nCount = DALDatabase.ExecuteScalarInt(currentDatabase, vCommand);

                    if (nCount > 0)
                    {
                        // Here the Tblcdslcldetailscdas matches are labelled 'Modified Mobile No.'
                        // and the other table's 'Main Mobile No.'. The NOT EXISTS filter applies
                        // to TBLCDSLCLDETAILS.
                        vQuery = string.Format(@"select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified Mobile No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   Tblcdslcldetailscdas.daccountopeningdate as ""A/c Op Date""
                                              from Tblcdslcldetailscdas, TBLCDSLCLMAST
                                             where Tblcdslcldetailscdas.nfirmnumber = {0}
                                               and trim(Tblcdslcldetailscdas.cclienttelephoneno) = trim(:pvalue1)
                                           --    and Tblcdslcldetailscdas.ctelindicator = 'M'
                                               and Tblcdslcldetailscdas.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and Tblcdslcldetailscdas.cclientboid = TBLCDSLCLMAST.cclientboid
                                             union
                                             select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                  'Main Mobile No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   TBLCDSLCLDETAILS.daccountopeningdate as ""A/c Op Date""
                                              from TBLCDSLCLDETAILS, TBLCDSLCLMAST
                                             where TBLCDSLCLDETAILS.nfirmnumber = {1}
                                               and trim(TBLCDSLCLDETAILS.cclienttelephoneno) = trim(:pvalue2)
                                               and not exists (select 'x' from TBLCDSLCLDETAILS t where
                                                    TBLCDSLCLDETAILS.nfirmnumber=t.nfirmnumber
                                                    and TBLCDSLCLDETAILS.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                          --     and TBLCDSLCLDETAILS.ctelindicator = 'M'
                                               and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid
                                             order by 2,4", vFirmnumber, vFirmnumber);
                        vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                        currentDatabase.AddInParameter(vCommand, "pvalue1", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "pvalue2", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vInternalReferenceNo);
                        DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
                    }
                }
               // The PAN check has only this form, which counts in Tblcdslcldetailscdas. The
               // method has no branch that starts the count from the main detail table for PAN.
               if (vHELPOPTION.Equals("PANCDSL"))
                {
                    // The PAN is compared after trimming, with no case change. A PAN stored in
                    // lower case does not match an upper-case input.
                    vQuery = string.Format("select count(*) as nitpannumber from  Tblcdslcldetailscdas where Tblcdslcldetailscdas.nfirmnumber={0} and trim(Tblcdslcldetailscdas.citpannumber)= trim(:pvalue) ", vFirmnumber);
                    vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                    currentDatabase.AddInParameter(vCommand, "pvalue", DbType.String, vEmailOrMoBileNo);
                    nCount = DALDatabase.ExecuteScalarInt(currentDatabase, vCommand);

                    if (nCount > 0)
                    {
                        // The 'Modified Pan No.' half lists every Tblcdslcldetailscdas match. The
                        // 'Main Pan No.' half leaves out any BO ID that has a TBLCDSLCLDETAILS row
                        // carrying the given internal reference.
                        vQuery = string.Format(@"select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified Pan No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   Tblcdslcldetailscdas.daccountopeningdate as ""A/c Op Date""
                                              from Tblcdslcldetailscdas, TBLCDSLCLMAST
                                             where Tblcdslcldetailscdas.nfirmnumber = {0}
                                               and trim(Tblcdslcldetailscdas.citpannumber) = trim(:pvalue1)
                                               and Tblcdslcldetailscdas.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and Tblcdslcldetailscdas.cclientboid = TBLCDSLCLMAST.cclientboid
                                             union
                                             select TBLCDSLCLMAST.nfirmnumber as ""FIRMNUMBER"",
                                                  'Main Pan No.' as ""Type"",
                                                   TBLCDSLCLMAST.cclientname as ""Client Name"",
                                                   TBLCDSLCLMAST.cclientboid as ""Client BO ID"", TBLCDSLCLMAST.cbranchcode as ""Branch"",
                                                   TBLCDSLCLMAST.cfamilycode as ""Family"",
                                                   TBLCDSLCLDETAILS.daccountopeningdate as ""A/c Op Date""
                                              from TBLCDSLCLDETAILS, TBLCDSLCLMAST
                                             where TBLCDSLCLDETAILS.nfirmnumber = {1}
                                               and trim(TBLCDSLCLDETAILS.citpannumber) = trim(:pvalue2)
                                               and not exists (select 'x' from TBLCDSLCLDETAILS t where
                                                    TBLCDSLCLDETAILS.nfirmnumber=t.nfirmnumber
                                                    and TBLCDSLCLDETAILS.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                               and TBLCDSLCLDETAILS.nfirmnumber = TBLCDSLCLMAST.nfirmnumber
                                               and TBLCDSLCLDETAILS.cclientboid = TBLCDSLCLMAST.cclientboid
                                             order by 2,4", vFirmnumber, vFirmnumber);
                        vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                        currentDatabase.AddInParameter(vCommand, "pvalue1", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "pvalue2", DbType.String, vEmailOrMoBileNo);
                        currentDatabase.AddInParameter(vCommand, "prefno", DbType.String, vInternalReferenceNo);
                        DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
                    }              
                }
            }
            catch (Exception exp)
            {
                // A failure in any branch, including the null-option case, goes to SendException.
                DALException.SendException(exp);
            }
            finally
            {
                // Only the last command assigned is disposed here, because each branch reassigns
                // vCommand.
                if (vCommand != null) vCommand.Dispose();
            }
        }

        /// <summary>
        /// Loads the nominee list and the POA list of one client in a single procedure call and
        /// returns them as a DataSet.
        /// </summary>
        public DataSet GetMainNomineeDetails(int vFirmNumber, string vClientBOID)
        {
            DbCommand vCommand = null;
            DataSet vResult = null;
            try
            {
                vCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcdslmainnomineename");
                currentDatabase.AddInParameter(vCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddInParameter(vCommand, "icclientboid", DbType.String, vClientBOID);
                // Two cursors are bound in this order, nominees then POA. The tables
                // ExecuteDataSet builds follow the order in which the procedure returns them.
                DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_nomineelist");
                DALDatabase.AddCursor(currentDatabase, vCommand, "cur_out_poalist");
                // Unlike GetClientDetails, this fills and returns a DataSet itself instead of
                // streaming to a BorrowReader. If execution throws, vResult stays null and null is
                // returned unless SendException throws.
                vResult = currentDatabase.ExecuteDataSet(vCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
            return vResult;
        }

        /// <summary>
        /// Streams the BO IDs in TBLCDSLCLMASTINSTA for the firm whose used flag is 'N' to
        /// vBorrowReader.
        /// </summary>
        public void GetInstaBOIDList(int vFirmNumber, BorrowReader vBorrowReader)
        {
            DbCommand vCommand = null;
            try
            {
                // The firm number is the only value and is formatted in as an int. The 'N' filter
                // is fixed in the text.
                string vQuery = string.Format(@"select TBLCDSLCLMASTINSTA.cclientboid from TBLCDSLCLMASTINSTA where TBLCDSLCLMASTINSTA.nfirmnumber={0} and TBLCDSLCLMASTINSTA.cBoIdUsed = 'N'", vFirmNumber);
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                DALDatabase.ExecuteReader(currentDatabase, vCommand, vBorrowReader);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }        
        }

        /// <summary>
        /// Returns the cinstaflag of a client with status 'I', found either by internal reference
        /// or by BO ID. issearchonref picks which column cclientid is compared with.
        /// </summary>
        public string CheckForInstaBOID(bool issearchonref,int nfirmnumber, string cclientid)
        {
            DbCommand vCommand = null;
            string result = null;
            try
            {
                string vQuery = null;
                // true searches cdpinternalreferenceno and false searches cclientboid. The same
                // bind variable :pclientid is used in both, so one AddInParameter serves either
                // text.
                if (issearchonref)
                    vQuery =
                        string.Format("select TBLCDSLCLMAST.cinstaflag from TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} and TBLCDSLCLMAST.cdpinternalreferenceno =:pclientid and TBLCDSLCLMAST.cclientstatus='I'", nfirmnumber);
                else
                    vQuery =
                        string.Format("select TBLCDSLCLMAST.cinstaflag from TBLCDSLCLMAST where TBLCDSLCLMAST.nfirmnumber = {0} and TBLCDSLCLMAST.cclientboid =:pclientid and TBLCDSLCLMAST.cclientstatus='I'", nfirmnumber);
                vCommand = currentDatabase.GetSqlStringCommand(vQuery);
                // Bound by name, so the same parameter fits whichever query was chosen.
                currentDatabase.AddInParameter(vCommand, "pclientid", DbType.String, cclientid);
               // If more than one row matched, the value depends on how ExecuteScalarString picks
               // among them.
               result= DALDatabase.ExecuteScalarString(currentDatabase, vCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Counts the rows in tblcdslclupdated for this BO ID and firm with status flag 'E',
        /// returning the count as text. The count is made only when the firm's parameter row has
        /// cbomodifyautoreinitbatch set to 'Y'.
        /// </summary>
        public string CheckForDPH1BOID(bool issearchonref, int lnfirmnumber, string lcclientid)
        {
            DbCommand vCommand = null;
            string result = null;
            // Built in pieces with AppendFormat. The pieces without placeholders pass through
            // unchanged, and each piece starts with a space so the clauses stay separated.
            System.Text.StringBuilder vQuery=new System.Text.StringBuilder();
            try
            {
                vQuery.AppendFormat("select count(*) from tblcdslclupdated where ");
                // The BO ID is bound as :pclientboid, while the firm number is formatted in as an
                // int, both here and in the subquery below.
                vQuery.AppendFormat(" cclientboid= :pclientboid and nfirmnumber={0} ", lnfirmnumber);
                // The EXISTS subquery does not depend on the outer row. If the firm has no
                // parameter row with 'Y', the count is 0 however many 'E' rows there are.
                vQuery.AppendFormat(" and cstatusflag='E' and exists (select 'x' from tblcdslparameter where nfirmnumber={0} ",lnfirmnumber);
                vQuery.AppendFormat(" and tblcdslparameter.cbomodifyautoreinitbatch='Y') ");

                vCommand = currentDatabase.GetSqlStringCommand(vQuery.ToString());
                currentDatabase.AddInParameter(vCommand, "pclientboid", DbType.String, lcclientid);
                // COUNT(*) always returns one row, so the text is a number such as "0" or "3". The
                // string stays null only if the query fails before a value is assigned.
                result = DALDatabase.ExecuteScalarString(currentDatabase, vCommand);
            }
            catch (Exception exp)
            {
                DALException.SendException(exp);
            }
            finally
            {
                if (vCommand != null) vCommand.Dispose();
            }
            // The caller receives the count as a string and must convert it to compare with zero.
            return result;
        }
    }
}
