// Description        : This is the Business Logic Layer... for IssueInstructionBook Screen.....
// ************************************************************************************************/

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using Model;
using Model.Authentication;
using Model.Masters;
using DAL.Masters;
using System.Data.Common;
using System.Data;

namespace BLL.Masters
{
    /// <summary>
    /// Builds the data behind the instruction-book issue screen for clients, branches and POAs.
    /// Every public method creates its own IssueInstructionBookDAL with the stored user and reads
    /// rows through reader callbacks. Read results are packed into a ListContainer or serialized
    /// directly with BLLCompressor, while the save, book-number and slip-search methods return the
    /// DAL's plain values.
    /// </summary>
    public sealed class IssueInstructionBookBLL
    {

        /// <summary>
        /// Set once in the constructor and passed to every IssueInstructionBookDAL this class
        /// creates, so each query and save runs in that user's context.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// This is the object constructor and here the the object is passed by the component.
        /// To call this constructor the object is to be passed
        /// </summary>
        /// <param name="vCurrUserObj">Usersc object</param>
        public IssueInstructionBookBLL(UserSC vCurrUserObj)
        {
            //Assign the user objet to a self variable
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// This method will return the client details and unused slips
        /// </summary>
        /// <param name="vIssueInstructionBookParam">IssueInstructionBookParam object depicting the Instruction slip that has been selected</param>
        /// <returns>IssueInstructionBookSC</returns>
        public ServiceResponse GetClientRecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            // Each local stays null unless its query returns rows, because the fill helpers return
            // null rather than an empty list.
            ServiceResponse mServRes = null;
            ListContainer mLstCont = null;
            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;


            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mLstCont = new ListContainer();

            // The unused-slip query runs inside this callback, while the first reader is still
            // borrowed. It only runs if the issue rows were read.
            mDAL.GetChqBookIssueClient(vIssueInstructionBookParam, delegate(DbDataReader vReader)
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);

                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    // Only the first issue row is used. Its start and end slip numbers and slip
                    // prefix bound the unused-slip search.
                    IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];

                    // The file type is passed as -1 here, whereas GetInstructionBookDetails passes
                    // the caller's infiletype for the same query.
                    mDAL.GetUnusedSlipForClient(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, -1, mIssueInstructionBook.CSLIPNO,
                   delegate(DbDataReader vReader1)
                   {
                       mUnUsedSlip = FillUnUsedSlip(vReader1);
                   });
                }
            });

            // The container keeps this order: the issue rows first, then the unused slip numbers.
            // Either entry may be null when no rows came back.
            mLstCont.AddCollection(new object[]{mClientChqBookIssue, mUnUsedSlip});

            // The container is passed by ref to BLLCompressor, whose ServiceResponse is what the
            // caller receives.
            mServRes = BLLCompressor.Serialize(ref mLstCont);


            return mServRes;
        }

        /// <summary>
        /// This method will return the client details and unused slips
        /// </summary>
        /// <param name="vIssueInstructionBookParam">IssueInstructionBookParam object depicting the Instruction slip that has been selected</param>
        /// <returns>IssueInstructionBookSC</returns>
        public ServiceResponse GetPOARecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            // Mirrors GetClientRecord, but reads the POA issue rows and the POA unused slips.
            ServiceResponse mServRes = null;
            ListContainer mLstCont = null;
            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;


            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mLstCont = new ListContainer();

            // The nested unused-slip read happens inside this callback. When the POA has no issue
            // rows, mUnUsedSlip stays null.
            mDAL.GetChqBookIssuePOA(vIssueInstructionBookParam, delegate(DbDataReader vReader)
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);

                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];

                    // As for clients, the file type is fixed at -1 and the slip range comes from
                    // the first issue row only.
                    mDAL.GetUnusedSlipForPOA(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, -1, mIssueInstructionBook.CSLIPNO,
                   delegate(DbDataReader vReader1)
                   {
                       mUnUsedSlip = FillUnUsedSlip(vReader1);
                   });
                }
            });

            // Same two-entry layout as GetClientRecord: the issue rows, then the unused slips.
            mLstCont.AddCollection(new object[] { mClientChqBookIssue, mUnUsedSlip });

            mServRes = BLLCompressor.Serialize(ref mLstCont);


            return mServRes;
        }

        /// <summary>
        /// This method will return the branch and unused slips
        /// </summary>
        /// <param name="vIssueInstructionBookParam">IssueInstructionBookParam object depicting the Instruction slip that has been selected</param>
        /// <returns>IssueInstructionBookSC</returns>
        public ServiceResponse GetBranchRecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            // Unlike the client and POA versions, this also returns the clients under the branch
            // as a third container entry.
            ServiceResponse mServRes = null;
            ListContainer mLstCont = null;
            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<ClientDetailsSC> mBranchClient = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mLstCont = new ListContainer();


            // The branch issue rows, the unused slips and the branch's client list are all read
            // inside this one callback.
            mDAL.GetChqBookIssueBranch(vIssueInstructionBookParam, delegate(DbDataReader vReader)
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);

                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];

                    // For branches the caller's infiletype is passed through instead of -1.
                    mDAL.GetUnusedSlipForBranch(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, mIssueInstructionBook.CSLIPNO,
                    delegate(DbDataReader vReader1)
                    {
                        mUnUsedSlip = FillUnUsedSlip(vReader1);
                    });
                }
                // This sits outside the row-count check, so the client list is read even when the
                // branch has no issue rows. It uses the branch code from the parameter, not from
                // an issue row.
                mDAL.GetBranchToClient(vIssueInstructionBookParam.infirmnumber, vIssueInstructionBookParam.icbranchcode,
               delegate(DbDataReader vReader2)
               {
                   mBranchClient = FillBranchToClient(vReader2);
               });
            });

            // The container order is: issue rows, unused slips, then branch clients.
            mLstCont.AddCollection(new object[]{mClientChqBookIssue, mUnUsedSlip, mBranchClient });

            mServRes = BLLCompressor.Serialize(ref mLstCont);

            return mServRes;
        }

        /// <summary>
        /// This method will return the dataset of the issueinstruction book
        /// </summary>
        /// <param name="vIssueInstructionBookParam">The object which depicts the instruction slip</param>
        /// <returns>IssueInstructionBookSC</returns>
        public ServiceResponse GetInstructionBookDetails(IssueInstructionBookParam vIssueInstructionBookParam, WindowType vWindowType)
        {
            // Loads the combo-box sources and the first view of the screen for the chosen window
            // type. Everything is packed into one container whose order is fixed at the end of the
            // method.
            ServiceResponse mServRes = null;
            IssueInstructionBookDAL mDAL = null;
            ComboBoxSource mFromSlip = null;
            ComboBoxSource mlstCmbBookType = null;
            List<ComboBoxData> mlstBookCategory = null;
            ComboBoxSource mRdContNum = null;

            List<IssueInstructionMstSC> mIssueInstructionMstSC = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;
            DataSet mDatSet = null;
            List<long> mUnUsedSlip = null;
            List<ClientDetailsSC> mBranchClient = null;
            ListContainer mLstCont = null;
            mLstCont = new ListContainer();

            mDAL = new IssueInstructionBookDAL(CurrUserObj);

            // The parameter is passed by ref, so the DAL may change it before the "[ALL]" value
            // below is set on it.
            mDatSet = mDAL.GetChqBookDetails(ref vIssueInstructionBookParam);

            // The slip combo takes table 0, using columns 0 and 1 as its two fields.
            mFromSlip = BLLHelper.FillComboBoxSource(mDatSet.Tables[0], 0, 1);
            mlstCmbBookType = BLLHelper.FillComboBoxSource(mDatSet.Tables[1], 0, 1);
            DataTable dt = mDatSet.Tables[2];
            // The book-category list is built from table 2 through the three-column overload (0,
            // 0, 2). The contract-number combo comes from table 3 with columns 0 and 1.
            mlstBookCategory = BLLHelper.FillComboBoxSource(mDatSet.Tables[2], 0, 0, 2);
            mRdContNum = BLLHelper.FillComboBoxSource(mDatSet.Tables[3], 0, 1);

            // Only the three listed window types load records. Any other value skips the switch
            // and returns just the combo sources, with every record entry null.
            switch (vWindowType)
            {
                case WindowType.rdoClient:
                    // Setting the client BO id to "[ALL]" before the query widens it beyond one
                    // client. The DAL returns two result sets: master rows first, then issue
                    // detail rows.
                    vIssueInstructionBookParam.icclientboid = "[ALL]";

                    mDAL.GetClientRecord(vIssueInstructionBookParam, new DALBase.BorrowReader(delegate(DbDataReader vReader)
                    {
                        mIssueInstructionMstSC = FillInstructionMst(vReader);
                        // Moves the reader to the second result set. The detail filler must run
                        // after the master filler in this order.
                        vReader.NextResult();
                        mClientChqBookIssue = FillIssueInstructionDet(vReader);
                    }));

                    // Unlike GetClientRecord, the unused-slip query runs after the first reader's
                    // callback has returned, not nested inside it.
                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {
                        IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];


                        // The slip range and prefix come from the first detail row, and the file
                        // type comes from the parameter.
                        mDAL.GetUnusedSlipForClient(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, mIssueInstructionBook.CSLIPNO,
                        delegate(DbDataReader vReader1)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;

                case WindowType.rdoBranch:

                    // For branches, "[ALL]" goes into the branch code. This query returns three
                    // result sets: master rows, issue detail rows and branch clients, read in that
                    // order.
                    vIssueInstructionBookParam.icbranchcode = "[ALL]";

                    mDAL.GetBranchRecord(vIssueInstructionBookParam, new DALBase.BorrowReader(delegate(DbDataReader vReader)
                    {
                        mIssueInstructionMstSC = FillInstructionMst(vReader);
                        vReader.NextResult();
                        mClientChqBookIssue = FillIssueInstructionDet(vReader);
                        vReader.NextResult();
                        mBranchClient = FillBranchToClient(vReader);
                    }));

                    // The branch client list read from the third result set is replaced here by a
                    // fresh query. That query uses the first master row's firm number and branch
                    // code rather than the parameter.
                    if (mIssueInstructionMstSC != null && mIssueInstructionMstSC.Count > 0)
                    {
                        // The master row is cast to ClientDetailsSC to read CBRANCHCODE.
                        // FillInstructionMst fills this field from the optional CBRANCHCODE
                        // column.
                        mDAL.GetBranchToClient(mIssueInstructionMstSC[0].NFIRMNUMBER, ((ClientDetailsSC)mIssueInstructionMstSC[0]).CBRANCHCODE,
                        delegate(DbDataReader vReader2)
                        {
                            mBranchClient = FillBranchToClient(vReader2);
                        });
                    }

                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {
                        IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];


                        // The unused-slip search for the branch uses the first detail row's range,
                        // as in the client case.
                        mDAL.GetUnusedSlipForBranch(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, mIssueInstructionBook.CSLIPNO,
                        delegate(DbDataReader vReader1)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;


                case WindowType.rdoPOA:

                    // For POAs, "[ALL]" goes into the master POA id. The two result sets are read
                    // as in the client case.
                    vIssueInstructionBookParam.icmasterpoaid = "[ALL]";

                    mDAL.GetPOARecord(vIssueInstructionBookParam, new DALBase.BorrowReader(delegate(DbDataReader vReader)
                    {
                        mIssueInstructionMstSC = FillInstructionMst(vReader);
                        vReader.NextResult();
                        mClientChqBookIssue = FillIssueInstructionDet(vReader);
                    }));

                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {
                        IssueInstructionBookSC mIssueInstructionBook = mClientChqBookIssue[0];


                        // Only the first POA detail row bounds the unused-slip search.
                        mDAL.GetUnusedSlipForPOA(vIssueInstructionBookParam.infirmnumber, mIssueInstructionBook.NSTARTSLIPNUMBER, mIssueInstructionBook.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, mIssueInstructionBook.CSLIPNO,
                        delegate(DbDataReader vReader1)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;
            }

            // The container order is: slip combo, book-type combo, book categories, master rows,
            // issue rows, unused slips, branch clients, contract numbers. Entries not set for the
            // chosen window type stay null.
            mLstCont.AddCollection(new object[] { mFromSlip, mlstCmbBookType, mlstBookCategory, mIssueInstructionMstSC, mClientChqBookIssue, mUnUsedSlip, mBranchClient, mRdContNum });

            mServRes = BLLCompressor.Serialize<ListContainer>(ref mLstCont);

            return mServRes;
        }

        /// <summary>
        /// This method will return the client details
        /// </summary>
        /// <param name="vFirmNumber">FirmNumber passed to get the corrosponding client details</param>
        /// <param name="vBranchCode">The branch code of the corrosponding branch to retrieve the details</param>
        /// <returns>List<ClientDetailsSC></returns>
        public ServiceResponse GetBranchToClient(int vFirmNumber, string vBranchCode)
        {
            // Wraps one DAL call and serializes the list directly, without a ListContainer. The
            // serialized value is null when the branch has no clients.
            ServiceResponse mServRes = null;
            List<ClientDetailsSC> mClient = null;

            mServRes = null;
            mClient = null;

            // Uses the same branch-to-client query and filler that GetBranchRecord and the branch
            // case of GetInstructionBookDetails use.
            IssueInstructionBookDAL mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);

            mIssueInstructionBookDAL.GetBranchToClient(vFirmNumber, vBranchCode,
           delegate(DbDataReader vReader)
           {
               mClient = FillBranchToClient(vReader);
           });

            mServRes = BLLCompressor.Serialize<List<ClientDetailsSC>>(ref mClient);


            return mServRes;
        }

        /// <summary>
        /// This method is used to validate that the booknumber is already in use
        /// </summary>
        /// <param name="vFirmNumber">current firm number</param>
        /// <param name="vFrombookNo">current book number</param>
        /// <returns>IssueInstructionBookSC / null</returns>
        public ServiceResponse GetNextBookNoDetails(int vFirmNumber, long vFrombookNo, int vFileType, string vIssueType)
        {
            // Checks that the requested book number is not held by a POA. It then fetches the slip
            // range for that book, keyed on the issue type.
            int mCount;
            ServiceResponse mServRes = null;
            IssueInstructionBookDAL mDAL = null;
            IssueInstructionBookSC mIssueInstructionBookSC = null;
            mCount = 0;
            mDAL = null;
            mServRes = null;
            mIssueInstructionBookSC = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);

            //First Validate if the book number is already reeserved by a Poa
            mCount = mDAL.ValidateBookNo(vFirmNumber, vFrombookNo);
            if (mCount > 0 && vIssueType != "P")
            {
                DALException.SendMessage("Book Number is reserved for Poa");
            }

            // Issue types are compared as exact, case-sensitive strings. Any value other than "B",
            // "C" or "P" runs no query and serializes null.
            if (vIssueType == "B")
            {
                mDAL.GetNextBookNoDetailsBranch(vFirmNumber, vFrombookNo, vFileType,
                    delegate(DbDataReader vReader)
                    {
                        mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                    });
            }
            else if (vIssueType == "C")
            {
                mDAL.GetNextBookNoDetailsClient(vFirmNumber, vFrombookNo, vFileType,
                    delegate(DbDataReader vReader)
                    {
                        mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                    });

            }
            else if (vIssueType == "P")
            {
                mDAL.GetNextBookNoDetailsPOA(vFirmNumber, vFrombookNo, vFileType,
                    delegate(DbDataReader vReader)
                    {
                        mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                    });
            }


            // The serialized value is null when the chosen query found no row for the book number.
            mServRes = BLLCompressor.Serialize<IssueInstructionBookSC>(ref mIssueInstructionBookSC);


            return mServRes;
        }

        /// <summary>
        /// This method is used to convert the dataReader into Long
        /// </summary>
        /// <param name="vDbDataReader">The reader supplied from the DAL layer for unused slip</param>
        /// <returns>List<long></returns>
        private static List<long> FillUnUsedSlip(DbDataReader vDbDataReader)
        {
            // Turns a reader of slip rows into a list of slip numbers, in the order the reader
            // yields them.
            List<long> mUnUsedSlip = null;

            // With no rows this returns null, not an empty list. Callers therefore pass null
            // through to the client.
            if (!vDbDataReader.HasRows)
                return null;

            // Enumerating the DbDataReader yields one DbDataRecord per row. ToList reads them all
            // while the DAL still holds the reader open.
            mUnUsedSlip = (from DbDataRecord dr in vDbDataReader
                           select ReaderHelper.GetInt64(dr, "NSLIPNUMBER")).ToList();

            return mUnUsedSlip;
        }

        /// <summary>
        /// This method is used to convert the dataReader into ClientDetailsSC
        /// </summary>
        /// <param name="vDbDataReader">The reader supplied from the DAL layer for Branch To Client</param>
        /// <returns>{List<ClientDetailsSC>}</returns>
        private static List<ClientDetailsSC> FillBranchToClient(DbDataReader vDbDataReader)
        {
            // Maps each client row to a ClientDetailsSC carrying only the BO id, the name and the
            // DP status description.
            List<ClientDetailsSC> mBranchClient = null;

            // Returns null on an empty reader, like the other fill helpers.
            if (!vDbDataReader.HasRows)
                return null;

            // The column names are read once so TryGetString can handle the optional status
            // column. CCLIENTBOID and CCLIENTNAME are read directly and so must be present.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            mBranchClient = (from DbDataRecord dr in vDbDataReader
                             select new ClientDetailsSC()
                             {
                                 CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                 CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION",mColumns)
                             }).ToList();

            return mBranchClient;
        }

        /// <summary>
        /// This method is used to convert the dataReader into Model.IssueInstructionBookSC
        /// </summary>
        /// <param name="vDbDataReader">The reader supplied from the DAL layer</param>
        /// <returns>{IssueInstructionBookSC}</returns>
        public static List<IssueInstructionBookSC> FillIssueInstructionDet(DbDataReader vDbDataReader)
        {
            // Maps each issue-detail row to an IssueInstructionBookSC, deriving numeric slip
            // numbers, used and balance counts and the loose-slip fields. Column names such as
            // "Issued On" and "BOOK NUMBER" must match the result-set aliases exactly.
            List<IssueInstructionBookSC> issueInstructionBookSCCol = null;
            // Returns null when the result set is empty. Every caller checks for null and a zero
            // count before reading the first row.
            if (!vDbDataReader.HasRows)
                return null;

            // The column list lets the Try* reads handle columns that only some of the DAL queries
            // return.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            issueInstructionBookSCCol = (from DbDataRecord dr in vDbDataReader
                                         select new IssueInstructionBookSC()
                                   {
                                       // The start and end slip strings keep their first four
                                       // characters as a prefix. Substring(4) drops the prefix and
                                       // parses the rest as Int64, so a prefix followed by
                                       // "000125" gives 125. A string shorter than four
                                       // characters, or a non-numeric remainder, throws while the
                                       // list is built.
                                       DISSUEDON = ReaderHelper.GetDateTime(dr, "Issued On"),
                                       NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NSTARTBOOKNO"),
                                       NBOOKNUMBERFROM = ReaderHelper.GetInt64(dr, "BOOK NUMBER"),
                                       NBOOKNUMBERTO = ReaderHelper.GetInt64(dr, "NENDBOOKNO"),
                                       NSTARTSLIPNUMBER = Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "START SLIP NUMBER").Substring(4)),
                                       NENDSLIPNUMBER = Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "END SLIP NUMBER").Substring(4)),
                                       NTOTALSLIPS = ReaderHelper.GetInt32(dr, "TOTAL SLIPS"),
                                       COPERATOR = ReaderHelper.GetString(dr, "OPERATOR"),
                                       NONMARKET = ReaderHelper.GetNullableInt32(dr, "NONMARKET"),
                                       NOFFMARKET = ReaderHelper.GetNullableInt32(dr, "NOFFMARKET"),
                                       NINTERDP = ReaderHelper.GetNullableInt32(dr, "NINTERDP"),
                                       NEARLYPAYIN = ReaderHelper.GetNullableInt32(dr, "NEARLYPAYIN"),
                                       NUSED = ReaderHelper.TryGetInt32(dr, "NONMARKET", mColumns) + ReaderHelper.TryGetInt32(dr, "NOFFMARKET", mColumns) +
                                               ReaderHelper.TryGetInt32(dr, "NINTERDP", mColumns) + ReaderHelper.TryGetInt32(dr, "NEARLYPAYIN", mColumns),
                                       NSTOPPED = ReaderHelper.TryGetNullableInt32(dr, "NSTOPPED", mColumns),
                                       NDESTROY = ReaderHelper.TryGetNullableInt32(dr, "NDESTROY",mColumns),
                                       NBALANCE = GetBalance( ReaderHelper.GetInt64(dr, "TOTAL SLIPS"), ReaderHelper.TryGetInt32(dr, "NONMARKET",mColumns),
                                       ReaderHelper.TryGetInt32(dr, "NOFFMARKET",mColumns), ReaderHelper.TryGetInt32(dr, "NINTERDP",mColumns),  ReaderHelper.TryGetInt32(dr, "NEARLYPAYIN",mColumns), 
                                       ReaderHelper.TryGetInt32(dr, "NSTOPPED",mColumns), ReaderHelper.TryGetInt32(dr, "NDESTROY",mColumns)),

                                       NFILETYPE = ReaderHelper.GetNullableInt32(dr, "FILETYPE"),
                                       CDESPATCHDESC = ReaderHelper.GetString(dr, "CDESPATCHDESC"),
                                       DDISPATCHDATE = ReaderHelper.GetDateTime(dr, "DDISPATCHDATE"),
                                       CREFERENCE = ReaderHelper.GetString(dr, "CREFERENCE"),
                                       NDISPATCHCODE = ReaderHelper.GetInt32(dr, "NDISPATCHCODE"),
                                       CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"),
                                       CSTARTSLIPNUMBER = ReaderHelper.GetStringWithoutTrim(dr, "START SLIP NUMBER"),
                                       CENDSLIPNUMBER = ReaderHelper.GetStringWithoutTrim(dr, "END SLIP NUMBER"),

                                       CDISBOOKTYPE = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE",mColumns),
                                       CISSUESLIPNO = ReaderHelper.TryGetString(dr,"CDISBOOKTYPE",mColumns) == "L" ? ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") : string.Empty,
                                       NISSUESLIPNOFROM = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE",mColumns) == "L" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "START SLIP NUMBER").Substring(4)) : 0,
                                       NISSUESLIPNOTO = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE",mColumns) == "L" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "END SLIP NUMBER").Substring(4)) : 0,
                                       CDISBOOKNO = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE",mColumns) == "L" ? ReaderHelper.GetString(dr, "BOOK NUMBER") : string.Empty,
                                       CSTATUSFLAG =  ReaderHelper.TryGetString(dr, "cstatusflag",mColumns),
                                       CSTATUSDESC = ReaderHelper.TryGetString(dr, "cstatusdesc",mColumns),
                                       DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT",mColumns) == DateTime.MinValue ? ReaderHelper.TryGetDateTime(dr, "Issued On",mColumns) : ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT",mColumns)
                                   }).ToList();

            return issueInstructionBookSCCol;
        }

        /// <summary>
        /// To get the balance deducting the member used
        /// </summary>
        private static int? GetBalance(long vTotal, int vNONMARKET, int vNOFFMARKET, int vNINTERDP, int vNEARLYPAYIN, int vNSTOPPED, int vNDESTROY)
        {
            // The balance is the total minus used, stopped and destroyed slips. For example, 50 −
            // (10 + 5 + 0 + 0 + 2 + 3) = 30. Convert.ToInt32 throws an OverflowException for a
            // total outside the int range.
            int? mValue = Convert.ToInt32(vTotal) - (vNONMARKET + vNOFFMARKET + vNINTERDP + vNEARLYPAYIN + vNSTOPPED + vNDESTROY);
            // A balance of exactly zero becomes null. A negative result is returned unchanged.
            if (mValue == 0)
                return null;
            return mValue;
        }

        /// <summary>
        /// This method is used to convert the dataReader into Model.IssueInstructionMstSC
        /// </summary>
        /// <param name="vDbDataReader">The reader supplied from the DAL layer</param>
        /// <returns>{IssueInstructionMstSC}</returns>
        private static List<IssueInstructionMstSC> FillInstructionMst(DbDataReader vDbDataReader)
        {
            // One filler serves the client, branch and POA master result sets. Only NFIRMNUMBER is
            // read directly, and every other column goes through the column list so it may be
            // absent.
            List<IssueInstructionMstSC> issueInstructionMstSCCol = null;

            // Returns null on an empty result set. The branch case of GetInstructionBookDetails
            // therefore skips its client-list refresh.
            if (!vDbDataReader.HasRows)
                return null;

            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            issueInstructionMstSCCol = (from DbDataRecord dr in vDbDataReader
                                         select new IssueInstructionMstSC()
                                         {
                                             CPOANAME = ReaderHelper.TryGetString(dr, "CPOANAME", mColumns),
                                             CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                                             CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                                             CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                                             CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                                             NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                             CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", mColumns),
                                             NTRANSACTIONNO = ReaderHelper.TryGetInt32(dr, "NTRANSACTIONNO", mColumns),
                                             CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", mColumns),
                                             CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", mColumns),
                                             CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", mColumns),
                                             NSTARTBOOKNO = ReaderHelper.TryGetInt64(dr, "NSTARTBOOKNO", mColumns),
                                             NENDBOOKNO = ReaderHelper.TryGetInt64(dr, "NENDBOOKNO", mColumns),
                                             NTOTALBOOKS = ReaderHelper.TryGetInt64(dr, "NTOTALBOOKS", mColumns),
                                             CRESTRICTDISISSUE = ReaderHelper.TryGetString(dr, "CRESTRICTDISISSUE", mColumns)
                                         }).ToList();
            return issueInstructionMstSCCol;
        }

        /// <summary>
        /// This method is used to convert the dataReader into Model => Model.IssueInstructionBookSC
        /// </summary>
        /// <param name="vDbDataReader">The reader supplied from the DAL layer to the BLL</param>
        /// <returns>IssueInstructionBookSC</returns>
        public static IssueInstructionBookSC FillNextBookNoIssueInstructionBookSC(DbDataReader vDbDataReader)
        {
            // Reads the slip range of the next book. Unlike FillIssueInstructionDet, the start and
            // end slip numbers arrive as Int64 columns, not as prefixed strings.
            IssueInstructionBookSC issueInstructionBookSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            // Takes one record from the reader through ReaderHelper.Single, with an identity
            // selector.
            DbDataRecord dr = ReaderHelper.Single(vDbDataReader, p => p);

            issueInstructionBookSC = new IssueInstructionBookSC()
            {
                NSTARTSLIPNUMBER = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"),
                NENDSLIPNUMBER = ReaderHelper.GetInt64(dr, "NENDSLIPNO"),
                CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"),
            };

            return issueInstructionBookSC;
        }

        /// <summary>
        /// This method will call the appropriate method depending upon the entity
        /// </summary>
        /// <param name="vFirmNumber">firm number of the corrosponding user</param>
        /// <param name="vStartSlip">start slip number</param>
        /// <param name="vEndSlip">end slip number</param>
        /// <param name="vFileType">file type</param>
        /// <param name="vSlipChar">the slip character 'L' or 'S'</param>
        /// <param name="vWindowType">Which type of window is currently in use</param>
        /// <returns>List of free slips</returns>
        public ServiceResponse GetUnusedSlip(int vFirmNumber, long vStartSlip, long vEndSlip, int vFileType, string vSlipChar, WindowType vWindowType)
        {
            // Re-reads the unused slips for any range the caller gives, sending the window type to
            // the matching DAL query.
            ServiceResponse mServRes = null;
            List<long> mUnUsedSlip = null;

            mServRes = null;
            mUnUsedSlip = null;

            // A window type outside the three cases runs no query and serializes a null list.
            switch (vWindowType)
            {
                case WindowType.rdoClient:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForClient(vFirmNumber, vStartSlip, vEndSlip, vFileType, vSlipChar,
                        delegate(DbDataReader vReader)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader);
                        });
                    break;

                case WindowType.rdoBranch:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForBranch(vFirmNumber, vStartSlip, vEndSlip, vFileType, vSlipChar,
                        delegate(DbDataReader vReader)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader);
                        });
                    break;

                case WindowType.rdoPOA:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForPOA(vFirmNumber, vStartSlip, vEndSlip, vFileType, vSlipChar,
                        delegate(DbDataReader vReader)
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader);
                        });
                    break;
            }
            // The list is serialized directly, without a ListContainer. It is null when the range
            // has no unused slips.
            mServRes = BLLCompressor.Serialize<List<long>>(ref mUnUsedSlip);

            return mServRes;
        }

        /// <summary>
        /// This method is used to Get Distinct Instruction Slip details
        /// </summary>
        /// <param name="vIssueInstructionBookParam">IssueInstructionBookParam object depicting the Instruction</param>
        /// <returns>IssueInstructionBookSC</returns>
        public ServiceResponse GetDistintClientInstructionBook(IssueInstructionBookParam vIssueInstructionBookParam)
        {

            // Reads the distinct master rows for the parameter and returns them as the only entry
            // of a ListContainer.
            ServiceResponse mServRes = null;
            ListContainer mLstCont = null;
            IssueInstructionBookDAL mIssueInstructionBookDAL = null;
            List<IssueInstructionMstSC> mIssueInstructionMstSC = null;

            mServRes = null;
            mLstCont = null;
            mIssueInstructionBookDAL = null;
            mIssueInstructionMstSC = null;


            mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);

            mLstCont = new ListContainer();

            mIssueInstructionBookDAL.GetDistintClientInstructionBook(vIssueInstructionBookParam,
               delegate(DbDataReader vReader)
               {
                   // This uses the same master filler as GetInstructionBookDetails, so any column
                   // besides NFIRMNUMBER may be missing from this result set.
                   mIssueInstructionMstSC = FillInstructionMst(vReader);
               });

            mLstCont.AddCollection(new object[] { mIssueInstructionMstSC });

            mServRes = BLLCompressor.Serialize(ref mLstCont);


            return mServRes;
        }

        /// <summary>
        /// This method is used to save the Client Slip details
        /// </summary>
        /// <param name="vIssueInstructionBookSC">IssueInstructionBook Object</param>
        /// <param name="vIssueInstructionMstSC">Object depicting the Instruction Slip selected</param>
        /// <param name="vOldSlipNo">object holding the list if Used Slips</param>
        /// <param name="vOldBookNo">object holding the list of Instruction slips</param>
        /// <returns>string</returns>
        public string SaveClientInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, long vOldSlipNo, long vOldBookNo, string vUact)
        {
            // The message built by the DAL save is returned unchanged to the caller.
            string mOutMsg = string.Empty;


            // The old slip and book numbers and vUact are passed as given. The BLL does no
            // validation before saving.
            mOutMsg = new IssueInstructionBookDAL(CurrUserObj).SaveClientInstructionBook(vIssueInstructionBookSC, vIssueInstructionMstSC, vOldSlipNo, vOldBookNo, vUact);


            return mOutMsg;
        }


        /// <summary>
        /// This method is used to update the details of a POA slip
        /// </summary>
        /// <param name="vIssueInstructionBookSC">Helps in identifying the unique set of data</param>
        /// <param name="vIssueInstructionMstSC">Helps in identifying the unique data for muliple set of values</param>
        /// <param name="vOldSlipNo">is to be passed when inserting a slip</param>
        /// <param name="vOldBookNo">is to be passed when inserting a slip</param>
        /// <param name="vUact">While editing keeps track of changes if it should be propagated to the current Slip</param>
        /// <returns>no out message required</returns>
        public string SavePOAInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, long vOldSlipNo, long vOldBookNo, string vUact)
        {
            // Pass-through to the DAL POA save, with the same arguments as the client save.
            string mOutStr = string.Empty;
            IssueInstructionBookDAL mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);
            mOutStr = mIssueInstructionBookDAL.SavePOAInstructionBook(vIssueInstructionBookSC, vIssueInstructionMstSC, vOldSlipNo, vOldBookNo, vUact);

            return mOutStr;
        }

        /// <summary>
        /// This method is used to update the details of a Branch slip
        /// </summary>
        /// <param name="vIssueInstructionBookSC">Helps in identifying the unique set of data</param>
        /// <param name="vvIssueInstructionMstSC">Helps in identifying the unique data for muliple set of values</param>
        /// <param name="vUact">While editing keeps track of changes if it should be propagated to the current Slip</param>
        /// <returns>no out message required</returns>
        public string SaveBranchInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vvIssueInstructionMstSC, string vUact)
        {
            // The branch save takes no old slip or book numbers, unlike the client and POA saves.
            string mOutStr = string.Empty;
            IssueInstructionBookDAL mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);
            mOutStr = mIssueInstructionBookDAL.SaveBranchInstructionBook(vIssueInstructionBookSC, vvIssueInstructionMstSC, vUact);

            return mOutStr;
        }


        /// <summary>
        /// This method is used to get teh next book Number before Instruction Slip is saved
        /// </summary>
        /// <param name="vFirmNumber">The Firm Number to be passed depicting user Detail</param>
        /// <param name="vGetOnlot">To disable the save button</param>
        /// <param name="vFileType">To Get the slip numbers</param>
        /// <param name="vLot">To get the slip number</param>
        /// <param name="vWindowType">Either one of (RdoClient, RdoBranch, RdoPoa)</param>
        /// <returns>Book Number</returns>
        public long GetNextBookNo(int vFirmNumber, string vGetOnlot, string vFileType, string vLot, WindowType vWindowType)
        {
            // All the arguments, including the window type, go straight to the DAL. The returned
            // book number is not checked here.
            IssueInstructionBookDAL mIssueInstructionBookDAL = new IssueInstructionBookDAL(CurrUserObj);
            long mNextBookNo = mIssueInstructionBookDAL.GetNextBookNo(vFirmNumber, vGetOnlot, vFileType, vLot, vWindowType);
            return mNextBookNo;
        }

        /// <summary>
        /// To get the clientboid against a slip number while searching
        /// </summary>
        /// <param name="vFirmNumber">Depicts the CurrUserObj</param>
        /// <returns>string</returns>
        public string GetIssueSlipDetails(int vFirmNumber, long vStartSlipNo, long vEndSlipNo, string vSlipChar)
        {
            // An empty string from the DAL means no issued book covers the slip range, and it
            // triggers the message below. Any other value is returned as the owner's BO id.
            string mCBrokerBOId = new IssueInstructionBookDAL(CurrUserObj).GetIssueSlipDetails(vFirmNumber, vStartSlipNo, vEndSlipNo, vSlipChar);
            if (mCBrokerBOId == string.Empty)
                DALException.SendMessage("No Books found for this Slip No.");
           
            return mCBrokerBOId;
        }
        /// <summary>
        /// Runs the DAL export for the chosen option and firm, and returns the file path it
        /// reports.
        /// </summary>
        public string ExportToExcelForIssueInstructionBookSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> mExportFilePath = new List<string>();
            
            // The DAL list holds a message at index 0 and the exported file path at index 1. At
            // least two entries are needed, or the index reads throw.
            mExportFilePath = new IssueInstructionBookDAL(CurrUserObj).ExportToExcelForIssueInstructionBookSetup(vCOPTION, vNFIRMNUMBER);
            // A blank path means the export produced no file, so the DAL's message at index 0 is
            // passed to DALException.SendMessage.
            if (string.IsNullOrWhiteSpace(mExportFilePath[1]))
                DALException.SendMessage(mExportFilePath[0]);
            return mExportFilePath[1];
        }
    }
}
