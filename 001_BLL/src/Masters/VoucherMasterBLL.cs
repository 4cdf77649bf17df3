/*
 * Loads a firm's branches and voucher series for a financial year, and saves a voucher series.
 * GetVoucherDetails passes the firm number, multi-DP flag and financial year to VoucherMasterDAL
 * with a reader callback. The callback maps the first result set to branches, skips four result
 * sets, and maps the sixth to voucher series. Both lists go into a ListContainer, vouchers first,
 * which BLLCompressor turns into the ServiceResponse. Saving passes the record, action code and
 * financial year to the DAL and returns its string reply unchanged.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Masters;

using Model.CustomExceptions;
using Model.ActionResult;
using BLL;

namespace BLL.Masters
{
    /// <summary>
    /// VoucherMasterBLL Class
    /// </summary>
    public class VoucherMasterBLL
    {
        #region Private Members

        /// <summary>
        /// User context given to the constructor and passed to every VoucherMasterDAL this class
        /// creates.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Param Constructor.
        /// </summary>
        /// <param name="vCurrUserObj">vCurrUserObj</param>
        public VoucherMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// GetVoucherDetails Method.
        /// </summary>
        /// <param name="vFirmnumber">Firm Number.</param>
        /// <param name="vIsMultiDP">Is Multi DP.</param>
        /// <param name="vFinancialYear">Financial Year.</param>
        /// <returns>ServiceResponse</returns>
        public ServiceResponse GetVoucherDetails(int vFirmnumber, string vIsMultiDP, string vFinancialYear)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = new ListContainer();
            List<VoucherMasterSC> mVoucherMasterSC = null;
            List<BranchMasterSC> mBranchMasterSC = null;

            VoucherMasterDAL mVoucherMasterDAL = null;
            mVoucherMasterDAL = new VoucherMasterDAL(CurrUserObj);
            // vIsMultiDP and vFinancialYear are strings passed to the DAL without any check; the
            // lists are filled only inside this callback.
            mVoucherMasterDAL.GetVoucherDetails(vFirmnumber, vIsMultiDP, vFinancialYear, delegate(DbDataReader vReader)
            {
                // Branches are read first, from the first result set the query returns.
                mBranchMasterSC = BLL.Masters.VoucherMasterBLL.FillBranchMasterSC(vReader);
                // These four calls skip result sets two to five. The voucher series must be the
                // sixth set; if the query's result sets change, this count must change with it.
                vReader.NextResult();
                vReader.NextResult();
                vReader.NextResult();
                vReader.NextResult();
                // Reads whatever result set is current after the skips; an empty one gives null.
                mVoucherMasterSC = BLL.Masters.VoucherMasterBLL.FillVoucherDetails(vReader);
            });

            // The container order (vouchers, then branches) is the reverse of the read order, and
            // callers depend on these positions; either entry may be null.
            mContainer.AddCollection(new object[] { mVoucherMasterSC, mBranchMasterSC });
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// SaveVoucherDetails Save Voucher Details.
        /// </summary>
        /// <param name="vVoucherMasterSC">vVoucherMasterSC</param>
        /// <param name="vUAct">vUAct</param>
        /// <param name="vFinancialYear">vFinancialYear</param>
        /// <returns></returns>
        public string SaveVoucherDetails(VoucherMasterSC vVoucherMasterSC, string vUAct, string vFinancialYear)
        {
            string Result = string.Empty;
            VoucherMasterDAL mVoucherMasterDAL = new VoucherMasterDAL(CurrUserObj);
            // The DAL's result string is returned as is; nothing is checked here.
            Result = mVoucherMasterDAL.SaveVoucherDetails(vVoucherMasterSC, vUAct, vFinancialYear);
            return Result;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// FillVoucherDetails Method.
        /// </summary>
        /// <param name="vDbDataReader">vDbDataReader</param>
        /// <returns>List<VoucherMasterSC></returns>
        public static List<VoucherMasterSC> FillVoucherDetails(DbDataReader vDbDataReader)
        {
            List<VoucherMasterSC> mVoucherMasterSC = null;
            // No rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList reads every row at once, while the reader is still on the voucher result
                // set.
                mVoucherMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new VoucherMasterSC
                                    {
                                        NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                        NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                        CSERIESCODE = ReaderHelper.GetString(dr, "CSERIESCODE"),
                                        CSERIESDESCRIPTION = ReaderHelper.GetString(dr, "CSERIESDESCRIPTION"),
                                        CSERIESTAG = ReaderHelper.GetString(dr, "CSERIESTAG"),
                                        CSERIESMONTH = ReaderHelper.GetString(dr, "CSERIESMONTH"),
                                        CSERIESTYPE = ReaderHelper.GetString(dr, "CSERIESTYPE"),
                                        DSERIESDATE = ReaderHelper.GetNullableDateTime(dr, "DSERIESDATE"),
                                        NLASTSERIESNO = ReaderHelper.GetInt32(dr, "NLASTSERIESNO"),
                                        CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                        NCORRELATE = ReaderHelper.GetInt32(dr, "NCORRELATE"),
                                        CBANKCODE = ReaderHelper.GetString(dr, "CBANKCODE"),
                                        CBANKNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME")
                                    }).ToList();
                return mVoucherMasterSC;
            }
        }

        /// <summary>
        /// FillBranchMasterSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        static List<BranchMasterSC> FillBranchMasterSC(DbDataReader vDbDataReader)
        {
            List<BranchMasterSC> mBranchMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // Column names here are mixed case ("cBranchCode"); they must match the first
                // result set exactly.
                mBranchMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new BranchMasterSC
                                   {
                                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nFirmnumber"),
                                       CBRANCHNAME = ReaderHelper.GetString(dr, "cBranchName"),
                                       CBRANCHCODE = ReaderHelper.GetString(dr, "cBranchCode")
                                   }).ToList();
                return mBranchMasterSC;
            }
        }
        #endregion
    }
}
