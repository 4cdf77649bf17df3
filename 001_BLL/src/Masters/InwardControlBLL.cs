/*
 * Loads and saves slip-book inward records for a firm. Each public method creates an
 * InwardControlDAL for the current user and lets the DAL hand a data reader to a BorrowReader
 * callback. The private Fill methods map the rows, and the results go into a ListContainer that
 * BLLCompressor.Serialize turns into a ServiceResponse. Lookups chain: a master row's slip range
 * selects its book rows, and the first book row's number and file type select whom the book was
 * issued to. Saving either records an inward or imports a destroyed-slip file.
 */
namespace BLL.Masters
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Drawing.Imaging;
    using System.Linq;
    using DALBase;
    using DAL.DALBase;
    using DAL.Masters;
    using Model;
    using Model.Authentication;
    using Model.Masters;

    /// <summary>
    /// Summary description for InwardControlBLL
    /// </summary>
    public sealed class InwardControlBLL
    {
        /// <summary>
        /// User context handed to every InwardControlDAL this class creates; set once by the
        /// constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public InwardControlBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns, in this order, the book rows for the given firm, slip range, file type and slip
        /// prefix, then the issue record of the first of those books. When no rows come back the
        /// list stays null, the issue lookup is skipped and both slots are sent as null.
        /// </summary>
        public ServiceResponse GetChqBookInwardDet(InwardControlMstSC vInwardControlMstSC)
        {
            var response = default(ServiceResponse);
            var serviceList = default(ListContainer);
            var objInwardControlDAL = default(InwardControlDAL);
            serviceList = new ListContainer();
            objInwardControlDAL = new InwardControlDAL(CurrUserObj);

            List<InwardControlDetSC> mInwardControlDetSC = null;
            // The lambda stores the mapped rows in the local that is read after the DAL call
            // returns.
            objInwardControlDAL.GetChqBookInwardDet(vInwardControlMstSC.NFIRMNUMBER, vInwardControlMstSC.NSTARTSLIPNO, vInwardControlMstSC.NENDSLIPNO, vInwardControlMstSC.NFILETYPE, vInwardControlMstSC.CSLIPNO, new BorrowReader(vReader =>
            {
                mInwardControlDetSC = FillChqBookInwardDet(vReader);
            }));

            var mChqBookIssueSC = default(InwardControlIssueSC);
            if (mInwardControlDetSC != null ) {
                // Only the first book row is used for the issue lookup, even when the range spans
                // several books.
                objInwardControlDAL.GetChqBookIssuedTo(vInwardControlMstSC.NFIRMNUMBER, mInwardControlDetSC[0].NBOOKNUMBER, mInwardControlDetSC[0].NFILETYPE, new BorrowReader(vReader =>
                {
                    mChqBookIssueSC = FillChqBookIssueSC(vReader);
                }));
            }
            // The client reads the results by position, so this order must match what it expects.
            serviceList.AddCollection(new object[] {
                mInwardControlDetSC,
                mChqBookIssueSC
            });
            response = BLLCompressor.Serialize(ref serviceList);
            return response;
        }

        /// <summary>
        /// Looks up the single issue record for one book of a firm and serializes that object
        /// alone, not inside a ListContainer.
        /// </summary>
        public ServiceResponse GetChqBookIssuedTo(int vFirmNumber, long? vBookNo, long? vFileType)
        {
            var response = default(ServiceResponse);
            var objInwardControlDAL = default(InwardControlDAL);

            InwardControlIssueSC mChqBookIssueSC = null;
            objInwardControlDAL = new InwardControlDAL(CurrUserObj);
            objInwardControlDAL.GetChqBookIssuedTo(vFirmNumber, vBookNo, vFileType, new BorrowReader(vReader =>
            {
                mChqBookIssueSC = FillChqBookIssueSC(vReader);
            }));
            response = BLLCompressor.Serialize(ref mChqBookIssueSC);
            return response;
        }

        /// <summary>
        /// Builds the inward screen data from one DAL call that returns four result sets. If any
        /// master rows came back, it then loads the details for the first master row and the issue
        /// record for its first book.
        /// </summary>
        public ServiceResponse GetChqBookInwardMst(int vFirmNumber)
        {
            var response = default(ServiceResponse);
            var objInwardControlDAL = default(InwardControlDAL);
            var serviceList = default(ListContainer);
            serviceList = new ListContainer();
            objInwardControlDAL = new InwardControlDAL(CurrUserObj);

            List<InwardControlMstSC> mInwardControlMstSC = null;
            List<InwardControlDetSC> mInwardControlDetSC = null;
            var mChqBookIssueSC = default(InwardControlIssueSC);
            List<GeneralCategorySC> mInstructionsSC = null;
            List<GeneralCategorySC> mClientPOASC = null;
            var mBookTypeList = default(ComboBoxSource);
            objInwardControlDAL.GetChqBookInwardMst(vFirmNumber, new BorrowReader(vReader =>
            {
                mInwardControlMstSC = FillChqBookInwardMst(vReader);
                // Each NextResult moves to the next result set, so these reads must stay in the
                // order the DAL query returns them: master rows, client POA categories,
                // instructions, book types.
                vReader.NextResult();
                mClientPOASC = FillGeneralCategory(vReader);
                vReader.NextResult();
                mInstructionsSC = FillGeneralCategory(vReader);
                vReader.NextResult();
                mBookTypeList = BLLHelper.FillComboBoxSource(vReader, "CCATDESC", "CCATCODE", false);
            }));
            // Recodes the instruction list and appends its Select entry before the master rows are
            // checked.
            UpdateInstructions(ref mInstructionsSC);
            if (mInwardControlMstSC != null) {
                // Detail rows come from the first master row's firm, slip range, file type and
                // prefix.
                objInwardControlDAL.GetChqBookInwardDet(mInwardControlMstSC.ElementAt(0).NFIRMNUMBER, mInwardControlMstSC.ElementAt(0).NSTARTSLIPNO, mInwardControlMstSC.ElementAt(0).NENDSLIPNO, mInwardControlMstSC.ElementAt(0).NFILETYPE, mInwardControlMstSC.ElementAt(0).CSLIPNO, new BorrowReader(vReader =>
                {
                    mInwardControlDetSC = FillChqBookInwardDet(vReader);
                }));
                // The issue lookup uses the caller's firm number with the first detail row's book
                // number and file type.
                if (mInwardControlDetSC != null)
                objInwardControlDAL.GetChqBookIssuedTo(vFirmNumber, mInwardControlDetSC.ElementAt(0).NBOOKNUMBER, mInwardControlDetSC.ElementAt(0).NFILETYPE, new BorrowReader(vReader =>
                {
                    mChqBookIssueSC = FillChqBookIssueSC(vReader);
                }));
            }
            // Six slots in fixed order; any that were not loaded are sent as null.
            serviceList.AddCollection(new object[] {
                mInwardControlMstSC,
                mClientPOASC,
                mInstructionsSC,
                mInwardControlDetSC,
                mChqBookIssueSC,
                mBookTypeList
            });
            response = BLLCompressor.Serialize(ref serviceList);
            return response;
        }

        /// <summary>
        /// Chooses the save path by the destroy file name. A non-blank name goes through
        /// UploadFileBLL.GenerateCSVFile, the result is passed to SaveChqBookDestroy, and
        /// vNTRANSACTIONNO stays empty. Otherwise SaveChqBookInward records the inward and fills
        /// the transaction number. The DAL's string result is returned as is.
        /// </summary>
        public string SaveChqBookInward(InwardControlMstSC vInwardControlMstSC, string vUact, string vImportDestroyFileName, out string vNTRANSACTIONNO)
        {
            var response = string.Empty;
            vNTRANSACTIONNO = string.Empty;
            var objInwardControlDAL = new InwardControlDAL(CurrUserObj);
            if (!string.IsNullOrWhiteSpace(vImportDestroyFileName))
            {
                vImportDestroyFileName = UploadFileBLL.GenerateCSVFile(vImportDestroyFileName);
                response = objInwardControlDAL.SaveChqBookDestroy(vInwardControlMstSC, vUact, vImportDestroyFileName);
            }
            else
            {
                response = objInwardControlDAL.SaveChqBookInward(vInwardControlMstSC, vUact, ref vNTRANSACTIONNO);
            }
            return response;
        }

        /// <summary>
        /// Overwrites each instruction's code with the code matched from its description, then
        /// appends a Select entry with code -1 at the end of the list. Select returns the same
        /// objects, so the original items are changed in place too.
        /// </summary>
        private void UpdateInstructions(ref List<GeneralCategorySC> vInstructionsSC)
        {
            vInstructionsSC = (vInstructionsSC ?? new List<GeneralCategorySC>()).Select(x =>
            {
                x.CCATCODE = GetInstCode(x.CCATDESC);
                return x;
            }).ToList();
            

            vInstructionsSC.Add(new GeneralCategorySC { CCATDESC = "Select", CCATCODE = "-1" });
        }

        /// <summary>
        /// Maps a trimmed instruction description to its fixed code. The match is exact and
        /// case-sensitive, so any other text, such as on market in lower case, gives an empty
        /// string.
        /// </summary>
        private string GetInstCode(string vInst)
        {
            var code = string.Empty;
            switch (vInst.Trim())
            {
                case "On Market": code = "03"; break;
                case "Off Market": code = "05"; break;
                case "Inter Depository": code = "04"; break;
                case "Early Pay-in": code = "10"; break;
            }
            return code;
        }

        /// <summary>
        /// Maps the one record of the issue result through ReaderHelper.Single; the scanned image
        /// column is converted by BLLConverter.ConvertToJpegByte with the JPEG format.
        /// </summary>
        private static InwardControlIssueSC FillChqBookIssueSC(DbDataReader vDbDataReader)
        {
            return ReaderHelper.Single(vDbDataReader, dr => new InwardControlIssueSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                DISSUEDON = ReaderHelper.GetDateTime(dr, "DISSUEDON"),
                PSCANNEDIMAGE = BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], ImageFormat.Jpeg)
            });
        }

        /// <summary>
        /// Returns null rather than an empty list when the result set has no rows, which is what
        /// the callers' null checks test.
        /// </summary>
        private static List<InwardControlDetSC> FillChqBookInwardDet(DbDataReader vDbDataReader)
        {
            var response = default(List<InwardControlDetSC>);
            if (!vDbDataReader.HasRows) return null;
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
            {
                var row = new InwardControlDetSC();
                row.NTOTALSLIPS = ReaderHelper.GetInt32(dr, "NTOTALSLIPS");
                row.CALLOTED = ReaderHelper.GetString(dr, "CALLOTED");
                // CDESTROY is Y only when the allotment status is exactly D; every other value,
                // including empty, gives N.
                row.CDESTROY = ReaderHelper.GetString(dr, "CALLOTED") == "D" ? "Y" : "N";
                row.NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER");
                row.NENDSLIPNO = ReaderHelper.GetInt64(dr, "NENDSLIPNO");
                row.NSTARTSLIPNO = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO");
                row.NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE");

                // Display slip numbers join the untrimmed prefix and the number with no separator.
                // Prefix AB with start 1001 and end 1100 gives AB1001 and AB1100, and any padding
                // in the prefix is kept.
                row.CSTARTSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"), ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"));
                row.CENDSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"), ReaderHelper.GetInt64(dr, "NENDSLIPNO"));
                return row;
            }).ToList();
            return response;
        }

        private static List<InwardControlMstSC> FillChqBookInwardMst(DbDataReader vDbDataReader)
        {
            var response = default(List<InwardControlMstSC>);
            if (!vDbDataReader.HasRows) return null;
            // Maps each master row. The book count is derived as end book minus start book plus
            // one, so books 101 to 110 give 10.
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InwardControlMstSC
            {
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                CSLIPBOOKTAG = ReaderHelper.GetString(dr, "CSLIPBOOKTAG"),
                DINWARDDATE = ReaderHelper.GetDateTime(dr, "DINWARDDATE"),
                NENDBOOKNO = ReaderHelper.GetInt64(dr, "NENDBOOKNO"),
                NNOOFBOOK = ReaderHelper.GetInt64(dr, "NENDBOOKNO") - ReaderHelper.GetInt64(dr, "NSTARTBOOKNO") + 1,
                NENDSLIPNO = ReaderHelper.GetInt64(dr, "NENDSLIPNO"),
                NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),                
                NNOOFSLIPSPERBOOK = ReaderHelper.GetInt64(dr, "NNOOFSLIPSPERBOOK"),
                NSTARTBOOKNO = ReaderHelper.GetInt64(dr, "NSTARTBOOKNO"),
                NSTARTSLIPNO = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"),
                NTRANSACTIONNO = ReaderHelper.GetInt32(dr, "NTRANSACTIONNO"),
                CSLIPNO = ReaderHelper.GetString(dr, "CSLIPNO"),
                CDISBOOKTYPE = ReaderHelper.GetString(dr, "CDISBOOKTYPE"),

                CSTARTSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"), ReaderHelper.GetInt64(dr, "NSTARTSLIPNO")),
                CENDSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO"), ReaderHelper.GetInt64(dr, "NENDSLIPNO"))
            }).ToList();
            return response;
        }

        /// <summary>
        /// Reads the description by name but the code by ordinal 1, so the query must keep the code
        /// as its second column. Like the other Fill methods, it returns null when there are no
        /// rows.
        /// </summary>
        private static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            var response = default(List<GeneralCategorySC>);
            if (!vDbDataReader.HasRows) return null;
            response = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC
            {
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                CCATCODE = dr.GetString(1)
            }).ToList();
            return response;
        }
    }
}
