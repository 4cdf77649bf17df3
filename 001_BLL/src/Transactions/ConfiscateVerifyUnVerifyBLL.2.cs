/*
 * Loads pledge confiscation rows for verification and saves the verify or unverify outcome. Each
 * call builds a new ConfiscateVerifyUnVerifyDAL from the user stored at construction. On load, the
 * DAL is given a callback. The callback receives a data reader, and the static mapper turns each
 * row into a ConfiscateVerifyUnverifySC stamped with the request's transaction date. The list is
 * then put in a ListContainer and passed by reference to BLLCompressor.Serialize. On save, the
 * parameter's file name is rewritten through UploadFileBLL.GenerateCSVFile, and the DAL's result
 * string is returned unchanged.
 */
using Model.Transactions;
using System.Collections.Generic;
using System.Linq;
using Model;
using DAL.Transactions;
using Model.Authentication;
using Model.ADO;
using DAL.ADO;
using Model.Helper;
using Model.Masters;
using DAL;

namespace BLL.Transactions
{
    public sealed class ConfiscateVerifyUnVerifyBLL
    {
        /// <summary>
        /// Set only by the constructor and passed to every DAL instance this class creates; no DAL
        /// object is kept between calls.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ConfiscateVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetConfiscateVerifyUnverifyDetails(ConfiscateVerifyUnverifySC vConfiscateVerifyUnverifySC)
        {

            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            List<ConfiscateVerifyUnverifySC> mConfiscateVerifyUnverifySC = new List<ConfiscateVerifyUnverifySC>();

            // The callback replaces the empty list with the mapper's result. When the reader has
            // no rows, the container therefore gets null, not an empty list. If the callback never
            // runs, the initial empty list is what gets added.
            new ConfiscateVerifyUnVerifyDAL(CurrUserObj).GetConfiscateVerifyUnverifyDetails(vConfiscateVerifyUnverifySC,
            (vReader) =>
            {
                // The date comes from the search criteria, not the reader, so every mapped row
                // carries the request's TransactionDate.
                mConfiscateVerifyUnverifySC = BLL.Transactions.ConfiscateVerifyUnVerifyBLL.FillConfiscateVerifyUnverifySC(vReader,vConfiscateVerifyUnverifySC.TransactionDate);
            }
            );

            mListContainer.AddCollection(mConfiscateVerifyUnverifySC);


            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveConfiscateVerifyUnVerifyDetails(ConfiscateVerifyUnverifyParam vConfiscateVerifyUnverifyParam, string vUact)
        {
            string mResult = string.Empty;
            // The name is replaced before the DAL call because the DAL reads it from this same
            // parameter object.
            vConfiscateVerifyUnverifyParam.FileName = UploadFileBLL.GenerateCSVFile(vConfiscateVerifyUnverifyParam.FileName);
            mResult = new ConfiscateVerifyUnVerifyDAL(CurrUserObj).SaveConfiscateVerifyUnVerifyDetails(vConfiscateVerifyUnverifyParam, vUact);

            return mResult;
        }
        #region Internal Methods

        /// <summary>
        /// Returns null when the reader has no rows; otherwise returns one object per row, in
        /// reader order.
        /// </summary>
        public static List<ConfiscateVerifyUnverifySC> FillConfiscateVerifyUnverifySC(System.Data.Common.DbDataReader vDbDataReader, System.DateTime vTransactionDate)
        {

            List<ConfiscateVerifyUnverifySC> mConfiscateVerifyUnverifySC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // Read once per reader and passed to every TryGet call, which covers NFIRMNUMBER,
                // CCHECKER and NINVOCATIONAMT; all other columns use plain Get calls.
                var Columns = vDbDataReader.GetColumnNames();

                // Enumerating the reader yields one DbDataRecord per row and moves it forward.
                // ToList reads every row now, while the callback still holds the reader, rather
                // than deferring the read until the list is consumed.
                mConfiscateVerifyUnverifySC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            .Select(dr => new ConfiscateVerifyUnverifySC
                            {
                                NFIRMNUMBER = dr.TryGetInt32("NFIRMNUMBER", Columns),
                                NSERIALNO = dr.GetInt64("NSERIALNO"),
                                NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                                NPLEDGESEQUENCENO = dr.GetInt32("NPLEDGESEQUENCENO"),
                                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                                CISINCODE = dr.GetString("CISINCODE"),
                                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                                NQUANTITY = dr.GetDouble("NQUANTITY"),
                                NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                                CMAKER = dr.GetString("CMAKER"),
                                CCHECKER = dr.TryGetString("CCHECKER", Columns),
                                CPLEDGEENAME = dr.GetString("CPLEDGEENAME"),
                                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                                TransactionDate = vTransactionDate,
                                ninvocationamt = dr.TryGetDouble("NINVOCATIONAMT",Columns)
                            }).ToList();

                return mConfiscateVerifyUnverifySC;
            }
        }

        #endregion Internal Methods
    }
}
