/*
 * Serves the cheque book inward screen. It loads inward masters with their lookup lists, fetches
 * slip details for a slip range, finds who a book was issued to, and saves either an inward entry
 * or a destroy file. Lookups go through InwardControlDAL with reader callbacks and are chained:
 * the first master row selects which details are read, and the first detail row selects which
 * issue record is read. Each chained step is skipped when the previous list is null. Multi-part
 * results are packed by position into a ListContainer before serialization, so the client depends
 * on element order.
 */
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Drawing.Imaging;

namespace BLL.Masters
{
    public sealed class InwardControlBLL
    {
        #region Members...

        #endregion Members...

        #region Properties...

        /// <summary>
        /// User context handed to each InwardControlDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion Properties...

        #region Constructor(s)...

        public InwardControlBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor(s)...

        #region Public service methods...

        /// <summary>
        /// Reads slip details for the firm, slip range, file type and slip prefix in the request.
        /// It then reads the issue record for the book of the first detail row.
        /// </summary>
        public ServiceResponse GetChqBookInwardDet(InwardControlMstSC vInwardControlMstSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            InwardControlDAL mDAL = null;
            List<InwardControlDetSC> mInwardControlDetSC = null;
            InwardControlIssueSC mChqBookIssueSC = null;

            vListContainer = new ListContainer();

            mDAL = new InwardControlDAL(CurrUserObj);
            mDAL.GetChqBookInwardDet(vInwardControlMstSC.NFIRMNUMBER, vInwardControlMstSC.NSTARTSLIPNO, vInwardControlMstSC.NENDSLIPNO
                            , vInwardControlMstSC.NFILETYPE, vInwardControlMstSC.CSLIPNO, vReader =>
            {
                mInwardControlDetSC = FillChqBookInwardDet(vReader);
            });

            // The Fill method returns null for an empty result rather than an empty list, so a
            // non-null list has a first row to index.
            if (mInwardControlDetSC != null)
            {
                mDAL.GetChqBookIssuedTo(vInwardControlMstSC.NFIRMNUMBER, mInwardControlDetSC[0].NBOOKNUMBER
                    , mInwardControlDetSC[0].NFILETYPE, vReader =>
                {
                    mChqBookIssueSC = FillChqBookIssueSC(vReader);
                });
            }

            // Element 0 is the detail list and element 1 is the issue record. Either one can be
            // null.
            vListContainer.AddCollection(new object[] { mInwardControlDetSC, mChqBookIssueSC });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Looks up a single issue record for a known book number and file type. The result is
        /// serialized on its own, without a container.
        /// </summary>
        public ServiceResponse GetChqBookIssuedTo(int vFirmNumber, long? vBookNo, long? vFileType)
        {
            ServiceResponse vServiceResponse = null;
            InwardControlDAL mDAL = null;
            InwardControlIssueSC mChqBookIssueSC = null;

            mDAL = new InwardControlDAL(CurrUserObj);

            mDAL.GetChqBookIssuedTo(vFirmNumber, vBookNo
                , vFileType, vReader =>
                 {
                     mChqBookIssueSC = FillChqBookIssueSC(vReader);
                 });

            vServiceResponse = BLLCompressor.Serialize(ref mChqBookIssueSC);
            return vServiceResponse;
        }

        /// <summary>
        /// Loads everything the inward screen needs in one call: masters, lookup lists, and the
        /// details and issue record of the first master.
        /// </summary>
        public ServiceResponse GetChqBookInwardMst(int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            InwardControlDAL mDAL = null;
            List<InwardControlMstSC> mInwardControlMstSC = null;
            List<InwardControlDetSC> mInwardControlDetSC = null;
            InwardControlIssueSC mChqBookIssueSC = null;
            List<GeneralCategorySC> mInstructionsSC = null;
            List<GeneralCategorySC> mClientPOASC = null;
            ComboBoxSource mBookTypeList = null;
            ListContainer vListContainer = null;

            vListContainer = new ListContainer();
            mDAL = new InwardControlDAL(CurrUserObj);

            // The callback must read result sets in exactly this order: masters, client POA
            // categories, instructions, then book types. Each NextResult call moves to the next
            // set.
            mDAL.GetChqBookInwardMst(vFirmNumber, vReader =>
            {
                mInwardControlMstSC = FillChqBookInwardMst(vReader);
                vReader.NextResult();
                mClientPOASC = FillGeneralCategory(vReader);
                vReader.NextResult();
                mInstructionsSC = FillGeneralCategory(vReader);
                vReader.NextResult();
                // Book types become a combo source that shows CCATDESC and uses CCATCODE as the
                // value.
                mBookTypeList = BLLHelper.FillComboBoxSource(vReader, "CCATDESC", "CCATCODE", false);
            });

            // This runs before the null check on the master list; an instructions result set with
            // no rows leaves only the "Select" placeholder.
            UpdateInstructions(ref mInstructionsSC);

            if (mInwardControlMstSC != null)
            {
                // The first master row drives the detail query and supplies its own firm number
                // here. The later issue query uses the vFirmNumber argument instead.
                mDAL.GetChqBookInwardDet(mInwardControlMstSC.ElementAt(0).NFIRMNUMBER
                    , mInwardControlMstSC.ElementAt(0).NSTARTSLIPNO, mInwardControlMstSC.ElementAt(0).NENDSLIPNO
                    , mInwardControlMstSC.ElementAt(0).NFILETYPE, mInwardControlMstSC.ElementAt(0).CSLIPNO, vReader =>
                {
                    mInwardControlDetSC = FillChqBookInwardDet(vReader);
                });

                if (mInwardControlDetSC != null)
                {
                    mDAL.GetChqBookIssuedTo(vFirmNumber, mInwardControlDetSC.ElementAt(0).NBOOKNUMBER
                        , mInwardControlDetSC.ElementAt(0).NFILETYPE, vReader =>
                    {
                        mChqBookIssueSC = FillChqBookIssueSC(vReader);
                    });
                }
            }

            // The client relies on this order: masters, client POA, instructions, details, issue
            // record, book types.
            vListContainer.AddCollection(new object[] { mInwardControlMstSC, mClientPOASC,mInstructionsSC, mInwardControlDetSC, mChqBookIssueSC, mBookTypeList });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// A non-blank destroy file name switches the call into destroy mode. In that branch
        /// vNTRANSACTIONNO stays empty, because only the inward save sets it.
        /// </summary>
        public string SaveChqBookInward(InwardControlMstSC vInwardControlMstSC, string vUact, string vImportDestroyFileName, out string vNTRANSACTIONNO)
        {
            string vErrorString = string.Empty;
            vNTRANSACTIONNO = string.Empty;

            InwardControlDAL mDAL = new InwardControlDAL(CurrUserObj);

            if (!string.IsNullOrWhiteSpace(vImportDestroyFileName))
            {
                // Only the destroy path converts the upload, and SaveChqBookDestroy receives the
                // generated name.
                vImportDestroyFileName = UploadFileBLL.GenerateCSVFile(vImportDestroyFileName);
                vErrorString = mDAL.SaveChqBookDestroy(vInwardControlMstSC, vUact, vImportDestroyFileName);
            }
            else
            {
                vErrorString = mDAL.SaveChqBookInward(vInwardControlMstSC, vUact, out vNTRANSACTIONNO);
            }

            return vErrorString;
        }

        #endregion Public service methods...

        #region Private Methods...

        /// <summary>
        /// Rewrites each instruction's CCATCODE from its description and appends a Select entry
        /// with code -1 at the end of the list. Items are changed in place inside Select, so the
        /// codes read from the database are replaced. For example, a row described as Off Market
        /// gets 05 whatever its stored code was.
        /// </summary>
        private void UpdateInstructions(ref List<GeneralCategorySC> vInstructionsSC)
        {
            vInstructionsSC = (vInstructionsSC ?? new List<GeneralCategorySC>()).Select(x =>
            {
                x.CCATCODE = GetInstCode(x.CCATDESC);
                return x;
            }).ToList();

            vInstructionsSC.Add(new GeneralCategorySC
            {
                CCATDESC = "Select",
                CCATCODE = "-1"
            });
        }

        private string GetInstCode(string vInst)
        {
            string vReturnValue = string.Empty;
            // Matching is exact and case-sensitive after surrounding spaces are trimmed. Any other
            // description falls through and yields an empty string.
            switch (vInst.Trim())
            {
                case "On Market":
                    vReturnValue = "03";
                    break;
                case "Off Market":
                    vReturnValue = "05";
                    break;
                case "Inter Depository":
                    vReturnValue = "04";
                    break;
                case "Early Pay-in":
                    vReturnValue = "10";
                    break;
            }
            return vReturnValue;
        }
        private static InwardControlIssueSC FillChqBookIssueSC(DbDataReader vDbDataReader)
        {
            // Maps the issue record, converting the raw PSCANNEDIMAGE column value to JPEG bytes
            // through BLLConverter.
            return ReaderHelper.Single(vDbDataReader, dr => new InwardControlIssueSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                DISSUEDON = ReaderHelper.GetDateTime(dr, "DISSUEDON"),
                PSCANNEDIMAGE = BLLConverter.ConvertToJpegByte(dr["PSCANNEDIMAGE"], ImageFormat.Jpeg)
            });

        }

        private static List<InwardControlDetSC> FillChqBookInwardDet(DbDataReader vDbDataReader)
        {
            List<InwardControlDetSC> mInwardControlDetSC = null;
            // Returns null when there are no rows, which is what the callers' null checks test
            // for.
            if (!vDbDataReader.HasRows) return null;
            // CDESTROY is derived rather than read: it is Y when CALLOTED is D and N otherwise.
            // Display slip numbers join the CSLIPNO prefix, read with GetStringWithoutTrim, to the
            // numeric slip number. For example, prefix AB and start 1001 give AB1001.
            mInwardControlDetSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InwardControlDetSC
            {
                NTOTALSLIPS = ReaderHelper.GetInt32(dr, "NTOTALSLIPS"),
                CALLOTED = ReaderHelper.GetString(dr, "CALLOTED"),
                CDESTROY = ReaderHelper.GetString(dr, "CALLOTED") == "D" ? "Y" : "N",
                NBOOKNUMBER = ReaderHelper.GetInt64(dr, "NBOOKNUMBER"),
                NENDSLIPNO = ReaderHelper.GetInt64(dr, "NENDSLIPNO"),
                NSTARTSLIPNO = ReaderHelper.GetInt64(dr, "NSTARTSLIPNO"),
                NFILETYPE = ReaderHelper.GetInt32(dr, "NFILETYPE"),
                CSTARTSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") + ReaderHelper.GetInt64(dr, "NSTARTSLIPNO").ToString(),
                CENDSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") + ReaderHelper.GetInt64(dr, "NENDSLIPNO").ToString()
            }).ToList();
            return mInwardControlDetSC;
        }

        private static List<InwardControlMstSC> FillChqBookInwardMst(DbDataReader vDbDataReader)
        {
            List<InwardControlMstSC> mInwardControlMstSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The book count includes both ends: start book 101 and end book 110 give 110 - 101 +
            // 1 = 10. CSTARTSLIPNO and CENDSLIPNO are built the same way as in the detail mapper.
            mInwardControlMstSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new InwardControlMstSC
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
                CSTARTSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") + ReaderHelper.GetInt64(dr, "NSTARTSLIPNO").ToString(),
                CENDSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "CSLIPNO") + ReaderHelper.GetInt64(dr, "NENDSLIPNO").ToString()
            }).ToList();
            return mInwardControlMstSC;
        }

        private static List<GeneralCategorySC> FillGeneralCategory(DbDataReader vDbDataReader)
        {
            List<GeneralCategorySC> mGeneralCategorySC = null;
            if (!vDbDataReader.HasRows) return null;
            // The code is read by position as the second column, not by name, so every result set
            // using this mapper must put it there. The same mapper fills both the client POA list
            // and the instructions list.
            mGeneralCategorySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC
            {
                CCATDESC = ReaderHelper.GetString(dr, "CCATDESC"),
                CCATCODE = dr.GetString(1)  
            }).ToList();
            return mGeneralCategorySC;
        }

        #endregion Private Methods...
    }
}
