/*
 * Serves the unpledge screen. Loading calls the data layer with a reader callback, and the
 * ICoption value decides whether four consecutive result sets or one help result set are mapped
 * into lists. Those lists are packed into a ListContainer and serialized by BLLCompressor. Saving
 * first replaces CFilename with the name returned by UploadFileBLL.GenerateCSVFile, then hands the
 * parameters and action code to the data layer. The static Fill methods turn reader rows into
 * model objects and return null when the current result set has no rows. The user given to the
 * constructor is passed to every data-layer object created here.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Transactions;

namespace BLL.Transactions
{
    public sealed class UnPledgeBLL
    {
        /// <summary>
        /// Set only by the constructor and handed to each UnPledgeDAL this class creates.
        /// </summary>
        private UserSC mCurrUserObj;
        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }

        public UnPledgeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetUnPledgeDetails(UnPledgeParam vUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            
            // These stay null unless the matching branch runs. With the help option the first
            // three lists and the details object stay null, and with the load option the help list
            // stays null. Any other ICoption leaves all five null.
            List<UnPledgeSC> mUnPledgeSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
            List<UnPledgeHelpSC> mUnPledgeHelpSC = null;
            UnPledgeDetailsSC mlistUnPledgeDetails = null;

            UnPledgeDAL vUnPledgeDAL = new UnPledgeDAL(CurrUserObj);
            vUnPledgeDAL.GetUnPledgeDetails(vUnPledgeParam, vReader =>
            {
                // The load option expects four result sets in a fixed order: unpledge rows, pledge
                // types, pledge subtypes, then the details row. Each NextResult moves the reader
                // on, so reordering these calls would map a set into the wrong type.
                if (vUnPledgeParam.ICoption == "SLUnPledgeLoad")
                {
                    mUnPledgeSC = UnPledgeBLL.FillUnPledgeSC(vReader);
                    vReader.NextResult();

                    mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                    vReader.NextResult();

                    mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
                    vReader.NextResult();

                    mlistUnPledgeDetails = UnPledgeBLL.FillUnPledgeDetailsSC(vReader);
                }
                else if (vUnPledgeParam.ICoption == "SLUnPledgeSqlHelp")
                {
                    // The help option maps only the first result set.
                    mUnPledgeHelpSC = UnPledgeBLL.FillUnpledgeHelp(vReader);
                }
            });

            // All five are added even when null, so the container gets the same five arguments
            // whichever option ran.
            mListContainer.AddCollection(mUnPledgeSC,
                                         mPledgeTypeSC,
                                         mPledgeSubTypeSC,
                                         mUnPledgeHelpSC,
                                         mlistUnPledgeDetails);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveUnPledgeDetails(UnPledgeParam vUnPledgeParam, string vUact)
        {
            string actionStatus = string.Empty;
            // The CSV file is generated before the database save, so if generation throws, no save
            // is attempted. The returned name overwrites the one the caller sent.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);

            UnPledgeDAL vUnPledgeDal = new UnPledgeDAL(CurrUserObj);
            // The status string from the data layer is returned unchanged.
            actionStatus = vUnPledgeDal.SaveUnPledgeDetails(vUnPledgeParam, vUact);
            return actionStatus;
        }
        /// <summary>
        /// Maps every row of the current result set into an UnPledgeSC. It returns null rather than
        /// an empty list when the set has no rows.
        /// </summary>
        public static List<UnPledgeSC> FillUnPledgeSC(DbDataReader vDbDataReader)
        {
            List<UnPledgeSC> mResult = null;
            if (vDbDataReader.HasRows)
            {
                // The column list is used only when reading DDATEOFRECEIPT. TryGetDateTime is
                // given it so that field can be filled whether or not the column is present in
                // this result set.
                string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
                // Several properties share one column. NUNPLEDGEQUANTITY fills the quantity to
                // unpledge, the unpledge quantity and the old quantity, and NUNPLEDGEVALUE fills
                // both the value and its old copy, so the old fields start equal to the current
                // ones. A DTRANSACTIONDATE or DDATEOFRECEIPT equal to default(DateTime) is
                // replaced by DefaultValue.Date. CCLIENTNAME comes from CPLEDGORBOIDNAME.
                mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeSC
                {
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    DUnPledgeDate = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE") == default(System.DateTime) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == default(System.DateTime) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                    NQUANTITYTOUNPLEDGE = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NUNPLEDGEQTY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NOLDQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NVALUETOUNPLEDGE = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                    NUNPLEDGEVALUEOLD = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                    DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    NUNPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    NPLEDGEQTY = ReaderHelper.GetNullableDouble(dr, "NPLEDGEQTY"),
                    CPLEDGESTATUS = ReaderHelper.GetString(dr, "CPLEDGESTATUS"),
                    NPLEDGESUBTRAN = ReaderHelper.GetInt64(dr, "NPLEDGESUBTRAN"),
                    NCONFISCATEQTY = ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"),
                    NTOTUNPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NTOTUNPLEDGEQUANTITY"),
                    NTOTCONFISCATEQUANTITY = ReaderHelper.GetDouble(dr, "NTOTCONFISCATEQUANTITY"),
                    NUNPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NUNPLEDGEQUANTITY"),
                    NUNPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NUNPLEDGEVALUE"),
                    NUNPLEDGERATE = ReaderHelper.GetDouble(dr, "NUNPLEDGERATE"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE"),
                }).ToList();
            }
            return mResult;
        }
        /// <summary>
        /// Maps the help result set into UnPledgeHelpSC rows, or returns null when the set is
        /// empty.
        /// </summary>
        public static List<UnPledgeHelpSC> FillUnpledgeHelp(DbDataReader vDbDataReader)
        {
            List<UnPledgeHelpSC> mResult = null;
            if (vDbDataReader.HasRows)
            {
                string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
                mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeHelpSC
                {
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                }).ToList();
            }
            return mResult;

        }
        /// <summary>
        /// Passes the reader to a Single extension with one mapping lambda to build one details
        /// object, or returns null when the set has no rows. Column names here are lowercase.
        /// Npledgesequenceno fills NSEQUENCENO, and nsubtransaction fills both NSUBTRANSACTION as
        /// Int32 and NPLEDGESUBTRAN as Int64. Both pledge dates use GetDateTime here, not the
        /// nullable readers used in the list mappers.
        /// </summary>
        public static UnPledgeDetailsSC FillUnPledgeDetailsSC(DbDataReader vDbDataReader)
        {
            UnPledgeDetailsSC mResult = null;
            if (vDbDataReader.HasRows)
            {
                mResult = vDbDataReader.Single(dr => new UnPledgeDetailsSC
                {
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "cpledgorboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cpledgorboidname"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "cpledgeeboid"),
                    DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "ddateofpledge"),
                    DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "dpledgeexpdate"),
                    CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                    NPLEDGEQTY = ReaderHelper.GetDouble(dr, "npledgeqty"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "npledgevalue"),
                    NSEQUENCENO = ReaderHelper.GetInt64(dr, "npledgesequenceno"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "csecuritytype"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "cagreementno"),
                    NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "navailableqty"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),
                    NPLEDGESUBTRAN = ReaderHelper.GetInt64(dr, "nsubtransaction"),
                    cpledgedesc = ReaderHelper.GetString(dr, "cpledgedesc")

                });
            }
            return mResult;
        }

    }
}
