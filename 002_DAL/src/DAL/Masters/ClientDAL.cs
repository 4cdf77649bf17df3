/*
 * Reads, saves and checks client master records for one firm through the currentDatabase object
 * inherited from DALBase. Stored procedures in the dpcdsl schema do the heavy work: loading a
 * client together with its lookup lists, saving a whole client in one call with several hundred
 * input parameters, reverting details, returning nominee and POA lists, and running an Excel
 * export. Plain SQL text commands handle the smaller jobs: bank and reason-code lookups, the
 * default fee code and state, unused BO IDs, and duplicate mobile number or e-mail checks. Most
 * read methods return nothing themselves. They hand the finished command and a caller-supplied
 * BorrowReader to ExecuteReader, so rows reach the caller through that object. Every method builds
 * its own DbCommand, passes any exception to DALException.SendException and disposes the command
 * held in cmd in a finally block, so calls share no state beyond the database object and the
 * current user.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Model.Masters;
using Model.Masters.Client;


    namespace DAL.Masters
    {
        /// <summary>
        /// Sealed, so its behaviour can be changed only here. Neither currentDatabase nor
        /// CurrUserObj is declared in this class, so both come from DALBase. Every method runs its
        /// commands against currentDatabase. GetClientDetails, GetRevertDetails and
        /// SaveClientDetails also read the login name, financial year or branch-login flag from
        /// CurrUserObj. Those values therefore depend on the user object the instance was built
        /// with, not on any method argument.
        /// </summary>
        public sealed class ClientDAL : DALBase
        {
            /// <summary>
            /// The user object goes only to the base constructor and nothing else happens here. The
            /// later reads of CurrUserObj.IsBranchLogin, LoginName and CFINANCIALYEAR in this class
            /// rely on what the base keeps from this argument. An instance therefore speaks for the
            /// user it was created with, and reusing one instance for another user would send the
            /// first user's name and financial year to the procedures.
            /// </summary>
            public ClientDAL(Model.Authentication.UserSC vCurrUserObj)
                : base(vCurrUserObj)
            { }

            /// <summary>
            /// Loads one client record and its lookup lists through
            /// dpcdsl.pk_clientmaster.sp_getclientrecord. The caller supplies the firm number, the
            /// BO ID and five string switches (load, paging, search on internal reference,
            /// modify-for-CDSL and zoom), which go to the procedure unchanged. The branch flag,
            /// login name and financial year are then added from the current user. The result rows
            /// go to the caller through vBorrowReader via ExecuteReader, with one cursor parameter
            /// bound for each entry returned by GetTableNames.
            /// </summary>
            public DataSet GetClientDetails(int vFirmNumber, string vClientBOID, string vPagerOption, string vCalledToZoom, string vModifyForCDSL, string vCONFORMLOAD, string vCSEARCHONINSTREF, BorrowReader vBorrowReader)
            {
                DataSet vDataSetNextOrPrev = new DataSet();
                DbCommand cmd = null;
                try
                {
                    // Only the length of this array is used in this method: it decides how many
                    // cursor parameters are bound. The names themselves are never read here.
                    // Because GetTableNames builds a new array on every call, each load allocates
                    // the full set of 206 strings just to count them.
                    string[] TblNamearr = GetTableNames();
                    // All input parameters are added before any cursor, so the cursor parameters
                    // always sit at the end of the parameter list. A new input must go above the
                    // cursor loop to keep that layout, because anything added after the loop would
                    // land behind the cursors.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_getclientrecord");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBOID);
                    // The C# argument names and the procedure parameter names do not line up:
                    // vCONFORMLOAD feeds icfirst and vPagerOption feeds icrefresh. When you trace
                    // a value from a caller into the procedure, follow the order in this list
                    // rather than matching names.
                    currentDatabase.AddInParameter(cmd, "icfirst", DbType.String, vCONFORMLOAD);
                    currentDatabase.AddInParameter(cmd, "icrefresh", DbType.String, vPagerOption);
                    currentDatabase.AddInParameter(cmd, "icsearchonintref", DbType.String, vCSEARCHONINSTREF);
                    currentDatabase.AddInParameter(cmd, "icmodifyforcdsl", DbType.String, vModifyForCDSL);
                    // These three values come from the current user and not from the method's
                    // arguments. Two users asking for the same BO ID can therefore send different
                    // branch flags, login names and financial years to the procedure, and get
                    // different results back if the procedure uses them.
                    currentDatabase.AddInParameter(cmd, "iccalledfrombrach", DbType.String, CurrUserObj.IsBranchLogin);
                    currentDatabase.AddInParameter(cmd, "iccalledtozoom", DbType.String, vCalledToZoom);
                    currentDatabase.AddInParameter(cmd, "icuser", DbType.String, CurrUserObj.LoginName);
                    currentDatabase.AddInParameter(cmd, "icfinyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                    // The counter runs from 1 up to and including the array length. With 206 names
                    // the cursors bound are cur_out_table_1 through cur_out_table_206. The suffix
                    // always runs one ahead of the array index: index 0 goes with suffix 1 and
                    // index 205 with suffix 206.
                    int tableCounter = 1;
                    while (tableCounter <= TblNamearr.Count())
                    {
                        // AddCursor is called once per array entry, with a generated parameter
                        // name. Adding or removing an entry in GetTableNames changes how many
                        // cursor parameters sp_getclientrecord receives, so the array and the
                        // procedure's cursor list have to change together.
                        AddCursor(currentDatabase, cmd, "cur_out_table_" + tableCounter);
                        tableCounter++;
                    }

                    // The true argument is passed on both stored-procedure reads that go through
                    // ExecuteReader in this class (here and in GetRevertDetails). The plain SQL
                    // reads call the overload without it, so keep to that pattern when you add a
                    // new read of either kind.
                    ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                }
                catch (Exception Ex)
                {
                    // Any failure while building the command, binding a parameter or executing is
                    // passed to DALException.SendException. What reaches the caller after that
                    // depends on that helper, not on this method.
                    DALException.SendException(Ex);
                }
                finally
                {
                    // The finally block runs both on success and after the catch. The command is
                    // therefore disposed even when execution fails or SendException itself throws.
                    if (cmd != null)
                        cmd.Dispose();
                }
                return vDataSetNextOrPrev;
            }

            /// <summary>
            /// Runs dpcdsl.pk_cdslbomodify.sp_clrevertdetails for one client of the firm and sends
            /// its single cursor, cur_out_cldetails, to vBorrowReader. vOption and vRevertStatus
            /// pass through unchanged, and the login name and financial year come from the current
            /// user. The method returns nothing, so the caller gets the reverted details only
            /// through the BorrowReader it passed in.
            /// </summary>
            public void GetRevertDetails(int vFirmNumber, string vClientBOID, string vOption, string vRevertStatus, BorrowReader vBorrowReader)
            {
                string command = null;
                DbCommand cmd = null;

                try
                {
                    // As in SaveClientDetails, the calls to SetResult and GetResult wrap the whole
                    // binding and execution sequence. The two have to stay in that relative order
                    // around the execute call.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_cdslbomodify.sp_clrevertdetails");

                    // SetResult runs before the first AddInParameter, so whatever it does to the
                    // command happens before any input is bound. Moving it below the inputs would
                    // change the position of anything it adds relative to the firm number and BO
                    // ID.
                    SetResult(currentDatabase, cmd);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBOID);
                    currentDatabase.AddInParameter(cmd, "icoption", DbType.String, vOption);
                    currentDatabase.AddInParameter(cmd, "icloginname", DbType.String, CurrUserObj.LoginName);
                    currentDatabase.AddInParameter(cmd, "icfinancialyear", DbType.String, CurrUserObj.CFINANCIALYEAR);
                    currentDatabase.AddInParameter(cmd, "icrevertstatus", DbType.String, vRevertStatus);
                    // The cursor is bound after every input, the same layout GetClientDetails
                    // uses. A new input parameter belongs above this call.
                    AddCursor(currentDatabase, cmd, "cur_out_cldetails");

                    ExecuteReader(currentDatabase, cmd, vBorrowReader, true);
                    // GetResult runs only after ExecuteReader has returned. Moving it above that
                    // call would read the command before the procedure had run.
                    command = GetResult(currentDatabase, cmd);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Builds a fresh 206-slot array of result-table names on every call. It reads no
            /// instance state, so it is static and callable without an instance. Inside this class
            /// only its length matters, through the cursor loop in GetClientDetails. Entries 0 to
            /// 51 mostly carry their index as a prefix, and entries from 52 on do not. The later
            /// blocks repeat one lookup set per holder, with suffixes 2, 3, ni, ai, ckyc1 to ckyc3,
            /// cgrd and cpoa.
            /// </summary>
            public static string[] GetTableNames()
            {
                string[] tblNameArr = null;
                // The size must equal the highest assigned index plus one. The last assignment
                // writes index 205, so exactly 206 slots are filled. Adding a name without raising
                // this count makes that assignment throw IndexOutOfRangeException. Raising the
                // count without assigning the new slot leaves a null there, which Count still
                // includes, so GetClientDetails would bind an extra cursor for it.
                int tblCount = 206;

                try
                {
                    tblNameArr = new string[tblCount];

                    // In entries 0 to 51 the name usually begins with its own index followed by an
                    // underscore; '5_Category' sits at index 5, for example. Within this range
                    // that makes it easy to check that an entry sits where its name says it
                    // should.
                    tblNameArr[0] = "0_Client";
                    tblNameArr[1] = "1_ClientDetails";
                    tblNameArr[2] = "2_Product";
                    tblNameArr[3] = "3_Status";
                    tblNameArr[4] = "4_SubStatus";
                    tblNameArr[5] = "5_Category";
                    tblNameArr[6] = "6_StaffRelative";
                    tblNameArr[7] = "7_Title";
                    tblNameArr[8] = "8_State";
                    tblNameArr[9] = "9_PhoneIndicator";
                    tblNameArr[10] = "10_Nationality";
                    tblNameArr[11] = "11_Occupation";
                    tblNameArr[12] = "12_Gender";
                    tblNameArr[13] = "13_BranchName";
                    tblNameArr[14] = "14_FamilyName";
                    tblNameArr[15] = "15_BankAccountType";
                    tblNameArr[16] = "16_Currency";
                    tblNameArr[17] = "17_Education";
                    tblNameArr[18] = "18_Billing";
                    tblNameArr[19] = "19_Statement";
                    tblNameArr[20] = "20_GEO";
                    tblNameArr[21] = "21_AI";
                    tblNameArr[22] = "22_Launguage";
                    tblNameArr[23] = "23_Category4";
                    tblNameArr[24] = "24_PanEnclosed";
                    tblNameArr[25] = "25_PanExemptedCode";
                    tblNameArr[26] = "26_CompanyCode";
                    tblNameArr[27] = "27_Nationality1";
                    tblNameArr[28] = "28_ResdStatusCode1";
                    tblNameArr[29] = "29_NRIProofCode1";
                    tblNameArr[30] = "30_CorState";
                    tblNameArr[31] = "31_CorCountry";
                    tblNameArr[32] = "32_CorAddProof";
                    tblNameArr[33] = "33_AICode1";
                    tblNameArr[34] = "11_Occupation";
                    tblNameArr[35] = "35_MaritalStatus1";
                    tblNameArr[36] = "36_PEPStatus1";
                    tblNameArr[37] = "37_DocSubmission1";
                    tblNameArr[38] = "38_PanExemptId";
                    tblNameArr[39] = "39_FeesMainCode";
                    tblNameArr[40] = "40_Remissier";
                    tblNameArr[41] = "41_RemissierIndividual";
                    tblNameArr[42] = "42_SMSOutput";
                    tblNameArr[43] = "43";
                    tblNameArr[44] = "44_BOAutorisedSignatory";
                    tblNameArr[45] = "45_SendEmail";
                    tblNameArr[46] = "46_BOPOAHolder";
                    tblNameArr[47] = "47_BankName";
                    tblNameArr[48] = "48_MasterPOA";
                    tblNameArr[49] = "49_RemisserCode";
                    tblNameArr[50] = "50_FeesMaster";
                    tblNameArr[51] = "51_AnnualRpt";
                    // From index 52 on the names drop the numeric prefix, so a position here can
                    // only be checked by counting. 'Exchange' is index 52, 'NomineeRelationship'
                    // is 65 and 'ClientUcc' closes the array at 205.
                    tblNameArr[52] = "Exchange";
                    tblNameArr[53] = "Freeze";
                    tblNameArr[54] = "Trust";
                    tblNameArr[55] = "RiskCategory";
                    tblNameArr[56] = "RemissierScheme";
                    tblNameArr[57] = "ClientDetails";
                    tblNameArr[58] = "BOSignatures";
                    tblNameArr[59] = "POASignatures";
                    tblNameArr[60] = "SlipImage";
                    tblNameArr[61] = "CASMode";
                    tblNameArr[62] = "CASFlag";
                    tblNameArr[63] = "CASPreferDP";
                    tblNameArr[64] = "64";
                    tblNameArr[65] = "NomineeRelationship";
                    tblNameArr[66] = "NomineeResidualFlag";
                    tblNameArr[67] = "Entity";
                    tblNameArr[68] = "PanExempted";
                    tblNameArr[69] = "UpdateType";
                    tblNameArr[70] = "PFAddressCode";
                    tblNameArr[71] = "PFAState";
                    tblNameArr[72] = "PFACountry";
                    tblNameArr[73] = "NationalityOthers1";
                    tblNameArr[74] = "IPVDocCode1";
                    tblNameArr[75] = "GenderCode1";
                    tblNameArr[76] = "AppTypeCode";
                    // Indices 77 to 97 are 21 second-holder lookups with suffix 2. Indices 98 to
                    // 118 repeat the same 21 names, in the same order, with suffix 3. Index n in
                    // the first run therefore pairs with n + 21 in the second: Country2 is at 78
                    // and Country3 at 99, and Nationality2 at 96 pairs with Nationality3 at 117.
                    tblNameArr[77] = "Coraddproof2";
                    tblNameArr[78] = "Country2";
                    tblNameArr[79] = "States2";
                    tblNameArr[80] = "Occupation2";
                    tblNameArr[81] = "Anualincome2";
                    tblNameArr[82] = "Maritalstatus2";
                    tblNameArr[83] = "Tpepstatus2";
                    tblNameArr[84] = "Docsubmission2";
                    tblNameArr[85] = "Gendercode2";
                    tblNameArr[86] = "Pfadd2";
                    tblNameArr[87] = "Pfstate2";
                    tblNameArr[88] = "Pfcountry2";
                    tblNameArr[89] = "Resdstatus2";
                    tblNameArr[90] = "Nriprof2";
                    tblNameArr[91] = "Ipvdoc2";
                    tblNameArr[92] = "Panexempted2";
                    tblNameArr[93] = "Panexempt2";
                    tblNameArr[94] = "Panexemptproof2";
                    tblNameArr[95] = "Ipvdoccode2";
                    tblNameArr[96] = "Nationality2";
                    tblNameArr[97] = "Others2";  // 2nd Holder Ends
                    tblNameArr[98] = "Coraddproof3";
                    tblNameArr[99] = "Country3";
                    tblNameArr[100] = "States3";
                    tblNameArr[101] = "Occupation3";
                    tblNameArr[102] = "Anualincome3";
                    tblNameArr[103] = "Maritalstatus3";
                    tblNameArr[104] = "Tpepstatus3";
                    tblNameArr[105] = "Docsubmission3";
                    tblNameArr[106] = "Gendercode3";
                    tblNameArr[107] = "Pfadd3";
                    tblNameArr[108] = "Pfstate3";
                    tblNameArr[109] = "Pfcountry3";
                    tblNameArr[110] = "Resdstatus3";
                    tblNameArr[111] = "Nriprof3";
                    tblNameArr[112] = "Ipvdoc3";
                    tblNameArr[113] = "Panexempted3";
                    tblNameArr[114] = "Panexempt3";
                    tblNameArr[115] = "Panexemptproof3";
                    tblNameArr[116] = "Ipvdoccode3";
                    tblNameArr[117] = "Nationality3";
                    tblNameArr[118] = "Others3"; // 3rd Holder Ends
                    // The 15 ni-suffixed entries run from 119 to 133. Set against the 21-entry
                    // holder runs above, they have no Occupation, Anualincome, Maritalstatus,
                    // Gendercode, Nationality or Others entry, so positions inside this run do not
                    // follow the holder runs' offsets.
                    tblNameArr[119] = "Coraddproofni";
                    tblNameArr[120] = "Countryni";
                    tblNameArr[121] = "Statesni";
                    tblNameArr[122] = "Tpepstatusni";
                    tblNameArr[123] = "Docsubmissionni";
                    tblNameArr[124] = "Pfaddni";
                    tblNameArr[125] = "Pfstateni";
                    tblNameArr[126] = "Pfcountryni";
                    tblNameArr[127] = "Resdstatusni";
                    tblNameArr[128] = "Nriprofni";
                    tblNameArr[129] = "Ipvdocni";
                    tblNameArr[130] = "Panexemptedni";
                    tblNameArr[131] = "Panexemptni";
                    tblNameArr[132] = "Panexemptproofni";
                    tblNameArr[133] = "Ipvdoccodeni"; // Non Ind Ends..
                    // Indices 134 to 138 hold four ai-suffixed names followed by one ni-suffixed
                    // name, five entries in all, before the ckyc blocks begin.
                    tblNameArr[134] = "Countryai";
                    tblNameArr[135] = "Statesai";
                    tblNameArr[136] = "Tpepstatusai";
                    tblNameArr[137] = "Relationai";
                    tblNameArr[138] = "Companytypeni"; // Authorised Signatory Ends
                    // The ckyc1 run, 139 to 149, has 11 entries. The ckyc2 and ckyc3 runs after it
                    // have 13 each, because they insert Fsflagprefix after Actype and add
                    // Appmaidenprefix at the end. The same lookup therefore sits at a different
                    // offset in each run: Countryckyc1 is at 143 but Countryckyc2 is at 155 and
                    // Countryckyc3 at 168.
                    tblNameArr[139] = "Riskcategoryckyc1";
                    tblNameArr[140] = "Acholdertypeckyc1";
                    tblNameArr[141] = "Acholdertypeflagckyc1";
                    tblNameArr[142] = "Actypeckyc1";
                    tblNameArr[143] = "Countryckyc1";
                    tblNameArr[144] = "Countryofresdckyc1";
                    tblNameArr[145] = "Idtypeckyc1";
                    tblNameArr[146] = "Countryoftinckyc1";
                    tblNameArr[147] = "Peraddflagckyc1";
                    tblNameArr[148] = "Corraddflagckyc1";
                    tblNameArr[149] = "Idproofckyc1";   //  1st Holder Ends..
                    tblNameArr[150] = "Riskcategoryckyc2";
                    tblNameArr[151] = "Acholdertypeckyc2";
                    tblNameArr[152] = "Acholdertypeflagckyc2";
                    tblNameArr[153] = "Actypeckyc2";
                    tblNameArr[154] = "Fsflagprefixckyc2";
                    tblNameArr[155] = "Countryckyc2";
                    tblNameArr[156] = "Countryofresdckyc2";
                    tblNameArr[157] = "Idtypeckyc2";
                    tblNameArr[158] = "Countryoftinckyc2";
                    tblNameArr[159] = "Peraddflagckyc2";
                    tblNameArr[160] = "Corraddflagckyc2";
                    tblNameArr[161] = "Idproofckyc2";
                    tblNameArr[162] = "Appmaidenprefixckyc2"; // CKYC 2nd Holder Ends..
                    tblNameArr[163] = "Riskcategoryckyc3";
                    tblNameArr[164] = "Acholdertypeckyc3";
                    tblNameArr[165] = "Acholdertypeflagckyc3";
                    tblNameArr[166] = "Actypeckyc3";
                    tblNameArr[167] = "Fsflagprefixckyc3";
                    tblNameArr[168] = "Countryckyc3";
                    tblNameArr[169] = "Countryofresdckyc3";
                    tblNameArr[170] = "Idtypeckyc3";
                    tblNameArr[171] = "Countryoftinckyc3";
                    tblNameArr[172] = "Peraddflagckyc3";
                    tblNameArr[173] = "Corraddflagckyc3";
                    tblNameArr[174] = "Idproofckyc3";
                    tblNameArr[175] = "Appmaidenprefixckyc3"; // CKYC 3rd Holder Ends..
                    // The cgrd run, 176 to 188, has 13 entries but orders them differently from
                    // the ckyc runs. It starts with Acholdertypeflag, adds Fsflag before
                    // Fsflagprefix, and ends with Riskcategory and Appmaidenprefix. It has no
                    // Idproof entry.
                    tblNameArr[176] = "Acholdertypeflagcgrd";
                    tblNameArr[177] = "Acholdertypecgrd";
                    tblNameArr[178] = "Actypecgrd";
                    tblNameArr[179] = "Fsflagcgrd";
                    tblNameArr[180] = "Fsflagprefixcgrd";
                    tblNameArr[181] = "Countrycgrd";
                    tblNameArr[182] = "Countryofresdcgrd";
                    tblNameArr[183] = "Idtypecgrd";
                    tblNameArr[184] = "Countryoftincgrd";
                    tblNameArr[185] = "Peraddflagcgrd";
                    tblNameArr[186] = "Corraddflagcgrd";
                    tblNameArr[187] = "Riskcategorycgrd";
                    tblNameArr[188] = "Appmaidenprefixcgrd";// CKYC GUARDIAN HOLDER ENDS
                    // The cpoa run begins with Idproofcpoa at 189 and ends at 202, 14 entries in
                    // all. It is the cgrd layout with that leading Idproof added in front.
                    tblNameArr[189] = "Idproofcpoa";
                    tblNameArr[190] = "Acholdertypeflagcpoa";
                    tblNameArr[191] = "Acholdertypecpoa";
                    tblNameArr[192] = "Actypecpoa";
                    tblNameArr[193] = "Fsflagcpoa";
                    tblNameArr[194] = "Fsflagprefixcpoa";
                    tblNameArr[195] = "Countrycpoa";
                    tblNameArr[196] = "Countryofresdcpoa";
                    tblNameArr[197] = "Idtypecpoa";
                    tblNameArr[198] = "Countryoftincpoa";
                    tblNameArr[199] = "Peraddflagcpoa";
                    tblNameArr[200] = "Corraddflagcpoa";
                    tblNameArr[201] = "Riskcategorycpoa";
                    tblNameArr[202] = "Appmaidenprefixcpoa ";// CKYC POA HOLDER ENDS
                    tblNameArr[203] = "Idproofcpoa";
                    // BonafiedFlag at 204 and ClientUcc at 205 are the final slots. Any name added
                    // after them needs the array size above raised by the same amount.
                    tblNameArr[204] = "BonafiedFlag";
                    tblNameArr[205] = "ClientUcc";
                }
                finally
                {
                }
                // Every assignment above uses a constant index below 206, so the returned array
                // always has each slot set to a string, and nothing in this method can leave a
                // slot null.
                return tblNameArr;
            }

            /// <summary>
            /// Returns the default fee code and the default state as one string joined by '~'. The
            /// fee code comes from the firm's tblclfees row flagged csetasdefault = 'Y'. Only if
            /// that comes back blank is the firm's 'NIL' fee code looked up instead. The state is
            /// the tblstates row flagged CDEFAULTSTATE = 'Y', and a single space stands in when
            /// none is found. For example, a firm with default fee code F1 and no default state
            /// gets 'F1~ '.
            /// </summary>
            public string GetDefaultOnAdd(int vFirmNumber)
            {
                DbCommand cmd = null;
                string output = string.Empty;
                string sqlstr = string.Empty;
                string _defaultState = string.Empty;
                try
                {
                    // vFirmNumber is an int, so the text formatted into the query is only its
                    // decimal digits, plus a minus sign if it is negative. For firm 12 the
                    // condition reads nfirmnumber=12.
                    sqlstr = string.Format("select distinct CFEESMAINCODE from tblclfees where tblclfees.csetasdefault ='Y' and nfirmnumber={0}", vFirmNumber);
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    output = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
                    // IsNullOrWhiteSpace treats null, empty and all-blank results alike. A
                    // default-flagged row whose code is only spaces therefore also falls through
                    // to the 'NIL' lookup.
                    if (string.IsNullOrWhiteSpace(output))
                    {
                        sqlstr = string.Format("select distinct CFEESMAINCODE from tblclfees where nfirmnumber={0} and CFEESMAINCODE='NIL'", vFirmNumber);
                        cmd.Dispose();
                        cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                        output = DALDatabase.ExecuteScalarString(currentDatabase, cmd);

                    }

                    // This query has no firm condition, so every firm gets the same default state.
                    // string.Format has no placeholders here and returns the text unchanged.
                    sqlstr = string.Format("select CSTATENAME from tblstates where  CDEFAULTSTATE = 'Y'  ");
                    cmd.Dispose();
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    _defaultState = DALDatabase.ExecuteScalarString(currentDatabase, cmd);
                    // The tilde separates the two parts. A blank or absent state becomes one
                    // space, so there is always a character after the separator. A caller
                    // splitting on '~' gets two pieces; when only the fallback fee code exists,
                    // those pieces are 'NIL' and ' '.
                    output = output + "~" + (string.IsNullOrWhiteSpace(_defaultState) ? " " : _defaultState);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
                // The value depends on how far the method got. If the first lookup throws and
                // control returns from SendException, output is still string.Empty. If only the
                // state lookup throws, output holds just the fee code, with no tilde appended.
                return output;
            }

            /// <summary>
            /// Checks a DP internal reference number in two steps. First it looks for a client
            /// master row of the firm already using the number. Then it reads the firm's
            /// inward-client row with that number and status 'A', and passes that row's name,
            /// title, address, telephone indicator, telephone, fax and e-mail columns to the caller
            /// through vBorrowReader.
            /// </summary>
            public void CheckInternalRefNo(int vFirmNumber, string vIntRefNo, BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;

                try
                {
                    // The reference number is bound as :prefno, while the firm number, an int, is
                    // formatted into the text. The query returns the BO ID of any master row
                    // carrying the reference.
                    sqlstr = string.Format("select cclientboid from tblclmast where nfirmnumber={0} and cdpinternalreferenceno=:prefno", vFirmNumber);
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vIntRefNo);
                    // Convert.ToString turns both a null result (no row) and DBNull into an empty
                    // string. Only a row with a non-empty BO ID counts as a clash and triggers the
                    // 'already exists' message.
                    object obj = currentDatabase.ExecuteScalar(cmd);
                    if (!string.IsNullOrEmpty(Convert.ToString(obj)))
                        DALException.SendMessage("Internal Ref No. Already Exists");

                    // This second query runs only if control comes back from SendMessage. It reads
                    // only the inward row whose cstatusflag is 'A'. If the reference has no such
                    // row, the query returns no rows.
                    sqlstr = string.Format(@"select tblinwardclient.cclientfirstname, tblinwardclient.cclientmiddlename, tblinwardclient.cclientlastname, tblinwardclient.ctitle, 
                                         tblinwardclient.caddressline1, tblinwardclient.caddressline2,
                                         tblinwardclient.caddressline3, tblinwardclient.ccity, tblinwardclient.cstate, 
                                         tblinwardclient.ccountry, tblinwardclient.cpincode, tblinwardclient.ctelindicator, 
                                         tblinwardclient.ctelephoneno, tblinwardclient.cfaxno,
                                         tblinwardclient.cemailaddress
                                         from tblinwardclient
                                         where nfirmnumber = {0}
                                         and cdpinternalreferenceno = :prefno
                                         and cstatusflag = 'A'", vFirmNumber);
                    // A new command is created and :prefno is bound again, because a parameter
                    // belongs to the command object it was added to and the first command is not
                    // reused.
                    cmd.Dispose();
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vIntRefNo);
                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }

                catch (Exception pEx)
                {
                    DALException.SendException(pEx);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Saves a whole client through dpcdsl.pk_clientmaster.sp_clientbomaster in one call.
            /// Every section of ClientParamSC is flattened into a single long list of input
            /// parameters: base details, second and third holders, minor guardian, nominee and
            /// nominee guardian, back-office pages, KRA, CKYC, guardian and POA, and the BO POA
            /// holder. vUact is passed unchanged as iuact. The procedure's result is read back with
            /// GetResult and returned as a string.
            /// </summary>
            public string SaveClientDetails(ClientParamSC vParam, int vFirmNumber, string vUact)
            {
                string command = null;
                DbCommand cmd = null;
                try
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientmaster.sp_clientbomaster");
                    // SetResult is applied first, before the firm number, so its effect on the
                    // command comes ahead of every input. GetResult, after ExecuteNonQuery, reads
                    // the outcome from this same command object.
                    SetResult(currentDatabase, cmd);
                    // Here the firm number goes in as Double, while the read methods send it as
                    // Int64 or Int32. An int converts exactly to any of these types, so the value
                    // reaching each procedure is the same.
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Double, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "iuact", DbType.String, vUact);
                    // Every vParam sub-object used below is dereferenced without a null check:
                    // ClientBaseSC, BackOfficeFirstSC to BackOfficeFourthSC, SecondThirdHolderSC,
                    // MinorDetailSC, NomineeSC, KRADetailsSC, KRANonIndHolderSC, CKYCDetailsSC,
                    // POAGardianSC and BOPOAHolderSC. A caller must fill all of them. A null one
                    // throws NullReferenceException while parameters are still being bound, which
                    // the catch hands to SendException before anything has been executed.
                    currentDatabase.AddInParameter(cmd, "incustomerstatuscode", DbType.Double, vParam.ClientBaseSC.NCUSTOMERSTATUSCODE);
                    currentDatabase.AddInParameter(cmd, "inbosubstatus", DbType.Double, vParam.ClientBaseSC.NBOSUBSTATUS);
                    currentDatabase.AddInParameter(cmd, "incustomercategorycode", DbType.Double, vParam.ClientBaseSC.NCUSTOMERCATEGORYCODE);
                    currentDatabase.AddInParameter(cmd, "iccustomereducationcode", DbType.String, vParam.ClientBaseSC.CCUSTOMEREDUCATIONCODE);
                    currentDatabase.AddInParameter(cmd, "icpoaid", DbType.String, vParam.ClientBaseSC.CPOAID);
                    currentDatabase.AddInParameter(cmd, "icstaffrelative", DbType.String, vParam.ClientBaseSC.CSTAFFRELATIVE);
                    currentDatabase.AddInParameter(cmd, "icdpinternalreferenceno", DbType.String, vParam.ClientBaseSC.CDPINTERNALREFERENCENO);
                    currentDatabase.AddInParameter(cmd, "icldclientcode", DbType.String, vParam.ClientBaseSC.CLDCLIENTCODE);
                    currentDatabase.AddInParameter(cmd, "ictitle", DbType.String, vParam.ClientBaseSC.CTITLE);
                    currentDatabase.AddInParameter(cmd, "icsuffix", DbType.String, vParam.ClientBaseSC.CSUFFIX);
                    currentDatabase.AddInParameter(cmd, "icclientfirstname", DbType.String, vParam.ClientBaseSC.CCLIENTFIRSTNAME);
                    currentDatabase.AddInParameter(cmd, "icclientmiddlename", DbType.String, vParam.ClientBaseSC.CCLIENTMIDDLENAME);
                    currentDatabase.AddInParameter(cmd, "icclientlastname", DbType.String, vParam.ClientBaseSC.CCLIENTLASTNAME);
                    currentDatabase.AddInParameter(cmd, "icfatherhusbandname", DbType.String, vParam.ClientBaseSC.CFATHERHUSBANDNAME);
                    currentDatabase.AddInParameter(cmd, "icclientaddress1", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icclientaddress2", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icclientaddress3", DbType.String, vParam.ClientBaseSC.CCLIENTADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icclientcity", DbType.String, vParam.ClientBaseSC.CCLIENTCITY);
                    currentDatabase.AddInParameter(cmd, "icclientstate", DbType.String, vParam.ClientBaseSC.CCLIENTSTATE);
                    currentDatabase.AddInParameter(cmd, "icclientcountry", DbType.String, vParam.ClientBaseSC.CCLIENTCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icclientpincode", DbType.String, vParam.ClientBaseSC.CCLIENTPINCODE);

                    currentDatabase.AddInParameter(cmd, "inisdcode", DbType.Int32, vParam.ClientBaseSC.NISDCODE);

                    currentDatabase.AddInParameter(cmd, "icclienttelephoneno", DbType.String, vParam.ClientBaseSC.CCLIENTTELEPHONENOFORMASk);
                    currentDatabase.AddInParameter(cmd, "icclientfaxno", DbType.String, vParam.ClientBaseSC.CCLIENTFAXNO);
                    currentDatabase.AddInParameter(cmd, "icemailaddress", DbType.String, vParam.ClientBaseSC.CEMAILADDRESSFORMASK);
                    // Dates are not bound as DbType.Date. Each one goes through
                    // DALDatabase.GetDate and is sent as a string, so the procedure receives
                    // whatever text GetDate produces. Every date below follows the same pattern
                    // except the receipt date, which is formatted inline further down.
                    currentDatabase.AddInParameter(cmd, "iddateofbirth", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DDATEOFBIRTH));
                    currentDatabase.AddInParameter(cmd, "icnationality", DbType.String, vParam.ClientBaseSC.CNATIONALITY);

                    currentDatabase.AddInParameter(cmd, "incustomeroccupation", DbType.Double, vParam.ClientBaseSC.NCUSTOMEROCCUPATION);
                    currentDatabase.AddInParameter(cmd, "icsex", DbType.String, vParam.ClientBaseSC.CSEX);
                    currentDatabase.AddInParameter(cmd, "icbranchcode", DbType.String, vParam.ClientBaseSC.CBRANCHCODE);

                    currentDatabase.AddInParameter(cmd, "icfamilycode", DbType.String, vParam.ClientBaseSC.CFAMILYCODE);
                    // The annual-report value comes from BackOfficeSecondSC.NARTYPE and is sent as
                    // Int64, even though its parameter name starts with ic. In this list the
                    // prefix of a parameter name does not reliably tell you its type, so check the
                    // DbType argument when you add or move one.
                    currentDatabase.AddInParameter(cmd, "icannualreport", DbType.Int64, vParam.BackOfficeSecondSC.NARTYPE);
                    currentDatabase.AddInParameter(cmd, "icuid", DbType.String, vParam.ClientBaseSC.CUID);
                    // When one of these three BackOfficeSecondSC flags is null, the procedure
                    // receives 'N'. The ?? operator replaces only null, so an empty string or a
                    // blank value passes through unchanged.
                    currentDatabase.AddInParameter(cmd, "icdownloademailidtorta", DbType.String, vParam.BackOfficeSecondSC.CDOWNLOADEMAILIDTORTA ?? "N");
                    currentDatabase.AddInParameter(cmd, "icplprocessingstandInst", DbType.String, vParam.BackOfficeSecondSC.CPLPROCESSINGSTANDINST ?? "N");
                    currentDatabase.AddInParameter(cmd, "icrgess", DbType.String, vParam.BackOfficeSecondSC.CRGESS ?? "N");
                    // The dividend bank block runs from here: bank flag, currency, ECS, bank code,
                    // account number, account type, bank id and branch. A null NDIVIDENDBANKACTYPE
                    // is sent as 0, so an unset account type reaches the procedure as the same
                    // value as an explicit 0.
                    currentDatabase.AddInParameter(cmd, "icdividendbank", DbType.String, vParam.ClientBaseSC.CDIVIDEND);
                    currentDatabase.AddInParameter(cmd, "incurrency", DbType.Double, vParam.ClientBaseSC.NCURRENY);
                    currentDatabase.AddInParameter(cmd, "icecs", DbType.String, vParam.ClientBaseSC.CECS);
                    currentDatabase.AddInParameter(cmd, "icdividendbankcode", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKCODE);
                    currentDatabase.AddInParameter(cmd, "icdividendbankacno", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKACNO);
                    //(row no 59)
                    currentDatabase.AddInParameter(cmd, "individendbankactype", DbType.Int32, vParam.ClientBaseSC.NDIVIDENDBANKACTYPE ?? 0);
                    currentDatabase.AddInParameter(cmd, "individendbankid", DbType.Double, vParam.ClientBaseSC.NDIVIDENDBANKID);
                    currentDatabase.AddInParameter(cmd, "icdividendbankbranch", DbType.String, vParam.ClientBaseSC.CDIVIDENDBANKBRANCH);
                    currentDatabase.AddInParameter(cmd, "icitpannumber", DbType.String, vParam.ClientBaseSC.CITPANNUMBERFORMASK);
                    currentDatabase.AddInParameter(cmd, "icitcirclewarddistrict", DbType.String, vParam.ClientBaseSC.CITCIRCLEWARDDISTRICT);
                    currentDatabase.AddInParameter(cmd, "ictaxdeductionstatus", DbType.String, vParam.ClientBaseSC.CTAXDEDUCTIONSTATUS);
                    currentDatabase.AddInParameter(cmd, "idaccountopeningdate", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DACCOUNTOPENINGDATE));
                    currentDatabase.AddInParameter(cmd, "idaccountclosingdate", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DACCOUNTCLOSINGDATE));
                    currentDatabase.AddInParameter(cmd, "icpurchasewaiver", DbType.String, vParam.ClientBaseSC.CPURCHASEWAIVER);
                    currentDatabase.AddInParameter(cmd, "instatementfrequency", DbType.Double, vParam.ClientBaseSC.NSTATEMENTFREQUENCY);
                    currentDatabase.AddInParameter(cmd, "inbillingfrequency", DbType.Double, vParam.ClientBaseSC.NBILLINGFREQUENCY);
                    currentDatabase.AddInParameter(cmd, "icminorstatus", DbType.String, vParam.ClientBaseSC.CMINORSTATUS);
                    currentDatabase.AddInParameter(cmd, "idmnrdateofbirth", DbType.String, DALDatabase.GetDate(vParam.ClientBaseSC.DMINORDATEOFBIRTH));
                    currentDatabase.AddInParameter(cmd, "icgeocode", DbType.String, vParam.ClientBaseSC.CGEOCODE);
                    currentDatabase.AddInParameter(cmd, "inaicode", DbType.Double, vParam.ClientBaseSC.NAICODE);
                    currentDatabase.AddInParameter(cmd, "inlanguagecode", DbType.Double, vParam.ClientBaseSC.NLANGUAGECODE);
                    // The second-holder (sh) and third-holder (th) name, PAN and ward fields come
                    // from SecondThirdHolderSC here. Their addresses and ISD codes, and later
                    // their mobile numbers, e-mails and UIDs, are bound further down. One holder's
                    // data is therefore spread over several places in this list.
                    currentDatabase.AddInParameter(cmd, "icshtitle", DbType.String, vParam.SecondThirdHolderSC.CSHTITLE);
                    currentDatabase.AddInParameter(cmd, "icshsuffix", DbType.String, vParam.SecondThirdHolderSC.CSHSUFFIX);
                    currentDatabase.AddInParameter(cmd, "icshfirstname", DbType.String, vParam.SecondThirdHolderSC.CSHFIRSTNAME);
                    currentDatabase.AddInParameter(cmd, "icshmiddlename", DbType.String, vParam.SecondThirdHolderSC.CSHMIDDLENAME);
                    currentDatabase.AddInParameter(cmd, "icshlastname", DbType.String, vParam.SecondThirdHolderSC.CSHLASTNAME);
                    currentDatabase.AddInParameter(cmd, "icshfatherhusbandname", DbType.String, vParam.SecondThirdHolderSC.CSHFATHERHUSBANDNAME);
                    currentDatabase.AddInParameter(cmd, "icshitpannumber", DbType.String, vParam.SecondThirdHolderSC.CSHITPANNUMBERFORMASK);
                    currentDatabase.AddInParameter(cmd, "icshitwarddistrict", DbType.String, vParam.SecondThirdHolderSC.CSHITWARDDISTRICT);
                    currentDatabase.AddInParameter(cmd, "icthtitle", DbType.String, vParam.SecondThirdHolderSC.CTHTITLE);
                    currentDatabase.AddInParameter(cmd, "icthsuffix", DbType.String, vParam.SecondThirdHolderSC.CTHSUFFIX);
                    currentDatabase.AddInParameter(cmd, "icthfirstname", DbType.String, vParam.SecondThirdHolderSC.CTHFIRSTNAME);
                    currentDatabase.AddInParameter(cmd, "icthmiddlename", DbType.String, vParam.SecondThirdHolderSC.CTHMIDDLENAME);
                    currentDatabase.AddInParameter(cmd, "icthlastname", DbType.String, vParam.SecondThirdHolderSC.CTHLASTNAME);
                    currentDatabase.AddInParameter(cmd, "icthfatherhusbandname", DbType.String, vParam.SecondThirdHolderSC.CTHFATHERHUSBANDNAME);
                    currentDatabase.AddInParameter(cmd, "icthitpannumber", DbType.String, vParam.SecondThirdHolderSC.CTHITPANNUMBERFORMASK);
                    currentDatabase.AddInParameter(cmd, "icthitwarddistrict", DbType.String, vParam.SecondThirdHolderSC.CTHITWARDDISTRICT);
                    // These guardian fields come from MinorDetailSC and belong to the account's
                    // guardian. The nominee's own guardian is bound separately from NomineeSC,
                    // under the icnmguardian names.
                    currentDatabase.AddInParameter(cmd, "icguardianname", DbType.String, vParam.MinorDetailSC.CGUARDIANNAME);
                    currentDatabase.AddInParameter(cmd, "icguardianrelationship", DbType.String, vParam.MinorDetailSC.CGUARDIANRELATIONSHIP);
                    currentDatabase.AddInParameter(cmd, "icguardianaddress1", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icguardianaddress2", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icguardianaddress3", DbType.String, vParam.MinorDetailSC.CGUARDIANADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icguardiancity", DbType.String, vParam.MinorDetailSC.CGUARDIANCITY);
                    currentDatabase.AddInParameter(cmd, "icguardianstate", DbType.String, vParam.MinorDetailSC.CGUARDIANSTATE);
                    currentDatabase.AddInParameter(cmd, "icguardiancountry", DbType.String, vParam.MinorDetailSC.CGUARDIANCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icguardianpincode", DbType.String, vParam.MinorDetailSC.CGUARDIANPINCODE);
                    currentDatabase.AddInParameter(cmd, "icguardiantelephoneno", DbType.String, vParam.MinorDetailSC.CGUARDIANTELEPHONENOFORMASk);
                    currentDatabase.AddInParameter(cmd, "icguardianfaxno", DbType.String, vParam.MinorDetailSC.CGUARDIANFAXNO);
                    currentDatabase.AddInParameter(cmd, "icguardianemail", DbType.String, vParam.MinorDetailSC.CGUARDIANEMAILFORMASk);
                    // The nominee's name, minor flag, birth date and first two address lines are
                    // bound here. The middle and last names, third address line, city, state,
                    // country and pin follow later, after the client name, BO ID and status.
                    currentDatabase.AddInParameter(cmd, "icnomineename", DbType.String, vParam.NomineeSC.CNOMINEENAME);
                    currentDatabase.AddInParameter(cmd, "icminor", DbType.String, vParam.NomineeSC.CMINOR);
                    currentDatabase.AddInParameter(cmd, "idminordateofbirth", DbType.String, DALDatabase.GetDate(vParam.NomineeSC.DNOMINEEDOB));
                    currentDatabase.AddInParameter(cmd, "icnomineeaddress1", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icnomineeaddress2", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icsebirocregistrationno", DbType.String, vParam.BackOfficeFirstSC.CSEBIROCREGISTRATIONNO);
                    currentDatabase.AddInParameter(cmd, "icsebirocregistrationdate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.CSEBIROCREGISTRATIONDATE));
                    currentDatabase.AddInParameter(cmd, "icforeignaddress1", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icforeignaddress2", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icforeignaddress3", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icforeigncity", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNCITY);
                    currentDatabase.AddInParameter(cmd, "icforeignstate", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNSTATE);
                    currentDatabase.AddInParameter(cmd, "icforeigncountry", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icforeignzip", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNZIP);
                    currentDatabase.AddInParameter(cmd, "icforeignphone", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNPHONE);
                    currentDatabase.AddInParameter(cmd, "icforeignfax", DbType.String, vParam.BackOfficeThirdSC.CFOREIGNFAX);
                    currentDatabase.AddInParameter(cmd, "icrbireferenceno", DbType.String, vParam.BackOfficeFirstSC.CRBIREFERENCENO);
                    currentDatabase.AddInParameter(cmd, "icrbiapprovaldate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.CRBIAPPROVALDATE));

                    currentDatabase.AddInParameter(cmd, "icsmartcardrequired", DbType.String, vParam.BackOfficeFirstSC.CSMARTCARDREQUIRED);
                    currentDatabase.AddInParameter(cmd, "icsmartcardnumber", DbType.String, vParam.BackOfficeFirstSC.CSMARTCARDNUMBER);


                    // A null smart-card PIN is sent as 0, so the procedure cannot tell an unset
                    // PIN from one that is 0.
                    currentDatabase.AddInParameter(cmd, "insmartcardpin", DbType.Int32, vParam.BackOfficeFirstSC.NSMARTCARDPIN ?? 0);
                    currentDatabase.AddInParameter(cmd, "ixuserdefined1", DbType.String, vParam.BackOfficeSecondSC.XUSERDEFINED1);
                    currentDatabase.AddInParameter(cmd, "ixuserdefined2", DbType.String, vParam.BackOfficeSecondSC.XUSERDEFINED2);
                    currentDatabase.AddInParameter(cmd, "inuserdefined3", DbType.Double, vParam.BackOfficeSecondSC.NUSERDEFINED3);
                    // An empty NUSERDEFINED4 becomes a single space. Null is not equal to
                    // string.Empty, though, so it passes through as null. For example, '' becomes
                    // ' ', null stays null and 'X' stays 'X'. The property name starts with N, but
                    // the value is bound as a string under icuserdefined4.
                    currentDatabase.AddInParameter(cmd, "icuserdefined4", DbType.String, (vParam.BackOfficeSecondSC.NUSERDEFINED4 == string.Empty) ? " " : vParam.BackOfficeSecondSC.NUSERDEFINED4);
                    currentDatabase.AddInParameter(cmd, "inuserdefined5", DbType.Double, vParam.BackOfficeSecondSC.NUSERDEFINED5);
                    currentDatabase.AddInParameter(cmd, "icsignattached", DbType.String, vParam.BackOfficeSecondSC.CSIGNATTACHED);
                    currentDatabase.AddInParameter(cmd, "icpclientaddress1", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icpclientaddress2", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icpclientaddress3", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icpclientcity", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTCITY);
                    currentDatabase.AddInParameter(cmd, "icpclientstate", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTSTATE);
                    currentDatabase.AddInParameter(cmd, "icpclientcountry", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icpclientpincode", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTPINCODE);
                    // The permanent-address telephone indicator, telephone number and e-mail are
                    // always fixed single spaces, whatever the model holds. Of this permanent
                    // contact group, only the fax comes from BackOfficeThirdSC.
                    currentDatabase.AddInParameter(cmd, "icptelindicator", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icpclienttelephoneno", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icpclientfaxno", DbType.String, vParam.BackOfficeThirdSC.CPCLIENTFAXNO);
                    currentDatabase.AddInParameter(cmd, "icpemailaddress", DbType.String, " ");

                    currentDatabase.AddInParameter(cmd, "icomittransactionstatement", DbType.String, vParam.BackOfficeSecondSC.COMITTRANSACTIONSTATEMENT);
                    currentDatabase.AddInParameter(cmd, "icomitboholdingstatement", DbType.String, vParam.BackOfficeSecondSC.COMITBOHOLDINGSTATEMENT);
                    currentDatabase.AddInParameter(cmd, "icomitbill", DbType.String, vParam.BackOfficeSecondSC.COMITBILL);
                    currentDatabase.AddInParameter(cmd, "iceasifacility", DbType.String, vParam.BackOfficeSecondSC.CEASIFACILITY);
                    currentDatabase.AddInParameter(cmd, "iceasiestfacility", DbType.String, vParam.BackOfficeSecondSC.CEASIESTFACILITY);
                    currentDatabase.AddInParameter(cmd, "idrequestedclosuredate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeSecondSC.DREQUESTEDCLOSUREDATE));
                    currentDatabase.AddInParameter(cmd, "inclosurereasoncode", DbType.Double, vParam.BackOfficeSecondSC.NCLOSUREREASONCODE);
                    currentDatabase.AddInParameter(cmd, "idclosureapprovaldate", DbType.String, DALDatabase.GetDate(vParam.BackOfficeSecondSC.DCLOSUREAPPROVALDATE));
                    currentDatabase.AddInParameter(cmd, "icclientname", DbType.String, vParam.ClientBaseSC.CCLIENTNAME);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vParam.ClientBaseSC.CCLIENTBOID);
                    currentDatabase.AddInParameter(cmd, "icclientstatus", DbType.String, vParam.ClientBaseSC.CCLIENTSTATUS);
                    currentDatabase.AddInParameter(cmd, "icnomineemiddlename", DbType.String, vParam.NomineeSC.CNOMINEEMIDDLENAME);
                    currentDatabase.AddInParameter(cmd, "icnomineelastname", DbType.String, vParam.NomineeSC.CNOMINEELASTNAME);

                    currentDatabase.AddInParameter(cmd, "icfinancetransfer", DbType.String, vParam.BackOfficeSecondSC.CFINANCETRANSFER);

                    currentDatabase.AddInParameter(cmd, "inregno", DbType.Double, vParam.BackOfficeFirstSC.NREGNO);
                    currentDatabase.AddInParameter(cmd, "icnomineeaddress3", DbType.String, vParam.NomineeSC.CNOMINEEADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icnomineecity", DbType.String, vParam.NomineeSC.CNOMINEECITY);
                    currentDatabase.AddInParameter(cmd, "icnomineestate", DbType.String, vParam.NomineeSC.CNOMINEESTATE);
                    currentDatabase.AddInParameter(cmd, "icnomineecountry", DbType.String, vParam.NomineeSC.CNOMINEECOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icnomineepin", DbType.String, vParam.NomineeSC.CNOMINEEPIN);
                    // Three mobile numbers come from BackOfficeSecondSC. The second telephone
                    // indicator is a fixed single space, while the second telephone number itself
                    // comes from ClientBaseSC.
                    currentDatabase.AddInParameter(cmd, "icmobilenumber1", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER1);
                    currentDatabase.AddInParameter(cmd, "icmobilenumber2", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER2);
                    currentDatabase.AddInParameter(cmd, "icmobilenumber3", DbType.String, vParam.BackOfficeSecondSC.CMOBILENUMBER3);
                    currentDatabase.AddInParameter(cmd, "ictelindicator2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icclienttelephoneno2", DbType.String, vParam.ClientBaseSC.CCLIENTTELEPHONENO2);


                    currentDatabase.AddInParameter(cmd, "icadditionalphone", DbType.String, vParam.BackOfficeFirstSC.CADDITIONALPHONE);
                    currentDatabase.AddInParameter(cmd, "icemailaddresscc", DbType.String, vParam.BackOfficeFirstSC.CEMAILADDRESSCC);
                    currentDatabase.AddInParameter(cmd, "icemailaddressbcc", DbType.String, vParam.BackOfficeFirstSC.CEMAILADDRESSBCC);
                    // The rate of interest and grace period here, and the advance amount a few
                    // parameters below, are numeric values from BackOfficeFirstSC sent as Double.
                    currentDatabase.AddInParameter(cmd, "inrateofinterest", DbType.Double, vParam.BackOfficeFirstSC.NRATEOFINTEREST);
                    currentDatabase.AddInParameter(cmd, "ingraceperiod", DbType.Double, vParam.BackOfficeFirstSC.NGRACEPERIOD);
                    currentDatabase.AddInParameter(cmd, "icnriindianaddress1", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icnriindianaddress2", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icnriindianaddress3", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icnriindiancity", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANCITY);
                    currentDatabase.AddInParameter(cmd, "icnriindianstate", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANSTATE);
                    currentDatabase.AddInParameter(cmd, "icnriindianpin", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANPIN);
                    currentDatabase.AddInParameter(cmd, "icnriindianphone", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANPHONE);
                    currentDatabase.AddInParameter(cmd, "icnriindianfax", DbType.String, vParam.BackOfficeFirstSC.CNRIINDIANFAX);
                    currentDatabase.AddInParameter(cmd, "icpassword", DbType.String, vParam.BackOfficeFirstSC.CPASSWORD);
                    currentDatabase.AddInParameter(cmd, "icintroducedby", DbType.String, vParam.BackOfficeFirstSC.CINTRODUCEDBY);
                    currentDatabase.AddInParameter(cmd, "icgeneralremarks", DbType.String, vParam.BackOfficeFirstSC.CGENERALREMARKS);
                    currentDatabase.AddInParameter(cmd, "icfreezereason", DbType.String, vParam.BackOfficeFirstSC.CFREEZEREASON);
                    currentDatabase.AddInParameter(cmd, "inadvanceamount", DbType.Double, vParam.BackOfficeFirstSC.NADVANCEAMOUNT);
                    currentDatabase.AddInParameter(cmd, "icremissiercode", DbType.String, vParam.BackOfficeFirstSC.CREMISSIERCODE);
                    currentDatabase.AddInParameter(cmd, "icremifeescode", DbType.String, vParam.BackOfficeFirstSC.CREMIFEESCODE);
                    // Here the nominee's guardian gets its name parts and postal address. Its ISD
                    // code, mobile, UID, PAN, e-mail and fax come near the end of the list, after
                    // the nominee relationship and share fields.
                    currentDatabase.AddInParameter(cmd, "icnmguardianfirstname", DbType.String, vParam.NomineeSC.CNMGUARDIANFIRSTNAME);
                    currentDatabase.AddInParameter(cmd, "icnmguardianmiddlename", DbType.String, vParam.NomineeSC.CNMGUARDIANMIDDLENAME);
                    currentDatabase.AddInParameter(cmd, "icnmguardianlastname", DbType.String, vParam.NomineeSC.CNMGUARDIANLASTNAME);
                    currentDatabase.AddInParameter(cmd, "icnmguardianaddress1", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS1);
                    currentDatabase.AddInParameter(cmd, "icnmguardianaddress2", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS2);
                    currentDatabase.AddInParameter(cmd, "icnmguardianaddress3", DbType.String, vParam.NomineeSC.CNMGUARDIANADDRESS3);
                    currentDatabase.AddInParameter(cmd, "icnmguardiancity", DbType.String, vParam.NomineeSC.CNMGUARDIANCITY);
                    currentDatabase.AddInParameter(cmd, "icnmguardianstate", DbType.String, vParam.NomineeSC.CNMGUARDIANSTATE);
                    currentDatabase.AddInParameter(cmd, "icnmguardiancountry", DbType.String, vParam.NomineeSC.CNMGUARDIANCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icnmguardianpin", DbType.String, vParam.NomineeSC.CNMGUARDIANPIN);
                    currentDatabase.AddInParameter(cmd, "idnomineesetupdate", DbType.String, DALDatabase.GetDate(vParam.NomineeSC.DNOMINEESETUPDATE));
                    currentDatabase.AddInParameter(cmd, "icomittranstmtwhilebillprn", DbType.String, vParam.BackOfficeSecondSC.COMITTRANSTMTWHILEBILLPRN);
                    // The second-holder address block ends with its ISD code as inshisdcode, an
                    // Int32. The third-holder block that follows has the same shape, ending with
                    // inthisdcode.
                    currentDatabase.AddInParameter(cmd, "icsecondholderadd1", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD1);
                    currentDatabase.AddInParameter(cmd, "icsecondholderadd2", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD2);
                    currentDatabase.AddInParameter(cmd, "icsecondholderadd3", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERADD3);
                    currentDatabase.AddInParameter(cmd, "icsecondholdercity", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERCITY);
                    currentDatabase.AddInParameter(cmd, "icsecondholderstate", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERSTATE);
                    currentDatabase.AddInParameter(cmd, "icsecondholdercountry", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icsecondholderpin", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERPIN);
                    currentDatabase.AddInParameter(cmd, "inshisdcode", DbType.Int32, vParam.SecondThirdHolderSC.NSECONDHOLDERISDCODE);
                    currentDatabase.AddInParameter(cmd, "icthirdholderadd1", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD1);
                    currentDatabase.AddInParameter(cmd, "icthirdholderadd2", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD2);
                    currentDatabase.AddInParameter(cmd, "icthirdholderadd3", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERADD3);
                    currentDatabase.AddInParameter(cmd, "icthirdholdercity", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERCITY);
                    currentDatabase.AddInParameter(cmd, "icthirdholderstate", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERSTATE);
                    currentDatabase.AddInParameter(cmd, "icthirdholdercountry", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERCOUNTRY);
                    currentDatabase.AddInParameter(cmd, "icthirdholderpin", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERPIN);
                    currentDatabase.AddInParameter(cmd, "inthisdcode", DbType.Int32, vParam.SecondThirdHolderSC.NTHIRDHOLDERISDCODE);
                    currentDatabase.AddInParameter(cmd, "icnomineeemail", DbType.String, vParam.NomineeSC.CNOMINEEEMAILFORMASK);

                    currentDatabase.AddInParameter(cmd, "icnomineephone", DbType.String, vParam.NomineeSC.CNOMINEEPHONEFORMASK);

                    currentDatabase.AddInParameter(cmd, "iddateofincorporation", DbType.String, DALDatabase.GetDate(vParam.BackOfficeFirstSC.DDATEOFINCORPORATION));
                    currentDatabase.AddInParameter(cmd, "inexchangeid", DbType.Double, vParam.BackOfficeFirstSC.NEXCHANGEID);
                    currentDatabase.AddInParameter(cmd, "icclearingmemberid", DbType.String, vParam.BackOfficeFirstSC.CCLEARINGMEMBERID);
                    currentDatabase.AddInParameter(cmd, "inclearingcorporationid", DbType.Double, vParam.BackOfficeFirstSC.NCLEARINGCORPORATIONID);
                    currentDatabase.AddInParameter(cmd, "ictradingid", DbType.String, vParam.BackOfficeFirstSC.CTRADINGID);
                    // The product number is bound as Double from ClientBaseSC, just before the KRA
                    // section begins.
                    currentDatabase.AddInParameter(cmd, "incustomerproductno", DbType.Double, vParam.ClientBaseSC.NCUSTOMERPRODUCTNO);

                    // The KRA section for holder 1 starts here. Each parameter ends in 1 and reads
                    // the matching property ending in 1 from KRADetailsSC. It covers the
                    // application, PAN exemption, occupation, nationality, NADHARUIDNUMBER1, IPV,
                    // residence, net worth, the correspondence and permanent address proofs, and
                    // the phone numbers.
                    currentDatabase.AddInParameter(cmd, "icposcode1", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                    currentDatabase.AddInParameter(cmd, "icentitycode1", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icapplicationnumber1", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                    currentDatabase.AddInParameter(cmd, "idapplicationdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                    currentDatabase.AddInParameter(cmd, "icpancopyenclosed1", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED1);
                    currentDatabase.AddInParameter(cmd, "icpanexempted1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED1);
                    currentDatabase.AddInParameter(cmd, "icpanexemptcode1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE1);
                    currentDatabase.AddInParameter(cmd, "icpanexemptidproof1", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF1);
                    currentDatabase.AddInParameter(cmd, "icoccupationcode1", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE1);
                    currentDatabase.AddInParameter(cmd, "icoccupationothers1", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS1);
                    currentDatabase.AddInParameter(cmd, "icnationalitycode1", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icnationalityothers1", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS1);
                    currentDatabase.AddInParameter(cmd, "inadharuidnumber1", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER1);
                    currentDatabase.AddInParameter(cmd, "icdocipvcode1", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE1);
                    currentDatabase.AddInParameter(cmd, "iddocipvdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE1));
                    currentDatabase.AddInParameter(cmd, "icresdstatuscode1", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE1);
                    currentDatabase.AddInParameter(cmd, "icnriproofcode1", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE1);
                    currentDatabase.AddInParameter(cmd, "innetworth1", DbType.Double, vParam.KRADetailsSC.NNETWORTH1);
                    currentDatabase.AddInParameter(cmd, "idnetworthdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE1));
                    // The correspondence address-proof parameters are named icaddressproof...,
                    // icstatecode1 and iccountrycode1, but they read the CCOR... properties. The
                    // permanent ones use icpfr... names and CPFR... properties. When tracing a
                    // value, match these pairs by meaning rather than by spelling.
                    currentDatabase.AddInParameter(cmd, "icaddressproofcode1", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE1);
                    currentDatabase.AddInParameter(cmd, "icaddressproofrefid1", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID1);
                    currentDatabase.AddInParameter(cmd, "idaddressproofdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE1));
                    currentDatabase.AddInParameter(cmd, "icstatecode1", DbType.String, vParam.KRADetailsSC.CCORSTATECODE1);
                    currentDatabase.AddInParameter(cmd, "iccountrycode1", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE1);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofcode1", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE1);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofrefid1", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID1);
                    currentDatabase.AddInParameter(cmd, "idpfraddressproofdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE1));
                    currentDatabase.AddInParameter(cmd, "icpfrstatecode1", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE1);
                    currentDatabase.AddInParameter(cmd, "icpfrcountrycode1", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE1);
                    // The correspondence ISD, STD, office, residence and mobile numbers are all
                    // sent as Double, so a value that is not a number fails at binding or
                    // conversion rather than reaching the procedure as text.
                    currentDatabase.AddInParameter(cmd, "inisdnumber1", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER1);
                    currentDatabase.AddInParameter(cmd, "instdnumber1", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER1);
                    currentDatabase.AddInParameter(cmd, "inofftelnumber1", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER1);
                    currentDatabase.AddInParameter(cmd, "inrestelnumber1", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER1);
                    currentDatabase.AddInParameter(cmd, "inmobilenumber1", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER1);
                    // The holder-1 fax number is always sent as 0, whatever the model holds.
                    currentDatabase.AddInParameter(cmd, "infaxnumber1", DbType.Double, 0);
                    currentDatabase.AddInParameter(cmd, "icaicode1", DbType.String, vParam.KRADetailsSC.CAICODE1);
                    currentDatabase.AddInParameter(cmd, "icmaritalstatuscode1", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE1);
                    currentDatabase.AddInParameter(cmd, "icpepstatuscode1", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE1);
                    currentDatabase.AddInParameter(cmd, "icdocsubmissioncode1", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE1);
                    currentDatabase.AddInParameter(cmd, "iccompanycode1", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE1);
                    currentDatabase.AddInParameter(cmd, "idcommencementdate1", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE1));
                    currentDatabase.AddInParameter(cmd, "iccompanyothers1", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS1);
                    currentDatabase.AddInParameter(cmd, "icplaceofincorporateion1", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION1);
                    currentDatabase.AddInParameter(cmd, "icanyotherinformation1", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION1);
                    currentDatabase.AddInParameter(cmd, "icregistrationnumber1", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER1);
                    // For holders 2 and 3, and for the non-individual block, the point-of-service
                    // code, entity code, application number and application date are all read from
                    // the holder-1 properties. The same application identity is therefore sent
                    // four times. For holder 2, the fields from the PAN-copy flag onward read
                    // their own properties ending in 2.
                    currentDatabase.AddInParameter(cmd, "icposcode2", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                    currentDatabase.AddInParameter(cmd, "icentitycode2", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icapplicationnumber2", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                    currentDatabase.AddInParameter(cmd, "idapplicationdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                    currentDatabase.AddInParameter(cmd, "icpancopyenclosed2", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED2);
                    currentDatabase.AddInParameter(cmd, "icpanexempted2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED2);
                    currentDatabase.AddInParameter(cmd, "icpanexemptcode2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE2);
                    currentDatabase.AddInParameter(cmd, "icpanexemptidproof2", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF2);
                    currentDatabase.AddInParameter(cmd, "icoccupationcode2", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE2);
                    currentDatabase.AddInParameter(cmd, "icoccupationothers2", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS2);
                    currentDatabase.AddInParameter(cmd, "icnationalitycode2", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE2);
                    currentDatabase.AddInParameter(cmd, "icnationalityothers2", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS2);
                    currentDatabase.AddInParameter(cmd, "inadharuidnumber2", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER2);
                    currentDatabase.AddInParameter(cmd, "icdocipvcode2", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE2);
                    currentDatabase.AddInParameter(cmd, "iddocipvdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE2));
                    currentDatabase.AddInParameter(cmd, "icresdstatuscode2", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE2);
                    currentDatabase.AddInParameter(cmd, "icnriproofcode2", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE2);
                    currentDatabase.AddInParameter(cmd, "innetworth2", DbType.Double, vParam.KRADetailsSC.NNETWORTH2);
                    currentDatabase.AddInParameter(cmd, "idnetworthdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE2));
                    currentDatabase.AddInParameter(cmd, "icaddressproofcode2", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE2);
                    currentDatabase.AddInParameter(cmd, "icaddressproofrefid2", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID2);
                    currentDatabase.AddInParameter(cmd, "idaddressproofdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE2));
                    currentDatabase.AddInParameter(cmd, "icstatecode2", DbType.String, vParam.KRADetailsSC.CCORSTATECODE2);
                    currentDatabase.AddInParameter(cmd, "iccountrycode2", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE2);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofcode2", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE2);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofrefid2", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID2);
                    currentDatabase.AddInParameter(cmd, "idpfraddressproofdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE2));
                    currentDatabase.AddInParameter(cmd, "icpfrstatecode2", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE2);
                    currentDatabase.AddInParameter(cmd, "icpfrcountrycode2", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE2);
                    currentDatabase.AddInParameter(cmd, "inisdnumber2", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER2);
                    currentDatabase.AddInParameter(cmd, "instdnumber2", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER2);
                    currentDatabase.AddInParameter(cmd, "inofftelnumber2", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER2);
                    currentDatabase.AddInParameter(cmd, "inrestelnumber2", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER2);
                    currentDatabase.AddInParameter(cmd, "inmobilenumber2", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER2);
                    currentDatabase.AddInParameter(cmd, "infaxnumber2", DbType.Double, vParam.KRADetailsSC.NCORFAXNUMBER2);
                    currentDatabase.AddInParameter(cmd, "icaicode2", DbType.String, vParam.KRADetailsSC.CAICODE2);
                    currentDatabase.AddInParameter(cmd, "icmaritalstatuscode2", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE2);
                    currentDatabase.AddInParameter(cmd, "icpepstatuscode2", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE2);
                    currentDatabase.AddInParameter(cmd, "icdocsubmissioncode2", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE2);
                    currentDatabase.AddInParameter(cmd, "iccompanycode2", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE2);
                    currentDatabase.AddInParameter(cmd, "idcommencementdate2", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE2));
                    currentDatabase.AddInParameter(cmd, "iccompanyothers2", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS2);
                    currentDatabase.AddInParameter(cmd, "icplaceofincorporateion2", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION2);
                    currentDatabase.AddInParameter(cmd, "icanyotherinformation2", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION2);
                    currentDatabase.AddInParameter(cmd, "icregistrationnumber2", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER2);
                    currentDatabase.AddInParameter(cmd, "icposcode3", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                    currentDatabase.AddInParameter(cmd, "icentitycode3", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icapplicationnumber3", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                    currentDatabase.AddInParameter(cmd, "idapplicationdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                    // For holder 3, the fields from the PAN-copy flag through
                    // icregistrationnumber3 read the properties ending in 3, after the same four
                    // shared holder-1 application values above.
                    currentDatabase.AddInParameter(cmd, "icpancopyenclosed3", DbType.String, vParam.KRADetailsSC.CPANCOPYENCLOSED3);
                    currentDatabase.AddInParameter(cmd, "icpanexempted3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTED3);
                    currentDatabase.AddInParameter(cmd, "icpanexemptcode3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTCODE3);
                    currentDatabase.AddInParameter(cmd, "icpanexemptidproof3", DbType.String, vParam.KRADetailsSC.CPANEXEMPTIDPROOF3);
                    currentDatabase.AddInParameter(cmd, "icoccupationcode3", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE3);
                    currentDatabase.AddInParameter(cmd, "icoccupationothers3", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS3);
                    currentDatabase.AddInParameter(cmd, "icnationalitycode3", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE3);
                    currentDatabase.AddInParameter(cmd, "icnationalityothers3", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS3);
                    currentDatabase.AddInParameter(cmd, "inadharuidnumber3", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER3);
                    currentDatabase.AddInParameter(cmd, "icdocipvcode3", DbType.String, vParam.KRADetailsSC.CDOCIPVCODE3);
                    currentDatabase.AddInParameter(cmd, "iddocipvdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DDOCIPVDATE3));
                    currentDatabase.AddInParameter(cmd, "icresdstatuscode3", DbType.String, vParam.KRADetailsSC.CRESDSTATUSCODE3);
                    currentDatabase.AddInParameter(cmd, "icnriproofcode3", DbType.String, vParam.KRADetailsSC.CNRIPROOFCODE3);
                    currentDatabase.AddInParameter(cmd, "innetworth3", DbType.Double, vParam.KRADetailsSC.NNETWORTH3);
                    currentDatabase.AddInParameter(cmd, "idnetworthdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DNETWORTHDATE3));
                    currentDatabase.AddInParameter(cmd, "icaddressproofcode3", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFCODE3);
                    currentDatabase.AddInParameter(cmd, "icaddressproofrefid3", DbType.String, vParam.KRADetailsSC.CCORADDRESSPROOFREFID3);
                    currentDatabase.AddInParameter(cmd, "idaddressproofdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCORADDRESSPROOFDATE3));
                    currentDatabase.AddInParameter(cmd, "icstatecode3", DbType.String, vParam.KRADetailsSC.CCORSTATECODE3);
                    currentDatabase.AddInParameter(cmd, "iccountrycode3", DbType.String, vParam.KRADetailsSC.CCORCOUNTRYCODE3);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofcode3", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFCODE3);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofrefid3", DbType.String, vParam.KRADetailsSC.CPFRADDRESSPROOFREFID3);
                    currentDatabase.AddInParameter(cmd, "idpfraddressproofdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DPFRADDRESSPROOFDATE3));
                    currentDatabase.AddInParameter(cmd, "icpfrstatecode3", DbType.String, vParam.KRADetailsSC.CPFRSTATECODE3);
                    currentDatabase.AddInParameter(cmd, "icpfrcountrycode3", DbType.String, vParam.KRADetailsSC.CPFRCOUNTRYCODE3);
                    currentDatabase.AddInParameter(cmd, "inisdnumber3", DbType.Double, vParam.KRADetailsSC.NCORISDNUMBER3);
                    currentDatabase.AddInParameter(cmd, "instdnumber3", DbType.Double, vParam.KRADetailsSC.NCORSTDNUMBER3);
                    currentDatabase.AddInParameter(cmd, "inofftelnumber3", DbType.Double, vParam.KRADetailsSC.NCOROFFTELNUMBER3);
                    currentDatabase.AddInParameter(cmd, "inrestelnumber3", DbType.Double, vParam.KRADetailsSC.NCORRESTELNUMBER3);
                    currentDatabase.AddInParameter(cmd, "inmobilenumber3", DbType.Double, vParam.KRADetailsSC.NCORMOBILENUMBER3);
                    currentDatabase.AddInParameter(cmd, "infaxnumber3", DbType.Double, vParam.KRADetailsSC.NCORFAXNUMBER3);
                    currentDatabase.AddInParameter(cmd, "icaicode3", DbType.String, vParam.KRADetailsSC.CAICODE3);
                    currentDatabase.AddInParameter(cmd, "icmaritalstatuscode3", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE3);
                    currentDatabase.AddInParameter(cmd, "icpepstatuscode3", DbType.String, vParam.KRADetailsSC.CPEPSTATUSCODE3);
                    currentDatabase.AddInParameter(cmd, "icdocsubmissioncode3", DbType.String, vParam.KRADetailsSC.CDOCSUBMISSIONCODE3);
                    currentDatabase.AddInParameter(cmd, "iccompanycode3", DbType.String, vParam.KRADetailsSC.CCOMPANYCODE3);
                    currentDatabase.AddInParameter(cmd, "idcommencementdate3", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DCOMMENCEMENTDATE3));
                    currentDatabase.AddInParameter(cmd, "iccompanyothers3", DbType.String, vParam.KRADetailsSC.CCOMPANYOTHERS3);
                    currentDatabase.AddInParameter(cmd, "icplaceofincorporateion3", DbType.String, vParam.KRADetailsSC.CPLACEOFINCORPORATEION3);
                    currentDatabase.AddInParameter(cmd, "icanyotherinformation3", DbType.String, vParam.KRADetailsSC.CANYOTHERINFORMATION3);
                    currentDatabase.AddInParameter(cmd, "icregistrationnumber3", DbType.String, vParam.KRADetailsSC.CREGISTRATIONNUMBER3);

                    // Non-Individual Parameters.
                    currentDatabase.AddInParameter(cmd, "icposcodenind", DbType.String, vParam.KRADetailsSC.CPOSCODE1);
                    // The non-individual block mixes two sources. Its PAN-exemption, IPV,
                    // residence, net-worth, address-proof, phone, PEP, document-submission and
                    // company fields come from KRANonIndHolderSC. Its application fields,
                    // occupation, nationality, NADHARUIDNUMBER, AI code and marital status come
                    // from the holder-1 properties of KRADetailsSC.
                    currentDatabase.AddInParameter(cmd, "icentitycodenind", DbType.String, vParam.KRADetailsSC.CENTITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icapplicationnumbernind", DbType.String, vParam.KRADetailsSC.CAPPLICATIONNUMBER1);
                    currentDatabase.AddInParameter(cmd, "idapplicationdatenind", DbType.String, DALDatabase.GetDate(vParam.KRADetailsSC.DAPPLICATIONDATE1));
                    currentDatabase.AddInParameter(cmd, "icpancopyenclosednind", DbType.String, vParam.KRANonIndHolderSC.CPANCOPYENCLOSEDNI);
                    currentDatabase.AddInParameter(cmd, "icpanexemptednind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTEDNI);
                    currentDatabase.AddInParameter(cmd, "icpanexemptcodenind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTCODENI);
                    currentDatabase.AddInParameter(cmd, "icpanexemptidproofnind", DbType.String, vParam.KRANonIndHolderSC.CPANEXEMPTIDPROOFNI);
                    currentDatabase.AddInParameter(cmd, "icoccupationcodenind", DbType.String, vParam.KRADetailsSC.COCCUPATIONCODE1);
                    currentDatabase.AddInParameter(cmd, "icoccupationothersnind", DbType.String, vParam.KRADetailsSC.COCCUPATIONOTHERS1);
                    currentDatabase.AddInParameter(cmd, "icnationalitycodenind", DbType.String, vParam.KRADetailsSC.CNATIONALITYCODE1);
                    currentDatabase.AddInParameter(cmd, "icnationalityothersnind", DbType.String, vParam.KRADetailsSC.CNATIONALITYOTHERS1);
                    currentDatabase.AddInParameter(cmd, "inadharuidnumbernind", DbType.Double, vParam.KRADetailsSC.NADHARUIDNUMBER1);
                    currentDatabase.AddInParameter(cmd, "icdocipvcodenind", DbType.String, vParam.KRANonIndHolderSC.CDOCIPVCODENI);
                    currentDatabase.AddInParameter(cmd, "iddocipvdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DDOCIPVDATENI));
                    currentDatabase.AddInParameter(cmd, "icresdstatuscodenind", DbType.String, vParam.KRANonIndHolderSC.CRESDSTATUSCODENI);
                    currentDatabase.AddInParameter(cmd, "icnriproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CNRIPROOFCODENI);
                    currentDatabase.AddInParameter(cmd, "innetworthnind", DbType.Double, vParam.KRANonIndHolderSC.NNETWORTHNI);
                    currentDatabase.AddInParameter(cmd, "idnetworthdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DNETWORTHDATENI));
                    currentDatabase.AddInParameter(cmd, "icaddressproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CCORADDRESSPROOFCODENI);
                    currentDatabase.AddInParameter(cmd, "icaddressproofrefidnind", DbType.String, vParam.KRANonIndHolderSC.CCORADDRESSPROOFREFIDNI);
                    currentDatabase.AddInParameter(cmd, "idaddressproofdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DCORADDRESSPROOFDATENI));
                    currentDatabase.AddInParameter(cmd, "icstatecodenind", DbType.String, vParam.KRANonIndHolderSC.CSTATEOTHERNI);
                    currentDatabase.AddInParameter(cmd, "iccountrycodenind", DbType.String, vParam.KRANonIndHolderSC.CCORCOUNTRYCODENI);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofcodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRADDRESSPROOFCODENI);
                    currentDatabase.AddInParameter(cmd, "icpfraddressproofrefidnind", DbType.String, vParam.KRANonIndHolderSC.CPFRADDRESSPROOFREFIDNI);
                    currentDatabase.AddInParameter(cmd, "idpfraddressproofdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DPFRADDRESSPROOFDATENI));
                    currentDatabase.AddInParameter(cmd, "icpfrstatecodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRSTATECODENI);
                    currentDatabase.AddInParameter(cmd, "icpfrcountrycodenind", DbType.String, vParam.KRANonIndHolderSC.CPFRCOUNTRYCODENI);
                    currentDatabase.AddInParameter(cmd, "inisdnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORISDNUMBERNI);
                    currentDatabase.AddInParameter(cmd, "instdnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORSTDNUMBERNI);
                    currentDatabase.AddInParameter(cmd, "inofftelnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCOROFFTELNUMBERNI);
                    currentDatabase.AddInParameter(cmd, "inrestelnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORRESTELNUMBERNI);
                    currentDatabase.AddInParameter(cmd, "inmobilenumbernind", DbType.Double, vParam.KRANonIndHolderSC.CMOBILEAI);
                    currentDatabase.AddInParameter(cmd, "infaxnumbernind", DbType.Double, vParam.KRANonIndHolderSC.NCORFAXNUMBER);
                    currentDatabase.AddInParameter(cmd, "icaicodenind", DbType.String, vParam.KRADetailsSC.CAICODE1);
                    currentDatabase.AddInParameter(cmd, "icmaritalstatuscodenind", DbType.String, vParam.KRADetailsSC.CMARITALSTATUSCODE1);
                    currentDatabase.AddInParameter(cmd, "icpepstatuscodenind", DbType.String, vParam.KRANonIndHolderSC.CPEPSTATUSCODENI);
                    currentDatabase.AddInParameter(cmd, "icdocsubmissioncodenind", DbType.String, vParam.KRANonIndHolderSC.CDOCSUBMISSIONCODENI);
                    currentDatabase.AddInParameter(cmd, "iccompanycodenind", DbType.String, vParam.KRANonIndHolderSC.CCOMPANYCODENI);
                    currentDatabase.AddInParameter(cmd, "idcommencementdatenind", DbType.String, DALDatabase.GetDate(vParam.KRANonIndHolderSC.DCOMMENCEMENTDATENI));
                    currentDatabase.AddInParameter(cmd, "iccompanyothersnind", DbType.String, vParam.KRANonIndHolderSC.CCOMPANYOTHERSNI);
                    currentDatabase.AddInParameter(cmd, "icplaceofincorporateionnind", DbType.String, vParam.KRANonIndHolderSC.CPLACEOFINCORPORATEIONNI);
                    currentDatabase.AddInParameter(cmd, "icanyotherinformationnind", DbType.String, vParam.KRANonIndHolderSC.CANYOTHERINFORMATIONNI);
                    currentDatabase.AddInParameter(cmd, "icregistrationnumbernind", DbType.String, vParam.KRANonIndHolderSC.CREGISTRATIONNUMBERNI);



                    // The group code comes from ClientBaseSC. A null BSDA flag becomes 'N', while
                    // an empty one passes through as it is.
                    currentDatabase.AddInParameter(cmd, "icgroupcode", DbType.String, vParam.ClientBaseSC.CGROUPCODE);
                    currentDatabase.AddInParameter(cmd, "icbsdaaccount", DbType.String, vParam.BackOfficeSecondSC.CBSDAACCOUNT ?? "N");
                    currentDatabase.AddInParameter(cmd, "icshuid", DbType.String, vParam.SecondThirdHolderSC.CSHUID);
                    currentDatabase.AddInParameter(cmd, "icthuid", DbType.String, vParam.SecondThirdHolderSC.CTHUID);
                    // A null, empty or blank reason code is sent as one space, and any other value
                    // passes unchanged. For example, null becomes ' ', '  ' becomes ' ', and 'R1'
                    // stays 'R1'.
                    currentDatabase.AddInParameter(cmd, "icreasoncode", DbType.String, string.IsNullOrWhiteSpace(vParam.ClientBaseSC.CREASONCODE) ? " " : vParam.ClientBaseSC.CREASONCODE);

                    currentDatabase.AddInParameter(cmd, "icdigitalstatus", DbType.String, vParam.BackOfficeFirstSC.CDIGITALSTATUS);
                    // BackOfficeFourthSC supplies this run: the back-office freeze flag and
                    // reason, the three KRA holder registration flags, fax indemnity, trust and
                    // category. The e-mail-for-SMS flag between them comes from ClientBaseSC.
                    currentDatabase.AddInParameter(cmd, "icbackofficefreez", DbType.String, vParam.BackOfficeFourthSC.CBACKOFFICEFREEZ);
                    currentDatabase.AddInParameter(cmd, "icbackofffreezreason", DbType.String, vParam.BackOfficeFourthSC.CBACKOFFFREEZREASON);
                    currentDatabase.AddInParameter(cmd, "ickraholder1reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER1REG);
                    currentDatabase.AddInParameter(cmd, "ickraholder2reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER2REG);
                    currentDatabase.AddInParameter(cmd, "ickraholder3reg", DbType.String, vParam.BackOfficeFourthSC.CKRAHOLDER3REG);
                    currentDatabase.AddInParameter(cmd, "icfaxindeminity", DbType.String, vParam.BackOfficeFourthSC.CFAXINDEMINITY);
                    currentDatabase.AddInParameter(cmd, "icemailforsms", DbType.String, vParam.ClientBaseSC.CEMAILFORSMS);
                    currentDatabase.AddInParameter(cmd, "ictrust", DbType.String, vParam.BackOfficeFourthSC.CTRUST);
                    currentDatabase.AddInParameter(cmd, "iccategory", DbType.String, vParam.BackOfficeFourthSC.CCATEGORY);
                    currentDatabase.AddInParameter(cmd, "icnomineepan", DbType.String, vParam.NomineeSC.CNOMINEEPANFORMASK);
                    currentDatabase.AddInParameter(cmd, "icnomineeuid", DbType.String, vParam.NomineeSC.CNOMINEEUID);
                    currentDatabase.AddInParameter(cmd, "iccasmode", DbType.String, vParam.BackOfficeFourthSC.CCASMODE);

                    currentDatabase.AddInParameter(cmd, "iccasflag", DbType.String, vParam.BackOfficeFourthSC.CCASFLAG);
                    currentDatabase.AddInParameter(cmd, "icprefdp", DbType.String, vParam.BackOfficeFourthSC.CCASPREFERDP);
                    currentDatabase.AddInParameter(cmd, "icemailof", DbType.String, vParam.ClientBaseSC.CEMAILIDOF);
                    currentDatabase.AddInParameter(cmd, "icmobileof", DbType.String, vParam.ClientBaseSC.CPHONENOOF);
                    currentDatabase.AddInParameter(cmd, "icaddressflag1", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG1);
                    currentDatabase.AddInParameter(cmd, "icgendercode1", DbType.String, vParam.KRADetailsSC.CGENDERCODE1);
                    currentDatabase.AddInParameter(cmd, "icupdatecode1", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                    currentDatabase.AddInParameter(cmd, "icaddressflag2", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG2);
                    currentDatabase.AddInParameter(cmd, "icgendercode2", DbType.String, vParam.KRADetailsSC.CGENDERCODE2);
                    currentDatabase.AddInParameter(cmd, "icupdatecode2", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                    currentDatabase.AddInParameter(cmd, "icaddressflag3", DbType.String, vParam.KRADetailsSC.CADDRESSFLAG3);
                    currentDatabase.AddInParameter(cmd, "icgendercode3", DbType.String, vParam.KRADetailsSC.CGENDERCODE3);
                    currentDatabase.AddInParameter(cmd, "icupdatecode3", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                    currentDatabase.AddInParameter(cmd, "icaddressflagnind", DbType.String, 0);
                    currentDatabase.AddInParameter(cmd, "icgendercodenind", DbType.String, vParam.KRADetailsSC.CGENDERCODE1);
                    currentDatabase.AddInParameter(cmd, "icupdatecodenind", DbType.String, vParam.KRADetailsSC.CUPDATECODE1);
                    //CKYC Holder 1 
                    currentDatabase.AddInParameter(cmd, "icacholdertypeflag1", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC1);
                    currentDatabase.AddInParameter(cmd, "icacholdertype1", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC1);
                    currentDatabase.AddInParameter(cmd, "icaccounttype1", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC1);
                    // For individual only
                    currentDatabase.AddInParameter(cmd, "icfatherspouseflag1", DbType.String, " ");
                    // For individual only
                    currentDatabase.AddInParameter(cmd, "icfatherorspouseprefix1", DbType.String, " ");
                    // For CKYC holder 1, the country of incorporation and of residence, ID type,
                    // tax identification number and its issuing country, both address-type flags
                    // and the risk category all come from the properties ending in CKYC1.
                    currentDatabase.AddInParameter(cmd, "iccountryofincorpo1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC1);
                    currentDatabase.AddInParameter(cmd, "iccountryofresidenence1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC1);
                    currentDatabase.AddInParameter(cmd, "icidentificationtype1", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC1);
                    currentDatabase.AddInParameter(cmd, "ictaxidentificationno1", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC1);
                    currentDatabase.AddInParameter(cmd, "ictinissuingcountry1", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC1);
                    currentDatabase.AddInParameter(cmd, "icpermaddresstypeflag1", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC1);
                    currentDatabase.AddInParameter(cmd, "iccorresaddresstypeflag1", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC1);
                    currentDatabase.AddInParameter(cmd, "icriskcategory1", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC1);
                    // AC05005 - CKYC - API Ver 2.2 changes Analyzing review comments. 
                    currentDatabase.AddInParameter(cmd, "icipvbranch1", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC1);
                    currentDatabase.AddInParameter(cmd, "icipvempcode1", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC1);
                    currentDatabase.AddInParameter(cmd, "iddeclarationdate1", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC1));
                    currentDatabase.AddInParameter(cmd, "icdeclarationplace1", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC1);
                    // For holder 1, the related-person proof, maiden prefix and name, mother's
                    // maiden name, reference and response numbers, remark, EID, every
                    // name-as-per-PAN field and the application type are fixed single spaces. In
                    // this stretch only the CKYC number and ID proof read the model.
                    currentDatabase.AddInParameter(cmd, "icrelpersonidproof1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icappmaidenprefix1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icappmaidenname1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icmothersmaidenname1 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "inckycreferenceno1 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycresponserefno1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycremark1 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycno1 ", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC1);
                    currentDatabase.AddInParameter(cmd, "iceidnumber1 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycidproof1 ", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC1);
                    currentDatabase.AddInParameter(cmd, "icnameasperpan1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "ickycapptype1 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icfnameasperpan1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icmnameasperpan1", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "iclnameasperpan1", DbType.String, " ");
                    //CKYC Holder 2
                    currentDatabase.AddInParameter(cmd, "icacholdertypeflag2", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC2);
                    currentDatabase.AddInParameter(cmd, "icacholdertype2", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC2);
                    currentDatabase.AddInParameter(cmd, "icaccounttype2", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC2);
                    // For individual only
                    currentDatabase.AddInParameter(cmd, "icfatherspouseflag2", DbType.String, " ");
                    // Unlike holder 1, holder 2 sends its father/spouse prefix, maiden prefix and
                    // name, and mother's maiden name from CKYCDetailsSC. Only the father/spouse
                    // flag stays a fixed space.
                    currentDatabase.AddInParameter(cmd, "icfatherorspouseprefix2", DbType.String, vParam.CKYCDetailsSC.CFATHERSPOUSEPREFIXCKYC2);
                    currentDatabase.AddInParameter(cmd, "iccountryofincorpo2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC2);
                    currentDatabase.AddInParameter(cmd, "iccountryofresidenence2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC2);
                    currentDatabase.AddInParameter(cmd, "icidentificationtype2", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC2);
                    currentDatabase.AddInParameter(cmd, "ictaxidentificationno2", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC2);
                    currentDatabase.AddInParameter(cmd, "ictinissuingcountry2", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC2);
                    currentDatabase.AddInParameter(cmd, "icpermaddresstypeflag2", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC2);
                    currentDatabase.AddInParameter(cmd, "iccorresaddresstypeflag2", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC2);
                    currentDatabase.AddInParameter(cmd, "icriskcategory2", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC2);
                    // AC05005 - CKYC - API Ver 2.2 changes Analyzing review comments. 
                    currentDatabase.AddInParameter(cmd, "icipvbranch2", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC2);
                    currentDatabase.AddInParameter(cmd, "icipvempcode2", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC2);
                    currentDatabase.AddInParameter(cmd, "iddeclarationdate2", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC2));
                    currentDatabase.AddInParameter(cmd, "icdeclarationplace2", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC2);
                    currentDatabase.AddInParameter(cmd, "icrelpersonidproof2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icappmaidenprefix2", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENPREFIXCKYC2);
                    currentDatabase.AddInParameter(cmd, "icappmaidenname2", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENNAMECKYC2);
                    currentDatabase.AddInParameter(cmd, "icmothersmaidenname2 ", DbType.String, vParam.CKYCDetailsSC.CMOTHERSMAIDENNAMECKYC2);
                    // For holder 2, the reference number, response number, remark, EID and the
                    // name-as-per-PAN fields are fixed single spaces as well. Only the CKYC number
                    // and ID proof come from the model.
                    currentDatabase.AddInParameter(cmd, "inckycreferenceno2 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycresponserefno2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycremark2 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycno2 ", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC2);
                    currentDatabase.AddInParameter(cmd, "iceidnumber2 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycidproof2 ", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC2);
                    currentDatabase.AddInParameter(cmd, "icnameasperpan2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "ickycapptype2 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icfnameasperpan2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icmnameasperpan2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "iclnameasperpan2", DbType.String, " ");
                    //CKYC Holder 3
                    currentDatabase.AddInParameter(cmd, "icacholdertypeflag3", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPEFLAGCODECKYC3);
                    // Holder 3 repeats the holder-2 pattern using the properties ending in CKYC3,
                    // including the father/spouse prefix and the maiden-name fields.
                    currentDatabase.AddInParameter(cmd, "icacholdertype3", DbType.String, vParam.CKYCDetailsSC.CHOLDERTYPECODECKYC3);
                    currentDatabase.AddInParameter(cmd, "icaccounttype3", DbType.String, vParam.CKYCDetailsSC.CACTYPECODECKYC3);
                    currentDatabase.AddInParameter(cmd, "icfatherspouseflag3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icfatherorspouseprefix3", DbType.String, vParam.CKYCDetailsSC.CFATHERSPOUSEPREFIXCKYC3);
                    currentDatabase.AddInParameter(cmd, "iccountryofincorpo3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODECKYC3);
                    currentDatabase.AddInParameter(cmd, "iccountryofresidenence3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODERESDCKYC3);
                    currentDatabase.AddInParameter(cmd, "icidentificationtype3", DbType.String, vParam.CKYCDetailsSC.CIDTYPECODECKYC3);
                    currentDatabase.AddInParameter(cmd, "ictaxidentificationno3", DbType.String, vParam.CKYCDetailsSC.CTAXIDENTIFICATIONNOCKYC3);
                    currentDatabase.AddInParameter(cmd, "ictinissuingcountry3", DbType.String, vParam.CKYCDetailsSC.CCOUNTRYCODETINCKYC3);
                    currentDatabase.AddInParameter(cmd, "icpermaddresstypeflag3", DbType.String, vParam.CKYCDetailsSC.CPERADDTYPECODECKYC3);
                    currentDatabase.AddInParameter(cmd, "iccorresaddresstypeflag3", DbType.String, vParam.CKYCDetailsSC.CCORRADDTYPECODECKYC3);
                    currentDatabase.AddInParameter(cmd, "icriskcategory3", DbType.String, vParam.CKYCDetailsSC.CRISKCATEGORYCKYC3);
                    // AC05005 - CKYC - API Ver 2.2 changes Analyzing review comments. 
                    currentDatabase.AddInParameter(cmd, "icipvbranch3", DbType.String, vParam.CKYCDetailsSC.CIPVBRANCHCKYC3);
                    currentDatabase.AddInParameter(cmd, "icipvempcode3", DbType.String, vParam.CKYCDetailsSC.CIPVEMPCODECKYC3);
                    currentDatabase.AddInParameter(cmd, "iddeclarationdate3", DbType.String, DALDatabase.GetDate(vParam.CKYCDetailsSC.DDECLARATIONDATECKYC3));
                    currentDatabase.AddInParameter(cmd, "icdeclarationplace3", DbType.String, vParam.CKYCDetailsSC.CDECLARATIONPLACECKYC3);
                    currentDatabase.AddInParameter(cmd, "icrelpersonidproof3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icappmaidenprefix3", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENPREFIXCKYC3);
                    currentDatabase.AddInParameter(cmd, "icappmaidenname3", DbType.String, vParam.CKYCDetailsSC.CAPPMAIDENNAMECKYC3);
                    currentDatabase.AddInParameter(cmd, "icmothersmaidenname3 ", DbType.String, vParam.CKYCDetailsSC.CMOTHERSMAIDENNAMECKYC3);
                    currentDatabase.AddInParameter(cmd, "inckycreferenceno3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycresponserefno3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycremark3 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycno3", DbType.String, vParam.CKYCDetailsSC.CCKYCNOCKYC3);
                    currentDatabase.AddInParameter(cmd, "iceidnumber3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycidproof3", DbType.String, vParam.CKYCDetailsSC.CIDPROOFCODECKYC3);
                    currentDatabase.AddInParameter(cmd, "icnameasperpan3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "ickycapptype3 ", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icmnameasperpan2", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icfnameasperpan3", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "iclnameasperpan3", DbType.String, " ");
                    //POA GARDIAN CPOA
                    currentDatabase.AddInParameter(cmd, "ictypegrd", DbType.String, "G");
                    // The guardian block is tagged with the literal type 'G' just above, and the
                    // POA block below with 'P'. Both read from the one POAGardianSC object:
                    // guardian fields end in CGRD and POA fields in CPOA.
                    currentDatabase.AddInParameter(cmd, "icacholdertypeflaggrd", DbType.String, vParam.POAGardianSC.CHOLDERTYPEFLAGCODECGRD);
                    currentDatabase.AddInParameter(cmd, "icacholdertypegrd", DbType.String, vParam.POAGardianSC.CHOLDERTYPECODECGRD);
                    currentDatabase.AddInParameter(cmd, "icaccounttypegrd", DbType.String, vParam.POAGardianSC.CACTYPECODECGRD);
                    // Unlike the CKYC holder blocks, the guardian block sends its own
                    // father/spouse flag and prefix from the model. Only its father/husband name
                    // is a fixed space.
                    currentDatabase.AddInParameter(cmd, "icfatherspouseflaggrd", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEFLAGCGRD);
                    currentDatabase.AddInParameter(cmd, "icfatherorspouseprefixgrd", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEPREFIXCGRD);
                    currentDatabase.AddInParameter(cmd, "iccountryofincorpogrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODECGRD);
                    currentDatabase.AddInParameter(cmd, "iccountryofresidenencegrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODERESDCGRD);
                    currentDatabase.AddInParameter(cmd, "icidentificationtypegrd", DbType.String, vParam.POAGardianSC.CIDTYPECODECGRD);
                    currentDatabase.AddInParameter(cmd, "ictaxidentificationnogrd", DbType.String, vParam.POAGardianSC.CTAXIDENTIFICATIONNOCGRD);
                    currentDatabase.AddInParameter(cmd, "ictinissuingcountrygrd", DbType.String, vParam.POAGardianSC.CCOUNTRYCODETINCGRD);
                    currentDatabase.AddInParameter(cmd, "icpermaddresstypeflaggrd", DbType.String, vParam.POAGardianSC.CPERADDTYPECODECGRD);
                    currentDatabase.AddInParameter(cmd, "iccorresaddresstypeflaggrd", DbType.String, vParam.POAGardianSC.CCORRADDTYPECODECGRD);
                    currentDatabase.AddInParameter(cmd, "icriskcategorygrd", DbType.String, vParam.POAGardianSC.CRISKCATEGORYCGRD);
                    currentDatabase.AddInParameter(cmd, "icipvempcodegrd", DbType.String, vParam.POAGardianSC.CIPVEMPCODECGRD);
                    currentDatabase.AddInParameter(cmd, "icipvbranchgrd", DbType.String, vParam.POAGardianSC.CIPVBRANCHCGRD);
                    currentDatabase.AddInParameter(cmd, "iddeclarationdategrd", DbType.String, DALDatabase.GetDate(vParam.POAGardianSC.DDECLARATIONDATECGRD));
                    currentDatabase.AddInParameter(cmd, "icdeclarationplacegrd", DbType.String, vParam.POAGardianSC.CDECLARATIONPLACECGRD);
                    currentDatabase.AddInParameter(cmd, "icmothersmaidennamegrd", DbType.String, vParam.POAGardianSC.CMOTHERSMAIDENNAMECGRD);
                    currentDatabase.AddInParameter(cmd, "icfatherhusbandnamegrd", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycidproofgrd", DbType.String, vParam.POAGardianSC.CIDPROOFCODECGRD);

                    //POA CPOA
                    currentDatabase.AddInParameter(cmd, "ictypepoa", DbType.String, "P");
                    // The POA block has the same 21 parameters as the guardian block, in the same
                    // order, with type 'P' and the CPOA properties. A change to one block usually
                    // needs the matching change in the other.
                    currentDatabase.AddInParameter(cmd, "icacholdertypeflagpoa", DbType.String, vParam.POAGardianSC.CHOLDERTYPEFLAGCODECPOA);
                    currentDatabase.AddInParameter(cmd, "icacholdertypepoa", DbType.String, vParam.POAGardianSC.CHOLDERTYPECODECPOA);
                    currentDatabase.AddInParameter(cmd, "icaccounttypepoa", DbType.String, vParam.POAGardianSC.CACTYPECODECPOA);
                    currentDatabase.AddInParameter(cmd, "icfatherspouseflagpoa", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEFLAGCPOA);
                    currentDatabase.AddInParameter(cmd, "icfatherorspouseprefixpoa", DbType.String, vParam.POAGardianSC.CFATHERSPOUSEPREFIXCPOA);
                    currentDatabase.AddInParameter(cmd, "iccountryofincorpopoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODECPOA);
                    currentDatabase.AddInParameter(cmd, "iccountryofresidenencepoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODERESDCPOA);
                    currentDatabase.AddInParameter(cmd, "icidentificationtypepoa", DbType.String, vParam.POAGardianSC.CIDTYPECODECPOA);
                    currentDatabase.AddInParameter(cmd, "ictaxidentificationnopoa", DbType.String, vParam.POAGardianSC.CTAXIDENTIFICATIONNOCPOA);
                    currentDatabase.AddInParameter(cmd, "ictinissuingcountrypoa", DbType.String, vParam.POAGardianSC.CCOUNTRYCODETINCPOA);
                    currentDatabase.AddInParameter(cmd, "icpermaddresstypeflagpoa", DbType.String, vParam.POAGardianSC.CPERADDTYPECODECPOA);
                    currentDatabase.AddInParameter(cmd, "iccorresaddresstypeflagpoa", DbType.String, vParam.POAGardianSC.CCORRADDTYPECODECPOA);
                    currentDatabase.AddInParameter(cmd, "icriskcategorypoa", DbType.String, vParam.POAGardianSC.CRISKCATEGORYCPOA);
                    currentDatabase.AddInParameter(cmd, "icipvempcodepoa", DbType.String, vParam.POAGardianSC.CIPVEMPCODECPOA);
                    currentDatabase.AddInParameter(cmd, "icipvbranchpoa", DbType.String, vParam.POAGardianSC.CIPVBRANCHCPOA);
                    currentDatabase.AddInParameter(cmd, "iddeclarationdatepoa", DbType.String, DALDatabase.GetDate(vParam.POAGardianSC.DDECLARATIONDATECPOA));
                    currentDatabase.AddInParameter(cmd, "icdeclarationplacepoa", DbType.String, vParam.POAGardianSC.CDECLARATIONPLACECPOA);
                    currentDatabase.AddInParameter(cmd, "icmothersmaidennamepoa", DbType.String, vParam.POAGardianSC.CMOTHERSMAIDENNAMECPOA);
                    currentDatabase.AddInParameter(cmd, "icfatherhusbandnamepoa", DbType.String, " ");
                    currentDatabase.AddInParameter(cmd, "icckycidproofpoa", DbType.String, vParam.POAGardianSC.CIDPROOFCODECPOA);


                    // BOPOAHolderSC supplies the POA setup date, POA id, effective from and end
                    // dates, operate-account flag, GPA/BPA flag and remarks. The POA id here goes
                    // in as icclpoaid and is separate from ClientBaseSC.CPOAID, which was bound
                    // earlier as icpoaid.
                    currentDatabase.AddInParameter(cmd, "idpoasetupdate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DPOASETUPDATE));
                    currentDatabase.AddInParameter(cmd, "icclpoaid", DbType.String, vParam.BOPOAHolderSC.CPOAID);
                    currentDatabase.AddInParameter(cmd, "ideffectivefromdate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DEFFECTIVEFROMDATE));
                    currentDatabase.AddInParameter(cmd, "ideffectiveenddate", DbType.String, DALDatabase.GetDate(vParam.BOPOAHolderSC.DEFFECTIVEENDDATE));
                    currentDatabase.AddInParameter(cmd, "icpoatooperateaccount", DbType.String, vParam.BOPOAHolderSC.CPOATOOPERATEACCOUNT);
                    currentDatabase.AddInParameter(cmd, "icgpabpaflag", DbType.String, vParam.BOPOAHolderSC.CGPABPAFLAG);
                    currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vParam.BOPOAHolderSC.CREMARKS);
                    currentDatabase.AddInParameter(cmd, "ininitiatedbydp", DbType.Double, vParam.BackOfficeSecondSC.NINITIATEDBYDP);

                    //Disabled Flag added
                    currentDatabase.AddInParameter(cmd, "indisflag", DbType.Double, vParam.BackOfficeFourthSC.NDISFLAG);

                    // The maker, entry method, inclusion/exclusion flag and e-mail statement flag
                    // come from ClientBaseSC. The entry method is sent as Double.
                    currentDatabase.AddInParameter(cmd, "icmaker", DbType.String, vParam.ClientBaseSC.CMAKER);

                    currentDatabase.AddInParameter(cmd, "inentrymethod", DbType.Double, vParam.ClientBaseSC.NENTRYMETHOD);

                    currentDatabase.AddInParameter(cmd, "icinclexcl", DbType.String, vParam.ClientBaseSC.CINCLEXCL);
                    currentDatabase.AddInParameter(cmd, "icemailstmt", DbType.String, vParam.ClientBaseSC.CSETEMAILSTATEMENT);


                    // The mentally-disabled flag is taken from NomineeSC.
                    currentDatabase.AddInParameter(cmd, "icmentallydisable", DbType.String, vParam.NomineeSC.CMENTALLYDISABLED);

                    // The receipt date is formatted inline with 'ddMMyyyyHHmmss'. That gives a
                    // two-digit day, two-digit month and four-digit year, then the 24-hour hour,
                    // minutes and seconds, with no separators: 14 characters in all. Unlike the
                    // other dates, it does not pass through DALDatabase.GetDate.
                    currentDatabase.AddInParameter(cmd, "icdateofreceipt", DbType.String, vParam.ClientBaseSC.DRECEIPTDATE.ToString("ddMMyyyyHHmmss"));

                    // A null or empty family flag becomes 'N'. IsNullOrEmpty does not catch a
                    // string of spaces, so a blank value is sent exactly as it is.
                    currentDatabase.AddInParameter(cmd, "icfamilyflag", DbType.String, (string.IsNullOrEmpty(vParam.ClientBaseSC.CSETFAMILYACC) ? "N" : vParam.ClientBaseSC.CSETFAMILYACC));


                    currentDatabase.AddInParameter(cmd, "iccustodianemail", DbType.String, vParam.BackOfficeFirstSC.CCUSTODIANPMSEMAIL);

                    //(row no 55) 
                    currentDatabase.AddInParameter(cmd, "icecsflag", DbType.String, vParam.BackOfficeFourthSC.CECSFLAG);

                    // The nominee ISD code and the mobile numbers and e-mails of the second and
                    // third holders come next. These holder contact details sit apart from the
                    // holder address blocks bound earlier.
                    currentDatabase.AddInParameter(cmd, "innomineeisdcode", DbType.Int32, vParam.NomineeSC.NNOMINEEISDCODE);
                    currentDatabase.AddInParameter(cmd, "icshmobilenumber", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDERMOBILEFORMASK);
                    currentDatabase.AddInParameter(cmd, "icshemailid", DbType.String, vParam.SecondThirdHolderSC.CSECONDHOLDEREEMAILFORMASK);
                    currentDatabase.AddInParameter(cmd, "icthmobilenumber", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDERMOBILEFORMASK);
                    currentDatabase.AddInParameter(cmd, "icthemailid", DbType.String, vParam.SecondThirdHolderSC.CTHIRDHOLDEREMAILFORMASK);
                    // The nominee number is always 1, and the relationship, residual flag and
                    // share percent that follow belong to that nominee. The parameters ending in
                    // nm take the nominee guardian's relationship, residual flag and shares.
                    // Details for further nominees travel in the import-file-name slots near the
                    // end of the list.
                    currentDatabase.AddInParameter(cmd, "innomineeno", DbType.Int32, 1);
                    currentDatabase.AddInParameter(cmd, "inrelationcode", DbType.Int32, vParam.NomineeSC.NNOMINEERELATIONSHIP);
                    currentDatabase.AddInParameter(cmd, "icresidualcode", DbType.String, vParam.NomineeSC.CNOMINEERESIDUALFLAG);
                    currentDatabase.AddInParameter(cmd, "insharepercent", DbType.Double, vParam.NomineeSC.NNOMINEESHARES);
                    currentDatabase.AddInParameter(cmd, "inrelationcodenm", DbType.Int32, vParam.NomineeSC.NNOMINEEGUARDIANRELATIONSHIP);
                    currentDatabase.AddInParameter(cmd, "icresidualcodenm", DbType.String, vParam.NomineeSC.CNOMINEEGUARDIANRESIDUALFLAG);
                    currentDatabase.AddInParameter(cmd, "insharepercentnm", DbType.Int32, vParam.NomineeSC.NNOMINEEGUARDIANSHARES);
                    // The client service state and GST number come from BackOfficeFourthSC, as
                    // CGSTSTATE and CGSTNUMBER.
                    currentDatabase.AddInParameter(cmd, "icclientservicestate", DbType.String, vParam.BackOfficeFourthSC.CGSTSTATE);
                    currentDatabase.AddInParameter(cmd, "icclientgstno", DbType.String, vParam.BackOfficeFourthSC.CGSTNUMBER);

                    currentDatabase.AddInParameter(cmd, "icinstaboflag", DbType.String, vParam.ClientBaseSC.CINSTABOFLAG);

                    // The UID status flags for the second holder, third holder and nominee are
                    // sent as Int32 values taken straight from the model.
                    currentDatabase.AddInParameter(cmd, "inshuidflag", DbType.Int32, vParam.SecondThirdHolderSC.NSHUIDSTATUS);
                    currentDatabase.AddInParameter(cmd, "inthuidflag", DbType.Int32, vParam.SecondThirdHolderSC.NTHUIDSTATUS);
                    currentDatabase.AddInParameter(cmd, "innomineeuidflag", DbType.Int32, vParam.NomineeSC.NNOMINEEUIDSTATUS);

                    currentDatabase.AddInParameter(cmd, "icgenremarks", DbType.String, vParam.BackOfficeThirdSC.CGENREMARKS);
                    currentDatabase.AddInParameter(cmd, "icrestrictdisissue", DbType.String, vParam.BackOfficeFourthSC.CRESTRICTDISISSUE);
                    // This is the second part of the nominee guardian's data: ISD code, mobile,
                    // UID, PAN, e-mail and fax. It is followed by the nominee's own fax.
                    currentDatabase.AddInParameter(cmd, "innmguardianisdcode", DbType.Int32, vParam.NomineeSC.NNMGUARDIANISDCODE);
                    currentDatabase.AddInParameter(cmd, "icnmguardianmobile", DbType.String, vParam.NomineeSC.CNMGUARDIANPHONEFORMASK);
                    currentDatabase.AddInParameter(cmd, "icnmguardianuid", DbType.String, vParam.NomineeSC.CNMGUARDIANUID);
                    currentDatabase.AddInParameter(cmd, "icnmguardianpan", DbType.String, vParam.NomineeSC.CNMGUARDIANPANFORMASK);
                    currentDatabase.AddInParameter(cmd, "icnmguardianemail", DbType.String, vParam.NomineeSC.CNMGUARDIANEMAILFORMASK);
                    currentDatabase.AddInParameter(cmd, "icnmguardianfax", DbType.String, vParam.NomineeSC.CNMGUARDIANFAX);
                    currentDatabase.AddInParameter(cmd, "icnomineefax", DbType.String, vParam.NomineeSC.CNOMINEEFAX);
                    currentDatabase.AddInParameter(cmd, "icsmartregind", DbType.String, vParam.ClientBaseSC.CSMARTREGIND);
                    // The second ISD code, guardian ISD code and guardian UID flag are bound as
                    // DbType.String, even though their model names start with N. The account
                    // guardian's UID and PAN come from MinorDetailSC's CMINORUID and
                    // CMINORPANFORMASk.
                    currentDatabase.AddInParameter(cmd, "inisdcode2", DbType.String, vParam.ClientBaseSC.NISDCODEIIND);
                    currentDatabase.AddInParameter(cmd, "icguardianuid", DbType.String, vParam.MinorDetailSC.CMINORUID);
                    currentDatabase.AddInParameter(cmd, "icguardianpan", DbType.String, vParam.MinorDetailSC.CMINORPANFORMASk);
                    currentDatabase.AddInParameter(cmd, "inguardianisdcode", DbType.String, vParam.MinorDetailSC.NGUARDIANISDCODE);

                    currentDatabase.AddInParameter(cmd, "inguardianuidflag", DbType.String, vParam.MinorDetailSC.NMINORUIDFLAG);
                    // The bonafide flag comes from BackOfficeSecondSC, and the special category
                    // from BackOfficeFourthSC.
                    currentDatabase.AddInParameter(cmd, "icbonafideflag", DbType.String, vParam.BackOfficeSecondSC.CBONAFIDEFLAG);
                    currentDatabase.AddInParameter(cmd, "icspecialcategory", DbType.String, vParam.BackOfficeFourthSC.CSPECIALCATEGORY);

                    // The KYC number for each of the three holders comes from BackOfficeFourthSC.
                    currentDatabase.AddInParameter(cmd, "ickycnumberholder1", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER1);
                    currentDatabase.AddInParameter(cmd, "ickycnumberHolder2", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER2);
                    currentDatabase.AddInParameter(cmd, "ickycnumberHolder3", DbType.String, vParam.BackOfficeFourthSC.CKYCNUMBERHOLDER3);

                    currentDatabase.AddInParameter(cmd, "icnachid", DbType.String, vParam.ClientBaseSC.CNACHID);
                    currentDatabase.AddInParameter(cmd, "icupiid  ", DbType.String, vParam.ClientBaseSC.CUPIID);



                    currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, "");

                    // Import-file-name slots 1 to 9 map straight to iCImportFileName1 to 9. Slots
                    // 10 and 11 carry CNOMINEE2ANDNOMINEE3DETAILS and
                    // CNOMINEE2ANDNOMINEE3GUARDIANDETAILS, and slot 12 carries iCImportFileName10.
                    // From slot 10 onward the parameter number and the property number no longer
                    // match.
                    currentDatabase.AddInParameter(cmd, "icimportfilename1", DbType.String, vParam.iCImportFileName1);
                    currentDatabase.AddInParameter(cmd, "icimportfilename2", DbType.String, vParam.iCImportFileName2);
                    currentDatabase.AddInParameter(cmd, "icimportfilename3", DbType.String, vParam.iCImportFileName3);
                    currentDatabase.AddInParameter(cmd, "icimportfilename4", DbType.String, vParam.iCImportFileName4);
                    currentDatabase.AddInParameter(cmd, "icimportfilename5", DbType.String, vParam.iCImportFileName5);
                    currentDatabase.AddInParameter(cmd, "icimportfilename6", DbType.String, vParam.iCImportFileName6);
                    currentDatabase.AddInParameter(cmd, "icimportfilename7", DbType.String, vParam.iCImportFileName7);
                    currentDatabase.AddInParameter(cmd, "icimportfilename8", DbType.String, vParam.iCImportFileName8);
                    currentDatabase.AddInParameter(cmd, "icimportfilename9", DbType.String, vParam.iCImportFileName9);
                    currentDatabase.AddInParameter(cmd, "icimportfilename10", DbType.String, vParam.CNOMINEE2ANDNOMINEE3DETAILS);
                    currentDatabase.AddInParameter(cmd, "icimportfilename11", DbType.String, vParam.CNOMINEE2ANDNOMINEE3GUARDIANDETAILS);
                    currentDatabase.AddInParameter(cmd, "icimportfilename12", DbType.String, vParam.iCImportFileName10);
                    // The modify-for-CDSL flag is fixed to 'N' for every save made through this
                    // method.
                    currentDatabase.AddInParameter(cmd, "icbomodifyforcdsl", DbType.String, "N");

                    //------ for com key
                    Analyser.AnalyseParameter(cmd, false);

                    // ExecuteNonQuery runs after Analyser.AnalyseParameter has seen the complete
                    // parameter list. Any parameter added after that call would be sent to the
                    // procedure without having passed through it.
                    currentDatabase.ExecuteNonQuery(cmd);

                    // The result is read only after ExecuteNonQuery returns. If execution throws,
                    // this line is skipped and command stays null.
                    command = GetResult(currentDatabase, cmd);
                }

                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
                // Returns null when the save threw and control came back from SendException.
                // Otherwise it returns whatever GetResult read from the command.
                return command;
            }

            /// <summary>
            /// Sends every bank to vBorrowReader, ordered by bank name, with its MICR code, branch
            /// and id. The query has no firm condition, so all firms see the same bank list.
            /// </summary>
            public void GetBankDetails(BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;

                try
                {
                    // The column order is name, MICR code, branch, id. Readers that read by
                    // position depend on that order.
                    sqlstr = "select tblbank.cdpbankname, tblbank.cdpbankmicrcode, tblbank.cdpbranch, tblbank.ndpbankid  from tblbank order by tblbank.cdpbankname";
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Finds banks whose MICR code contains the given text anywhere, not just at the start.
            /// The matches come back through vBorrowReader, ordered by bank name, with the same
            /// four columns as GetBankDetails.
            /// </summary>
            public void CheckBankDetails(Model.Masters.BankMasterSC vBankMasterSC, BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;
                try
                {
                    // The '%' || :pmicrcode || '%' pattern wraps the bound code in wildcards. A
                    // code of '400' matches both '400002001' and '110400003'.
                    sqlstr = @"select tblbank.cdpbankname, tblbank.cdpbankmicrcode, 
tblbank.cdpbranch, tblbank.ndpbankid  from tblbank where tblbank.cdpbankmicrcode like '%' || :pmicrcode || '%' order by tblbank.cdpbankname";
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    // Only CDPBANKMICRCODE is read from vBankMasterSC. A null vBankMasterSC throws
                    // NullReferenceException here, before anything runs, and the catch passes it
                    // on.
                    currentDatabase.AddInParameter(cmd, "pmicrcode", DbType.String, vBankMasterSC.CDPBANKMICRCODE);

                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Sends every reason code with its description from tblchangenamereason to
            /// vBorrowReader, ordered by code. The first column is the description and the second
            /// is the code.
            /// </summary>
            public void GetResonCode(BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;

                try
                {

                    sqlstr = "select tblchangenamereason.cdescription, tblchangenamereason.creasoncode from tblchangenamereason order by tblchangenamereason.creasoncode";
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Same columns and ordering as GetResonCode, narrowed to codes that contain
            /// vHolderDetailSC.CREASONCODE anywhere. A value of '2' matches both '02' and '21'. A
            /// null vHolderDetailSC throws while the parameter is being bound.
            /// </summary>
            public void CheckReasonCode(HolderDetailSC vHolderDetailSC, BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;
                try
                {
                    sqlstr = @"select tblchangenamereason.cdescription, tblchangenamereason.creasoncode from tblchangenamereason
                 where tblchangenamereason.creasoncode like '%' || :preasoncode || '%' order by tblchangenamereason.creasoncode";
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    currentDatabase.AddInParameter(cmd, "preasoncode", DbType.String, vHolderDetailSC.CREASONCODE);
                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Asks dpcdsl.sp_excelii to run an export for the given option, main option, file name
            /// and firm. The file-directory parameter is a fixed single space. Nothing is read back
            /// from the command after ExecuteNonQuery, and the method returns nothing.
            /// </summary>
            public void ExportToExcelForClientMasterSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER, string vMAINOPTION)
            {
                DbCommand cmd = null;
                try
                {
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.sp_excelii");
                    currentDatabase.AddInParameter(cmd, "icoption", System.Data.DbType.String, vCOPTION);
                    currentDatabase.AddInParameter(cmd, "icexportfilename", System.Data.DbType.String, vCEXPORTFILENAME);
                    currentDatabase.AddInParameter(cmd, "infirmnumber", System.Data.DbType.Int32, vNFIRMNUMBER);
                    currentDatabase.AddInParameter(cmd, "icmainoption", System.Data.DbType.String, vMAINOPTION);
                    currentDatabase.AddInParameter(cmd, "icfiledirectory", DbType.String, " ");
                    currentDatabase.ExecuteNonQuery(cmd);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }

            /// <summary>
            /// Looks for clients of the firm that use a given e-mail address or telephone number.
            /// vHELPOPTION chooses where to count. 'EmailID' and 'MobileNo' count matches in
            /// tblcldetails, while 'EmailIDCDSL' and 'MobileNoCDSL' count them in tblcldetailscdsl.
            /// Only when that count is above zero does a second query list matching clients from
            /// both tables to vBorrowReader, labelled by a Type column.
            /// </summary>
            public void CheckDuplicateMobileNoAndEmailID(int vFirmnumber, string vHELPOPTION, string vEmailOrMoBileNo, string vInternalReferenceNo, BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                string sqlstr = string.Empty;
                int vIntRetVal = 0;

                try
                {
                    // Equals is an ordinal, case-sensitive comparison, so 'emailid' runs no branch
                    // and no query at all. The four values are distinct, so at most one branch
                    // runs per call. A null vHELPOPTION throws NullReferenceException here, and
                    // the catch passes it on.
                    if (vHELPOPTION.Equals("EmailID"))
                    {
                        // The count trims both sides but does not fold case, so it finds only rows
                        // that are equal apart from surrounding spaces. A stored ' AB ' matches an
                        // input 'AB', but 'ab' does not.
                        sqlstr = string.Format(@"select count(*) as nitpannumber from  tblcldetails where tblcldetails.nfirmnumber={0} and trim(tblcldetails.cemailaddress)=trim(:pvalue) ", vFirmnumber);
                        cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                        currentDatabase.AddInParameter(cmd, "pvalue", DbType.String, vEmailOrMoBileNo);
                        vIntRetVal = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);

                        // When the count is zero, ExecuteReader is never called, so vBorrowReader
                        // receives nothing from this branch rather than an empty result.
                        if (vIntRetVal > 0)
                        {
                            // The listing is a union of two selects. One reads tblcldetails and
                            // the other tblcldetailscdsl, each joined to tblclmast on firm and BO
                            // ID and labelled through the literal Type column. Both parts compare
                            // upper(trim(...)), so letter case is ignored here even though it was
                            // not in the count. UNION also drops rows that are identical in every
                            // column.
                            sqlstr = string.Format(@"select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main EmailID' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetails.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetails, tblclmast
                                             where tblcldetails.nfirmnumber = {0}
                                               and upper(trim(tblcldetails.cemailaddress)) = upper(trim(:pvalue1))
                                               and tblcldetails.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetails.cclientboid = tblclmast.cclientboid
                                           union 
                                           select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified EmailID' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetailscdsl.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetailscdsl, tblclmast
                                             where tblcldetailscdsl.nfirmnumber = {0}
                                               and upper(trim(tblcldetailscdsl.cemailaddress)) = upper(trim(:pvalue2))
                                               and not exists (select 'x' from tblcldetailscdsl t where
                                                    tblcldetailscdsl.nfirmnumber=t.nfirmnumber
                                                    and tblcldetailscdsl.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                               and tblcldetailscdsl.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetailscdsl.cclientboid = tblclmast.cclientboid
                                             order by 2,4", vFirmnumber);

                            // 'order by 2,4' sorts by the Type literal and then by BO ID. 'Main
                            // EmailID' rows come before 'Modified EmailID' rows because 'a' sorts
                            // before 'o'.
                            cmd.Dispose();
                            cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                            // pvalue1 and pvalue2 receive the same value but are bound as separate
                            // parameters, one for each union part. The parameters are added in the
                            // order their placeholders appear in the text (pvalue1, pvalue2,
                            // prefno), so they line up whether the provider binds by name or by
                            // position.
                            currentDatabase.AddInParameter(cmd, "pvalue1", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "pvalue2", DbType.String, vEmailOrMoBileNo);
                            // prefno feeds the not-exists clause. In the second part, any BO ID
                            // that has a row in that same table carrying vInternalReferenceNo is
                            // left out. The first part is not filtered this way.
                            currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vInternalReferenceNo);
                            ExecuteReader(currentDatabase, cmd, vBorrowReader);
                        }
                    }

                    // The same two-step check with the tables swapped. The count and the first
                    // union part read tblcldetailscdsl, and the second part reads tblcldetails and
                    // applies the internal-reference exclusion there.
                    if (vHELPOPTION.Equals("EmailIDCDSL"))
                    {
                        // Like the EmailID count, this one trims both sides without folding case,
                        // so the listing below runs only when some tblcldetailscdsl row matches
                        // including letter case.
                        sqlstr = string.Format(@"select count(*) as nitpannumber from  tblcldetailscdsl where tblcldetailscdsl.nfirmnumber={0} and trim(tblcldetailscdsl.cemailaddress)= trim(:pvalue) ", vFirmnumber);
                        cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                        currentDatabase.AddInParameter(cmd, "pvalue", DbType.String, vEmailOrMoBileNo);
                        vIntRetVal = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);

                        if (vIntRetVal > 0)
                        {
                            sqlstr = string.Format(@"select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main EmailID' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetailscdsl.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetailscdsl, tblclmast
                                             where tblcldetailscdsl.nfirmnumber = {0}
                                               and upper(trim(tblcldetailscdsl.cemailaddress)) = upper(trim(:pvalue1))
                                               and tblcldetailscdsl.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetailscdsl.cclientboid = tblclmast.cclientboid
                                           union 
                                           select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified EmailID' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetails.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetails, tblclmast
                                             where tblcldetails.nfirmnumber = {0}
                                               and upper(trim(tblcldetails.cemailaddress)) = upper(trim(:pvalue2))
                                               and not exists (select 'x' from tblcldetails t where
                                                    tblcldetails.nfirmnumber=t.nfirmnumber
                                                    and tblcldetails.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                               and tblcldetails.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetails.cclientboid = tblclmast.cclientboid
                                             order by 2,4", vFirmnumber);

                            cmd.Dispose();
                            cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                            currentDatabase.AddInParameter(cmd, "pvalue1", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "pvalue2", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vInternalReferenceNo);
                            ExecuteReader(currentDatabase, cmd, vBorrowReader);
                        }
                    }

                    // The mobile-number branches follow the same two-step shape but compare
                    // cclienttelephoneno, and both the count and the listing use trim only.
                    if (vHELPOPTION.Equals("MobileNo"))
                    {
                        // Neither this count nor the listing below applies upper(). Letter case is
                        // compared as it is throughout, which for numbers made only of digits
                        // changes nothing.
                        sqlstr = string.Format(@"select count(*) as nitpannumber from  tblcldetails where tblcldetails.nfirmnumber={0} and trim(tblcldetails.cclienttelephoneno)= trim(:pvalue) ", vFirmnumber);
                        cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                        currentDatabase.AddInParameter(cmd, "pvalue", DbType.String, vEmailOrMoBileNo);
                        vIntRetVal = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);

                        if (vIntRetVal > 0)
                        {
                            // Here the first part takes firm number and BO ID from tblcldetails
                            // rather than tblclmast. The join conditions make these equal to the
                            // tblclmast values, so the output matches the other branches' columns.
                            sqlstr = string.Format(@"select tblcldetails.nfirmnumber as ""FIRMNUMBER"",
                                                   'Main Mobile No.' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblcldetails.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetails.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetails, tblclmast
                                             where tblcldetails.nfirmnumber = {0}
                                               and trim(tblcldetails.cclienttelephoneno) = trim(:pvalue1)
                                             --  and tblcldetails.ctelindicator = 'M'
                                               and tblcldetails.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetails.cclientboid = tblclmast.cclientboid
                                             union
                                             select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified Mobile No.' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetailscdsl.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetailscdsl, tblclmast
                                             where tblcldetailscdsl.nfirmnumber = {0}
                                               and trim(tblcldetailscdsl.cclienttelephoneno) = trim(:pvalue2)
                                               and not exists (select 'x' from tblcldetailscdsl t where
                                                    tblcldetailscdsl.nfirmnumber=t.nfirmnumber
                                                    and tblcldetailscdsl.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                           --    and tblcldetailscdsl.ctelindicator = 'M'
                                               and tblcldetailscdsl.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetailscdsl.cclientboid = tblclmast.cclientboid
                                             order by 2,4", vFirmnumber);

                            cmd.Dispose();
                            cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                            currentDatabase.AddInParameter(cmd, "pvalue1", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "pvalue2", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vInternalReferenceNo);
                            ExecuteReader(currentDatabase, cmd, vBorrowReader);
                        }
                    }

                    // The CDSL mobile check counts in tblcldetailscdsl and lists from both tables,
                    // with the internal-reference exclusion applied to tblcldetails.
                    if (vHELPOPTION.Equals("MobileNoCDSL"))
                    {
                        sqlstr = string.Format(@"select count(*) as nitpannumber from  tblcldetailscdsl where tblcldetailscdsl.nfirmnumber={0} and trim(tblcldetailscdsl.cclienttelephoneno)= trim(:pvalue) ", vFirmnumber);

                        cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                        currentDatabase.AddInParameter(cmd, "pvalue", DbType.String, vEmailOrMoBileNo);
                        vIntRetVal = DALDatabase.ExecuteScalarInt(currentDatabase, cmd);

                        if (vIntRetVal > 0)
                        {
                            // Here the tblcldetailscdsl part comes first in the text, labelled
                            // 'Modified Mobile No.'. 'order by 2' still puts the 'Main Mobile No.'
                            // rows from tblcldetails first, so the text order of the union parts
                            // does not affect the output order.
                            sqlstr = string.Format(@"select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                   'Modified Mobile No.' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetailscdsl.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetailscdsl, tblclmast
                                             where tblcldetailscdsl.nfirmnumber = {0}
                                               and trim(tblcldetailscdsl.cclienttelephoneno) = trim(:pvalue1)
                                           --    and tblcldetailscdsl.ctelindicator = 'M'
                                               and tblcldetailscdsl.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetailscdsl.cclientboid = tblclmast.cclientboid
                                             union
                                             select tblclmast.nfirmnumber as ""FIRMNUMBER"",
                                                  'Main Mobile No.' as ""Type"",
                                                   tblclmast.cclientname as ""Client Name"",
                                                   tblclmast.cclientboid as ""Client BO ID"", tblclmast.cbranchcode as ""Branch"",
                                                   tblclmast.cfamilycode as ""Family"",
                                                   tblcldetails.daccountopeningdate as ""A/c Op Date""
                                              from tblcldetails, tblclmast
                                             where tblcldetails.nfirmnumber = {0}
                                               and trim(tblcldetails.cclienttelephoneno) = trim(:pvalue2)
                                               and not exists (select 'x' from tblcldetails t where
                                                    tblcldetails.nfirmnumber=t.nfirmnumber
                                                    and tblcldetails.cclientboid =t.cclientboid
                                                    and t.cdpinternalreferenceno=:prefno )
                                          --     and tblcldetails.ctelindicator = 'M'
                                               and tblcldetails.nfirmnumber = tblclmast.nfirmnumber
                                               and tblcldetails.cclientboid = tblclmast.cclientboid
                                             order by 2,4", vFirmnumber);

                            cmd.Dispose();
                            cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                            currentDatabase.AddInParameter(cmd, "pvalue1", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "pvalue2", DbType.String, vEmailOrMoBileNo);
                            currentDatabase.AddInParameter(cmd, "prefno", DbType.String, vInternalReferenceNo);
                            // As in every branch, the listing is sent to vBorrowReader only after
                            // a positive count. The three parameters are bound in placeholder
                            // order, as in the other branches.
                            ExecuteReader(currentDatabase, cmd, vBorrowReader);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }

            }

            /// <summary>
            /// Unlike the other reads, this method returns its data directly. ExecuteDataSet fills
            /// a DataSet from the two cursors of
            /// dpcdsl.pk_executequerymasters.sp_getcdslmainnomineename, with the nominee list first
            /// and the POA list second. The result is null if execution throws and control returns
            /// from SendException.
            /// </summary>
            public DataSet GetMainNomineeDetails(int vFirmNumber, string vClientBOID)
            {
                DbCommand cmd = null;
                DataSet retDs = null;
                try
                {

                    // Only the firm number and BO ID are sent. Unlike the other procedure calls
                    // here, nothing is taken from the current user.
                    cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getcdslmainnomineename");
                    currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vClientBOID);
                    // The order in which the cursors are added decides the table order in the
                    // DataSet: cur_out_nomineelist becomes the first table and cur_out_poalist the
                    // second. Swapping these two calls swaps the tables the caller receives.
                    AddCursor(currentDatabase, cmd, "cur_out_nomineelist");
                    AddCursor(currentDatabase, cmd, "cur_out_poalist");
                    // ExecuteDataSet reads everything into memory before returning, so no reader
                    // stays open after this line, and the command can be disposed in finally
                    // without affecting the returned DataSet.
                    retDs = currentDatabase.ExecuteDataSet(cmd);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
                // retDs starts as null and is set only by a successful ExecuteDataSet. Callers
                // must allow for a null return on the failure path.
                return retDs;
            }


            /// <summary>
            /// Sends the firm's BO IDs from tblclmastinsta whose cBoIdUsed flag is 'N' to
            /// vBorrowReader. The query has no ORDER BY, so the database decides the row order.
            /// Nothing in this method marks an ID as used.
            /// </summary>
            public void GetInstaBOIDList(int vFirmNumber, BorrowReader vBorrowReader)
            {
                DbCommand cmd = null;
                try
                {
                    // The firm number is formatted into the text as an int. The 'N' flag is a
                    // fixed literal, so every call for the same firm runs the same statement.
                    string sqlstr = string.Format("select tblclmastinsta.cclientboid from tblclmastinsta where tblclmastinsta.nfirmnumber={0} and tblclmastinsta.cBoIdUsed = 'N'", vFirmNumber);
                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    ExecuteReader(currentDatabase, cmd, vBorrowReader);
                }
                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }
            }




            /// <summary>
            /// Reads cinstaflag for a client of the firm whose cclientstatus is 'I'. When
            /// issearchonref is true, cclientid is matched against the internal reference number;
            /// otherwise it is matched against the BO ID. Returns the flag as a string.
            /// </summary>
            public string CheckForInstaBOID(bool issearchonref, int nfirmnumber, string cclientid)
            {
                DbCommand cmd = null;

                string cInstaFlag = null;
                try
                {
                    string sqlstr = null;

                    // Both queries bind the same :pclientid parameter and differ only in the
                    // column they compare, so one AddInParameter call below serves either branch.
                    // Comparing with '== true' is the same test as using issearchonref directly.
                    if (issearchonref == true)
                        sqlstr = string.Format("select tblclmast.cinstaflag from tblclmast where tblclmast.nfirmnumber = {0} and tblclmast.cdpinternalreferenceno =:pclientid and tblclmast.cclientstatus='I'", nfirmnumber);
                    else
                        sqlstr = string.Format("select tblclmast.cinstaflag from tblclmast where tblclmast.nfirmnumber = {0} and tblclmast.cclientboid =:pclientid and tblclmast.cclientstatus='I'", nfirmnumber);

                    cmd = currentDatabase.GetSqlStringCommand(sqlstr);
                    currentDatabase.AddInParameter(cmd, "pclientid", DbType.String, cclientid);
                    // ExecuteScalarString reads the first column of the result. When no client
                    // with status 'I' matches, the return value is whatever that helper gives back
                    // for an empty result.
                    cInstaFlag = DALDatabase.ExecuteScalarString(currentDatabase, cmd);


                }

                catch (Exception Ex)
                {
                    DALException.SendException(Ex);
                }
                finally
                {
                    if (cmd != null)
                        cmd.Dispose();
                }

                // cInstaFlag starts as null and keeps that value if building or running the query
                // throws and control returns from SendException.
                return cInstaFlag;
            }
        }
    }
