/*
 * Reads and saves voucher series settings for a firm. GetVoucherDetails passes the firm number,
 * multi-DP flag and financial year to VoucherMasterDAL, which hands back a reader over several
 * result sets. Branches are mapped from the first result set and voucher series from the fifth,
 * and both lists go into one ListContainer, vouchers first, before being serialized.
 * SaveVoucherDetails hands the record, action code and year to the DAL and returns its string
 * result unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using static DAL.DALBase;
using BelmeRa.Model;
using DAL.Masters;
using BelmeRa.Model.Masters;
using System.Data.Common;
using System.Data;

namespace BLL.Masters
{
    public class VoucherMasterBLL
    {
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public VoucherMasterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetVoucherDetails(int vFirmnumber, string vIsMultiDP, string vFinancialYear)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<VoucherMasterSC> mVoucherMasterSC = null;
            List<BranchMasterSC> mBranchMasterSC = null;
            VoucherMasterDAL mVoucherMasterDAL = null;
            mVoucherMasterDAL = new VoucherMasterDAL(CurrUserObj);
            mVoucherMasterDAL.GetVoucherDetails(vFirmnumber, vIsMultiDP, vFinancialYear, (DbDataReader vReader) =>
            {
                mBranchMasterSC = FillBranchMasterSC(vReader);
                // The four NextResult calls move from the first result set to the fifth; the
                // second to fourth are skipped and never read. If the stored result order changes,
                // this count must change with it.
                vReader.NextResult();
                vReader.NextResult();
                vReader.NextResult();
                vReader.NextResult();
                mVoucherMasterSC = FillVoucherDetails(vReader);
            });
            // Vouchers are added before branches. Either list is null when its result set had no
            // rows.
            mListContainer.AddCollection(mVoucherMasterSC, mBranchMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveVoucherDetails(VoucherMasterSC vVoucherMasterSC, string vUAct, string vFinancialYear)
        {
            string mResult = string.Empty;
            VoucherMasterDAL mVoucherMasterDAL = new VoucherMasterDAL(CurrUserObj);
            // The DAL's result string is returned as it is; vUAct and the year are passed through
            // without checks at this level.
            mResult = mVoucherMasterDAL.SaveVoucherDetails(vVoucherMasterSC, vUAct, vFinancialYear);
            return mResult;
        }

        public static List<VoucherMasterSC> FillVoucherDetails(DbDataReader vDbDataReader)
        {
            List<VoucherMasterSC> mVoucherMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // DSERIESDATE is read as nullable, so a missing series date stays null. NLASTSERIESNO
            // and NDPID are 64-bit values, and CBANKNAME is filled from the CACCOUNTNAME column.
            mVoucherMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new VoucherMasterSC
            {
                NDPID = dr.GetInt64("NDPID"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CSERIESCODE = dr.GetString("CSERIESCODE"),
                CSERIESDESCRIPTION = dr.GetString("CSERIESDESCRIPTION"),
                CSERIESTAG = dr.GetString("CSERIESTAG"),
                CSERIESMONTH = dr.GetString("CSERIESMONTH"),
                CSERIESTYPE = dr.GetString("CSERIESTYPE"),
                DSERIESDATE = dr.GetNullableDateTime("DSERIESDATE"),
                NLASTSERIESNO = dr.GetInt64("NLASTSERIESNO"),
                CBRANCHCODE = dr.GetString("CBRANCHCODE"),
                NCORRELATE = dr.GetInt32("NCORRELATE"),
                CBANKCODE = dr.GetString("CBANKCODE"),
                CBANKNAME = dr.GetString("CACCOUNTNAME")

            }).ToList();
            return mVoucherMasterSC;
        }

        private static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> mBranchMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // Column names here are mixed case (nFirmnumber, cBranchName, cBranchCode), unlike the
            // upper-case names used by the voucher mapping.
            mBranchMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BranchMasterSC
            {
                NFIRMNUMBER = dr.GetInt32("nFirmnumber"),
                CBRANCHNAME = dr.GetString("cBranchName"),
                CBRANCHCODE = dr.GetString("cBranchCode"),
            }).ToList();
            return mBranchMasterSC;
        }
    }
}
