/*
 * Fetches and saves BO closure instruction verify and re-verify data through
 * BoClosureInstructionVerifyDAL, always acting as the user given to the constructor.
 * GetBoClosureInstVerifyReVerifyData passes the caller's filter object and a callback to the DAL.
 * The callback maps the reader with FillBoClosureInstructionVerifySC, and the resulting list is
 * put in a ListContainer and serialized by BLLCompressor. SaveBoClosureInstVerifyReVerifyData
 * takes a serialized byte array and rebuilds a BoClosureInstructionVerifySCParam from it. It then
 * swaps that object's CFILENAME for the output of UploadFileBLL.GenerateCSVFile and passes the
 * object to the DAL, in that order.
 */
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using System.Data.Common;
using DAL.Transactions;
using DAL;
using BLL.Transactions;

namespace BLL.Transactions
{
    public sealed class BoClosureInstructionVerifyBLL
    {
        #region << Constructor >>
        /// <summary>
        /// Set once in the constructor and given to every DAL object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public BoClosureInstructionVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion << Constructor >>

        public ServiceResponse GetBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySC vBoClosureInstructionVerifySC)
        {
            ServiceResponse mServiceResponse = null;

            // Unlike the reject and revoke classes, this list starts as null. A DAL that never
            // invokes the callback therefore leads to the not-found message, just as an empty
            // reader does.
            List<BoClosureInstructionVerifySC> mBoClosureInstructionVerifySC = null;

            new BoClosureInstructionVerifyDAL(CurrUserObj).GetBoClosureInstVerifyReVerifyData(vBoClosureInstructionVerifySC,
                (DbDataReader vReader) =>
                {
                    mBoClosureInstructionVerifySC = FillBoClosureInstructionVerifySC(vReader);
                });
            // Reached with null either when the reader had no rows or when the callback was not
            // run at all.
            if (mBoClosureInstructionVerifySC == null) DALException.SendMessage("No Data Found");

            ListContainer mListContainer = new ListContainer();
            // The list goes in through Add, not AddCollection as in the reject and revoke classes
            // above.
            mListContainer.Add(mBoClosureInstructionVerifySC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }


        public string SaveBoClosureInstVerifyReVerifyData(byte[] vData)
        {
            string mResult = string.Empty;

            // vData must hold a serialized BoClosureInstructionVerifySCParam. The local name
            // echoes the SC type, but the object rebuilt here is the Param type that the DAL save
            // takes.
            var vBoClosureInstructionVerifySC = SerializationHelper.DeSerialize<BoClosureInstructionVerifySCParam>(vData);

            // CFILENAME is rewritten before the save, so the DAL receives the generated name
            // rather than the one carried in the payload.
            vBoClosureInstructionVerifySC.CFILENAME = UploadFileBLL.GenerateCSVFile(vBoClosureInstructionVerifySC.CFILENAME);
            mResult = new BoClosureInstructionVerifyDAL(CurrUserObj).SaveBoClosureInstVerifyReVerifyData(vBoClosureInstructionVerifySC);

            return mResult;
        }

        private List<BoClosureInstructionVerifySC> FillBoClosureInstructionVerifySC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once, before any row is walked, and the same array is reused
            // for every row's TryGetString lookup.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            List<BoClosureInstructionVerifySC> mBoClosureInstructionVerifySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                                                                select new BoClosureInstructionVerifySC
                                                                                {
                                                                                    // NSERIALNO is read as a string into CSERIALNO.
                                                                                    // CCOUNTERCDSLBOID is the one column fetched with
                                                                                    // TryGetString and the column list; every other
                                                                                    // column goes through the plain getters.
                                                                                    // DEXECUTIONDATE uses the non-nullable GetDateTime,
                                                                                    // unlike the nullable date reads in the reject and
                                                                                    // revoke classes. ToList reads every row while the
                                                                                    // callback still holds the reader.
                                                                                    CSERIALNO = ReaderHelper.GetString(dr, "NSERIALNO"),
                                                                                    DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                                                                                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                                                                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                                                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                                                                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                                                                    CEXCHANGEID = ReaderHelper.GetString(dr, "CEXCHANGEID"),
                                                                                    CMARKETTYPEDESC = ReaderHelper.GetString(dr, "CMARKETTYPEDESC"),
                                                                                    CSETTLEMENTTYPE = ReaderHelper.GetString(dr, "CSETTLEMENTTYPE"),
                                                                                    CCOUNTERBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID", mColumns),
                                                                                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                                                                                    NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                                                                                    CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                                                                                    CREVERIFY = ReaderHelper.GetString(dr, "CREVERIFY"),
                                                                                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                                                                    NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                                                                                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                                                                                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                                                                                    CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                                                                                    NENTRYMETHOD = ReaderHelper.GetInt32(dr, "NENTRYMETHOD"),
                                                                                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                                                    NIMPBATCHNO = ReaderHelper.GetInt32(dr, "NIMPBATCHNO")

                                                                                }).ToList<BoClosureInstructionVerifySC>();
            // Returns null for an empty reader, which the caller turns into the not-found message.
            return mBoClosureInstructionVerifySC;
        }
    }
}
