/*
 * Serves instruction verification: holding lookups, settlement and clearing-member dropdowns, the
 * list of instructions to verify, and saving the verification. Each method builds an
 * InstructionVerifyDAL from the stored user, takes a DbDataReader through a callback and maps it.
 * The result is serialized straight into a ServiceResponse, without the ListContainer wrapper used
 * by the status code. The dropdown queries first turn the instruction enum into a code through
 * InstructionTypeSC.GetInstructionCode. The verify list comes from one of two DAL queries chosen
 * by instruction type, and one mapper serves both by checking each column against the reader's
 * column list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Transactions;
using DAL.Transactions;
using DAL;
using BelmeRa.Model.Authentication;
 
namespace BLL.Transactions
{
    public sealed class InstructionVerifyBLL
    {
        /// <summary>
        /// User context passed to each InstructionVerifyDAL this class creates; within the class
        /// only the constructor assigns it.
        /// </summary>
        private UserSC CurrUserObj { set; get; }
        public InstructionVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Looks up holdings for one client BOID and ISIN within a firm. The serialized value is
        /// null when the reader has no rows, because the mapper returns null in that case.
        /// </summary>
        public ServiceResponse GetVerifyHoldingDetails(string vClientBOID, string vISINCode, int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            InstructionVerifyDAL mInstructionVerifyDAL = null;
            List<InstructionVerifyHoldingSC> mInstructionVerifyHoldingSC = null;

            mInstructionVerifyDAL = new InstructionVerifyDAL(CurrUserObj);

            mInstructionVerifyDAL.GetVerifyHoldingDetails(vClientBOID, vISINCode, vFirmNumber, vReader =>
            {
                mInstructionVerifyHoldingSC = FillInstructionVerifyHoldingSC(vReader);
            });

            // The list is serialized directly rather than inside a ListContainer, so callers get
            // the list shape itself.
            vServiceResponse = BLLCompressor.Serialize(ref mInstructionVerifyHoldingSC);
            return vServiceResponse;
        }

        /// <summary>
        /// vFileType is converted to its enum name and then to an instruction code by
        /// InstructionTypeSC.GetInstructionCode, so the DAL receives that code, not the enum. The
        /// combo box is built from the cSet1 and cSet2 columns.
        /// </summary>
        public ServiceResponse GetSettlementDetails(WindowType vWindowType, int vExchangeID,BelmeRa.Model.Masters.Instructions vFileType, int vFirmNumber)
        {
            ServiceResponse vServiceResponse = null;
            ComboBoxSource mComboBoxSource = null;
            InstructionVerifyDAL mInstructionVerifyDAL = null;
            mInstructionVerifyDAL = new InstructionVerifyDAL(CurrUserObj);
            mInstructionVerifyDAL.GetSettlementDetails(vWindowType, vExchangeID, InstructionTypeSC.GetInstructionCode(vFileType.ToString()), vFirmNumber, vReader =>
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "cSet1", "cSet2", false);
            });
            vServiceResponse = BLLCompressor.Serialize(ref mComboBoxSource);
            return vServiceResponse;
        }

        /// <summary>
        /// Same shape as GetSettlementDetails, with vSettlementType as an extra filter; the combo
        /// box is built from the cmid1 and cmid2 columns.
        /// </summary>
        public ServiceResponse GetInstructionCMIDDetails(WindowType vWindowType, int vExchangeID, BelmeRa.Model.Masters.Instructions vFileType, int vFirmNumber, int vSettlementType)
        {
            ServiceResponse vServiceResponse = null;
            ComboBoxSource mComboBoxSource = null;
            InstructionVerifyDAL mInstructionVerifyDAL = null;
            mInstructionVerifyDAL = new InstructionVerifyDAL(CurrUserObj);
            mInstructionVerifyDAL.GetInstructionCMIDDetails(vWindowType, vExchangeID, InstructionTypeSC.GetInstructionCode(vFileType.ToString()), vFirmNumber, vSettlementType  , vReader =>
            {
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "cmid1", "cmid2", false);
            });
            vServiceResponse = BLLCompressor.Serialize(ref mComboBoxSource);
            return vServiceResponse;
        }

        /// <summary>
        /// Order matters here. CFILENAME on the parameter is overwritten with the value returned by
        /// UploadFileBLL.GenerateCSVFile before the DAL save, so the DAL stores the generated
        /// value, not the one supplied. The DAL's message string is returned unchanged.
        /// </summary>
        public string SaveInstructionVerify(SaveInstVerifyParamSC vSaveInstVerifyParamSC, string vUACT)
        {
            string mStrSaveMessage = string.Empty;
            InstructionVerifyDAL mInstructionVerifyDAL = null;
            mInstructionVerifyDAL = new InstructionVerifyDAL(CurrUserObj);
            vSaveInstVerifyParamSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vSaveInstVerifyParamSC.CFILENAME);
            mStrSaveMessage = mInstructionVerifyDAL.SaveInstructionVerify(vSaveInstVerifyParamSC, vUACT);
            return mStrSaveMessage;
        }

        /// <summary>
        /// Off-market and inter-depository instructions share one query. Early pay-in and
        /// on-market instructions share the other. Both feed the same mapper, so their column sets may
        /// differ.
        /// </summary>
        public ServiceResponse GetInstructionVerify(InstructionVerifyParamSC vInstructionVerifyParam)
        {
            ServiceResponse vServiceResponse = null;
            List<InstructionVerifySC> mInstructionVerifySC = null;
            InstructionVerifyDAL mInstructionVerifyDAL = null;
            mInstructionVerifyDAL = new InstructionVerifyDAL(CurrUserObj);

            // The two case pairs pick the DAL query, and both assign the list through the same
            // FillInstructionVerifySC callback.
            switch (vInstructionVerifyParam.InstructionType)
            {
                case BelmeRa.Model.Masters.Instructions.OffMarket:
                case BelmeRa.Model.Masters.Instructions.Interdepository:
                    mInstructionVerifyDAL.GetInterdepositoryOffMarket(vInstructionVerifyParam, vReader =>
                    {
                        mInstructionVerifySC = FillInstructionVerifySC(vReader);
                    });
                    break;
                case BelmeRa.Model.Masters.Instructions.EarlyPayIn:
                case BelmeRa.Model.Masters.Instructions.OnMarket:
                    mInstructionVerifyDAL.GetOnMarketEarlyPayIn(vInstructionVerifyParam, vReader =>
                    {
                        mInstructionVerifySC = FillInstructionVerifySC(vReader);
                    });
                    break;
                // Any other instruction type goes to DALException.SendException with a prompt to
                // select proper criteria; the list is never assigned on this path.
                default:
                    DALException.SendException("No Criteria Selected", "Please select proper criteria");
                    break;
            }
            // Serialized without a container, as with the other verify results; the value is null
            // whenever the mapper found no rows.
            vServiceResponse = BLLCompressor.Serialize(ref mInstructionVerifySC);
            return vServiceResponse;
        }

        /// <summary>
        /// Public and static, unlike the other mappers in this class. It returns null for a reader
        /// without rows, and otherwise one item per row carrying the ISIN code and holding
        /// quantity.
        /// </summary>
        public static List<InstructionVerifyHoldingSC> FillInstructionVerifyHoldingSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<InstructionVerifyHoldingSC> mInstructionVerifyHoldingSC = null;

            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                mInstructionVerifyHoldingSC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                               select new InstructionVerifyHoldingSC()
                                               {
                                                   CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                                   NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
                                               }).ToList();
            }
            return mInstructionVerifyHoldingSC;
        }

        /// <summary>
        /// Shared mapper for both verify queries. Every column except NSERIALNO is read through a
        /// TryGet helper that is given the reader's column list, which is how one mapper takes the
        /// differing column sets of the two queries. NSERIALNO is read with plain getters that do
        /// not receive that list.
        /// </summary>
        private static List<InstructionVerifySC> FillInstructionVerifySC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<InstructionVerifySC> mInstructionVerifySC = null;
            // Column names are read once, before any row is enumerated, and reused for every row.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // Several properties read columns with other names, so renaming a column means
                // checking this mapping rather than matching names. COUNTERNSDLDPID comes from
                // CCOUNTERDPID, COUNTERNSDLCLID from CCOUNTERBOID, NTRANSFERREASONCODE from
                // NTRANSFERCODE, CTRANSFERREASONDESCRIPTION from CDESCRIPTION,
                // NCONSIDERATIONAMOUNT from NCONSIDERATIONAMT and CINSTPAYMENTTRANSFREE from
                // CINSTPAYMENTTRANSFEREE. DINSTPAYMENTDATE is read as a nullable date, not
                // formatted text.
                mInstructionVerifySC = (from System.Data.Common.DbDataRecord dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                      select new InstructionVerifySC()
                                      {
                                          // NSERIALNO arrives as text and yields three properties.
                                          // CSERIALNO keeps it untrimmed, CSERIALNOCHAR is its
                                          // first four characters trimmed, and NSERIALNO is the
                                          // number after those four characters, or 0 when the
                                          // whole value is exactly CLOS. For example, ABCD42 gives
                                          // ABCD and 42, and CLOS gives CLOS and 0. Substring
                                          // needs at least four characters, and any value other
                                          // than CLOS must have digits after them for
                                          // Convert.ToInt64.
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
                                          CSTATUSFLAG = ReaderHelper.TryGetString(dr, "CSTATUSFLAG",mColumns),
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
                                          CTRANSFEROPTION= ReaderHelper.TryGetString(dr, "CTRANSFEROPTION", mColumns),
                                          CSERIALNOCHAR = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO").Substring(0, 4).Trim(),
                                          NSERIALNO = ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO") != "CLOS" ? Convert.ToInt64(ReaderHelper.GetStringWithoutTrim(dr, "NSERIALNO").Substring(4)) : 0,
                                          NDPID = ReaderHelper.TryGetInt64(dr, "NDPID", mColumns),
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
                                          CBRANCHNAME = ReaderHelper.TryGetString(dr, "CBRANCHNAME", mColumns),
                                          NUCCEXCHID = ReaderHelper.TryGetInt32(dr, "NUCCEXCHID", mColumns),
                                          CUCC = ReaderHelper.TryGetString(dr, "CUCC", mColumns),
                                          CUCCSEGMENT = ReaderHelper.TryGetString(dr, "CUCCSEGMENT", mColumns),
                                          CUCCCMID = ReaderHelper.TryGetString(dr, "CUCCCMID", mColumns),
                                          CUCCTMCPID = ReaderHelper.TryGetString(dr, "CUCCTMCPID", mColumns),
                                          CEPFLAG = ReaderHelper.TryGetString(dr, "CEPFLAG", mColumns),
                                          CMASTERPOAID = ReaderHelper.TryGetString(dr, "CMASTERPOAID", mColumns),
                                          CCUSPAFLAG = ReaderHelper.TryGetString(dr, "CCUSPAFLAG", mColumns),
                                          CCUSPADPID = ReaderHelper.TryGetString(dr, "CCUSPADPID", mColumns),
                                          CCUSPABOID = ReaderHelper.TryGetString(dr, "CCUSPABOID", mColumns)
                                      }).ToList();
            }
            return mInstructionVerifySC;
        }
    }
}
