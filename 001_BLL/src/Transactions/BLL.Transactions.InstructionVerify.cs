/*
 * Loads instructions awaiting verification, a client's holding in one ISIN, and settlement and
 * clearing-member lists for combo boxes, and saves verification results after generating a CSV
 * file name. Each public method creates an InstructionVerifyDAL with the stored user and gives it
 * a delegate that maps the open reader. It then serializes whatever the delegate captured into a
 * ServiceResponse. GetInstructionVerify picks the DAL query from the instruction type. Both of its
 * queries share one mapper that passes the reader's column names to the TryGet helpers.
 */
using System.Linq;
using Model.Central.Masters;
using Model.Authentication;
using System;
using Model;
using Model.Masters;
using Model.Transactions;
using Model.Reports;
using System.Collections.Generic;
using DAL.DALBase;
using System.Data.Common;
using System.Configuration;
using System.IO;
using BLL;
using Ionic.Zip;
using System.Text;
using System.Data;
using System.Web;
using System.Security.Cryptography;
namespace BLL.Transactions
{
    public sealed class InstructionVerifyBLL
    {
        /// <summary>
        /// User context passed to every DAL instance created here; set once in the constructor.
        /// </summary>
        UserSC CurrUserObj { set; get; }

        public InstructionVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Returns the holding rows for one client BO ID and ISIN within a firm. The list is
        /// serialized directly rather than wrapped in a ListContainer, and it is null when the
        /// reader had no rows.
        /// </summary>
        public ServiceResponse GetVerifyHoldingDetails(string vClientBOID, string vISINCode, int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;

            var vInstruVerifyBLL = new DAL.Transactions.InstructionVerifyDAL(CurrUserObj);
            List<InstructionVerifyHoldingSC> mInstructionVerifyHoldingSC = null;

            vInstruVerifyBLL.GetVerifyHoldingDetails(vClientBOID, vISINCode, vFirmNumber, delegate(DbDataReader vReader)
            {
                mInstructionVerifyHoldingSC = FillInstructionVerifyHoldingSC(vReader);
            }
           );

            vServiceResponse = BLLCompressor.Serialize(ref mInstructionVerifyHoldingSC);
            return vServiceResponse;
        }

        /// <summary>
        /// Builds the settlement choices for a window and exchange. The instruction enum is turned
        /// into its code by InstructionTypeSC.GetInstructionCode before the DAL sees it, and the
        /// combo box is filled from the cSet1 and cSet2 columns.
        /// </summary>
        public ServiceResponse GetSettlementDetails(WindowType vWindowType, int vExchangeID, Instructions vFileType, int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;

            var vInstruVerifyBLL = new DAL.Transactions.InstructionVerifyDAL(CurrUserObj);
            ComboBoxSource mComboBoxSource = null;

            vInstruVerifyBLL.GetSettlementDetails(vWindowType, vExchangeID, InstructionTypeSC.GetInstructionCode(vFileType), vFirmNumber, delegate(DbDataReader vReader)
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "cSet1", "cSet2", false);
            }
           );


            vServiceResponse = BLLCompressor.Serialize(ref mComboBoxSource);
            return vServiceResponse;
        }

        /// <summary>
        /// Follows the same steps as GetSettlementDetails, with vSettlementType also sent to the
        /// DAL, and fills the combo box from the cmid1 and cmid2 columns.
        /// </summary>
        public ServiceResponse GetInstructionCMIDDetails(WindowType vWindowType, int vExchangeID, Instructions vFileType, int vFirmNumber, int vSettlementType)
        {
            ServiceResponse vServiceResponse = null;

            var vInstruVerifyBLL = new DAL.Transactions.InstructionVerifyDAL(CurrUserObj);
            ComboBoxSource mComboBoxSource = null;

            vInstruVerifyBLL.GetInstructionCMIDDetails(vWindowType, vExchangeID, InstructionTypeSC.GetInstructionCode(vFileType), vFirmNumber, vSettlementType, delegate(DbDataReader vReader)
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "cmid1", "cmid2", false);
            }
           );


            vServiceResponse = BLLCompressor.Serialize(ref mComboBoxSource);
            return vServiceResponse;
        }

        /// <summary>
        /// The DAL always receives the file name produced by UploadFileBLL.GenerateCSVFile. That
        /// name is written into CFILENAME on the caller's object before saving, so the caller sees
        /// the change too. The DAL's string result is returned unchanged.
        /// </summary>
        public string SaveInstructionVerify(SaveInstVerifyParamSC vSaveInstVerifyParamSC, string vUACT)
        {
            string ls_return = string.Empty;

            DAL.Transactions.InstructionVerifyDAL vInstruVerifyDAL = null;
            vInstruVerifyDAL = new DAL.Transactions.InstructionVerifyDAL(CurrUserObj);
            vSaveInstVerifyParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vSaveInstVerifyParamSC.CFILENAME);
            ls_return = vInstruVerifyDAL.SaveInstructionVerify(vSaveInstVerifyParamSC, vUACT);

            return ls_return;
        }

        public ServiceResponse GetInstructionVerify(InstructionVerifyParamSC vInstructionVerifyParam)
        {
            ServiceResponse vServiceResponse = null;

            var vInstruVerifyBLL = new DAL.Transactions.InstructionVerifyDAL(CurrUserObj);
            List<InstructionVerifySC> mInstructionVerifySC = null;

            // Early pay-in and auction share GetOnMarketEarlyPayIn, and inter-depository
            // off-market and corporate-action inter-depository share GetInterdepositoryOffMarket;
            // both branches fill the list through the same mapper.
            switch (vInstructionVerifyParam.InstructionType)
            {
                case Instructions.OnMarketEarlyPayin:
                case Instructions.OnMarketAuction:

                    vInstruVerifyBLL.GetOnMarketEarlyPayIn(vInstructionVerifyParam,
                    delegate(DbDataReader vReader)
                    {
                        mInstructionVerifySC = FillInstructionVerifySC(vReader);
                    });

                    break;
                case Instructions.InterDepositoryOffMarketTransfer:
                case Instructions.CorporateActionInterDepository:

                    vInstruVerifyBLL.GetInterdepositoryOffMarket(vInstructionVerifyParam,
                    delegate(DbDataReader vReader)
                    {
                        mInstructionVerifySC = FillInstructionVerifySC(vReader);
                    });


                    break;
                // No query is run for any other instruction type; the choice is reported through
                // SendException.
                default:

                    DAL.DALException.SendException("No Criteria Selected", "Please select proper criteria");

                    break;
            }

            // For either query the list is null when the reader had no rows.
            vServiceResponse = BLLCompressor.Serialize(ref mInstructionVerifySC);
            return vServiceResponse;
        }


        /// <summary>
        /// Public and static; maps only ISIN code and holding quantity for each row and returns
        /// null when there are no rows.
        /// </summary>
        public static List<InstructionVerifyHoldingSC> FillInstructionVerifyHoldingSC(DbDataReader vDbDataReader)
        {
            List<InstructionVerifyHoldingSC> minstruverifyHolding = null;

            if (!vDbDataReader.HasRows)
                return null;

            minstruverifyHolding = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new InstructionVerifyHoldingSC
                                    {
                                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                        NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY")
                                    }
                     ).ToList();

            return minstruverifyHolding;
        }

        /// <summary>
        /// Mapper shared by both verification queries. Each field except NSERIALNO is read through
        /// a TryGet helper that also receives the reader's column names. NSERIALNO is read with the
        /// plain helper and no column check.
        /// </summary>
        private static List<InstructionVerifySC> FillInstructionVerifySC(DbDataReader vDbDataReader)
        {
            List<InstructionVerifySC> minstruverify;

            // Collected once per reader before the rows are read, since every record in a result
            // set has the same columns.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            minstruverify = null;
            if (!vDbDataReader.HasRows)
                return null;

            // NSERIALNO arrives as text whose first four characters are a prefix and whose
            // remainder is a number, read untrimmed so those offsets hold. CSERIALNO keeps the
            // full text and CSERIALNOCHAR the trimmed prefix. NSERIALNO parses the remainder,
            // except that the exact text CLOS gives 0. So "AB  0042" gives CSERIALNOCHAR "AB" and
            // NSERIALNO 42. The text needs at least four characters for Substring(0, 4).
            minstruverify = (from dr in vDbDataReader.Cast<DbDataRecord>()
                             select new InstructionVerifySC
                             {
                                 // Some properties read columns under other names: COUNTERNSDLDPID
                                 // from CCOUNTERDPID, COUNTERNSDLCLID from CCOUNTERBOID,
                                 // NTRANSFERREASONCODE from NTRANSFERCODE,
                                 // CTRANSFERREASONDESCRIPTION from CDESCRIPTION,
                                 // NCONSIDERATIONAMOUNT from NCONSIDERATIONAMT and
                                 // CINSTPAYMENTTRANSFREE from CINSTPAYMENTTRANSFEREE. Renaming a
                                 // column therefore means changing these strings. DINSTPAYMENTDATE
                                 // is read as a nullable date here rather than as text.
                                 CSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO"),
                                 DEXECUTIONDATE = ReaderHelper.TryGetDateTime(dr, "DEXECUTIONDATE", mColumns),
                                 CCLIENTBOID = ReaderHelper.TryGetString(dr, "CCLIENTBOID", mColumns),
                                 CISINCODE = ReaderHelper.TryGetString(dr, "CISINCODE", mColumns),
                                 CISINSHORTNAME = ReaderHelper.TryGetString(dr, "CISINSHORTNAME", mColumns),
                                 NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", mColumns),
                                 CEXCHANGECODE = ReaderHelper.TryGetString(dr, "CEXCHANGECODE", mColumns),
                                 CMARKETTYPEDESC = ReaderHelper.TryGetString(dr, "CMARKETTYPEDESC", mColumns),
                                 CSETTLEMENTTYPE = ReaderHelper.TryGetString(dr, "CSETTLEMENTTYPE", mColumns),
                                 NCLOSINGRATE = ReaderHelper.TryGetDouble(dr, "NCLOSINGRATE", mColumns),
                                 NVALUE = ReaderHelper.TryGetDouble(dr, "NVALUE", mColumns),
                                 CSTATUSFLAG = ReaderHelper.TryGetString(dr, "CSTATUSFLAG", mColumns),
                                 CREVERIFY = ReaderHelper.TryGetString(dr, "CREVERIFY", mColumns),
                                 CDORMANTVERIFY = ReaderHelper.TryGetString(dr, "CDORMANTVERIFY", mColumns),
                                 CCLIENTNAME = ReaderHelper.TryGetString(dr, "CCLIENTNAME", mColumns),
                                 NTRANSACTION = ReaderHelper.TryGetInt32(dr, "NTRANSACTION", mColumns),
                                 CFAMILYNAME = ReaderHelper.TryGetString(dr, "CFAMILYNAME", mColumns),
                                 NSUBTRANSACTION = ReaderHelper.TryGetInt32(dr, "NSUBTRANSACTION", mColumns),
                                 CMAKER = ReaderHelper.TryGetString(dr, "CMAKER", mColumns),
                                 CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                                 NENTRYMETHOD = ReaderHelper.TryGetInt32(dr, "NENTRYMETHOD", mColumns),
                                 NIMPBATCHNO = ReaderHelper.TryGetInt32(dr, "NIMPBATCHNO", mColumns),
                                 CREJECTED = ReaderHelper.TryGetString(dr, "CREJECTED", mColumns),
                                 CREMARKS = ReaderHelper.TryGetString(dr, "CREMARKS", mColumns),
                                 CDORMANTCHECKER = ReaderHelper.TryGetString(dr, "CDORMANTCHECKER", mColumns),
                                 CEARLYPAYINBOID = ReaderHelper.TryGetString(dr, "CEARLYPAYINBOID", mColumns),
                                 CCMID = ReaderHelper.TryGetString(dr, "CCMID", mColumns),
                                 NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                                 CPOAINSTRUCTION = ReaderHelper.TryGetString(dr, "CPOAINSTRUCTION", mColumns),
                                 COUNTERCLIENTNAME = ReaderHelper.TryGetString(dr, "COUNTERCLIENTNAME", mColumns),
                                 COUNTERNSDLDPID = ReaderHelper.TryGetString(dr, "CCOUNTERDPID", mColumns),
                                 COUNTERNSDLCLID = ReaderHelper.TryGetString(dr, "CCOUNTERBOID", mColumns),
                                 NTRANSFERREASONCODE = ReaderHelper.TryGetInt32(dr, "NTRANSFERCODE", mColumns),
                                 CTRANSFERREASONDESCRIPTION = ReaderHelper.TryGetString(dr, "CDESCRIPTION", mColumns),
                                 CCOUNTERCDSLBOID = ReaderHelper.TryGetString(dr, "CCOUNTERCDSLBOID", mColumns),
                                 CRECHECKER = ReaderHelper.TryGetString(dr, "CRECHECKER", mColumns),
                                 CTRANSFEROPTION = ReaderHelper.TryGetString(dr, "CTRANSFEROPTION", mColumns),
                                 CSERIALNOCHAR = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO").Substring(0, 4).Trim(),
                                 NSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO") != "CLOS" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO").Substring(4)) : 0,
                                 NDPID = ReaderHelper.TryGetInt32(dr, "NDPID", mColumns),
                                 NCONSIDERATIONAMOUNT = ReaderHelper.TryGetDouble(dr, "NCONSIDERATIONAMT", mColumns),
                                 CCNTREXCHCODE = ReaderHelper.TryGetString(dr, "CCNTREXCHCODE", mColumns),
                                 CCNTRMARKETTYPEDESC = ReaderHelper.TryGetString(dr, "CCNTRMARKETTYPEDESC", mColumns),
                                 CCOUNTERSETTLEMENT = ReaderHelper.TryGetString(dr, "CCOUNTERSETTLEMENT", mColumns),
                                 DINSTPAYMENTDATE = ReaderHelper.TryGetNullableDateTime(dr, "DINSTPAYMENTDATE", mColumns),
                                 CINSTPAYMENTDESC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTDESC", mColumns),
                                 CINSTPAYMENTBANKAC = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKAC", mColumns),
                                 CINSTPAYMENTBANKNAME = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKNAME", mColumns),
                                 CINSTPAYMENTBANKBRANCH = ReaderHelper.TryGetString(dr, "CINSTPAYMENTBANKBRANCH", mColumns),
                                 CINSTPAYMENTTRANSFREE = ReaderHelper.TryGetString(dr, "CINSTPAYMENTTRANSFEREE", mColumns),
                                 CINSTPAYMENTCHEQUENUMBER = ReaderHelper.TryGetString(dr, "CINSTPAYMENTCHEQUENUMBER", mColumns),
                                 NCONAMT = ReaderHelper.TryGetDouble(dr, "NCONAMT", mColumns),
                             }).ToList();



            return minstruverify;
        }

        /// <summary>
        /// Appends one line, the content followed by the current time, to Temp.log. The file name
        /// is joined straight onto the UploadPath setting, so that setting has to end with a path
        /// separator. The writer opens in append mode, so the log grows across calls.
        /// </summary>
        private static void WriteLog(string Content)
        {
            var fs = new StreamWriter(ConfigurationManager.AppSettings["UploadPath"] + "Temp.log", true);

            fs.WriteLine(Content + " " + DateTime.Now);

            fs.Close();
        }
    }
}
