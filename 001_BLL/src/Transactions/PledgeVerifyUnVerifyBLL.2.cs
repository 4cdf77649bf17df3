/*
 * Loads pledge verify/unverify rows and saves pledge verify/unverify actions, using the current
 * user passed to the constructor. Each call creates a fresh PledgeVerifyUnVerifyDAL with that
 * user. When loading, the DAL hands a data reader to a callback, and the callback picks one of the
 * mapping methods by window type. The mapped rows go into a ListContainer, which is serialized
 * into a ServiceResponse. Saving first replaces the parameter's file name with the result of
 * UploadFileBLL.GenerateCSVFile, then hands the parameter and action code to the DAL.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using static DAL.DALException;

namespace BLL.Transactions
{
    public sealed class PledgeVerifyUnVerifyBLL
    {
        /// <summary>
        /// The user given at construction, passed on to every DAL instance this class creates.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public PledgeVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Returns the pledge rows for the requested window type, serialized by BLLCompressor; the
        /// list starts empty and becomes null only when the chosen mapper finds no rows.
        /// </summary>
        public ServiceResponse GetPledgeVerifyUnverifyDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mGRList = null;

            mGRList = new ListContainer();
            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySC = new List<PledgeVerifyUnVerifySC>();


            new DAL.Transactions.PledgeVerifyUnVerifyDAL(CurrUserObj).GetPledgeVerifyUnverifyDetails(vPledgeVerifyUnVerifyParam, new BorrowReader(vReader =>
            {
                // Only the exact strings "Pending" and "Pending Accept" use the shorter pending
                // mapping; any other value, including null, uses the full mapping with its
                // optional columns.
                if (vPledgeVerifyUnVerifyParam.WindowType == "Pending" || vPledgeVerifyUnVerifyParam.WindowType == "Pending Accept")
                    mPledgeVerifyUnVerifySC = FillPendingPledgeVerifyUnVerifySC(vReader);
                else mPledgeVerifyUnVerifySC = FillPledgeVerifyUnVerifySC(vReader, vPledgeVerifyUnVerifyParam.WindowType);
            }));


            // A null list here means the reader had no rows, because each mapper returns null
            // instead of an empty list in that case.
            if (mPledgeVerifyUnVerifySC == null)
                SendMessage("No data Found");


            // The list is added to the container even after the no-data message, so serialization
            // still runs.
            mGRList.AddCollection(mPledgeVerifyUnVerifySC);

            mServiceResponse = BLLCompressor.Serialize(ref mGRList);

            return mServiceResponse;
        }

        private static List<PledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader, string p)
        {

            string[] mColumns;

            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySCList = null;

            // With no rows the method stops early and returns null, which the caller treats as no
            // data.
            if (!vDbDataReader.HasRows)
                return null;

            // Column names are read once so that the TryGet calls below can check each optional
            // column against this list.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // ToList reads every row at once, so the returned list no longer needs the reader
            // after this method returns.
            mPledgeVerifyUnVerifySCList =
                    (from DbDataRecord dr in vDbDataReader
                     select new PledgeVerifyUnVerifySC()
                     {
                         // NFIRMNUMBER, CCHECKER, CINTERNALSLIPNO and NPLEDGESEQUENCENO are read
                         // through the column list; every other field is read directly by name.
                         NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                         NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                         NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                         DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                         CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                         CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                         CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                         CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                         CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                         DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                         CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                         CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                         NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                         NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                         CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                         NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                         CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                         CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                         CINTERNALSLIPNO = ReaderHelper.TryGetString(dr, "CINTERNALSLIPNO", mColumns),
                         NPLEDGESEQUENCENO = ReaderHelper.TryGetInt64(dr, "NPLEDGESEQUENCENO", mColumns),
                         CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                         CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME"),
                         CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                     }).ToList();

            return mPledgeVerifyUnVerifySCList;
        }


        /// <summary>
        /// Returns the DAL's response string unchanged; vUact is passed straight through to the
        /// DAL.
        /// </summary>
        public string SavePledgeVerifyUnverifySDetails(PledgeVerifyUnVerifyParam vPledgeVerifyUnVerifyParam, string vUact)
        {
            string response = string.Empty;

            // The new file name has to be set before the DAL call, because the DAL receives this
            // same parameter object and reads the updated FileName from it.
            vPledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vPledgeVerifyUnVerifyParam.FileName);

            response = new DAL.Transactions.PledgeVerifyUnVerifyDAL(CurrUserObj).SavePledgeVerifyUnverifySDetails(vPledgeVerifyUnVerifyParam, vUact);

            return response;
        }

        /// <summary>
        /// Maps rows without a column list, so every named column is read directly; NFIRMNUMBER,
        /// CCHECKER, CINTERNALSLIPNO, NPLEDGESEQUENCENO and CREASONCODE are left at their defaults.
        /// </summary>
        public static List<PledgeVerifyUnVerifySC> FillPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {


            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySCList = null;

            // Like the other mappers, this one returns null rather than an empty list when there
            // are no rows.
            if (!vDbDataReader.HasRows)
                return null;

            mPledgeVerifyUnVerifySCList =
                (from DbDataRecord dr in vDbDataReader
                 select new PledgeVerifyUnVerifySC()
                 {

                     NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                     DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                     CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                     CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                     CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                     CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                     DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                     CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                     NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                     NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     NTRANSACTION = ReaderHelper.GetInt64(dr, "NTRANSACTION"),
                     CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                     CVERIFY = ReaderHelper.GetString(dr, "CVERIFY"),
                     CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                     CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME1") + ReaderHelper.GetString(dr, "CPLEDGEENAME2") + ReaderHelper.GetString(dr, "CNAME"),

                 }).ToList();

            return mPledgeVerifyUnVerifySCList;
        }

        /// <summary>
        /// Used for the "Pending" and "Pending Accept" windows; unlike the full mapping it also
        /// leaves CVERIFY and CPLEDGEENAME unset.
        /// </summary>
        public static List<PledgeVerifyUnVerifySC> FillPendingPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {


            List<PledgeVerifyUnVerifySC> mPledgeVerifyUnVerifySCList = null;

            // An empty reader gives null, which makes the caller send its no-data message.
            if (!vDbDataReader.HasRows)
                return null;

            mPledgeVerifyUnVerifySCList =
                (from DbDataRecord dr in vDbDataReader
                 select new PledgeVerifyUnVerifySC()
                 {

                     NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                     NSUBTRANSACTION = ReaderHelper.GetInt64(dr, "NSUBTRANSACTION"),
                     DDATEOFPLEDGE = ReaderHelper.GetDateTime(dr, "DDATEOFPLEDGE"),
                     CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                     CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                     CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                     CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                     CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                     DPLEDGEEXPDATE = ReaderHelper.GetDateTime(dr, "DPLEDGEEXPDATE"),
                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                     CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                     NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                     NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                     NTRANSACTION = ReaderHelper.GetInt64(dr, "NTRANSACTION"),
                     CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                     CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),

                 }).ToList();

            return mPledgeVerifyUnVerifySCList;
        }
    }
}
