/*
 * Loads and saves unpledge edit data for the current user through UnPledgeEditDAL.
 * GetUnPledgeEditDetails reads three result sets from one reader, using PledgeBLL's static readers
 * for pledge types and subtypes, and serializes them through BLLCompressor.
 * SaveUnPledgeEditDetails rewrites the file name with UploadFileBLL.GenerateCSVFile before the DAL
 * save.
 */
using BelmeRa.DAL;
using System.Collections.Generic; 
using System.Data; 
using BelmeRa.Model; 
using BelmeRa.Model.Transactions;
using System.Data.Common; 
using System.Linq;
using System;
using DAL.Transactions;
using static DAL.DALBase;


namespace BLL.Transactions
{
    public sealed class UnPledgeEditBLL
    {
        #region Common part
        
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public UnPledgeEditBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        public BelmeRa.Model.ServiceResponse GetUnPledgeEditDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<BelmeRa.Model.Transactions.UnPledgeEditSC> mUnPledgeEditSC = null;
            List<PledgeTypeSC> mPledgeTypeSC = null;
            List<PledgeSubTypeSC> mPledgeSubTypeSC = null;

            new UnPledgeEditDAL(CurrUserObj).GetUnPledgeEditDetails(vUnPledgeParam, (DbDataReader vReader) =>
            {
                string[] mColumns = vReader.GetColumnNames();

                // Result sets must come in this order: edit rows, pledge types, pledge subtypes.
                // NextResult is called between them but not after the last, and any list whose set
                // has no rows is null.
                mUnPledgeEditSC = FillUnPledgeEditSC(vReader); vReader.NextResult();
                mPledgeTypeSC = BLL.Transactions.PledgeBLL.FillPledgeTypeSC(vReader); vReader.NextResult();
                mPledgeSubTypeSC = BLL.Transactions.PledgeBLL.FillPledgeSubTypeSC(vReader); 
            });

            // The container gets three slots in this order, with null for any set that was not
            // filled.
            mListContainer.AddCollection(new object[] { mUnPledgeEditSC, mPledgeTypeSC, mPledgeSubTypeSC });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveUnPledgeEditDetails(BelmeRa.Model.Transactions.UnPledgeParam vUnPledgeParam, string vUact)
        {
            string mServiceResponse = string.Empty;

            // The caller's parameter object is changed in place, so the DAL saves with the
            // generated file name.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);

            mServiceResponse = new UnPledgeEditDAL(CurrUserObj).SaveUnPledgeEditDetails(vUnPledgeParam, vUact);

            return mServiceResponse;
        }

        /// <summary>
        /// Maps each row to an UnPledgeEditSC and materializes the list with ToList while the
        /// reader is on this result set.
        /// </summary>
        public static List<UnPledgeEditSC> FillUnPledgeEditSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            string[] mcolumns = vDbDataReader.GetColumnNames();

            // DTRANSACTIONDATE fills both DTRANSACTIONDATE and DUnPledgeDate, and NQUANTITY fills
            // both NQUANTITY and NOLDQUANTITY, so a row with quantity 100 starts with both at 100.
            // Only DDATEOFRECEIPT goes through TryGetDateTime with the column list. It falls back
            // to DefaultValue.Date when that returns default(DateTime), and the transaction date
            // has no such fallback.
            var mListUnpledgeEdit = vDbDataReader.Cast<DbDataRecord>().Select(dr => new UnPledgeEditSC
            {
                NDPID = dr.GetInt64("NDPID"),
                DTRANSACTIONDATE = dr.GetDateTime("DTRANSACTIONDATE"),
                DUnPledgeDate = dr.GetDateTime("DTRANSACTIONDATE"),
                NSERIALNO = dr.GetInt64("NSERIALNO"),
                NPLEDGESEQUENCENO = dr.GetInt64("NPLEDGESEQUENCENO"),
                CPLEDGORBOID = dr.GetString("CPLEDGORBOID"),
                CISINCODE = dr.GetString("CISINCODE"),
                CSECURITYTYPE = dr.GetString("CSECURITYTYPE"),
                CPLEDGEEBOID = dr.GetString("CPLEDGEEBOID"),
                CAGREEMENTNO = dr.GetString("CAGREEMENTNO"),
                NQUANTITY = dr.GetDouble("NQUANTITY"),
                NPLEDGEVALUE = dr.GetDouble("NPLEDGEVALUE"),
                NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                CPLEDGECODE = dr.GetString("CPLEDGECODE"),
                CPLEDGESUBCODE = dr.GetString("CPLEDGESUBCODE"),
                CINTERNALSLIPNO = dr.GetString("CINTERNALSLIPNO"),
                CPLEDGETYPE = dr.GetString("CPLEDGETYPE"),
                CPLEDGESUBTYPE = dr.GetString("CPLEDGESUBTYPE"),
                DPLEDGEEXPDATE = dr.GetNullableDateTime("DPLEDGEEXPDATE"),
                DDATEOFPLEDGE = dr.GetNullableDateTime("DDATEOFPLEDGE"),
                DDATEOFRECEIPT = dr.TryGetDateTime("DDATEOFRECEIPT", mcolumns) == default(DateTime) ? BelmeRa.Model.DefaultValue.Date : dr.GetDateTime("DDATEOFRECEIPT"),
                NOLDQUANTITY = dr.GetDouble("NQUANTITY"),
                CREMARKS = dr.GetString("CREMARKS")
            }).ToList();

            return mListUnpledgeEdit;
        }
    }
}
