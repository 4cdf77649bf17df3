/*
 * Reads slip reconciliation results and per-slip instruction details, saves a reconciliation
 * upload and requests an export, each through SlipReconciliationDAL for the user given at
 * construction. Both read methods follow one path: the DAL runs the query and calls back with a
 * reader, a static fill method projects the current result set into a list, and the list goes into
 * a ListContainer that BLLCompressor serializes. Both fill methods label a negative serial number
 * "CLOSURE" and otherwise show the number as text. Only GetSlipReconciliation sends "No Data
 * Found" for an empty result. SaveSlipReco converts its file name through
 * UploadFileBLL.GenerateCSVFile first.
 */
using System.Linq;
using DAL;
using static DAL.DALBase;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;

namespace BLL.Transactions
{
    /// <summary>
    /// The BLL Class responsible for Slip Reconciliation details.
    /// </summary>
    public sealed class SlipReconciliationBLL
    {
        /// <summary>
        /// Gets CurrUserObj.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="SlipReconciliationBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object.</param>
        public SlipReconciliationBLL(UserSC vCurrUserObj)
        {
            // Every SlipReconciliationDAL created below is built with this user.
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Method to Get Slip Reconciliation Details.
        /// </summary>
        /// <param name="vSlipReconciliationSC">Contains parameter details.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetSlipReconciliation(SlipReconciliationSC vSlipReconciliationSC)
        {
            // Stays null if the DAL never invokes the callback, which then also triggers the
            // message below.
            List<SlipReconciliationSC> mSlipReconciliationSC = null;
            SlipReconciliationDAL mSlipReconciliationDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            mSlipReconciliationDAL = new SlipReconciliationDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mSlipReconciliationDAL.GetSlipReconciliation(vSlipReconciliationSC, vReader =>
            {

                mSlipReconciliationSC = FillSlipReco(vReader);
                // After the list is built, the reader is moved to any following result set, and
                // nothing from it is read here.
                vReader.NextResult();
            });
            // The list is added before the null check. On an empty result the container therefore
            // already holds a null entry when "No Data Found" goes to DALException.SendMessage,
            // and serialization comes after that call.
            mListContainer.Add(mSlipReconciliationSC);

            if (mSlipReconciliationSC == null)
            DALException.SendMessage("No Data Found");
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Get Slip Grid Details.
        /// </summary>
        /// <param name="vSlipDetailsSC">Contains details.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetSlipGridDetails(SlipDetailsSC vSlipDetailsSC)
        {
            // Stays null if the callback never runs or the grid query returns no rows.
            List<SlipDetailsSC> mSlipDetailsSC = null;
            SlipReconciliationDAL mSlipReconciliationDAL = null;
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;
            mSlipReconciliationDAL = new SlipReconciliationDAL(CurrUserObj);
            mListContainer = new ListContainer();
            mSlipReconciliationDAL.GetSlipGridDetails(vSlipDetailsSC, vReader =>
            {

                mSlipDetailsSC = FillSlipGridDetails(vReader);
                vReader.NextResult();
            });
            // No null check is made here: an empty grid result is added as null and serialized
            // without any message.
            mListContainer.Add(mSlipDetailsSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to Save Slip Reconciliation Details.
        /// </summary>
        /// <param name="vICUACT">ICUACT.</param>
        /// <param name="vICFILENAME">ICFILENAME.</param>
        /// <param name="vICFILEDIR">ICFILEDIR.</param>
        /// <returns>ResultStatus.</returns>
        public string SaveSlipReco(string vICUACT, string vICFILENAME, string vICFILEDIR)
        {
            string mMessage = string.Empty;
            // Only the file name is converted through GenerateCSVFile; the action code and
            // directory reach the DAL as given.
            vICFILENAME = UploadFileBLL.GenerateCSVFile(vICFILENAME);

            mMessage = new SlipReconciliationDAL(CurrUserObj).SaveSlipReco(vICUACT, vICFILENAME, vICFILEDIR);

            return mMessage;
        }
        /// <summary>
        /// Method to Export to Excel.
        /// </summary>
        /// <param name="vSlipReconciliationSC">Contains details to export to excel.</param>
        /// <param name="vCEXPORTFILENAME">csv file location.</param>
        public void ExportToExcelForSlipReco(SlipReconciliationSC vSlipReconciliationSC, string vCEXPORTFILENAME)
        {
            // The reconciliation object and target file name pass straight to the DAL, and no
            // result comes back to the caller.
            new SlipReconciliationDAL(CurrUserObj).ExportToExcelForSlipReco(vSlipReconciliationSC, vCEXPORTFILENAME);
        }
        /// <summary>
        /// Fill Slip Reconciliation List.
        /// </summary>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>List.</returns>
        static List<SlipReconciliationSC> FillSlipReco(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SlipReconciliationSC> mSlipReconciliationSC = null;
            // Returns null rather than an empty list, and GetSlipReconciliation relies on that
            // null to detect no rows.
            if (!vDbDataReader.HasRows)
                return null;
            mSlipReconciliationSC =
                        (from System.Data.Common.DbDataRecord dr in vDbDataReader
                         select new SlipReconciliationSC
                         {
                             cinsttype = ReaderHelper.GetString(dr, "cinsttype"),

                             CSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno"),
                             NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                             CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : System.Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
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
        /// <summary>
        /// Fill Slip Reconciliation Grid Details.
        /// </summary>
        /// <param name="vDbDataReader">Datareader.</param>
        /// <returns>List.</returns>
        static List<SlipDetailsSC> FillSlipGridDetails(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SlipDetailsSC> mSlipDetailsSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            mSlipDetailsSC =
                        (from System.Data.Common.DbDataRecord dr in vDbDataReader
                         select new SlipDetailsSC
                         {
                             // In the grid projection the slip number is read with GetString, not
                             // GetStringWithoutTrim.
                             CSLIPNO = ReaderHelper.GetString(dr, "cslipno"),
                             NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                             CSERIALNO = ReaderHelper.GetInt64(dr, "nserialno") < 0 ? "CLOSURE" : System.Convert.ToString(ReaderHelper.GetInt64(dr, "nserialno")),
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
                             DINSTPAYMENTDATE = ReaderHelper.GetDateTime(dr, "dinstpaymentdate") == System.Convert.ToDateTime("01/01/0001") ? string.Empty : ReaderHelper.GetDateTime(dr, "dinstpaymentdate").ToString("dd/MM/yyyy"),
                             CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "cinstpaymentdesc"),
                             CINSTPAYMENTBANKAC = ReaderHelper.GetString(dr, "cinstpaymentbankac"),
                             CINSTPAYMENTBANKNAME = ReaderHelper.GetString(dr, "cinstpaymentbankname"),
                             CINSTPAYMENTBANKBRANCH = ReaderHelper.GetString(dr, "cinstpaymentbankbranch"),
                             CINSTPAYMENTCHEQUENUMBER = ReaderHelper.GetString(dr, "cinstpaymentchequenumber"),
                             CINSTPAYMENTTRANSFREE = ReaderHelper.GetString(dr, "cinstpaymenttransferee"),
                         }).ToList();

            return mSlipDetailsSC;
        }
    }
}
