/*
 * Reads instruction-book issue records through IssueInstructionBookDAL for three window types
 * (client, branch and POA), maps the DbDataReader rows into model objects and serializes the
 * results with BLLCompressor into a ServiceResponse. Each public method builds a fresh DAL with
 * the stored user and passes it a callback that receives a reader. The callback fills local
 * variables captured by the lambda, and those locals are packed and serialized once the DAL call
 * returns. Unused-slip lookups take their slip range and slip string from the first detail row
 * that was read. The save and next-number methods hand their arguments straight to the DAL and
 * return its result.
 */
using System;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using DAL.Masters;
using DAL;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace BLL.Masters
{
    /// <summary>
    /// Holds no state apart from the user passed in, so each call works on its own and builds its
    /// own DAL instance.
    /// </summary>
    public sealed class IssueInstructionBookBLL
    {
        /// <summary>
        /// User context given to every IssueInstructionBookDAL this class creates, including the
        /// IsBranchLogin value used by the client next-book lookup.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public IssueInstructionBookBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Runs the client issue-detail query and, inside that query's callback, a second
        /// unused-slip query keyed on the first detail row. The result container holds the details
        /// first and then the unused slips. When the detail query returns no rows,
        /// FillIssueInstructionDet gives null, the slip query is skipped and both entries are null.
        /// </summary>
        public ServiceResponse GetClientRecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The slip lookup is nested inside this callback because it needs the first detail
            // row, which exists only once the reader has been mapped.
            mDAL.GetChqBookIssueClient(vIssueInstructionBookParam, vReader =>
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);

                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                    // Passes -1 as the file type, unlike GetInstructionBookDetails, which passes
                    // the parameter's infiletype. Only row 0's start and end slip numbers and
                    // CSLIPNO are used, so further rows add nothing to this lookup.
                    mDAL.GetUnusedSlipForClient(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, -1, _ins.CSLIPNO, vReader1 =>
                    {
                        mUnUsedSlip = FillUnUsedSlip(vReader1);
                    });
                }
            });
            mListContainer.AddCollection(new object[] { mClientChqBookIssue, mUnUsedSlip });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Same flow as GetClientRecord, but uses the POA detail and POA unused-slip queries, again
        /// with -1 as the file type.
        /// </summary>
        public ServiceResponse GetPOARecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDAL.GetChqBookIssuePOA(vIssueInstructionBookParam, vReader =>
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);
                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                    mDAL.GetUnusedSlipForPOA(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, -1, _ins.CSLIPNO, vReader1 =>
                    {
                        mUnUsedSlip = FillUnUsedSlip(vReader1);
                    });
                }
            });
            mListContainer.AddCollection(new object[] { mClientChqBookIssue, mUnUsedSlip });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Branch form of the detail lookup, which returns a third list: the clients linked to the
        /// requested branch. Unlike the client and POA forms, it passes the parameter's infiletype
        /// to the slip query.
        /// </summary>
        public ServiceResponse GetBranchRecord(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            IssueInstructionBookDAL mDAL = null;
            List<long> mUnUsedSlip = null;
            List<ClientDetailsSC> mBranchClient = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDAL.GetChqBookIssueBranch(vIssueInstructionBookParam, vReader =>
            {
                mClientChqBookIssue = FillIssueInstructionDet(vReader);
                if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                {
                    IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                    mDAL.GetUnusedSlipForBranch(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, _ins.CSLIPNO, vReader1 =>
                    {
                        mUnUsedSlip = FillUnUsedSlip(vReader1);
                    });
                }

                // Runs even when no detail rows came back, using the firm number and branch code
                // from the incoming parameter rather than from a detail row, so the client list
                // can be filled while the other two entries stay null.
                mDAL.GetBranchToClient(vIssueInstructionBookParam.infirmnumber, vIssueInstructionBookParam.icbranchcode, vReader2 =>
                {
                    mBranchClient = FillBranchToClient(vReader2);
                });
            });
            // Entries go into the container in this order: details, unused slips, branch clients.
            mListContainer.AddCollection(new object[] { mClientChqBookIssue, mUnUsedSlip, mBranchClient });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Builds everything a book-issue screen needs in one response. It fills combo-box sources
        /// from the DataSet tables, then runs the master-and-detail query chosen by vWindowType
        /// with that window's key set to "[ALL]", and finally looks up unused slips for the first
        /// detail row. A WindowType other than the three handled cases runs no record queries,
        /// which leaves the master, detail, slip and branch-client entries null.
        /// </summary>
        public ServiceResponse GetInstructionBookDetails(IssueInstructionBookParam vIssueInstructionBookParam, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            IssueInstructionBookDAL mDAL = null;
            ComboBoxSource mAdd1 = null;
            ComboBoxSource mAdd2 = null;
            List<ComboBoxData> mChoice = null;
            ComboBoxSource mCDENDBOTTYPESC = null;
            List<IssueInstructionBookSC> mClientChqBookIssue = null;
            List<IssueInstructionMstSC> mIssueInstructionMstSC = null;
            DataSet mDataSet = null;
            List<long> mUnUsedSlip = null;
            List<ClientDetailsSC> mBranchClient = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            // The parameter is passed by ref, so any change GetChqBookDetails makes to it carries
            // into the record queries below. The code reads Tables[0], Tables[2] and Tables[3];
            // fewer tables in the DataSet would throw on indexing.
            mDataSet = mDAL.GetChqBookDetails(ref vIssueInstructionBookParam);
            mAdd1 = BLLHelper.FillComboBoxSource(mDataSet.Tables[0], 0, 1);

            var _cDENDBOTTYPESCAll = mDataSet.Tables[2];

            // Table 2 is read twice: here with column arguments 0, 0, 2, and again above into a
            // local.
            mChoice = BLLHelper.FillComboBoxSource(mDataSet.Tables[2], 0, 0, 2);
            mCDENDBOTTYPESC = BLLHelper.FillComboBoxSource(mDataSet.Tables[3], 0, 1);

            switch (vWindowType)
            {
                case WindowType.ClientBookType:
                    // Setting the client key to "[ALL]" before the call means the caller's value
                    // for that field is replaced on the parameter object itself.
                    vIssueInstructionBookParam.icclientboid = "[ALL]";
                    mDAL.GetClientRecord(vIssueInstructionBookParam, vReader =>
                        {
                            // NextResult must follow the master fill, because the reader has been
                            // consumed by then. Without it, the detail mapping would read the
                            // master result set again.
                            mIssueInstructionMstSC = FillInstructionMst(vReader); vReader.NextResult();
                            mClientChqBookIssue = FillIssueInstructionDet(vReader);
                        });

                    // Unlike GetClientRecord, the slip query here runs after the record callback
                    // has returned, not inside it, and it uses the parameter's infiletype rather
                    // than -1.
                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {

                        IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                        mDAL.GetUnusedSlipForClient(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, _ins.CSLIPNO, vReader1 =>
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;

                case WindowType.BranchBookType:
                    vIssueInstructionBookParam.icbranchcode = "[ALL]";
                    mDAL.GetBranchRecord(vIssueInstructionBookParam, vReader =>
                        {
                            // The branch query yields three result sets in order: master rows,
                            // detail rows and branch clients. Each NextResult advances to the next
                            // set.
                            mIssueInstructionMstSC = FillInstructionMst(vReader); vReader.NextResult();

                            mClientChqBookIssue = FillIssueInstructionDet(vReader); vReader.NextResult();

                            mBranchClient = FillBranchToClient(vReader);
                        });

                    // When master rows exist, this replaces the branch-client list from the third
                    // result set with a fresh query keyed on the first master row's firm number
                    // and branch code.
                    if (mIssueInstructionMstSC != null && mIssueInstructionMstSC.Count > 0)
                    {
                        mDAL.GetBranchToClient(mIssueInstructionMstSC[0].NFIRMNUMBER, mIssueInstructionMstSC[0].CBRANCHCODE, vReader2 =>
                        {
                            mBranchClient = FillBranchToClient(vReader2);
                        });
                    }


                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {
                        IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                        mDAL.GetUnusedSlipForBranch(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, _ins.CSLIPNO, vReader1 =>
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;

                case WindowType.PoaBookType:
                    // For POA books, the "[ALL]" marker goes into icmasterpoaid. The query returns
                    // two result sets, master rows and then detail rows.
                    vIssueInstructionBookParam.icmasterpoaid = "[ALL]";
                    mDAL.GetPOARecord(vIssueInstructionBookParam, vReader =>
                        {
                            mIssueInstructionMstSC = FillInstructionMst(vReader); vReader.NextResult();

                            mClientChqBookIssue = FillIssueInstructionDet(vReader);
                        });
                    if (mClientChqBookIssue != null && mClientChqBookIssue.Count > 0)
                    {
                        IssueInstructionBookSC _ins = mClientChqBookIssue[0];
                        mDAL.GetUnusedSlipForPOA(vIssueInstructionBookParam.infirmnumber, _ins.NSTARTSLIPNUMBER, _ins.NENDSLIPNUMBER, vIssueInstructionBookParam.infiletype, _ins.CSLIPNO, vReader1 =>
                        {
                            mUnUsedSlip = FillUnUsedSlip(vReader1);
                        });
                    }
                    break;
            }

            // Container order is mAdd1, mAdd2, mChoice, master rows, detail rows, unused slips,
            // branch clients, then mCDENDBOTTYPESC. mAdd2 is never assigned in this method and
            // goes in as null.
            mListContainer.AddCollection(new object[] { mAdd1, mAdd2, mChoice, mIssueInstructionMstSC, mClientChqBookIssue, mUnUsedSlip, mBranchClient, mCDENDBOTTYPESC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns the client list for one branch on its own, serialized directly rather than
        /// wrapped in a ListContainer. It is null when the query returns no rows.
        /// </summary>
        public ServiceResponse GetBranchToClient(int vFirmNumber, string vBranchCode)
        {
            ServiceResponse mServiceResponse = null;
            List<ClientDetailsSC> mClient = null;

            new IssueInstructionBookDAL(CurrUserObj).GetBranchToClient(vFirmNumber, vBranchCode, vReader =>
                {
                    mClient = FillBranchToClient(vReader);
                });

            mServiceResponse = BLLCompressor.Serialize(ref mClient);
            return mServiceResponse;
        }

        /// <summary>
        /// Checks the starting book number, then fetches the slip range for the next book with the
        /// query matching vIssueType ("B" branch, "C" client, "P" POA). Any other issue type runs
        /// no query, so the serialized result is null.
        /// </summary>
        public ServiceResponse GetNextBookNoDetails(int vFirmNumber, long vFrombookNo, int vFileType, string vIssueType)
        {
            int bookCheck = 0;
            ServiceResponse mServiceResponse = null;
            IssueInstructionBookDAL mDAL = null;
            IssueInstructionBookSC mIssueInstructionBookSC = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            // ValidateBookNo's result is only compared against zero. A value above zero with any
            // issue type other than "P" leads to the reserved-for-POA message.
            bookCheck = mDAL.ValidateBookNo(vFirmNumber, vFrombookNo);
            if (bookCheck > 0 && vIssueType != "P")
            {
                DALException.SendMessage("Book Number is reserved for Poa");
            }
            if (vIssueType == "B")
            {
                mDAL.GetNextBookNoDetailsBranch(vFirmNumber, vFrombookNo, vFileType, vReader =>
                {
                    mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                });
            }
            else if (vIssueType == "C")
            {
                // Only the client lookup passes the user's IsBranchLogin value to the DAL.
                string IsBranchLogin = CurrUserObj.IsBranchLogin;
                mDAL.GetNextBookNoDetailsClient(vFirmNumber, vFrombookNo, vFileType, IsBranchLogin, vReader =>
                {
                    mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                });
            }
            else if (vIssueType == "P")
            {
                mDAL.GetNextBookNoDetailsPOA(vFirmNumber, vFrombookNo, vFileType, vReader =>
                {
                    mIssueInstructionBookSC = FillNextBookNoIssueInstructionBookSC(vReader);
                });
            }
            mServiceResponse = BLLCompressor.Serialize(ref mIssueInstructionBookSC);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns only the unused slip numbers in the given range, using the query that matches
        /// vWindowType. Any other window type leaves the list null. The result is null, not an
        /// empty list, when the query returns no rows.
        /// </summary>
        public ServiceResponse GetUnusedSlip(int vFirmNumber, long vStartSlip, long vEndSlip, int vFileType, string vSlipChar, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            List<long> mUnUsedSlip = null;
            switch (vWindowType)
            {
                case WindowType.ClientBookType:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForClient(vFirmNumber, vStartSlip,
                                                                                    vEndSlip, vFileType, vSlipChar, vReader =>
                                                                                    {
                                                                                        mUnUsedSlip = FillUnUsedSlip(vReader);
                                                                                    });
                    break;

                case WindowType.BranchBookType:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForBranch(vFirmNumber, vStartSlip,
                                                                                    vEndSlip, vFileType, vSlipChar, vReader =>
                                                                                    {
                                                                                        mUnUsedSlip = FillUnUsedSlip(vReader);
                                                                                    });
                    break;

                case WindowType.PoaBookType:
                    new IssueInstructionBookDAL(CurrUserObj).GetUnusedSlipForPOA(vFirmNumber, vStartSlip,
                                                                                  vEndSlip, vFileType, vSlipChar, vReader =>
                                                                                  {
                                                                                      mUnUsedSlip = FillUnUsedSlip(vReader);
                                                                                  });
                    break;
            }

            mServiceResponse = BLLCompressor.Serialize(ref mUnUsedSlip);
            return mServiceResponse;
        }

        /// <summary>
        /// Returns the master rows from the distinct-client query, wrapped as the container's only
        /// entry.
        /// </summary>
        public ServiceResponse GetDistintClientInstructionBook(IssueInstructionBookParam vIssueInstructionBookParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            IssueInstructionBookDAL mDAL = null;

            List<IssueInstructionMstSC> mIssueInstructionMstSC = null;

            mDAL = new IssueInstructionBookDAL(CurrUserObj);
            mListContainer = new ListContainer();

            mDAL.GetDistintClientInstructionBook(vIssueInstructionBookParam, vReader =>
            {
                mIssueInstructionMstSC = FillInstructionMst(vReader);
            });
            mListContainer.AddCollection(new object[] { mIssueInstructionMstSC });
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Client save. The old slip and old book numbers are passed through with the new records,
        /// and the DAL's string result is returned unchanged.
        /// </summary>
        public string SaveClientInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, long vOldSlipNo, long vOldBookNo, string vUact)
        {
            string Result = string.Empty;
            Result = new IssueInstructionBookDAL(CurrUserObj).SaveClientInstructionBook(vIssueInstructionBookSC, vIssueInstructionMstSC, vOldSlipNo, vOldBookNo, vUact);
            return Result;
        }

        /// <summary>
        /// POA save, with the same arguments and pass-through as the client save.
        /// </summary>
        public string SavePOAInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vIssueInstructionMstSC, long vOldSlipNo, long vOldBookNo, string vUact)
        {
            string Result = string.Empty;
            Result = new IssueInstructionBookDAL(CurrUserObj).SavePOAInstructionBook(vIssueInstructionBookSC, vIssueInstructionMstSC, vOldSlipNo, vOldBookNo, vUact);
            return Result;
        }

        /// <summary>
        /// Branch save. Unlike the client and POA saves, it takes no old slip or old book number.
        /// </summary>
        public string SaveBranchInstructionBook(IssueInstructionBookSC vIssueInstructionBookSC, IssueInstructionMstSC vvIssueInstructionMstSC, string vUact)
        {
            string Result = string.Empty;
            Result = new IssueInstructionBookDAL(CurrUserObj).SaveBranchInstructionBook(vIssueInstructionBookSC, vvIssueInstructionMstSC, vUact);
            return Result;
        }

        /// <summary>
        /// Hands every argument to the DAL, including the window type, and returns its number
        /// without changing it.
        /// </summary>
        public long GetNextBookNo(int vFirmNumber, string vGetOnlot, string vFileType, string vLot, WindowType vWindowType)
        {
            return new IssueInstructionBookDAL(CurrUserObj).GetNextBookNo(vFirmNumber, vGetOnlot, vFileType, vLot, vWindowType);
        }

        /// <summary>
        /// Gets a message for the slip range from the DAL. Only an exact empty string leads to the
        /// "No Books found" message; a null result does not match string.Empty and is returned as
        /// is.
        /// </summary>
        public string GetIssueSlipDetails(int vFirmNumber, long vStartSlipNo, long vEndSlipNo, string vSlipChar)
        {
            var Msg = new IssueInstructionBookDAL(CurrUserObj).GetIssueSlipDetails(vFirmNumber, vStartSlipNo, vEndSlipNo, vSlipChar);
            if (Msg == string.Empty) DALException.SendMessage("No Books found for this Slip No.");
            return Msg;
        }


        /// <summary>
        /// Expects the DAL to return at least two entries: index 0 a message and index 1 a file
        /// path. A null, empty or whitespace path sends entry 0 as the message. A list with fewer
        /// than two entries throws on indexing.
        /// </summary>
        public string ExportToExcelForIssueInstructionBookSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> _filePathList = new List<string>();
            _filePathList = new IssueInstructionBookDAL(CurrUserObj).ExportToExcelForIssueInstructionBookSetup(vCOPTION, vNFIRMNUMBER);
            // The initial empty list is replaced by the DAL's list, so only the returned list is
            // checked.
            if (string.IsNullOrWhiteSpace(_filePathList[1]))
                DALException.SendMessage(_filePathList[0]);
            return _filePathList[1];
        }

        /// <summary>
        /// Maps each row's NSLIPNUMBER to a long. A reader with no rows gives null rather than an
        /// empty list, which callers serialize as null.
        /// </summary>
        private static List<long> FillUnUsedSlip(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<long> mLstUnUsedSlip = null;
            if (!vDbDataReader.HasRows)
                return null;
            // Enumerating the reader consumes the current result set, so it can only be mapped
            // once.
            mLstUnUsedSlip = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                              select (ReaderHelper.GetInt64(dr, "NSLIPNUMBER"))).ToList();
            return mLstUnUsedSlip;
        }

        /// <summary>
        /// Maps branch-client rows. CCLIENTBOID and CCLIENTNAME are read by name with GetString.
        /// CDPSTATUSDESCRIPTION goes through TryGetString with the column list, so the result set
        /// may leave that column out.
        /// </summary>
        private static List<ClientDetailsSC> FillBranchToClient(System.Data.Common.DbDataReader vDbDataReader)
        {
            string[] Columns;
            List<ClientDetailsSC> mSearchResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            // The column names are read once, before enumerating, and are shared by every TryGet
            // call for each row.
            Columns = ReaderHelper.GetColumnNames(vDbDataReader);
            mSearchResult = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                             select (new ClientDetailsSC
                             {
                                 CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                 CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                 CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", Columns),
                             })).ToList();
            return mSearchResult;
        }

        /// <summary>
        /// Maps issue-detail rows into IssueInstructionBookSC and derives used and balance counts.
        /// The slip-number columns arrive as strings: the first four characters are dropped and the
        /// rest is parsed as a long. For example, "ABCD0000123" becomes 123. A slip string shorter
        /// than four characters throws ArgumentOutOfRangeException, and a non-numeric remainder
        /// throws FormatException. Columns read with plain Get must be present; those read with
        /// TryGet are checked against Columns.
        /// </summary>
        public static List<IssueInstructionBookSC> FillIssueInstructionDet(System.Data.Common.DbDataReader vDbDataReader)
        {
            string[] Columns;
            List<IssueInstructionBookSC> mSearchResultList = null;
            if (!vDbDataReader.HasRows)
                return null;
            Columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // NUSED adds the four movement counts, and NBALANCE subtracts those plus stopped and
            // destroyed from TOTAL SLIPS. With 25 slips and counts 10, 5, 0, 0, 2, 0, NUSED is 15
            // and NBALANCE is 8. The slip, issue-slip and book fields for CDISBOOKTYPE "L" are
            // filled only when the type is "L"; otherwise they are empty or 0. DDATEOFRECEIPT
            // falls back to "Issued On" when the receipt date reads as default(DateTime).
            mSearchResultList = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                 select (new IssueInstructionBookSC
                                 {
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
                                     NUSED = ReaderHelper.TryGetInt32(dr, "NONMARKET", Columns) +
                                             ReaderHelper.TryGetInt32(dr, "NOFFMARKET", Columns) +
                                             ReaderHelper.TryGetInt32(dr, "NINTERDP", Columns) +
                                             ReaderHelper.TryGetInt32(dr, "NEARLYPAYIN", Columns),
                                     NSTOPPED = ReaderHelper.TryGetNullableInt32(dr, "NSTOPPED", Columns),
                                     NDESTROY = ReaderHelper.TryGetNullableInt32(dr, "NDESTROY", Columns),
                                     NBALANCE = GetBalance(ReaderHelper.GetInt64(dr, "TOTAL SLIPS"), ReaderHelper.TryGetInt32(dr, "NONMARKET", Columns),
                                                                                  ReaderHelper.TryGetInt32(dr, "NOFFMARKET", Columns),
                                                                                  ReaderHelper.TryGetInt32(dr, "NINTERDP", Columns),
                                                                                  ReaderHelper.TryGetInt32(dr, "NEARLYPAYIN", Columns),
                                                                                  ReaderHelper.TryGetInt32(dr, "NSTOPPED", Columns),
                                                                                  ReaderHelper.TryGetInt32(dr, "NDESTROY", Columns)),
                                     NFILETYPE = ReaderHelper.GetNullableInt32(dr, "FILETYPE"),
                                     CDESPATCHDESC = ReaderHelper.GetString(dr, "CDESPATCHDESC"),
                                     DDISPATCHDATE = ReaderHelper.GetDateTime(dr, "DDISPATCHDATE"),
                                     CREFERENCE = ReaderHelper.GetString(dr, "CREFERENCE"),
                                     NDISPATCHCODE = ReaderHelper.GetInt32(dr, "NDISPATCHCODE"),
                                     CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"),
                                     CSTARTSLIPNUMBER = ReaderHelper.GetStringWithoutTrim(dr, "START SLIP NUMBER"),
                                     CENDSLIPNUMBER = ReaderHelper.GetStringWithoutTrim(dr, "END SLIP NUMBER"),
                                     CDISBOOKTYPE = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", Columns),
                                     CISSUESLIPNO = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", Columns) == "L" ? ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") : string.Empty,
                                     NISSUESLIPNOFROM = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", Columns) == "L" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "START SLIP NUMBER").Substring(4)) : 0,
                                     NISSUESLIPNOTO = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", Columns) == "L" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "END SLIP NUMBER").Substring(4)) : 0,
                                     CDISBOOKNO = ReaderHelper.TryGetString(dr, "CDISBOOKTYPE", Columns) == "L" ? ReaderHelper.GetString(dr, "BOOK NUMBER") : string.Empty,
                                     CSTATUSFLAG = ReaderHelper.TryGetString(dr, "cstatusflag", Columns),
                                     CSTATUSDESC = ReaderHelper.TryGetString(dr, "cstatusdesc", Columns),
                                     DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", Columns) == default(DateTime) ? ReaderHelper.TryGetDateTime(dr, "Issued On", Columns) : ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", Columns),
                                 }

                                 )).ToList();
            return mSearchResultList;
        }

        /// <summary>
        /// Returns total slips minus the six counts, or null when the result is exactly zero. For
        /// example, 17 slips with counts 10, 5, 0, 0, 2, 0 gives null, and 20 slips gives 3. A
        /// negative result is returned as is. A total beyond the int range makes Convert.ToInt32
        /// throw OverflowException.
        /// </summary>
        private static int? GetBalance(long vTotal, int vNONMARKET, int vNOFFMARKET, int vNINTERDP, int vNEARLYPAYIN, int vNSTOPPED, int vNDESTROY)
        {
            int? mTotal = new int?(Convert.ToInt32(vTotal) - (vNONMARKET + vNOFFMARKET + vNINTERDP + vNEARLYPAYIN + vNSTOPPED + vNDESTROY));
            var mCheckIfZero = mTotal;
            // A fully used book therefore shows no balance rather than 0.
            if (mCheckIfZero == 0)
                return null;
            return mTotal;
        }

        /// <summary>
        /// Maps master rows. NFIRMNUMBER is the only column read with plain GetInt32 and so must
        /// exist; every other field uses TryGet with the column list. This lets the same mapper
        /// serve the client, branch and POA result sets, which carry different columns.
        /// </summary>
        private static List<IssueInstructionMstSC> FillInstructionMst(System.Data.Common.DbDataReader vDbDataReader)
        {
            string[] Columns;
            List<IssueInstructionMstSC> mSearchResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            Columns = ReaderHelper.GetColumnNames(vDbDataReader);
            mSearchResult = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                             select (new IssueInstructionMstSC
                             {
                                 CPOANAME = ReaderHelper.TryGetString(dr, "CPOANAME", Columns),
                                 CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", Columns),
                                 CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", Columns),
                                 CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", Columns),
                                 CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", Columns),
                                 NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                 CBRANCHCODE = ReaderHelper.TryGetString(dr, "CBRANCHCODE", Columns),
                                 NTRANSACTIONNO = ReaderHelper.TryGetInt32(dr, "NTRANSACTIONNO", Columns),
                                 CITPANNUMBER = ReaderHelper.TryGetString(dr, "CITPANNUMBER", Columns),
                                 CGROUPCODE = ReaderHelper.TryGetString(dr, "CGROUPCODE", Columns),
                                 CLDCLIENTCODE = ReaderHelper.TryGetString(dr, "CLDCLIENTCODE", Columns),
                                 CDPSTATUSDESCRIPTION = ReaderHelper.TryGetString(dr, "CDPSTATUSDESCRIPTION", Columns),
                                 NSTARTBOOKNO = ReaderHelper.TryGetInt64(dr, "NSTARTBOOKNO", Columns),
                                 NENDBOOKNO = ReaderHelper.TryGetInt64(dr, "NENDBOOKNO", Columns),
                                 NTOTALBOOKS = ReaderHelper.TryGetInt64(dr, "NTOTALBOOKS", Columns),
                                 CRESTRICTDISISSUE = ReaderHelper.TryGetString(dr, "CRESTRICTDISISSUE", Columns),
                                 CDORMANT = ReaderHelper.TryGetString(dr, "CDORMANT", Columns),
                             })).ToList();
            return mSearchResult;
        }

        /// <summary>
        /// Maps the next-book lookup to one object holding the slip range and CSLIPNO, or null when
        /// there are no rows. Here the slip numbers come from the NSTARTSLIPNO and NENDSLIPNO
        /// columns, read directly as Int64 without the four-character prefix stripping used for
        /// detail rows.
        /// </summary>
        public static IssueInstructionBookSC FillNextBookNoIssueInstructionBookSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            IssueInstructionBookSC mSearchResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            // ReaderHelper.Single is given an identity selector, so it hands back the record
            // itself for the three field reads below.
            var Record = ReaderHelper.Single(vDbDataReader, p => p);
            mSearchResult = new IssueInstructionBookSC()
                            {
                                NSTARTSLIPNUMBER = ReaderHelper.GetInt64(Record, "NSTARTSLIPNO"),
                                NENDSLIPNUMBER = ReaderHelper.GetInt64(Record, "NENDSLIPNO"),
                                CSLIPNO = ReaderHelper.GetStringWithoutTrim(Record, "CSLIPNO")
                            };
            return mSearchResult;
        }
    }
}
