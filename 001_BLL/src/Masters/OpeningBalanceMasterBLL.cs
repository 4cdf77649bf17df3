/*
 * Loads, saves and imports opening balances, and lists accounts for an opening-balance import, all
 * through OpeningBalanceMasterDAL built with the user given to the constructor. Reads follow one
 * pattern: the DAL runs a query and calls back with a DbDataReader, a static Fill method turns the
 * rows into model objects that the callback captures, and the list goes into a ListContainer that
 * BLLCompressor.Serialize packs into a ServiceResponse. Save and import first pass the uploaded
 * file name through UploadFileBLL.GenerateCSVFile and give the DAL the name it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Data.Common;
using DAL.DALBase;
using DAL.Masters;
using Model.Masters;
using Model.Authentication;


namespace BLL.Masters
{

    public class OpeningBalanceMasterBLL
    {
        #region Variable Declaration

        /// <summary>
        /// Set once by the constructor and handed to every DAL object this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        public OpeningBalanceMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The opening date comes back through the out parameter; on a normal return the DAL's out
        /// value replaces the empty default assigned below.
        /// </summary>
        public void GetOpeningBalanceDate(int vNFIRMNUMBER, string vCFINALCIALYEAR, out String vOPENINGDATE)
        {
            vOPENINGDATE = string.Empty;
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            mOpeningBalanceMasterDAL.GetOpeningBalanceDate(vNFIRMNUMBER, vCFINALCIALYEAR, out vOPENINGDATE);

        }
        #endregion
        #region Method Declaration

        public ServiceResponse GetOpeningBalanceMaster(int vFirmnumber, String vBranchCode, String vFinancialyear)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<OpeningBalanceMasterSC> mOpeningBalanceMasterSC = null;
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // The callback runs while the reader is open; the captured list stays null when the
            // result has no rows, and that null is still what goes into the container.
            mOpeningBalanceMasterDAL.GetOpeningBalanceMaster(vFirmnumber, vBranchCode, vFinancialyear, delegate (DbDataReader vReader)
            {
                string[] mColumn = ReaderHelper.GetColumnNames(vReader);
                mOpeningBalanceMasterSC = FillOpeningBalanceMasterSC(vReader);
            });
            mListContainer.AddCollection(new object[] { mOpeningBalanceMasterSC });
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        public String SaveOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            String mResult = string.Empty;
            // The parameter object is changed in place: its CFilename becomes whatever
            // GenerateCSVFile returns, and that name is what the DAL receives.
            vOpeningBalMstrSCParam.CFilename = UploadFileBLL.GenerateCSVFile(vOpeningBalMstrSCParam.CFilename);
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            mResult = mOpeningBalanceMasterDAL.SaveOpeningBalanceMaster(vOpeningBalMstrSCParam);
            return mResult;
        }

        public ServiceResponse ImportOpeningBalanceMaster(OpeningBalMstrSCParam vOpeningBalMstrSCParam)
        {
            ServiceResponse mResponse = null;
            List<OpeningBalanceMasterSC> mOpeningBalanceMasterSC = null;
            String mValidation = string.Empty;
            ListContainer mListContainer = new ListContainer();
            vOpeningBalMstrSCParam.CFilename = UploadFileBLL.GenerateCSVFile(vOpeningBalMstrSCParam.CFilename);
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // mValidation is passed by reference so the DAL can hand back a message alongside the
            // rows; it stays empty if the DAL leaves it untouched.
            mOpeningBalanceMasterDAL.ImportOpeningBalanceMaster(vOpeningBalMstrSCParam, ref mValidation, delegate (DbDataReader vReader)
            {
                mOpeningBalanceMasterSC = FillOpeningBalanceMasterSC(vReader);
            });
            // The receiver gets a fixed order: rows first, which may be null, then the validation
            // text.
            mListContainer.AddCollection(new object[] { mOpeningBalanceMasterSC, mValidation });
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Gives the absolute difference: 5 and 3 give 2, 3 and 5 also give 2, and equal values
        /// skip both branches and give 0.
        /// </summary>
        static double Getdifference(double vValue1, double vValue2)
        {
            Double mResult = 0;
            if (vValue1 > vValue2)
            {
                mResult = vValue1 - vValue2;
            }
            else if (vValue2 > vValue1)
            {
                mResult = vValue2 - vValue1;
            }
            return mResult;
        }

        public ServiceResponse GetDataForImportOpBalTrans(int vFirmNumber)
        {
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mResponse = null;
            OpeningBalanceMasterDAL mOpeningBalanceMasterDAL = new OpeningBalanceMasterDAL(CurrUserObj);
            // Starts as an empty list, so the check below catches both cases: a callback that
            // never runs, and a reader with no rows, for which Fill returns null.
            List<OpeningBalImportTransSC> mListImportOpBalTrans = new List<OpeningBalImportTransSC>();
            mOpeningBalanceMasterDAL.GetDataForImportOpBalTrans(vFirmNumber, delegate (DbDataReader vReader)
            {
                mListImportOpBalTrans = FillOpBalImportTrans(vReader);
            });
            // Null and empty both lead to the "No Data Found" message before anything is
            // serialized.
            if (mListImportOpBalTrans == null || mListImportOpBalTrans.Count == 0) { DALException.SendMessage("No Data Found"); }
            mListContainer.Add(mListImportOpBalTrans);
            mResponse = BLLCompressor.Serialize(ref mListContainer);
            return mResponse;
        }

        private static List<OpeningBalImportTransSC> FillOpBalImportTrans(DbDataReader vReader)
        {
            List<OpeningBalImportTransSC> mItemCodelist = null;
            // Returns null rather than an empty list when the result has no rows.
            if (!vReader.HasRows) { return null; }
            // ToList reads every row during the callback, while the reader is still on this
            // result.
            mItemCodelist = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                             select new OpeningBalImportTransSC()
                           {
                               CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                               CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                               CGROUPCODE = ReaderHelper.GetString(dr, "cgroupcode")
                           }).ToList();
            return mItemCodelist;
        }

        private static List<Model.Masters.OpeningBalanceMasterSC
            > FillOpeningBalanceMasterSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.OpeningBalanceMasterSC> a = null;
            if (!vDbDataReader.HasRows) { return null; }
            // The column names are fetched once because CDEBITCREDIT is read with TryGetString. It
            // is the only field here that is given the column list.
            String[] mColumn = ReaderHelper.GetColumnNames(vDbDataReader);
            a = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                 select new OpeningBalanceMasterSC
                 {
                     CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                     CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                     NDEBITAMOUNT = ReaderHelper.GetDouble(dr, "NDEBITAMOUNT"),
                     NCREDITAMOUNT = ReaderHelper.GetDouble(dr, "NCREDITAMOUNT"),
                     CDEBITCREDIT = ReaderHelper.TryGetString(dr, "CDEBITCREDIT", mColumn),
                     CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),

                 }).ToList();
            return a;
        }
        #endregion

    }
}
