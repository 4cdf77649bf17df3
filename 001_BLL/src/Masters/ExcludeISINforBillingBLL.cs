/*
 * Reads and saves the ISINs a firm excludes from billing, and requests a spreadsheet export of
 * that setup. Each call goes through an ExcludeISINforBillingDAL built with the stored user. For
 * reads, the DAL hands an open reader to a callback, which maps the rows into
 * ExcludeISINforBillingSC objects. The list is then wrapped in a ListContainer and serialized by
 * BLLCompressor into a ServiceResponse. Saves and exports pass the DAL's result string back.
 */
using System.Linq;
using System.Collections.Generic;
using Model.Masters;
using System.Data.Common;
using Model;
using DAL.Masters;
using DAL;

namespace BLL.Masters
{
    public class ExcludeISINforBillingBLL
    {
        /// <summary>
        /// User context taken at construction and given to every DAL instance this class creates;
        /// each method builds a fresh DAL rather than sharing one.
        /// </summary>
        Model.Authentication.UserSC mCurrUserObj;

        Model.Authentication.UserSC CurrUserObj { get => mCurrUserObj; set => mCurrUserObj = value; }

        public ExcludeISINforBillingBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetExcludeISINBilling(int vFirmnumber)
        {
            Model.ServiceResponse serResp = null;
            Model.ListContainer mListContainer;
            List<ExcludeISINforBillingSC> mExcludeISINforBillingSC;

            mListContainer = new ListContainer();

            // Stays null unless the DAL runs the callback with a reader that has rows, so the
            // container can receive a null collection.
            mExcludeISINforBillingSC = null;

            ExcludeISINforBillingDAL NewExcludeISINforBillingDAL = new ExcludeISINforBillingDAL(CurrUserObj);
            NewExcludeISINforBillingDAL.GetExcludeISINBilling(vFirmnumber, (vReader) =>
            {
                mExcludeISINforBillingSC = FillExcludeISINforBillingSC(vReader);
            });

            mListContainer.AddCollection(mExcludeISINforBillingSC);

            serResp = BLLCompressor.Serialize(ref mListContainer);

            return serResp;
        }
        public string SaveExcludeISINBilling(ExcludeISINforBillingSC vExcludeISINforBillingSC, string vUact)
        {
            string rValue = string.Empty;
            rValue = new ExcludeISINforBillingDAL(CurrUserObj).SaveExcludeISINBilling(vExcludeISINforBillingSC, vUact);
            return rValue;
        }
        public string ExportToExcelForExcludeISINBillingSetup(string vCOPTION, string vCEXPORTFILENAME, int vNFIRMNUMBER)
        {
            List<string> mlstAddress = new List<string>();
            // The DAL returns a list whose element 1 goes back to the caller, and whose element 0
            // is passed to DALException.SendMessage when element 1 is blank. The list must hold at
            // least two entries, or the indexing throws ArgumentOutOfRangeException.
            mlstAddress = new ExcludeISINforBillingDAL(CurrUserObj).ExportToExcelForExcludeISINforBillingSetup(vCOPTION, vNFIRMNUMBER);
            if (string.IsNullOrWhiteSpace(mlstAddress[1]))
            { DALException.SendMessage(mlstAddress[0]); }
            return mlstAddress[1];

        }
        #region "FillData"
        /// <summary>
        /// Cast enumerates the reader, so ToList consumes every row of the current result set into
        /// objects before the reader goes away. A result set without rows yields null, not an empty
        /// list.
        /// </summary>
        private static List<ExcludeISINforBillingSC> FillExcludeISINforBillingSC(DbDataReader vDbDataReader)
        {
            List<ExcludeISINforBillingSC> mList = null;
            if (!vDbDataReader.HasRows)
                return null;


            mList = (
                            from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                            select new ExcludeISINforBillingSC()
                            {
                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                DSTARTDATE = ReaderHelper.GetDateTime(dr, "DSTARTDATE"),
                                DENDDATE = ReaderHelper.GetDateTime(dr, "DENDDATE"),
                                NTRANNO = ReaderHelper.GetInt32(dr, "NTRANNO")
                            }).ToList();

            return mList;
        }

        #endregion

    }
}
