/*
 * Loads, edits and saves confiscations of pledged holdings through ConfiscateDAL, built fresh for
 * each call with the constructor's user. Both load methods pass the DAL a reader callback that
 * walks its result sets in a fixed order. The public static fill helpers map each set onto model
 * objects. The results are packed by position into a ListContainer and serialized into a
 * ServiceResponse. The load call's option string chooses between the full screen data and a short
 * help list. Before a save, the file name on the parameter object is replaced with the result of
 * generating a CSV file, and then the DAL saves.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Web;
using Ionic.Zip;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Transactions;
using Model.Authentication;

namespace BLL.Transactions
{
    public sealed class ConfiscateBLL
    {
        #region properties

        /// <summary>
        /// User context passed to every ConfiscateDAL created here; assigned only in the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion properties
        #region constructors

        public ConfiscateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion constructors

        /// <summary>
        /// Serves two request kinds through one DAL call. Which result sets the callback expects
        /// depends entirely on vConfiscateParam.ICoption, so the DAL query and this branching must
        /// agree.
        /// </summary>
        public ServiceResponse GetConfiscateDetails(ConfiscateParam vConfiscateParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            List<ConfiscateSC> mConfiscateSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
            List<ConsfiscateHelpSC> mConsfiscateHelpSC = null;
            ConfiscatePledgeDetailsSC mConfiscatePledgeDetailsSC = null;
            mListContainer = new ListContainer();
            BorrowReader mBorrowReader = new BorrowReader(delegate(DbDataReader vReader)
            {
                // The option is compared by exact, case-sensitive string equality. Any other value
                // makes the callback read nothing, and every result stays null.
                if (vConfiscateParam.ICoption == "SLConfiscateLoad")
                {
                    // Load mode expects four sets in order: confiscations, pledge types, pledge
                    // subtypes, then a single pledge-details row. The pledge lookups are filled by
                    // PledgeBLL's helpers.
                    mConfiscateSC = ConfiscateBLL.FillConfiscateSC(vReader);
                    vReader.NextResult();
                    mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                    vReader.NextResult();
                    mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
                    vReader.NextResult();
                    mConfiscatePledgeDetailsSC = FillPledgeDetails(vReader);
                }
                else if (vConfiscateParam.ICoption == "SLConfiscateSqlHelp")
                {
                    // Help mode expects exactly one result set and reads no further.
                    mConsfiscateHelpSC = ConfiscateBLL.FillConfiscateHelpSC(vReader);
                }
            });
            new ConfiscateDAL(CurrUserObj).GetConfiscateDetails(vConfiscateParam, mBorrowReader);
            // The container always has five slots, whichever branch ran. Unused slots stay null,
            // so help mode yields null, null, null, help list, null, and readers can rely on fixed
            // positions.
            mListContainer.AddCollection(new object[] { mConfiscateSC, mPledgeTypeSC, mPledgeSubTypeSC,
                mConsfiscateHelpSC,mConfiscatePledgeDetailsSC});
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Loads one confiscation for editing, with the pledge type and subtype lookups. It expects
        /// three result sets in that order and has no option branching.
        /// </summary>
        public ServiceResponse GetConfiscateEditDetails(ConfiscateParam vConfiscateParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            List<ConfiscateSC> mConfiscateSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
     
            mListContainer = new ListContainer();
            BorrowReader mBorrowReader = new BorrowReader(delegate(DbDataReader vReader)
            {
                 // Uses the edit mapper, whose column names differ from the load mapper's, so this
                 // set must carry the edit query's columns.
                 mConfiscateSC = ConfiscateBLL.FillConfiscateEditSC(vReader);
                 vReader.NextResult();
               mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                vReader.NextResult();
               mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
                
            });
            new ConfiscateDAL(CurrUserObj).GetConfiscateEditDetails(vConfiscateParam, mBorrowReader);
            // Three slots: edit rows, pledge types, pledge subtypes.
            mListContainer.AddCollection(new object[] { mConfiscateSC, mPledgeTypeSC, mPledgeSubTypeSC });
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Before saving, CFilename on the caller's own parameter object is overwritten with what
        /// UploadFileBLL.GenerateCSVFile returns. The DAL therefore gets the generated name, and
        /// the caller's object still holds it after the call.
        /// </summary>
        public  string  SaveConfiscateDetails(ConfiscateParam vConfiscateParam, string vUact)
        {
            string mResult = string.Empty;
             vConfiscateParam. CFilename = UploadFileBLL.GenerateCSVFile(vConfiscateParam.CFilename);
            mResult = new ConfiscateDAL(CurrUserObj).SaveConfiscateDetails(vConfiscateParam, vUact);
            return mResult;
        }

        /// <summary>
        /// Maps load-mode rows; returns null on an empty set. Several properties read differently
        /// named columns: DCONFISCATEDATE from DTRANSACTIONDATE, NCONFISCATEQTY from
        /// NCONFISCATEQUANTITY, NAVAILABLEQTY from AVAILABLEQTY, NPLEDGEQUANTITY from NPLEDGEQTY,
        /// CCLIENTNAME from CPLEDGORBOIDNAME, and NCONSUBTRANSACTION from NSUBTRANSACTION.
        /// </summary>
        public static List<ConfiscateSC> FillConfiscateSC(DbDataReader vDbDataReader)
        {
            List<ConfiscateSC> mConfiscateSC = null;
            if (!vDbDataReader.HasRows) return null;

            mConfiscateSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                                    select new ConfiscateSC
                                                    {
                                                        NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                                                        NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"), 
                                                        CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                                                        CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                                        DCONFISCATEDATE =ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE")==default(DateTime)?DefaultValue.Date:ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                        DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")==default(DateTime)?DefaultValue.Date:ReaderHelper.GetDateTime(dr,"DDATEOFRECEIPT"), 
                                                        CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"), 
                                                        CREMARKS = ReaderHelper.GetString(dr,"CREMARKS" ), 
                                                        NCONFISCATEQTY = ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"),
                                                        NCONFISCATEQTYOLD =ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"), 
                                                        NCONFISCATEVALUE = ReaderHelper.GetDouble(dr, "NCONFISCATEVALUE"), 
                                                        NCONFISCATEVALOLD = ReaderHelper.GetDouble(dr, "NCONFISCATEVALUE"), 
                                                        NTOTUNPLEDGEQTY = ReaderHelper.GetDouble(dr, "NTOTUNPLEDGEQUANTITY"), 
                                                        NTOTCONFISCATEQTY = ReaderHelper.GetDouble(dr, "NTOTCONFISCATEQUANTITY"), 
                                                        NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "AVAILABLEQTY"), 
                                                        NPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NPLEDGEQTY"), 
                                                        NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"), 
                                                        CPLEDGORBOID =ReaderHelper.GetString(dr, "CPLEDGORBOID"), 
                                                        CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"), 
                                                        DDATEOFPLEDGE =ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"), 
                                                        DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"), 
                                                        CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"), 
                                                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"), 
                                                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"), 
                                                        CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"), 
                                                        NCONSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"), 
                                                        NPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NPLEDGESUBTRAN"), 
                                                        CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"), 
                                                        CPLEDGESTATUS = ReaderHelper.GetString(dr, "CPLEDGESTATUS"),
                                                        CMAKER = ReaderHelper.GetString(dr, "CMAKER"), 
                                                        CFEESCODE=ReaderHelper.GetString(dr,"CFEESCODE" ),
                                                        NINVOCATIONAMT=ReaderHelper.GetDouble (dr,"NINVOCATIONAMT")
                                                    }).ToList();
            return mConfiscateSC;
        }

        /// <summary>
        /// Maps help-mode rows into a list, or returns null if there are none. Unlike the load
        /// mapper, client name comes from CCLIENTNAME, and NQUANTITY is read as its own field.
        /// </summary>
        public  static List<ConsfiscateHelpSC> FillConfiscateHelpSC(DbDataReader vDbDataReader)
        {
            List<ConsfiscateHelpSC> mConsfiscateHelpSC = null;
            if (!vDbDataReader.HasRows) return null;

            mConsfiscateHelpSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new ConsfiscateHelpSC
                                                       {
                                                           NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"), 
                                                           NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                                           NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                                           CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                                           CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                           CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                           NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                           NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "AVAILABLEQTY"),
                                                           CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"), 
                                                           CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"), 
                                                           DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"), 
                                                           DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"), 
                                                           CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"), 
                                                           CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO")
                                                       }).ToList();
            return mConsfiscateHelpSC;
        }

        /// <summary>
        /// Maps rows for the edit screen; returns null on an empty set. Here the confiscate
        /// quantity comes from NQUANTITY and the pledge date from DPLEDGEDATE, where the load
        /// mapper reads NCONFISCATEQUANTITY and DDATEOFPLEDGE.
        /// </summary>
        public static List<ConfiscateSC> FillConfiscateEditSC(DbDataReader vDbDataReader)
        {
            List<ConfiscateSC> mConfiscateSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The column names are gathered once, before rows are enumerated, so TryGetDateTime
            // can check DDATEOFRECEIPT against this list on every row.
            var columns = ReaderHelper.GetColumnNames(vDbDataReader);
            mConfiscateSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                             select new ConfiscateSC
                             {
                                 NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                 DCONFISCATEDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                                 NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                 NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                 CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                 CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                 CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                 CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                 CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                 NCONFISCATEQUANTITY =ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                 NPLEDGEVALUE =ReaderHelper.GetDouble( dr,"NPLEDGEVALUE" ),
                                 NCONSUBTRANSACTION=ReaderHelper.GetInt32(dr,"NSUBTRANSACTION"),
                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                 CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                 CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                                 CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                                 CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                 CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                                 CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                                 DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEDATE"),
                                 DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                                 DDATEOFRECEIPT = ((ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT",columns)) == default(DateTime)) ? ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")
                             }).ToList();
            return mConfiscateSC;
        }

        /// <summary>
        /// Builds one pledge-details object through ReaderHelper.Single from lowercase column
        /// names; returns null on an empty set. Unlike the list mappers, both dates are read as
        /// non-nullable DateTime.
        /// </summary>
        public static ConfiscatePledgeDetailsSC  FillPledgeDetails(DbDataReader vDbDataReader)
        {
            ConfiscatePledgeDetailsSC mPledgerDetails = null;
            if (!vDbDataReader.HasRows) return null;

            mPledgerDetails = ReaderHelper.Single<ConfiscatePledgeDetailsSC>(vDbDataReader, dr =>
                               new ConfiscatePledgeDetailsSC
                                             {
                               CPLEDGORBOID =  ReaderHelper.GetString(dr, "cpledgorboid"), 
                               CCLIENTNAME =  ReaderHelper.GetString(dr, "cpledgorboidname"), 
                               CPLEDGEEBOID =  ReaderHelper.GetString(dr, "cpledgeeboid"), 
                               DDATEOFPLEDGE =  ReaderHelper.GetDateTime(dr, "ddateofpledge"), 
                               DPLEDGEEXPDATE =  ReaderHelper.GetDateTime(dr, "dpledgeexpdate"), 
                               CISINCODE =  ReaderHelper.GetString(dr, "cisincode"), 
                               CISINSHORTNAME =  ReaderHelper.GetString(dr, "cisinshortname"), 
                               NSERIALNO =  ReaderHelper.GetInt64(dr, "nserialno"), 
                               NPLEDGEQTY =  ReaderHelper.GetDouble(dr, "npledgeqty"),
                               NPLEDGEVALUE =  ReaderHelper.GetDouble(dr, "npledgevalue"),
                               NSEQUENCENO =  ReaderHelper.GetInt64(dr, "npledgesequenceno"),
                               CSECURITYTYPE =  ReaderHelper.GetString(dr, "csecuritytype"),
                               CAGREEMENTNO =  ReaderHelper.GetString(dr, "cagreementno"),
                               NAVAILABLEQTY =  ReaderHelper.GetDouble(dr, "navailableqty"), 
                               NSUBTRANSACTION=ReaderHelper.GetInt32(dr,"NSUBTRANSACTION" ),
                               NPLEDGESUBTRAN =ReaderHelper.GetInt64(dr,"NSUBTRANSACTION") 
                             });
            return mPledgerDetails;
        }

    }
}
