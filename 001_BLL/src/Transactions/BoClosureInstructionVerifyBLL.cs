/*
 * Loads closure instruction rows for verification or re-verification and saves the verification
 * result, handing both to a DAL object created with the current user. The read path maps reader
 * rows inside a DAL callback and reports a null list as "No Data Found". It then wraps the list in
 * a ListContainer and returns it compressed. The save path deserializes the posted bytes into a
 * parameter object and swaps its file name for the generated CSV name before the DAL save.
 */
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using Model;
using Model.Transactions;
using Model.Authentication;
using DAL;
using DAL.Transactions;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class BoClosureInstructionVerifyBLL
    {
        private UserSC CurrUserObj {get; set;}
        public BoClosureInstructionVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The filter object goes to the DAL as given; the container is only created after the
        /// no-data check.
        /// </summary>
        public ServiceResponse GetBoClosureInstVerifyReVerifyData(BoClosureInstructionVerifySC vBoClosureInstructionVerifySC)
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = null;

            List<BoClosureInstructionVerifySC> mBoClosureInstructionVerifySC = null;

            BoClosureInstructionVerifyDAL lBoClosureInstructionVerifyDAL = new BoClosureInstructionVerifyDAL(CurrUserObj);
            lBoClosureInstructionVerifyDAL.GetBoClosureInstVerifyReVerifyData(vBoClosureInstructionVerifySC, (vReader) =>
            {
                mBoClosureInstructionVerifySC = FillBoClosureInstructionVerifySC(vReader);
            });

            // Null comes back from the fill method only when the reader has no rows.
            if (mBoClosureInstructionVerifySC == null) DALException.SendMessage("No Data Found");

            lListContainer = new ListContainer();
            lListContainer.Add(mBoClosureInstructionVerifySC);

            lServiceResponse = BLLCompressor.Serialize<ListContainer>(ref lListContainer);
            return lServiceResponse;
        }

        public string SaveBoClosureInstVerifyReVerifyData(byte[] vData)
        {
            string lResult = string.Empty;
            // The bytes must deserialize into a BoClosureInstructionVerifySCParam, because its
            // CFILENAME is read on the next line.
            BoClosureInstructionVerifySCParam lParam = SerializationHelper.DeSerialize<BoClosureInstructionVerifySCParam>(vData);
            // CFILENAME is overwritten with the CSV file name, so the DAL save works on the
            // converted file.
            lParam.CFILENAME = UploadFileBLL.GenerateCSVFile(lParam.CFILENAME);

            BoClosureInstructionVerifyDAL lBoClosureInstructionVerifyDAL = new BoClosureInstructionVerifyDAL(CurrUserObj);
            lResult = lBoClosureInstructionVerifyDAL.SaveBoClosureInstVerifyReVerifyData(lParam);
            return lResult;
        }

        private List<BoClosureInstructionVerifySC> FillBoClosureInstructionVerifySC(DbDataReader vDbDataReader)
        {
            List<BoClosureInstructionVerifySC> mList = null;

            if (vDbDataReader.HasRows == false) return null;

            // Column names are read once, before the rows are enumerated, and passed to
            // TryGetString, which is used only for the counter BO column.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // The serial number is read from the NSERIALNO column into the string CSERIALNO, and
            // the counter BO comes from CCOUNTERCDSLBOID; ToList reads every row inside the DAL
            // callback.
            mList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BoClosureInstructionVerifySC()
            {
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

            }).ToList();
            return mList;
        }
    }
}
