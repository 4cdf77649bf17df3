/*
 * Serves the unpledge edit screen. Loading makes one data-layer call whose callback maps three
 * consecutive result sets: editable unpledge rows, pledge types and pledge subtypes. It packs them
 * into a ListContainer serialized by BLLCompressor. Saving first replaces CFilename with the name
 * returned by UploadFileBLL.GenerateCSVFile, then passes the parameters and action code to the
 * edit data layer. The constructor's user is handed to each data-layer object.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Exceptions;
using Model.Transactions;

namespace BLL.Transactions
{
    public sealed class UnPledgeEditBLL
    {
        /// <summary>
        /// Set only by the constructor and passed to every UnPledgeEditDAL created here.
        /// </summary>
        private UserSC mCurrUserObj;
        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }

        public UnPledgeEditBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetUnPledgeEditDetails(UnPledgeParam vUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<UnPledgeEditSC> mUnPledgeEditSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;

            UnPledgeEditDAL vUnPledgeEditDAL = new UnPledgeEditDAL(CurrUserObj);
            // There is no option check here. The reader must always carry the edit rows first,
            // then pledge types, then subtypes, because each NextResult moves to the next set.
            vUnPledgeEditDAL.GetUnPledgeEditDetails(vUnPledgeParam, vReader =>
            {
                string[] columns = ReaderHelper.GetColumnNames(vReader);
                mUnPledgeEditSC = UnPledgeEditBLL.FillUnPledgeEditSC(vReader);
                vReader.NextResult();
                mPledgeTypeSC = PledgeBLL.FillPledgeTypeSC(vReader);
                vReader.NextResult();
                mPledgeSubTypeSC = PledgeBLL.FillPledgeSubTypeSC(vReader);
            });
            // A list whose result set had no rows stays null and is added as null.
            mListContainer.AddCollection(mUnPledgeEditSC,
                                         mPledgeTypeSC,
                                         mPledgeSubTypeSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveUnPledgeEditDetails(UnPledgeParam vUnPledgeParam, string vUact)
        {
            string actionStatus = string.Empty;
            // Because the CSV is generated first, a failure there stops the save. The generated
            // name overwrites the caller's.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);

            UnPledgeEditDAL vUnPledgeEditDal = new UnPledgeEditDAL(CurrUserObj);
            actionStatus = vUnPledgeEditDal.SaveUnPledgeEditDetails(vUnPledgeParam, vUact);
            return actionStatus;
        }


        /// <summary>
        /// Maps edit rows, and returns null rather than an empty list when there are none.
        /// DTRANSACTIONDATE fills both DTRANSACTIONDATE and DUnPledgeDate. NQUANTITY fills both
        /// NQUANTITY and NOLDQUANTITY, so the old quantity starts as the stored one. DDATEOFRECEIPT
        /// becomes DefaultValue.Date when TryGetDateTime, given the column names read first, yields
        /// default(DateTime).
        /// </summary>
        public static List<UnPledgeEditSC> FillUnPledgeEditSC(DbDataReader vDbDataReader)
        {
            List<UnPledgeEditSC> mResult = null;
            if (vDbDataReader.HasRows)
            {
                string[] columns = ReaderHelper.GetColumnNames(vDbDataReader);
                mResult = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeEditSC
                {
                    NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                    DTRANSACTIONDATE = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    DUnPledgeDate = ReaderHelper.GetDateTime(dr, "DTRANSACTIONDATE"),
                    NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                    NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                    CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                    CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                    NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    NPLEDGEVALUE = ReaderHelper.GetDouble(dr, "NPLEDGEVALUE"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                    CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                    CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                    CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                    CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                    DPLEDGEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DPLEDGEEXPDATE"),
                    DDATEOFPLEDGE = ReaderHelper.GetNullableDateTime(dr, "DDATEOFPLEDGE"),
                    DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", columns) == default(System.DateTime) ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    NOLDQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                }).ToList();
            }
            return mResult;
        }
    }
}
