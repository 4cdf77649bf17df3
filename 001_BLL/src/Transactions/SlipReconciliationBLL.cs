/*
 * Reconciles instruction slips with their transaction details. It fetches the slip list and the
 * per-slip transaction grid, records a reconciliation file for an account and starts an export of
 * the list. Every method creates a SlipReconciliationDAL with the user given to the constructor.
 * Reads pass a callback that maps the DbDataReader into a list of model objects; that list is
 * added to a ListContainer and serialized with BLLCompressor for the service reply. In both lists,
 * a negative serial number is shown as the text CLOSURE instead of the number, while the raw value
 * stays in NSERIALNO.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Model;
using BLL;
using Model.Authentication;
using Model.Transactions;
using DAL;
using DAL.DALBase;
using DAL.Transactions;

namespace BLL.Transactions
{
    public sealed class SlipReconciliationBLL
    {
        /// <summary>
        /// The user passed to each SlipReconciliationDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public SlipReconciliationBLL(UserSC vCurrUserObj)
        { CurrUserObj = vCurrUserObj; }

        /// <summary>
        /// Returns the serialized slip list for the given search criteria. The DAL runs the query
        /// and calls back with the open reader.
        /// </summary>
        public ServiceResponse GetSlipReconciliation(SlipReconciliationSC vSlipReconciliationSC)
        {
            SlipReconciliationDAL mSlipReconciliationDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mList = null;
            List<SlipReconciliationSC> mSlipReconciliationSC = null;

            mSlipReconciliationDAL = new SlipReconciliationDAL(CurrUserObj);
            mList = new ListContainer();

            // The callback maps the first result set and then advances the reader with NextResult,
            // so only that first set ends up in the list.
            mSlipReconciliationDAL.GetSlipReconciliation(vSlipReconciliationSC,
                   delegate(DbDataReader vReader)
                   {
                       mSlipReconciliationSC = FillSlipReco(vReader);
                       vReader.NextResult();
                   });

            // The list is added before the empty check, so an empty search still produces a
            // container holding a null entry, along with the SendMessage call.
            mList.Add(mSlipReconciliationSC);
            if (mSlipReconciliationSC == null) DALException.SendMessage("No Data Found");
            mServiceResponse = BLLCompressor.Serialize(ref mList);

            return mServiceResponse;
        }

        /// <summary>
        /// Returns the serialized transaction grid for the slip described by vSlipDetailsSC, built
        /// the same way as the slip list.
        /// </summary>
        public ServiceResponse GetSlipGridDetails(SlipDetailsSC vSlipDetailsSC)
        {
            SlipReconciliationDAL mSlipReconciliationDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mList = null;
            List<SlipDetailsSC> mSlipDetailsSC = null;

            mSlipReconciliationDAL = new SlipReconciliationDAL(CurrUserObj);
            mList = new ListContainer();

            // Unlike GetSlipReconciliation, an empty grid raises no message; the null list is
            // simply serialized.
            mSlipReconciliationDAL.GetSlipGridDetails(vSlipDetailsSC,
                   delegate(DbDataReader vReader)
                   {
                       mSlipDetailsSC = FillSlipGridDetails(vReader);
                       vReader.NextResult();
                   });

            mList.Add(mSlipDetailsSC);
            mServiceResponse = BLLCompressor.Serialize(ref mList);

            return mServiceResponse;
        }
        /// <summary>
        /// Returns the text produced by the DAL save, passed to the caller unchanged.
        /// </summary>
        public string SaveSlipReco(string vICUACT, string vICFILENAME, string vICFILEDIR)
        {
            string mResult = string.Empty;
            // Only the file name goes through GenerateCSVFile. The account and the directory reach
            // the DAL unchanged.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);

            mResult = new SlipReconciliationDAL(CurrUserObj).SaveSlipReco(vICUACT, vICFILENAME, vICFILEDIR);
            return mResult;
        }
        public void ExportToExcelForSlipReco(SlipReconciliationSC vSlipReconciliationSC, string vCEXPORTFILENAME)
        {
            // Nothing is returned here. The export file name is passed straight to the DAL
            // together with the search criteria.
            new SlipReconciliationDAL(CurrUserObj).ExportToExcelForSlipReco(vSlipReconciliationSC, vCEXPORTFILENAME);
        }

        /// <summary>
        /// Returns null when the reader has no rows, which GetSlipReconciliation treats as no data.
        /// Otherwise every row of the current result set is read into a list.
        /// </summary>
        private static List<SlipReconciliationSC> FillSlipReco(DbDataReader vDbDataReader)
        {
            List<SlipReconciliationSC> mSlipReconciliationSC = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                // Rows are read through Cast of DbDataRecord and then ToList, so the reader is
                // consumed in one pass before the method returns and must still be open when it is
                // called.
                mSlipReconciliationSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new SlipReconciliationSC
                                         {
                                             // The serial is read as Int64 into NSERIALNO and read
                                             // again for CSERIALNO, where a negative value becomes
                                             // CLOSURE. For example, -1 gives CLOSURE and 1532
                                             // gives the text 1532. The slip number uses
                                             // GetStringWithoutTrim, while the other text columns
                                             // use GetString.
                                             cinsttype = ReaderHelper.GetString(dr, "cinsttype"),
                                             CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno"),
                                             NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                             CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
                                             DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "dexecutiondate"),
                                             CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                             CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                             CBRANCH = ReaderHelper.GetString(dr, "cbranchcode"),
                                             CFAMILY = ReaderHelper.GetString(dr, "cfamilycode"),
                                             CROCODE = ReaderHelper.GetString(dr, "crocode"),
                                             CPOAINSTRUCTION = ReaderHelper.GetString(dr, "CPOAINSTRUCTION"),
                                             CEASISLIP = ReaderHelper.GetString(dr, "CEASISLIP"),
                                             CINSTMODEDESC = ReaderHelper.GetString(dr, "cinstmodedesc"),
                                             CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                             CRECOSTATUS = ReaderHelper.GetString(dr, "crecostatus"),
                                             ddateofissue = ReaderHelper.GetDateTime(dr, "ddateofissue"),
                                             nfiletype = ReaderHelper.GetInt16(dr, "nfiletype"),
                                             Exch = ReaderHelper.GetString(dr, "Exch"),
                                             Settlement = ReaderHelper.GetString(dr, "Settlement"),
                                             MktType = ReaderHelper.GetString(dr, "MktType")
                                         }).ToList();
                return mSlipReconciliationSC;
            }
        }

        /// <summary>
        /// Maps the transaction detail rows of a slip. Like FillSlipReco, it returns null for a
        /// reader with no rows.
        /// </summary>
        private static List<SlipDetailsSC> FillSlipGridDetails(DbDataReader vDbDataReader)
        {
            List<SlipDetailsSC> mSlipDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            else
            {
                mSlipDetailsSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new SlipDetailsSC
                                  {
                                      // CSERIALNO follows the same CLOSURE rule as the slip list.
                                      // The payment date is compared with the default DateTime
                                      // value, which is what Convert.ToDateTime of "01/01/0001"
                                      // yields. A match becomes an empty string, and any other
                                      // date becomes day/month/year text with a two-digit day and
                                      // month.
                                      CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                                      NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                                      CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
                                      CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                      CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                                      NQUANTITY = ReaderHelper.GetDouble(dr, "nquantity"),
                                      CCMID = ReaderHelper.GetString(dr, "ccmid"),
                                      CNTRDPID = ReaderHelper.GetString(dr, "cntrdpid"),
                                      CNTRBOID = ReaderHelper.GetString(dr, "cntrboid"),
                                      NBATCHNO = ReaderHelper.GetInt16(dr, "nbatchno"),
                                      DDATEOFISSUE = ReaderHelper.GetDateTime(dr, "ddateofissue"),
                                      CINSTRUCTIONREFERENCENO = ReaderHelper.GetString(dr, "cinstructionreferenceno"),
                                      NTRANSACTION = ReaderHelper.GetInt64(dr, "ntransaction"),
                                      DINSTRUCTIONDATETIME = ReaderHelper.GetDateTime(dr, "dinstructiondatetime"),
                                      CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                                      COUNTEREXCH = ReaderHelper.GetString(dr, "counterexch"),
                                      COUNTERMARKET = ReaderHelper.GetString(dr, "countermarket"),
                                      COUNTERSETT = ReaderHelper.GetString(dr, "countersett"),
                                      CERRORCODE = ReaderHelper.GetString(dr, "CERRORCODE"),
                                      CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                                      CCHECKER = ReaderHelper.GetString(dr, "cchecker"),
                                      CRECHECKER = ReaderHelper.GetString(dr, "crechecker"),
                                      DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                                      CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                                      CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                                      CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                                      CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                                      CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                                      CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee")

                                  }).ToList();
                return mSlipDetailsSC;
            }
        }
    }
}
