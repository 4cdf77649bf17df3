/*
 * Serves the checker screen for unpledge verification. Loading passes the search model to the data
 * layer, maps its single result set into a list, and returns it serialized inside a ListContainer.
 * Saving replaces FileName with the name from UploadFileBLL.GenerateCSVFile, then asks the data
 * layer to save with the action code and returns its status string. The mapper is private here,
 * unlike the public mappers of the other unpledge classes.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Transactions;
using DAL.Transactions;
using DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class UnPledgeVerifyUnVerifyBLL
    {
        private UserSC mCurrUserObj;
        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }

        public UnPledgeVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetUnPledgeVerifyUnVerifyDetails(UnPledgeVerifyUnVerifySC vUnPledgeVerifyUnVerifySC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Starts as an empty list, which is sent if the callback never runs. Once the callback
            // runs, the mapper's result replaces it, and that result is null when the set has no
            // rows.
            List<UnPledgeVerifyUnVerifySC> mUnPledgeVerifyUnVerifySC = new List<UnPledgeVerifyUnVerifySC>();

            UnPledgeVerifyUnVerifyDAL mUnPledgeVerifyUnVerifyDAL = new UnPledgeVerifyUnVerifyDAL(CurrUserObj);
            mUnPledgeVerifyUnVerifyDAL.GetUnPledgeVerifyUnVerifyDetails(vUnPledgeVerifyUnVerifySC, vReader =>
            {
                string[] columns = ReaderHelper.GetColumnNames(vReader);
                mUnPledgeVerifyUnVerifySC = UnPledgeVerifyUnVerifyBLL.FillUnPledgeVerifyUnVerifySC(vReader);
            });
            mListContainer.AddCollection(mUnPledgeVerifyUnVerifySC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveUnPledgeVerifyUnVerifyDetails(UnPledgeVerifyUnVerifyParam vUnPledgeVerifyUnVerifyParam, string vUact)
        {
            string actionStatus = string.Empty;
            // The CSV is generated before the data-layer save, and its returned name replaces
            // FileName.
            vUnPledgeVerifyUnVerifyParam.FileName = UploadFileBLL.GenerateCSVFile(vUnPledgeVerifyUnVerifyParam.FileName);
            UnPledgeVerifyUnVerifyDAL vUnPledgeDal = new UnPledgeVerifyUnVerifyDAL(CurrUserObj);
            actionStatus = vUnPledgeDal.SaveUnPledgeVerifyUnVerifyDetails(vUnPledgeVerifyUnVerifyParam, vUact);
            return actionStatus;
        }


        /// <summary>
        /// Maps each row into UnPledgeVerifyUnVerifySC. NSERIALNO fills both NSERIALNO and
        /// NTRANSACTION. NFIRMNUMBER, CCHECKER and NINVOCATIONAMT go through Try readers with the
        /// column list, so this mapper accepts result sets with or without those columns. It
        /// returns null when there are no rows.
        /// </summary>
        private static List<UnPledgeVerifyUnVerifySC> FillUnPledgeVerifyUnVerifySC(DbDataReader vDbDataReader)
        {
            List<UnPledgeVerifyUnVerifySC> mResult = null;
            if (vDbDataReader.HasRows)
            {
                string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
                mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeVerifyUnVerifySC
                {
                    NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    NTRANSACTION = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt32(dr, "NPLEDGESEQUENCENO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                    CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                    TransactionDate = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                    CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                    ninvocationamt = ReaderHelper.TryGetDouble(dr, "NINVOCATIONAMT", mColumns),
                }).ToList();
            }
            return mResult;
        }

    }
}
