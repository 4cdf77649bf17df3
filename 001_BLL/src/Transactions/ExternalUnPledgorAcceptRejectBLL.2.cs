/*
 * Loads the rows for external unpledge accept or reject and saves an uploaded file for it. The
 * details method makes one DAL call whose reader carries five result sets. It maps them in a fixed
 * order with the static Fill methods here and in PledgeBLL, packs the results into a ListContainer
 * and serializes that into a ServiceResponse. The save method rewrites the parameter's file name
 * through UploadFileBLL.GenerateCSVFile before handing it to the DAL. Each DAL object is built
 * with the user object given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BLL.Transactions
{
    public sealed class ExternalUnPledgorAcceptRejectBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to each DAL object created in this class; nothing
        /// here checks it for null.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public ExternalUnPledgorAcceptRejectBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// The callback receives the reader on its first result set and must read the sets in this
        /// order: main rows, pledge types, pledge subtypes, ISIN rows, pledge header. Each Fill
        /// call returns null for an empty result set, so any of the five values handed to
        /// AddCollection may be null.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetExternalUnPledgorAcceptRejectDetails(BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptReject)
        {
            BelmeRa.Model.ServiceResponse mSR = null;
            BelmeRa.Model.ListContainer mList = new BelmeRa.Model.ListContainer();
            List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;
            List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectISINSC> mExternalUnPledgorAcceptRejectISINSC = null;
            BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectPledgeSC mExternalUnPledgorAcceptRejectPledgeSC = null;
            List<BelmeRa.Model.Transactions.PledgeTypeSC> mPledgeTypeSC = null;
            List<BelmeRa.Model.Transactions.PledgeSubTypeSC> mPledgeSubTypeSC = null;

            DAL.Transactions.ExternalUnPledgorAcceptRejectDAL mExternalUnPledgorAcceptReject = new DAL.Transactions.ExternalUnPledgorAcceptRejectDAL(CurrUserObj);
            mExternalUnPledgorAcceptReject.GetExternalUnPledgorAcceptRejectDetails(vExternalUnPledgorAcceptReject, (vReader) =>
            {
                // Only the exact, case-sensitive value "ConfiscateWPF" selects the alternate
                // mapper, which takes the date from DDATEOFCONFISCATE, reads NINVOCATIONAMT and
                // never zeroes the quantity. Any other value, including null, uses the standard
                // mapper.
                if (vExternalUnPledgorAcceptReject.ICoption == "ConfiscateWPF")
                    mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC1(vReader);
                else
                    mExternalUnPledgorAcceptRejectSC = FillExternalUnPledgorAcceptRejectSC(vReader);
                // NextResult moves to the next result set and its return value is not checked. If
                // the query emits the sets in another order, or fewer of them, the following
                // mappers read the wrong columns or an empty set.
                vReader.NextResult();
                mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                vReader.NextResult();
                mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
                vReader.NextResult();
                mExternalUnPledgorAcceptRejectISINSC = FillExternalUnPledgorAcceptRejectISINSC(vReader);
                vReader.NextResult();
                mExternalUnPledgorAcceptRejectPledgeSC = FillExternalUnPledgorAcceptRejectPledgeSC(vReader);
            });

            // The collections are added in the same order they were read from the reader.
            mList.AddCollection(mExternalUnPledgorAcceptRejectSC, mPledgeTypeSC, mPledgeSubTypeSC, mExternalUnPledgorAcceptRejectISINSC, mExternalUnPledgorAcceptRejectPledgeSC);
            mSR = BLLCompressor.Serialize(ref mList);
            return mSR;
        }

        /// <summary>
        /// Replaces the parameter's CFilename with the value GenerateCSVFile returns for it, then
        /// passes the parameter and vUact to the DAL and returns the DAL's string as is.
        /// </summary>
        public string SaveExternalUnPledgorAcceptRejectDetails(BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectParam vExternalUnPledgorAcceptRejectParam, string vUact)
        {
            string mSR = string.Empty;

            vExternalUnPledgorAcceptRejectParam.CFilename = UploadFileBLL.GenerateCSVFile(vExternalUnPledgorAcceptRejectParam.CFilename);
            DAL.Transactions.ExternalUnPledgorAcceptRejectDAL mPledge = new DAL.Transactions.ExternalUnPledgorAcceptRejectDAL(CurrUserObj);
            mSR = mPledge.SaveExternalUnPledgorAcceptRejectDetails(vExternalUnPledgorAcceptRejectParam, vUact);
            return mSR;
        }


        /// <summary>
        /// Maps every row of the reader's current result set; an empty set yields null rather than
        /// an empty list. ToList reads all rows before the caller moves on with NextResult, whereas
        /// a lazy query would enumerate a later result set.
        /// </summary>
        public static List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC(System.Data.Common.DbDataReader vDbDataReader)
        {

            List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;

            if (vDbDataReader.HasRows == false) return mExternalUnPledgorAcceptRejectSC;

            // NPLEDGESEQUENCENO is read as a 64-bit value here. NQUANTITY depends on
            // CPLEDGESTATUS: a row with status "I" and a quantity column of 500 gets 0, while
            // status "A" with 500 keeps 500. NQUANTITYAR is copied from its own column whatever
            // the status.
            mExternalUnPledgorAcceptRejectSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC()
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                DDATEOFUNPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFUNPLEDGE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                NQUANTITYAR = ReaderHelper.GetDouble(dr, "NQUANTITYAR"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetString(dr, "CPLEDGESTATUS") == "I" ?  0 : ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                CPLEDGESTATUS = ReaderHelper.GetString(dr, "CPLEDGESTATUS"),
                CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS"),
            }).ToList();
             
           

            return mExternalUnPledgorAcceptRejectSC;
        }
        /// <summary>
        /// Maps the ISIN result set one object per row in the same way: null when the set has no
        /// rows, otherwise a fully read list. Unlike the main row mapper it also carries CFILLER1
        /// and applies no status-based quantity rule.
        /// </summary>
        public static List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectISINSC> FillExternalUnPledgorAcceptRejectISINSC(System.Data.Common.DbDataReader vDbDataReader)
        {

            List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectISINSC> mExternalUnPledgorAcceptRejectISINSC = null;

            if (vDbDataReader.HasRows == false) return mExternalUnPledgorAcceptRejectISINSC;

            mExternalUnPledgorAcceptRejectISINSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                .Select(dr => new BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectISINSC()
                {
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                    NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                    NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    NQUANTITYAR = ReaderHelper.GetDouble(dr, "NQUANTITYAR"),
                    CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                    CFILLER1 = ReaderHelper.GetString(dr, "CFILLER1"),
                    CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
            }).ToList();




            return mExternalUnPledgorAcceptRejectISINSC;
        }
        /// <summary>
        /// Builds one pledge header object from the current result set through the reader's Single
        /// helper, returning null when the set is empty. The header's NPLEDGEQUANTITY comes from
        /// the NQUANTITY column, and its three dates use the non-nullable GetDateTime reader.
        /// </summary>
        public static BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectPledgeSC FillExternalUnPledgorAcceptRejectPledgeSC(System.Data.Common.DbDataReader vDbDataReader)
        {

            BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectPledgeSC mExternalUnPledgorAcceptRejectPledgeSC = null;

            if (vDbDataReader.HasRows == false) return mExternalUnPledgorAcceptRejectPledgeSC;

            mExternalUnPledgorAcceptRejectPledgeSC = vDbDataReader.Single<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectPledgeSC>(dr => new BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectPledgeSC()
            {
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                NPLEDGEQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
            });

            return mExternalUnPledgorAcceptRejectPledgeSC;
        }
        /// <summary>
        /// Alternate mapper used for the ConfiscateWPF option. Compared with
        /// FillExternalUnPledgorAcceptRejectSC it reads NPLEDGESEQUENCENO as 32-bit and fills
        /// DDATEOFUNPLEDGE from the DDATEOFCONFISCATE column. It also copies NQUANTITY without the
        /// status check, adds NINVOCATIONAMT and leaves CPLEDGESTATUS unset. An empty result set
        /// again returns null.
        /// </summary>
        public static List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC> FillExternalUnPledgorAcceptRejectSC1(System.Data.Common.DbDataReader vDbDataReader)
        {

            List<BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC> mExternalUnPledgorAcceptRejectSC = null;

            if (vDbDataReader.HasRows == false) return mExternalUnPledgorAcceptRejectSC;

            mExternalUnPledgorAcceptRejectSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new BelmeRa.Model.Transactions.ExternalUnPledgorAcceptRejectSC()
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                DDATEOFUNPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFCONFISCATE"),
                CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CPLEDGORNAME = ReaderHelper.GetString(dr, "CPLEDGORNAME"),
                CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                NQUANTITYAR = ReaderHelper.GetDouble(dr, "NQUANTITYAR"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                NEXTUNPLVALUE = ReaderHelper.GetDouble(dr, "NEXTUNPLVALUE"),
                CMAINSTATUS = ReaderHelper.GetString(dr, "CMAINSTATUS"),
                NINVOCATIONAMT = ReaderHelper.GetDouble(dr, "NINVOCATIONAMT"),
            }).ToList();



            return mExternalUnPledgorAcceptRejectSC;
        }

    }
}
