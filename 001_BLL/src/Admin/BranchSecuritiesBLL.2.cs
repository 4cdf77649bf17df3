/*
 * Manages branch-level login security for operators: it lists branches and operators, loads one
 * operator's security settings with its branches, fee codes and three balances, saves edited
 * settings, and checks that an operator exists before loading. Every public method builds a new
 * BranchSecurityDAL with the UserSC from the constructor and maps its readers through the Fill
 * helpers. Loading depends on the DAL returning three result sets in a fixed order, which
 * GetBranchLevels walks with NextResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
using DAL;
using System.Transactions;
using static DAL.DALBase;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Ionic.Zlib;
using Ionic.Zip;
namespace BLL.Admin
{
    public sealed class BranchSecuritiesBLL
    {

        private UserSC CurrUserObj { get; set; }
        public BranchSecuritiesBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the mapped list directly rather than a ServiceResponse. The result is null when
        /// the DAL yields no rows for vFirmNumber.
        /// </summary>
        public List<BranchSelectionSC> GetBranch(int vFirmNumber)
        {
           
            List<BranchSelectionSC> lsBranchSelectionSC = null;
         
            BranchSecurityDAL lcBranchSecurityDAL = new BranchSecurityDAL(CurrUserObj);
            lcBranchSecurityDAL.GetBranchHOSelection(vFirmNumber, vReader => { lsBranchSelectionSC = FillBranchSelectionSC(vReader); });
            return lsBranchSelectionSC;
        }

        /// <summary>
        /// Returns the operator names mapped from the User column, or null when the DAL returns no
        /// rows.
        /// </summary>
        public List<OperatorsSC> GetOperators()
        {
            List<OperatorsSC> lsOperatorsSC = null;
            ServiceResponse lcSR = null;
            BranchSecurityDAL lcADAL;
            lcADAL = new BranchSecurityDAL(CurrUserObj);
            lcADAL.GetOperators(new BorrowReader(vReader => { lsOperatorsSC = FillOperatorsSC(vReader); }));
            lcSR = BLLCompressor.Serialize(ref lsOperatorsSC);
            return lsOperatorsSC;
        }

        /// <summary>
        /// Builds a ListContainer holding, in this order, the security details, the branch list,
        /// the fee codes, dCreditBalance, dNslBalance and dSLBalance. lcmSecurityDetails starts as
        /// an empty SecurityDetailsSC, so the container still gets an object if the callback never
        /// runs.
        /// </summary>
        public ListContainer GetBranchLevels(int vDPID,string vOperatorName, string vFinancialYear)
        {
            ListContainer lcLC = null;
            SecurityDetailsSC lcmSecurityDetails = null;
            BranchSecurityDAL lcADAL;
            List<BranchSecuritySC> lsBranchDetails = null;
            List<FeesCodeSC> lcmFeesCode = null;
            double dCreditBalance, dNslBalance,dSLBalance;
           
            lcLC = new ListContainer();
          
            lcmSecurityDetails = new SecurityDetailsSC();
   
            lcADAL = new BranchSecurityDAL(CurrUserObj);
            // Inside the callback, the reader's first result set is the single security-details
            // row, the second holds the branch rows and the third the fee codes. Each NextResult
            // moves on to the next set, so changing this order, or the DAL's query order,
            // mismatches the mappers and their column names.
            lcADAL.GetBranchLevels(vDPID,vOperatorName,vFinancialYear, out dCreditBalance, out dNslBalance, out dSLBalance ,new BorrowReader(vReader => {
                lcmSecurityDetails = FillSecurityDetailsSC(vReader);

                
                vReader.NextResult();
                lsBranchDetails = FillBranchSecuritySC(vReader);

                vReader.NextResult();            
                lcmFeesCode = FillFeesCodeSC(vReader);

            }));
          
            // The three balances come from the DAL call's out parameters and are added after the
            // reader-based collections.
            lcLC.AddCollection(lcmSecurityDetails, lsBranchDetails, lcmFeesCode, dCreditBalance, dNslBalance, dSLBalance);
          
            
            return lcLC;
        }
        /// <summary>
        /// Both file arguments are replaced by what UploadFileBLL.GenerateCSVFile returns for them.
        /// Those values, not the incoming ones, go to SaveBranchLevelOperators along with vIUACT,
        /// and the DAL's message is returned.
        /// </summary>
        public string AddBranchLevelConfiguration(SecurityDetailsSC mBranchLevelSC, string vICIMPORTFILENAME,string vBRANCHFILE, string vIUACT)
        { 
                string lcErrorMessage= string.Empty;
                BranchSecurityDAL lcADAL = new BranchSecurityDAL(CurrUserObj);

                vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile(vICIMPORTFILENAME);
                vBRANCHFILE = UploadFileBLL.GenerateCSVFile(vBRANCHFILE);

           
                lcErrorMessage = lcADAL.SaveBranchLevelOperators(mBranchLevelSC, vICIMPORTFILENAME, vBRANCHFILE, vIUACT);
                return lcErrorMessage;
        }

        /// <summary>
        /// Looks up operatorname first. Only when it exists are dpid and financialyear used to load
        /// the full branch levels; otherwise the result is null, so callers must check for null
        /// before reading the container.
        /// </summary>
        public ListContainer CheckOperator(int dpid, string operatorname,string financialyear)
        {
            ListContainer lcLC = null;
            bool bIsExists = false;
            DataSet dsData = new DataSet();
            BranchSecurityDAL lcADAL = new BranchSecurityDAL(CurrUserObj);
            bIsExists = lcADAL.CheckOperator(operatorname);
            if (bIsExists == true)
            {
                lcLC = GetBranchLevels(dpid, operatorname,financialyear);
                         
                
            }
            else
            {
                lcLC = null;
            }
            return lcLC;
        }

        /// <summary>
        /// Maps CFEESMAINCODE and CFEESYESNO for each row. Like the other list mappers here, it
        /// returns null rather than an empty list when there are no rows.
        /// </summary>
        private static List<FeesCodeSC> FillFeesCodeSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<FeesCodeSC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FeesCodeSC
            {
                CFEESMAINCODE = dr.GetString("CFEESMAINCODE"),
                CFEESYESNO = dr.GetString("CFEESYESNO")
             }).ToList();
            return lsSC;
        }

        private static List<BranchSecuritySC> FillBranchSecuritySC(System.Data.Common.DbDataReader vDbDataReader)
        {

            List<BranchSecuritySC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchSecuritySC
            {
                CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                CBRANCHNAME = dr.GetString("CBRANCHNAME"),
                CALLOWDPLOGIN = dr.GetString("CALLOWDPLOGIN")
            }).ToList();

            return lsSC;
        }
        /// <summary>
        /// Builds one SecurityDetailsSC from the current result set through the reader's Single
        /// helper. Several properties take columns of different names, such as
        /// ICMAINBOARDMANUFACTURER from CMOTHERBOARDMANUFACTURER, ICFILEEXTENTION from
        /// CFILEEXTENSION and ILDUser from CLDUSERS. The BIOS date is read as a string.
        /// </summary>
        private static SecurityDetailsSC FillSecurityDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            return vDbDataReader.Single(dr => new SecurityDetailsSC
                 {

                     NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                     ICOPERATOR = dr.GetString("COPERATOR"),
                     ICBRANCHCODE = dr.GetString("CBRANCHCODE"),
                     ICCOMPUTERNAME = dr.GetString("CCOMPUTERNAME"),
                     ICMACADDRESS = dr.GetString("CMACADDRESS"),
                     ICDNSSERVERIPADDRESS = dr.GetString("CDNSSERVERIPADDRESS"),
                     ICFLOPPYDRIVENO = dr.GetString("CFLOPPYDRIVENO"),
                     ICVPNLOGIN = dr.GetString("CVPNLOGIN"),
                     ICIPCHECK = dr.GetString("CIPCHECK"),
                     INPROCESSORSPEED = dr.GetInt32("NPROCESSORSPEED"),
                     ICNETWORKCARDDESCRIPTION = dr.GetString("CNETWORKCARDDESCRIPTION"),
                     INLARGEDISKSPACE = dr.GetInt32("NLARGEDISKSPACE"),
                     INMEMORYSIZE = dr.GetInt32("NMEMORYSIZE"),
                     INOSTYPE = dr.GetInt32("NOSTYPE"),
                     INOSVERSION = dr.GetInt32("NOSVERSION"),
                     INOSBUILD = dr.GetInt32("NOSBUILD"),
                     INDRIVECAPACITY = dr.GetInt32("NDRIVECAPACITY"),
                     INLOGICALDRIVECAPACITY = dr.GetInt32("NLOGICALDRIVECAPACITY"),
                     INCDROMPRESENT = dr.GetInt32("NCDROMPRESENT"),
                     ICBIOSVERSION = dr.GetString("CBIOSVERSION"),
                     ICBIOSVENDOR = dr.GetString("CBIOSVENDOR"),
                     IDBIOSDATE = dr.GetString("DBIOSDATE"),
                     ICMAINBOARDMANUFACTURER = dr.GetString("CMOTHERBOARDMANUFACTURER"),
                     ICMAINBOARDNAME = dr.GetString("CMAINBOARDNAME"),
                     ICMAINBOARDVERSION = dr.GetString("CMAINBOARDVERSION"),
                     ICMAINBOARDSERIALNO = dr.GetString("CMAINBOARDSERIALNO"),
                     INSUBHO = dr.GetInt32("NSUBHO"),
                     INPDOC = dr.GetInt32("NPDOC"),
                     INCDSLDIET = dr.GetInt32("NCDSLDIET"),
                     ICIPADDRESS = dr.GetString("CIPADDRESS"),
                     ICALLOWDPLOGIN = dr.GetString("CALLOWDPLOGIN"),
                     ICACCOUNTCODEPREFIX = dr.GetString("CACCOUNTCODEPREFIX"),
                     ICFILEEXTENTION = dr.GetString("CFILEEXTENSION"),
                     ICLOGINCREATEDBY = dr.GetString("CLOGINCREATEDBY"),
                     INPROCESSID = dr.GetInt32("NPROCESSID"),
                     ILDUser=dr.GetString("CLDUSERS")

                });
        }

        private static List<BranchSelectionSC> FillBranchSelectionSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BranchSelectionSC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            // This result set names its columns "Branch Code" and "Branch Name" with spaces,
            // unlike the CBRANCHCODE and CBRANCHNAME columns read by FillBranchSecuritySC.
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchSelectionSC
            {
               
                CBRANCHCODE = dr.GetString("Branch Code"),
                CBRANCHNAME = dr.GetString("Branch Name")
            }).ToList();
            return lsSC;
        }
        /// <summary>
        /// Public, unlike the other mappers, and reads only the User column.
        /// </summary>
        public static List<OperatorsSC> FillOperatorsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<OperatorsSC> lsSC = null;
            if (!vDbDataReader.HasRows) return null;
            lsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new OperatorsSC
            {
                User = dr.GetString("User")
            }).ToList();
            return lsSC;
        }
    }
}
