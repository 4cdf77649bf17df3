/*
 * Loads and saves per-operator login security: branch and operator lists, one operator's machine
 * and branch restrictions, and the configuration files behind them. Every public method builds a
 * data-layer object from the stored current user and hands it a callback, and the callback maps
 * the open reader into model objects through the private Fill methods. GetBranchLevels reads three
 * result sets in a fixed order and packs them into one ListContainer. CheckOperator returns that
 * container only for an operator the data layer confirms. Each list mapper returns null, not an
 * empty list, when its result set has no rows.
 */
using Model;
using DAL;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Admin
{
    public sealed class BranchSecuritiesBLL
    {
        /// <summary>
        /// Current user passed to every data-layer object this class creates; it is set once in the
        /// constructor and never changed here.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        public BranchSecuritiesBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns the given firm's branches as code and name pairs. The result is null when the
        /// query yields no rows or the callback is never invoked, since the local starts as null.
        /// </summary>
        public List<Model.Admin.BranchSelectionSC> GetBranch(int vFirmNumber) //For Branch LoadAll
        {
            List<Model.Admin.BranchSelectionSC> mBranchSelectionSC = null;
            var dbc = new DAL.Admin.BranchSecurityDAL(CurrUserObj);
            dbc.GetBranchHOSelection(vFirmNumber, mReader =>
            {
                mBranchSelectionSC = FillBranchSelectionSC(mReader);
            });
            return mBranchSelectionSC;
        }

        /// <summary>
        /// Lists operator names from the data layer; the result is null when no operator rows come
        /// back.
        /// </summary>
        public List<Model.Admin.OperatorsSC> GetOperators() //For Operators LoadAll
        {
            List<Model.Admin.OperatorsSC> mOperatorsSC = null;
            Model.ServiceResponse vServiceResponseReject = null;
            DAL.Admin.BranchSecurityDAL mBranchSecurityDALObj = null;
            mBranchSecurityDALObj = new DAL.Admin.BranchSecurityDAL(CurrUserObj);
            mBranchSecurityDALObj.GetOperators(mReader =>
            {
                mOperatorsSC = FillOperatorsSC(mReader);
            });
            vServiceResponseReject = BLLCompressor.Serialize<List<Model.Admin.OperatorsSC>>(ref mOperatorsSC);
            return mOperatorsSC;

        }

        /// <summary>
        /// Builds the security settings for one operator and financial year. The reader must return
        /// three result sets in this order: the operator's machine and login details, the branches
        /// with their login flag, then the fees codes. Each NextResult call moves to the next set,
        /// so reordering these calls or the procedure's selects would map columns onto the wrong
        /// model.
        /// </summary>
        public Model.ListContainer GetBranchLevels(int vDPID, string vOperatorName, string vFinancialYear)//For Sec Setting
        {
            Model.ListContainer mListContainer = null;
            DAL.Admin.BranchSecurityDAL mBranchSecurityDALObj;
            Model.Admin.SecurityDetailsSC mSecurityDetails = null;
            List<Model.BranchSecuritySC> mBranchDetails = null;
            List<Model.Admin.FeesCodeSC> mFeesCode = null;
            mListContainer = new Model.ListContainer();

            // Pre-created so that, if the callback never runs, the container carries an empty
            // details object rather than null; the callback replaces it with whatever
            // FillSecurityDetailsSC returns.
            mSecurityDetails = new Model.Admin.SecurityDetailsSC();
            mBranchSecurityDALObj = new DAL.Admin.BranchSecurityDAL(CurrUserObj);

            mBranchSecurityDALObj.GetBranchLevels(vDPID, vOperatorName, vFinancialYear, mReader =>
            {
                mSecurityDetails = FillSecurityDetailsSC(mReader);
                mReader.NextResult();
                mBranchDetails = FillBranchSecuritySC(mReader);
                mReader.NextResult();
                mFeesCode = FillFeesCodeSC(mReader);
            });

            // Slots are added in the order they were read, so a caller indexing the container gets
            // details, then branches, then fees codes; the last two may be null when their sets
            // are empty.
            mListContainer.AddCollection(mSecurityDetails, mBranchDetails, mFeesCode);
            return mListContainer;
        }

        /// <summary>
        /// Saves an operator's branch-level configuration. Both file arguments are replaced by what
        /// UploadFileBLL.GenerateCSVFile returns for them before the data layer sees them, and the
        /// data layer's message string is returned unchanged.
        /// </summary>
        public string AddBranchLevelConfiguration(Model.Admin.SecurityDetailsSC mBranchLevelSC, string vICIMPORTFILENAME,string vBRANCHFILE , string vIUACT)//For Branch_Lvl_Conf
        {
            string strMessage = string.Empty;
            DAL.Admin.BranchSecurityDAL mBranchSecurityDALObj = new DAL.Admin.BranchSecurityDAL(CurrUserObj);
            vICIMPORTFILENAME = UploadFileBLL.GenerateCSVFile (vICIMPORTFILENAME);
            vBRANCHFILE = UploadFileBLL.GenerateCSVFile(vBRANCHFILE);
            strMessage = mBranchSecurityDALObj.SaveBranchLevelOperators(mBranchLevelSC, vICIMPORTFILENAME, vBRANCHFILE, vIUACT);

            return strMessage;
        }

        /// <summary>
        /// Returns the same container as GetBranchLevels when the data layer accepts the operator
        /// name, otherwise null, so callers must test for null before reading it. Only the name is
        /// checked; the DP id and year are used just for the follow-up load.
        /// </summary>
        public Model.ListContainer CheckOperator(int dpid, string operatorname, string financialyear)//For Sec Setting
        {
            Model.ListContainer mListContainerObj = null;
            bool Result = false;
            DataSet mds = new DataSet();
            DAL.Admin.BranchSecurityDAL mBranchSecurityDALObj = new DAL.Admin.BranchSecurityDAL(CurrUserObj);
            Result = mBranchSecurityDALObj.CheckOperator(operatorname);
            if (Result)
            {
                mListContainerObj = GetBranchLevels(dpid, operatorname, financialyear);
            }
            else
            {
                mListContainerObj = null;
            }
            return mListContainerObj;
        }


        #region Fill DbReaders

        /// <summary>
        /// Maps the fees-code set into main code and yes-no flag pairs. ToList reads every row now,
        /// inside the callback, before the reader is moved on; a deferred query would read from
        /// whichever result set the reader had reached by then.
        /// </summary>
        private static List<Model.Admin.FeesCodeSC> FillFeesCodeSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Admin.FeesCodeSC> mFeesCodeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mFeesCodeSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Admin.FeesCodeSC
            {
                CFEESMAINCODE = ReaderHelper.GetString(dr, "CFEESMAINCODE"),
                CFEESYESNO = ReaderHelper.GetString(dr, "CFEESYESNO")
            }


            ).ToList();
            return mFeesCodeSC;
        }

        /// <summary>
        /// Maps the branch set, carrying CALLOWDPLOGIN per branch alongside the column of the same
        /// name in the operator details.
        /// </summary>
        private static List<Model.BranchSecuritySC> FillBranchSecuritySC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.BranchSecuritySC> mBranchSecuritySC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mBranchSecuritySC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.BranchSecuritySC
            {
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "CBRANCHNAME"),
                CALLOWDPLOGIN = ReaderHelper.GetString(dr, "CALLOWDPLOGIN")
            }


            ).ToList();
            return mBranchSecuritySC;
        }




        /// <summary>
        /// Maps the first result set into a single details object through ReaderHelper.Single.
        /// Several properties read columns with other names, such as ICMAINBOARDMANUFACTURER from
        /// CMOTHERBOARDMANUFACTURER, ICFILEEXTENTION from CFILEEXTENSION and ILDUser from CLDUSERS.
        /// The BIOS date is read as a string. A rename must therefore change the property and the
        /// column separately.
        /// </summary>
        private static Model.Admin.SecurityDetailsSC FillSecurityDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {


            return ReaderHelper.Single(vDbDataReader, dr => new Model.Admin.SecurityDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                ICOPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                ICBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                ICCOMPUTERNAME = ReaderHelper.GetString(dr, "CCOMPUTERNAME"),
                ICMACADDRESS = ReaderHelper.GetString(dr, "CMACADDRESS"),
                ICDNSSERVERIPADDRESS = ReaderHelper.GetString(dr, "CDNSSERVERIPADDRESS"),
                ICFLOPPYDRIVENO = ReaderHelper.GetString(dr, "CFLOPPYDRIVENO"),
                ICVPNLOGIN = ReaderHelper.GetString(dr, "CVPNLOGIN"),
                ICIPCHECK = ReaderHelper.GetString(dr, "CIPCHECK"),
                INPROCESSORSPEED = ReaderHelper.GetInt32(dr, "NPROCESSORSPEED"),
                ICNETWORKCARDDESCRIPTION = ReaderHelper.GetString(dr, "CNETWORKCARDDESCRIPTION"),
                INLARGEDISKSPACE = ReaderHelper.GetInt32(dr, "NLARGEDISKSPACE"),
                INMEMORYSIZE = ReaderHelper.GetInt32(dr, "NMEMORYSIZE"),
                INOSTYPE = ReaderHelper.GetInt32(dr, "NOSTYPE"),
                INOSVERSION = ReaderHelper.GetInt32(dr, "NOSVERSION"),
                INOSBUILD = ReaderHelper.GetInt32(dr, "NOSBUILD"),
                INDRIVECAPACITY = ReaderHelper.GetInt32(dr, "NDRIVECAPACITY"),
                INLOGICALDRIVECAPACITY = ReaderHelper.GetInt32(dr, "NLOGICALDRIVECAPACITY"),
                INCDROMPRESENT = ReaderHelper.GetInt32(dr, "NCDROMPRESENT"),
                ICBIOSVERSION = ReaderHelper.GetString(dr, "CBIOSVERSION"),
                ICBIOSVENDOR = ReaderHelper.GetString(dr, "CBIOSVENDOR"),
                IDBIOSDATE = ReaderHelper.GetString(dr, "DBIOSDATE"),
                ICMAINBOARDMANUFACTURER = ReaderHelper.GetString(dr, "CMOTHERBOARDMANUFACTURER"),
                ICMAINBOARDNAME = ReaderHelper.GetString(dr, "CMAINBOARDNAME"),
                ICMAINBOARDVERSION = ReaderHelper.GetString(dr, "CMAINBOARDVERSION"),
                ICMAINBOARDSERIALNO = ReaderHelper.GetString(dr, "CMAINBOARDSERIALNO"),
                INSUBHO = ReaderHelper.GetInt32(dr, "NSUBHO"),
                INPDOC = ReaderHelper.GetInt32(dr, "NPDOC"),
                INCDSLDIET = ReaderHelper.GetInt32(dr, "NCDSLDIET"),
                ICIPADDRESS = ReaderHelper.GetString(dr, "CIPADDRESS"),
                ICALLOWDPLOGIN = ReaderHelper.GetString(dr, "CALLOWDPLOGIN"),
                ICACCOUNTCODEPREFIX = ReaderHelper.GetString(dr, "CACCOUNTCODEPREFIX"),
                ICFILEEXTENTION = ReaderHelper.GetString(dr, "CFILEEXTENSION"),
                ICLOGINCREATEDBY = ReaderHelper.GetString(dr, "CLOGINCREATEDBY"),
                INPROCESSID = ReaderHelper.GetInt32(dr, "NPROCESSID"),
                ILDUser = ReaderHelper.GetString(dr, "CLDUSERS")

            });
        }

        /// <summary>
        /// Reads columns whose names contain spaces, Branch Code and Branch Name, so the query must
        /// alias them exactly this way.
        /// </summary>
        private static List<Model.Admin.BranchSelectionSC> FillBranchSelectionSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Admin.BranchSelectionSC> mBranchSelectionSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mBranchSelectionSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Admin.BranchSelectionSC
            {
                CBRANCHCODE = ReaderHelper.GetString(dr, "Branch Code"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "Branch Name")
            }


            ).ToList();
            return mBranchSelectionSC;
        }
        /// <summary>
        /// Public and static, so it can map any reader whose result set has a User column; each row
        /// becomes one entry.
        /// </summary>
        public static List<Model.Admin.OperatorsSC> FillOperatorsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<Model.Admin.OperatorsSC> mOperatorsSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mOperatorsSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new Model.Admin.OperatorsSC
            {
                User = ReaderHelper.GetString(dr, "User")
            }
            ).ToList();
            return mOperatorsSC;
        }
        #endregion

    }
}
