/*
 * Fetches internal-rejection data for several request kinds and saves rejections, acting as a thin
 * layer over DematInternalRejectDAL. Each Get method builds a DAL bound to the current user and
 * passes it a callback. The callback reads consecutive result sets from one DbDataReader through
 * the private Fill helpers, which must run in the same order as the sets: reason, ISIN lines, BO
 * holdings, then revocations. The results, plus the search object stamped with a row status, go
 * into a ListContainer that BLLCompressor turns into a ServiceResponse. Each Save method swaps the
 * upload name for a generated CSV name, or the marker "Blank", before calling the DAL.
 */
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
namespace BLL.Transactions
{

    /// <summary>
    /// Sealed and stateless apart from the user context, so one instance can serve any mix of the
    /// Get and Save calls below in any order.
    /// </summary>
    public sealed class DematInternalRejectBLL
    {
        #region Private Fields
        /// <summary>
        /// User context given to the constructor and handed to every DematInternalRejectDAL this
        /// class creates; it is never reassigned after construction.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public DematInternalRejectBLL(UserSC vCurrUserObj)
        {
            // Stored as given, with no null check, so whatever the DAL constructor does with a
            // null user applies to every later call.
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// GetInternalRejectHelpDetails
        /// </summary>
        /// <param name="vRematInternalRejectHelpSC"></param>
        /// <param name="vWindowType"></param>
        /// <returns></returns>
        public ServiceResponse GetInternalRejectHelpDetails(RematInternalRejectHelpSC vRematInternalRejectHelpSC, WindowType vWindowType)
        {
            // Returns a single collection of rejection search rows for the given window type, with
            // no row-status metadata, unlike the detail methods below.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            // The empty list is only replaced if the callback runs, and it is then replaced by
            // whatever FillInternalRejectHelp returns, which is null for an empty result set.
            List<RematInternalRejectHelpSC> mRematInternalRejectHelpList = new List<RematInternalRejectHelpSC>();
            // vWindowType goes straight to the DAL; this layer does not branch on it.
            new DematInternalRejectDAL(CurrUserObj).GetInternalRejectHelpDetails(vRematInternalRejectHelpSC, vWindowType, vReader =>
            {
                mRematInternalRejectHelpList = FillInternalRejectHelp(vReader);
            });
            mListContainer.AddCollection(mRematInternalRejectHelpList);
            // This call passes the container by ref, unlike the detail methods, which use the
            // by-value overload of BLLCompressor.Serialize.
            sr = BLLCompressor.Serialize(ref mListContainer);
            return sr;
        }

        /// <summary>
        /// GetDematInternalRejectDetails
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDematInternalRejectDetails(string vICUACT, DematInternalRejectSC vDematInternalRejectSC)
        {
            // Builds the container for one dematerialisation rejection. It adds four
            // reader-derived entries, then the search object itself, so the client reads entries
            // by that fixed position.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            // Same reference as the parameter; because it is passed by ref below, any object the
            // DAL assigns to it is the one that later gets Metadata and is added last.
            DematInternalRejectSC vDematInternalRejectSC1 = vDematInternalRejectSC;
            DematInternalRejectDAL mDematInternalRejectDAL = null;
            String vRowStatus = String.Empty;
            {
                mListContainer = new ListContainer();
                mDematInternalRejectDAL = new DematInternalRejectDAL(CurrUserObj);
                // The callback must read the sets in this exact order, because each Fill helper
                // enumerates the current set to its end and NextResult only moves forward.
                // Reordering these calls would map columns from the wrong set.
                vRowStatus = mDematInternalRejectDAL.GetDematInternalRejectDetails(vICUACT, ref vDematInternalRejectSC1, vReader =>
                {
                    mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                    // Advances to the next result set once the previous helper has consumed every
                    // row of the current one.
                    vReader.NextResult();
                    mListContainer.Add(FillISINDetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillBODetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
                });
                // The DAL's return value is kept only as this Metadata string on the search
                // object, so callers read the row status from the last container entry.
                vDematInternalRejectSC1.Metadata = vRowStatus;
                mListContainer.Add(vDematInternalRejectSC1);
            }
            // Packs all five entries, including any null entries from empty result sets, into one
            // compressed ServiceResponse.
            sr = BLLCompressor.Serialize(mListContainer);
            return sr;
        }
        /// <summary>
        /// SaveDematInternalReject
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveDematInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, String vFileName)
        {
            // Returns the DAL's result string unchanged. Only the file name is transformed at this
            // layer.
            string res = null;
            // A null, empty or whitespace-only name counts as "no upload". For example, "   "
            // takes the else branch.
            if (!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            res = new DematInternalRejectDAL(CurrUserObj).SaveDematInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return res;
        }

        /// <summary>
        /// GetPledgeInternalRejectDetails
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <returns></returns>
        public ServiceResponse GetPledgeInternalRejectDetails(string vICUACT, DematInternalRejectSC vDematInternalRejectSC)
        {
            // Identical to the demat path except for the DAL method called. The same four-set
            // order and the same trailing search object are required from the pledge query.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            DematInternalRejectSC vDematInternalRejectSC1 = vDematInternalRejectSC;
            DematInternalRejectDAL mDematInternalRejectDAL = null;
            String vRowStatus = String.Empty;
            {
                mListContainer = new ListContainer();
                mDematInternalRejectDAL = new DematInternalRejectDAL(CurrUserObj);
                // ref lets the DAL replace the search object seen by the following Metadata
                // assignment.
                vRowStatus = mDematInternalRejectDAL.GetPledgeInternalRejectDetails(vICUACT, ref vDematInternalRejectSC1, vReader =>
                {
                    mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillISINDetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillBODetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
                });
                vDematInternalRejectSC1.Metadata = vRowStatus;
                mListContainer.Add(vDematInternalRejectSC1);
            }
            sr = BLLCompressor.Serialize(mListContainer);
            return sr;
        }
        /// <summary>
        /// SavePledgeInternalReject
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SavePledgeInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, String vFileName)
        {
            // Same file-name rule as the demat save: a blank name becomes "Blank", and anything
            // else is first turned into a CSV file name.
            string res = null;

            if (!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            res = new DematInternalRejectDAL(CurrUserObj).SavePledgeInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return res;
        }

        /// <summary>
        /// GetRematInternalRejectDetails
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <returns></returns>
        public ServiceResponse GetRematInternalRejectDetails(string vICUACT, DematInternalRejectSC vDematInternalRejectSC)
        {
            // Follows the same four-set layout as the demat details, read for rematerialisation
            // requests.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DematInternalRejectDAL mDematInternalRejectDAL = null;
            String vRowStatus = String.Empty;
            {
                mListContainer = new ListContainer();
                mDematInternalRejectDAL = new DematInternalRejectDAL(CurrUserObj);
                // The ref argument here is the parameter itself, while Metadata is set on
                // mDematInternalRejectSC, which was copied from it before this call.
                vRowStatus = mDematInternalRejectDAL.GetRematInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, vReader =>
                {
                    mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader)); vReader.NextResult();
                    mListContainer.Add(FillISINDetails(vReader)); vReader.NextResult();
                    mListContainer.Add(FillBODetails(vReader)); vReader.NextResult();
                    mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
                });
                mDematInternalRejectSC.Metadata = vRowStatus;
                mListContainer.Add(mDematInternalRejectSC);
            }
            sr = BLLCompressor.Serialize(mListContainer);
            return sr;
        }
        /// <summary>
        /// SaveRematInternalReject
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveRematInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, String vFileName)
        {
            // Applies the upload-name rule, then delegates the rematerialisation save to the DAL.
            string res = null;
            if (!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            res = new DematInternalRejectDAL(CurrUserObj).SaveRematInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return res;
        }

        /// <summary>
        /// GetDestatInternalRejectDetails
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <returns></returns>
        public ServiceResponse GetDestatInternalRejectDetails(string vICUACT, DematInternalRejectSC vDematInternalRejectSC)
        {
            // Reads the destatement rejection using the same reason, ISIN, BO and revocation
            // order.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DematInternalRejectDAL mDematInternalRejectDAL = null;
            String vRowStatus = String.Empty;
            {
                mListContainer = new ListContainer();
                mDematInternalRejectDAL = new DematInternalRejectDAL(CurrUserObj);
                vRowStatus = mDematInternalRejectDAL.GetDestatInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, vReader =>
                {
                    mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillISINDetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillBODetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
                });
                mDematInternalRejectSC.Metadata = vRowStatus;
                mListContainer.Add(mDematInternalRejectSC);
            }
            sr = BLLCompressor.Serialize(mListContainer);
            return sr;
        }
        /// <summary>
        /// SaveDestatInternalReject
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveDestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, String vFileName)
        {
            // Applies the upload-name rule, then delegates the destatement save to the DAL.
            string res = null;

            if (!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            res = new DematInternalRejectDAL(CurrUserObj).SaveDestatInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return res;
        }

        /// <summary>
        /// GetRestatInternalRejectDetails
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <returns></returns>
        public ServiceResponse GetRestatInternalRejectDetails(string vICUACT, DematInternalRejectSC vDematInternalRejectSC)
        {
            // Reads the restatement rejection using the same reason, ISIN, BO and revocation
            // order.
            ServiceResponse sr = null;
            ListContainer mListContainer = null;
            DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DematInternalRejectDAL mDematInternalRejectDAL = null;
            String vRowStatus = String.Empty;
            {
                mListContainer = new ListContainer();
                mDematInternalRejectDAL = new DematInternalRejectDAL(CurrUserObj);
                vRowStatus = mDematInternalRejectDAL.GetRestatInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, vReader =>
                {
                    mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader)); vReader.NextResult();
                    mListContainer.Add(FillISINDetails(vReader)); vReader.NextResult();
                    mListContainer.Add(FillBODetails(vReader)); vReader.NextResult();
                    mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
                });
                mDematInternalRejectSC.Metadata = vRowStatus;
                mListContainer.Add(mDematInternalRejectSC);
            }
            sr = BLLCompressor.Serialize(mListContainer);
            return sr;
        }
        /// <summary>
        /// SaveRestatInternalReject
        /// </summary>
        /// <param name="vICUACT"></param>
        /// <param name="vDematInternalRejectSC"></param>
        /// <param name="vFileName"></param>
        /// <returns></returns>
        public string SaveRestatInternalReject(string vICUACT, DematInternalRejectSC vDematInternalRejectSC, String vFileName)
        {
            // Applies the upload-name rule, then delegates the restatement save to the DAL.
            string res = null;

            if (!String.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            res = new DematInternalRejectDAL(CurrUserObj).SaveRestatInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return res;
        }

        #region Data Reader Methods
        /// <summary>
        /// FillDematInternalRejectReasonDetailsSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static DematInternalRejectReasonDetailsSC FillDematInternalRejectReasonDetailsSC(DbDataReader vDbDataReader)
        {
            // Produces one reason record for the whole rejection, even though the query may return
            // several rows.
            DematInternalRejectReasonDetailsSC mDematInternalRejectReasonDetailsSC = null;
            // An empty set yields null rather than an empty object, and that null is what gets
            // added to the container.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                // Enumerating the reader walks and consumes every row of the current set. ToList
                // materialises them all, then only the first is kept; with three rows, rows two
                // and three are read and discarded.
                mDematInternalRejectReasonDetailsSC = (from DbDataRecord dr in vDbDataReader
                                                       select new DematInternalRejectReasonDetailsSC()
                                                       {
                                                           // The column is nrejectioncode, but it fills
                                                           // NREASONCODE. It is nullable, while ntransaction
                                                           // must be non-null.
                                                           NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                           CREASONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                                                           CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                           NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                           CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                           CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname")
                                                       }).ToList().FirstOrDefault();
                return mDematInternalRejectReasonDetailsSC;
            }
        }
        /// <summary>
        /// FillISINDetails
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<DematInternalRejectISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<DematInternalRejectISINDetailsSC> mDematInternalRejectISINDetailsSC = null;
            // Returns null, not an empty list, when the set has no rows, so clients must handle
            // both shapes.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                // One entry per ISIN line of the request. NQUANTITY stays nullable, but
                // NSUBTRANSACTION is read as a required integer.
                mDematInternalRejectISINDetailsSC = (from DbDataRecord dr in vDbDataReader
                                                     select new DematInternalRejectISINDetailsSC()
                                                     {
                                                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                         NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                                                         NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION")
                                                     }).ToList();
                return mDematInternalRejectISINDetailsSC;
            }
        }
        /// <summary>
        /// FillBODetails
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<DematInternalRejectSC> FillBODetails(DbDataReader vDbDataReader)
        {
            List<DematInternalRejectSC> mDematInternalRejectSC = null;
            String[] columnsNames = ReaderHelper.GetColumnNames(vDbDataReader);
            // Empty holdings yield null, in the same way as the other helpers.
            if (!vDbDataReader.HasRows) return null;
            else
            {


                // Reuses DematInternalRejectSC as a row type for holdings, filling only the ISIN,
                // quantity, rate and value properties.
                mDematInternalRejectSC = (from DbDataRecord dr in vDbDataReader
                                          select new DematInternalRejectSC()
                                          {
                                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                              NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NHOLDINGQTY")
                                              ,
                                              NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE")
                                               ,
                                              NVALUE = ReaderHelper.GetDouble(dr, "NVALUE")
                                          }).ToList();
                return mDematInternalRejectSC;
            }
        }


        /// <summary>
        /// FillDematInternalRejectRevokeDetails
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<DematInternalRejectRevokeDetailsSC> FillDematInternalRejectRevokeDetails(DbDataReader vDbDataReader)
        {
            List<DematInternalRejectRevokeDetailsSC> mDematInternalRejectRevokeDetailsSC = null;
            // A rejection with no revocations yields null here.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                mDematInternalRejectRevokeDetailsSC = (from DbDataRecord dr in vDbDataReader
                                                       select new DematInternalRejectRevokeDetailsSC()
                                                       {
                                                           // The property is CREVOKEBY while the column is
                                                           // CREVOKEDBY, so a rename on either side breaks only
                                                           // this mapping.
                                                           CREVOKEBY = ReaderHelper.GetString(dr, "CREVOKEDBY"),
                                                           DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr, "DREVOKEDDATE")
                                                       }).ToList();
                return mDematInternalRejectRevokeDetailsSC;
            }
        }
        /// <summary>
        /// FillInternalRejectHelp
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private static List<RematInternalRejectHelpSC> FillInternalRejectHelp(DbDataReader vDbDataReader)
        {
            List<RematInternalRejectHelpSC> mDematInternalRejectHelpSC = null;
            // No matching search rows yields null, and that null replaces the empty list prepared
            // in GetInternalRejectHelpDetails.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                mDematInternalRejectHelpSC = (from DbDataRecord dr in vDbDataReader
                                              select new RematInternalRejectHelpSC()
                                              {
                                                  // One row per rejected request, giving instruction
                                                  // type, DRF number, client BO id and client name.
                                                  CINSTTYPE = ReaderHelper.GetString(dr, "CINSTTYPE"),
                                                  CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                                                  DREJECTDATE = ReaderHelper.GetDateTime(dr, "DREJECTDATE"),
                                                  CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                                              }).ToList();
                return mDematInternalRejectHelpSC;
            }
        }
        #endregion
    }
}
