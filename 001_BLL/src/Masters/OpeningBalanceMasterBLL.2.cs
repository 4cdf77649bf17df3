/*
 * Loads and saves opening-balance records for a firm through OpeningBalanceMasterDAL, creating a
 * new DAL object for each call from the user held since construction. Read methods give the DAL a
 * callback that turns its DbDataReader into model lists with the private Fill helpers. They then
 * put the list into a ListContainer and return what BLLCompressor.Serialize produces. Save and
 * import first replace the supplied file name with the value UploadFileBLL.GenerateCSVFile
 * returns, so the DAL only sees the generated name. The Fill helpers return null, not an empty
 * list, when the reader has no rows, and callers pass that null on unchanged.
 */
namespace BLL.Masters
{
    using DAL;
    using static DAL.DALBase;
    using DAL.Masters;
    using BelmeRa.Model;
    using BelmeRa.Model.Authentication;
    using BelmeRa.Model.Masters;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;

    public class OpeningBalanceMasterBLL
    {
        private UserSC CurrUserObj { get; set; }
        public OpeningBalanceMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        public void GetOpeningBalanceDate(int vNFIRMNUMBER, string vCFINALCIALYEAR, out string vOPENINGDATE)
        {
            // The DAL call below must assign its own out parameter, so this empty string is
            // replaced by whatever the DAL supplies.
            vOPENINGDATE = string.Empty;
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            mOpeningBalanceMasterDAL.GetOpeningBalanceDate(vNFIRMNUMBER, vCFINALCIALYEAR, out vOPENINGDATE);
        }
        public ServiceResponse GetOpeningBalanceMaster(int vFirmnumber, string vBranchCode, string vFinancialyear)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<OpeningBalanceMasterSC> mOpeningBalanceMasterSC = null;
            OpeningBalanceMasterDAL mOpeningBalMstrDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // mOpeningBalanceMasterSC is set only inside this callback, so if the DAL never calls
            // it, the container receives null.
            mOpeningBalMstrDAL.GetOpeningBalanceMaster(vFirmnumber, vBranchCode, vFinancialyear, (vReader) =>
            {
                string[] mColumnsInReader = ReaderHelper.GetColumnNames(vReader);
                mOpeningBalanceMasterSC = FillOpeningBalanceMasterSC(vReader);
            });
            mListContainer.AddCollection(mOpeningBalanceMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            string mResult = string.Empty;
            // The parameter object is changed in place: its CFilename becomes GenerateCSVFile's
            // return value before the DAL save, so the caller's object also carries the new name
            // afterwards.
            vOpeningBalMstrSCParam.CFilename = UploadFileBLL.GenerateCSVFile(vOpeningBalMstrSCParam.CFilename);
            OpeningBalanceMasterDAL mOpeningBalMstrDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            mResult = mOpeningBalMstrDAL.SaveOpeningBalanceMaster(vOpeningBalMstrSCParam);
            return mResult;
        }

        public ServiceResponse ImportOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            ServiceResponse mServiceResponse = null;
            string mResult = string.Empty;
            ListContainer mListContainer = new ListContainer();
            List<OpeningBalanceMasterSC> mOpeningBalanceMasterSC = null;
            vOpeningBalMstrSCParam.CFilename = UploadFileBLL.GenerateCSVFile(vOpeningBalMstrSCParam.CFilename);
            OpeningBalanceMasterDAL mOpeningBalMstrDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // The DAL fills mResult through an out parameter as well as calling the callback, and
            // the list and that result string are added to the container together.
            mOpeningBalMstrDAL.ImportOpeningBalanceMaster(vOpeningBalMstrSCParam, out mResult, (vReader) =>
            {
                mOpeningBalanceMasterSC = FillOpeningBalanceMasterSC(vReader);
            });
            mListContainer.AddCollection(mOpeningBalanceMasterSC, mResult);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Returns the absolute gap between the two values, so argument order does not matter: (5,
        /// 8) and (8, 5) both give 3, and equal values give 0.
        /// </summary>
        private static double Getdifference(double vValue1, double vValue2)
        {
            double mDifference = 0;
            if (vValue1 > vValue2)
            {
                mDifference = vValue1 - vValue2;
            }
            else if (vValue2 > vValue1)
            {
                mDifference = vValue2 - vValue1;
            }
            return mDifference;
        }

        public ServiceResponse GetDataForImportOpBalTrans(int vFirmNumber)
        {
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            OpeningBalanceMasterDAL mOpeningBalDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // This empty list is overwritten by the callback, and FillOpBalImportTrans returns
            // null for a reader with no rows, which is why the check below tests for null as well
            // as a zero count.
            List<OpeningBalImportTransSC> mListImportOpBalTrans = new List<OpeningBalImportTransSC>();
            mOpeningBalDAL.GetDataForImportOpBalTrans(vFirmNumber, (vReader) =>
            {
                mListImportOpBalTrans = FillOpBalImportTrans(vReader);
            });
            // When nothing was read, SendMessage is given "No Data Found"; if that call returns,
            // the null or empty list is still added to the container.
            if (mListImportOpBalTrans == null || mListImportOpBalTrans.Count == 0)
                DALException.SendMessage("No Data Found");
            mListContainer.Add(mListImportOpBalTrans);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        private static List<OpeningBalImportTransSC> FillOpBalImportTrans(DbDataReader vReader)
        {
            List<OpeningBalImportTransSC> mOpeningBalImportSC = null;
            if (!vReader.HasRows) return null;
            // Each row becomes one OpeningBalImportTransSC holding only account code, account name
            // and group code, read by lower-case column names.
            mOpeningBalImportSC = (vReader.Cast<DbDataRecord>().Select(dr => new OpeningBalImportTransSC()
            {
                CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                CGROUPCODE = ReaderHelper.GetString(dr, "cgroupcode")
            })).ToList();
            return mOpeningBalImportSC;
        }

        private static List<OpeningBalanceMasterSC> FillOpeningBalanceMasterSC(DbDataReader vDbDataReader)
        {
            string[] mColumn;
            List<OpeningBalanceMasterSC> mOpeningBalanceMasterSC = null;
            if (!vDbDataReader.HasRows) return null;
            // The column names are needed only for CDEBITCREDIT, the one field read through
            // TryGetString with this list; every other field uses a plain getter.
            mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            mOpeningBalanceMasterSC = (vDbDataReader.Cast<DbDataRecord>().Select(dr => new OpeningBalanceMasterSC()
            {
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                CDEBITCREDIT = ReaderHelper.TryGetString(dr, "CDEBITCREDIT", mColumn),
                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
            })).ToList();

            return mOpeningBalanceMasterSC;
        }
    }
}
