/*
 * Loads, maps and saves confiscation records for pledged securities. Each DAL call is built with
 * the user stored at construction and hands back an open reader through a callback. The Fill
 * methods map reader rows into model objects, and the public methods pack the collected lists into
 * a ListContainer and serialize it with BLLCompressor. Which result sets are read depends on the
 * request's option string, so the order of Fill and NextResult calls must match the order of the
 * result sets the DAL returns. Saving first replaces the parameter's file name with the output of
 * UploadFileBLL.GenerateCSVFile and then passes the parameter to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
using BelmeRa.Model.Reports;
using BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    public sealed class ConfiscateBLL
    {
        /// <summary>
        /// The user passed to the constructor; every DAL object created here is built with it.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public ConfiscateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// The DAL calls back with the reader, and the lambda stores each mapped result in a
        /// captured local. With option "SLConfiscateLoad" it reads four result sets in a fixed
        /// order: confiscate rows, pledge types, pledge subtypes, then one pledge-detail record.
        /// With "SLConfiscateSqlHelp" it reads only the help rows. With any other option all five
        /// locals stay null, but they are still passed to AddCollection and serialized.
        /// </summary>
        public ServiceResponse GetConfiscateDetails(ConfiscateParam vConfiscateParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ConfiscateSC> mConfiscateSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
            List<ConsfiscateHelpSC> mConsfiscateHelpSC = null;
            ConfiscatePledgeDetailsSC mConfiscatePledgeDetailsSC = null;
            new DAL.Transactions.ConfiscateDAL(CurrUserObj).GetConfiscateDetails(vConfiscateParam, vReader =>
            {
                if (vConfiscateParam.ICoption == "SLConfiscateLoad")
                {
                    mConfiscateSC = FillConfiscateSC(vReader);
                    // Moves to the next result set. Its return value is ignored, so a missing set
                    // shows up only when the next Fill finds no rows and returns null.
                    vReader.NextResult();
                    mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                    vReader.NextResult();
                    mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
                    vReader.NextResult();
                    mConfiscatePledgeDetailsSC = FillPledgeDetails(vReader);
                }
                else if (vConfiscateParam.ICoption == "SLConfiscateSqlHelp")
                {
                    mConsfiscateHelpSC = FillConfiscateHelpSC(vReader);
                }
            });
            // Always adds five entries in this order, nulls included, so each collection keeps its
            // place in the container whichever option was used.
            mListContainer.AddCollection(mConfiscateSC, mPledgeTypeSC, mPledgeSubTypeSC, mConsfiscateHelpSC, mConfiscatePledgeDetailsSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Reads three result sets in a fixed order (edit rows, pledge types, pledge subtypes),
        /// with no option check, and serializes them the same way GetConfiscateDetails does.
        /// </summary>
        public ServiceResponse GetConfiscateEditDetails(ConfiscateParam vConfiscateParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ConfiscateSC> mConfiscateSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;
            new DAL.Transactions.ConfiscateDAL(CurrUserObj).GetConfiscateEditDetails(vConfiscateParam, vReader =>
            {
                mConfiscateSC = FillConfiscateEditSC(vReader);
                vReader.NextResult();
                mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                vReader.NextResult();
                mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
            });
            mListContainer.AddCollection(mConfiscateSC, mPledgeTypeSC, mPledgeSubTypeSC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Overwrites CFilename on the caller's object with the GenerateCSVFile result before the
        /// DAL sees it, so the caller's parameter is changed by the call. The DAL's string is
        /// returned unchanged.
        /// </summary>
        public string SaveConfiscateDetails(ConfiscateParam vConfiscateParam, string vUact)
        {
            String mReturnString = String.Empty;
            vConfiscateParam.CFilename = UploadFileBLL.GenerateCSVFile(vConfiscateParam.CFilename);
            mReturnString = new DAL.Transactions.ConfiscateDAL(CurrUserObj).SaveConfiscateDetails(vConfiscateParam, vUact);
            return mReturnString;
        }

        /// <summary>
        /// Returns null rather than an empty list when the current result set has no rows.
        /// Otherwise it maps every row into a ConfiscateSC.
        /// </summary>
        public static List<ConfiscateSC> FillConfiscateSC(DbDataReader vDbDataReader)
        {
            List<ConfiscateSC> mRetList = null;
            if (!vDbDataReader.HasRows) return null;
            // Quantity and value are each read twice from the same column into the current and the
            // OLD properties, so both start out equal. A DTRANSACTIONDATE or DDATEOFRECEIPT that
            // reads as default(DateTime) is replaced by DefaultValue.Date. NEXCHID is read as an
            // int and turned into a string, so 3 becomes "3".
            mRetList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ConfiscateSC
            {
                NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                DCONFISCATEDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE") == default(DateTime) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(DateTime) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                NCONFISCATEQTY = ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"),
                NCONFISCATEQTYOLD = ReaderHelper.GetDouble(dr, "NCONFISCATEQUANTITY"),
                NCONFISCATEVALUE = ReaderHelper.GetDouble(dr, "NCONFISCATEVALUE"),
                NCONFISCATEVALOLD = ReaderHelper.GetDouble(dr, "NCONFISCATEVALUE"),
                NTOTUNPLEDGEQTY = ReaderHelper.GetDouble(dr, "NTOTUNPLEDGEQUANTITY"),
                NTOTCONFISCATEQTY = ReaderHelper.GetDouble(dr, "NTOTCONFISCATEQUANTITY"),

                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "AVAILABLEQTY"),
                NPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NPLEDGEQTY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CPLEDGORBOIDNAME"),
                DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                NCONSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                NPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NPLEDGESUBTRAN"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CPLEDGESTATUS = ReaderHelper.GetString(dr, "CPLEDGESTATUS"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE"),
                NINVOCATIONAMT = ReaderHelper.GetDouble(dr, "NINVOCATIONAMT"),
                CUCC = ReaderHelper.GetString(dr, "CUCC"),
                CIdentifier = ReaderHelper.GetString(dr, "CENTITYFLAG"),
                CCMID = ReaderHelper.GetString(dr, "CUCCCMID"),
                CTMID = ReaderHelper.GetString(dr, "CUCCTMCPID"),
                CSEGMENTCODE = ReaderHelper.GetString(dr, "CUCCSEGMENT"),
                NCCID = ReaderHelper.GetInt32(dr, "NUCCCCID"),
                CCUSPAFLAG = ReaderHelper.GetString(dr, "CCUSPAFLAG"),
                CSETTLEMENTID = ReaderHelper.GetString(dr, "CSETTLEMENTID"),
                CTRANCATEGORY = ReaderHelper.GetString(dr, "CTRANCATEGORY"),
                CEARLYPAYINAC = ReaderHelper.GetString(dr, "CEARLYPAYINAC"),
                CNSDLID = ReaderHelper.GetString(dr, "CNSDLDPID"),
                CEXCHANGEID = Convert.ToString(ReaderHelper.GetInt32(dr, "NEXCHID")),
            }).ToList();
            return mRetList;
        }

        /// <summary>
        /// Maps the rows used for the help lookup and returns null when there are none. Here
        /// NPLEDGESEQUENCENO is read as Int64, while FillConfiscateSC reads the same column as
        /// Int32.
        /// </summary>
        public static List<ConsfiscateHelpSC> FillConfiscateHelpSC(DbDataReader vDbDataReader)
        {
            List<ConsfiscateHelpSC> mRetList = null;
            if (!vDbDataReader.HasRows) return null;
            mRetList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ConsfiscateHelpSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "AVAILABLEQTY"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO")
            }).ToList();
            return mRetList;
        }

        /// <summary>
        /// Maps rows for editing and returns null when there are none. The column names are read
        /// once, before mapping, so that the receipt date can be read with TryGetDateTime when that
        /// column may be absent from the result set.
        /// </summary>
        public static List<ConfiscateSC> FillConfiscateEditSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;
            string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
            // NQUANTITY fills NCONFISCATEQUANTITY, and DPLEDGEDATE fills DDATEOFPLEDGE, which
            // differs from the column names FillConfiscateSC uses.
            List<ConfiscateSC> mRetList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ConfiscateSC
            {
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                DCONFISCATEDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                NCONFISCATEQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                NCONSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEDATE"),
                DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == default(DateTime)
                                    ? ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE")
                                    : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")
            }).ToList();
            return mRetList;
        }

        /// <summary>
        /// Builds a single object through ReaderHelper.Single rather than a list, and returns null
        /// when the result set has no rows. The column names here are lowercase. NSUBTRANSACTION is
        /// read twice, as Int32 into NSUBTRANSACTION and as Int64 into NPLEDGESUBTRAN.
        /// </summary>
        public static ConfiscatePledgeDetailsSC FillPledgeDetails(DbDataReader vDbDataReader)
        {
            ConfiscatePledgeDetailsSC mRetList = null;
            if (!vDbDataReader.HasRows) return null;
            mRetList = ReaderHelper.Single(vDbDataReader, dr => new ConfiscatePledgeDetailsSC
            {
                CPLEDGORBOID = ReaderHelper.GetString(dr, "cpledgorboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cpledgorboidname"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "cpledgeeboid"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "ddateofpledge"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "dpledgeexpdate"),
                CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                NSERIALNO = ReaderHelper.GetInt64(dr, "nserialno"),
                NPLEDGEQTY = ReaderHelper.GetDouble(dr, "npledgeqty"),
                NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "npledgevalue"),
                NSEQUENCENO = ReaderHelper.GetInt64(dr, "npledgesequenceno"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "csecuritytype"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "cagreementno"),
                NAVAILABLEQTY = ReaderHelper.GetDouble(dr, "navailableqty"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                NPLEDGESUBTRAN = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION")
            });
            return mRetList;
        }
    }
}
