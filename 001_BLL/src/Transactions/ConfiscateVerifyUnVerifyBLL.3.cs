/*
 * Fetches confiscation entries for the verify and unverify step and saves the decision. The DAL
 * hands a reader to a callback, the rows are mapped into ConfiscateVerifyUnverifySC objects, and
 * the resulting list is serialized inside a ListContainer. Saving replaces the parameter's file
 * name through UploadFileBLL.GenerateCSVFile before calling the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using static DAL.DALBase;

namespace BLL.Transactions
{
    public sealed class ConfiscateVerifyUnVerifyBLL
    {
        private UserSC CurrUserObj { get; set; }
        public ConfiscateVerifyUnVerifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// This Method will get list of ConfiscateVerifyUnverifySC
        /// </summary>
        /// <param name="vConfiscateVerifyUnverifySC">vConfiscateVerifyUnverifySC</param>
        /// <returns>mServiceResponse</returns>
        public ServiceResponse GetConfiscateVerifyUnverifyDetails(ConfiscateVerifyUnverifySC vConfiscateVerifyUnverifySC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ConfiscateVerifyUnverifySC> mConfiscateVerifyUnverifySC = new List<ConfiscateVerifyUnverifySC>();
            new DAL.Transactions.ConfiscateVerifyUnVerifyDAL(CurrUserObj).GetConfiscateVerifyUnverifyDetails(vConfiscateVerifyUnverifySC, vReader =>
            {
                mConfiscateVerifyUnverifySC = FillConfiscateVerifyUnverifySC(vReader, vConfiscateVerifyUnverifySC.TransactionDate);
            });
            mListContainer.AddCollection(mConfiscateVerifyUnverifySC);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// This Method will Save and update ConfiscateVerifyUnVerify Details 
        /// </summary>
        /// <param name="vConfiscateVerifyUnverifyParam">vConfiscateVerifyUnverifyParam</param>
        /// <param name="vUact">vUact</param>
        /// <returns>mRetString</returns>
        public string SaveConfiscateVerifyUnVerifyDetails(ConfiscateVerifyUnverifyParam vConfiscateVerifyUnverifyParam, string vUact)
        {
            String mRetString = String.Empty;
            vConfiscateVerifyUnverifyParam.FileName = UploadFileBLL.GenerateCSVFile(vConfiscateVerifyUnverifyParam.FileName);
            mRetString = new DAL.Transactions.ConfiscateVerifyUnVerifyDAL(CurrUserObj).SaveConfiscateVerifyUnVerifyDetails(vConfiscateVerifyUnverifyParam, vUact);
            return mRetString;
        }
        /// <summary>
        /// This Method will FillConfiscateVerifyUnverifySC  
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <param name="vTransactionDate">vTransactionDate</param>
        /// <returns>mRetList</returns>
        public static List<ConfiscateVerifyUnverifySC> FillConfiscateVerifyUnverifySC(DbDataReader vDbDataReader, DateTime vTransactionDate)
        {
            string[] mColumns;
            List<ConfiscateVerifyUnverifySC> mRetList = null;
            if (!vDbDataReader.HasRows) return null;
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            mRetList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ConfiscateVerifyUnverifySC
            {
                NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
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

                CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                CPLEDGEENAME = ReaderHelper.GetString(dr, "CPLEDGEENAME"),
                CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE"),
                CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE"),
                TransactionDate  = vTransactionDate,
                ninvocationamt = ReaderHelper.TryGetDouble(dr, "NINVOCATIONAMT",mColumns)
            
            }).ToList();
            return mRetList;
        }
    }
}
