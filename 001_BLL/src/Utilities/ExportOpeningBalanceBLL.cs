/*
 * Wraps the opening-balance export DAL for one firm: reading the balances to carry into a new
 * financial year, loading lookup data for the export screen, and saving the export. Each read
 * method makes a single DAL call whose reader callback turns successive result sets into typed
 * lists. It then packs those lists into a ListContainer in fixed slot order and compresses it with
 * BLLCompressor. The save method first builds a CSV string from the file name and passes it to the
 * DAL, returning the DAL's string reply unchanged. No state is shared between calls apart from the
 * user object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TalriLin.Utilities;
using Model;
using TalriLin;
using Model.Utilities;
using DAL.DALBase;
using BelmeRa.DAL.Utilities;
using System.Data.Common;
namespace BLL.Utilities
{
    /// <summary>
    /// Holds only the calling user, which each method passes to a new DAL instance.
    /// </summary>
    public sealed class ExportOpeningBalanceBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportOpeningBalanceBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Passes all six arguments straight through to the DAL and returns a container with a
        /// single slot: the balance rows, or null if the first result set is empty.
        /// </summary>
        public ServiceResponse getExportOpeningBalance(Int32 vFirmNumber, string vIUACT, string vICOLDFINYEAR, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            DAL.Utilities.ExportOpeningBalanceDAL _dalObj = null;
            ServiceResponse _lstRes = null;
            List<ExportOpeningBalanceSC> mExportOpeningBalanceSC = null;
            ListContainer _lstCont = null;

            _dalObj = new DAL.Utilities.ExportOpeningBalanceDAL(CurrUserObj);
            _lstCont = new ListContainer();

            _dalObj.GetExportOpeningBalance(vFirmNumber, vIUACT, vICOLDFINYEAR, vICDIRECTORY, vICNEWFINYEAR, 
                                                            vICBALADJACCT, new BorrowReader(_vReader =>
            {
                mExportOpeningBalanceSC = FillExportdetails(_vReader);
                // Moves past the balance set; nothing further is read, so any later result sets
                // are ignored.
                _vReader.NextResult();
            }));


            _lstCont.AddCollection(new object[] { mExportOpeningBalanceSC});

            _lstRes = BLLCompressor.Serialize(ref _lstCont);

            return _lstRes;
        }

        /// <summary>
        /// Returns four slots in order: balance-adjustment accounts, financial years, the DAL's
        /// string list, and multi-branch rows.
        /// </summary>
        public ServiceResponse getBalAdjAcct(Int32 vFirmNumber)
        {
            DAL.Utilities.ExportOpeningBalanceDAL _dalObj = null;
            ServiceResponse _lstRes = null;
            ListContainer _lstCont = null;
            // Initialized empty but then replaced by whatever list GetBalAdjAcct returns.
            List<string> mRowsAffected = new List<string>();
            List<GetExportBalAdjAcct> mlistExportBalAdjAcct = null;
            List<GetFinancialYear> mfinyear = null;
            List<MultiBranchChangeDetailsSC> mListMultiBranchDetails = null;


            _dalObj = new DAL.Utilities.ExportOpeningBalanceDAL(CurrUserObj);
            _lstCont = new ListContainer();

             mRowsAffected = _dalObj.GetBalAdjAcct(vFirmNumber, new BorrowReader(_vReader =>
            {
                mlistExportBalAdjAcct =FillBalAdjAcct(_vReader);
                // Each NextResult moves one result set ahead, so the fills must follow the DAL's
                // set order.
                _vReader.NextResult();
                mfinyear = FillCFinYear(_vReader);
                // The third result set is skipped unread: these two calls take the reader from the
                // years set to the fourth set, the multi-branch rows.
                _vReader.NextResult();
                _vReader.NextResult();
                mListMultiBranchDetails = FillMultiBranch(_vReader);
                
            }));

            // Any of the three typed lists may be null when its result set has no rows.
            _lstCont.AddCollection(new object[] { mlistExportBalAdjAcct, mfinyear, mRowsAffected, mListMultiBranchDetails });

            _lstRes = BLLCompressor.Serialize(ref _lstCont);

            return _lstRes;
        }

        /// <summary>
        /// vICFILENAME is never passed to the DAL itself; GenerateCSVFile turns it into a string
        /// first, and that string goes in the file-name position of the DAL call, so the CSV step
        /// must run before the save.
        /// </summary>
        public string saveExportOpeningBalance(Int32 vFirmNumber, string vIUACT,string vICFILENAME, string vICDIRECTORY, string vICNEWFINYEAR, string vICBALADJACCT)
        {
            DAL.Utilities.ExportOpeningBalanceDAL _dalObj = null;
            string mResBytes = string.Empty;
            string mResponse = UploadFileBLL.GenerateCSVFile(vICFILENAME);
            _dalObj = new DAL.Utilities.ExportOpeningBalanceDAL(CurrUserObj);
            mResBytes = _dalObj.SaveExportOpeningBalance(vFirmNumber, vIUACT, mResponse, vICDIRECTORY, vICNEWFINYEAR, vICBALADJACCT);


            return mResBytes;
        }



        /// <summary>
        /// Maps the export rows using lowercase column names, reading debit and credit as doubles;
        /// returns null, not an empty list, when the set has no rows.
        /// </summary>
        private static List<ExportOpeningBalanceSC> FillExportdetails(DbDataReader vDbDataReader)
        {
            List<ExportOpeningBalanceSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new ExportOpeningBalanceSC()
                       {
                           CBRANCHCODE = ReaderHelper.GetString(dr, "cbranchcode"),
                           CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                           CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                           NDEBITAMOUNT= ReaderHelper.GetDouble(dr, "ndebitamount"),
                           NCREDITAMOUNT=ReaderHelper.GetDouble(dr, "ncreditamount"),
                       }).ToList();
            return lstData;
        }
        /// <summary>
        /// Each balance-adjustment account row carries its financial year alongside the account
        /// code and name; null when empty.
        /// </summary>
        private static List<GetExportBalAdjAcct> FillBalAdjAcct(DbDataReader vDbDataReader)
        {
            List<GetExportBalAdjAcct> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new GetExportBalAdjAcct()
                       {
                           CACCOUNTNAME = ReaderHelper.GetString(dr, "caccountname"),
                           CACCOUNTCODE = ReaderHelper.GetString(dr, "caccountcode"),
                           CFINANCIALYEAR = ReaderHelper.GetString(dr, "cfinancialyear"),
                           
                       }).ToList();
            return lstData;
        }

        /// <summary>
        /// Reads only the year string from each row; null when the set is empty.
        /// </summary>
        private static List<GetFinancialYear> FillCFinYear(DbDataReader vDbDataReader)
        {
            List<GetFinancialYear> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new GetFinancialYear()
                       {
                           CFINANCIALYEAR = ReaderHelper.GetString(dr, "cfinancialyear"),

                       }).ToList();
            return lstData;
        }

        /// <summary>
        /// The account name comes from the CCLIENTNAME column, and the amounts from the ledger
        /// debit and credit columns; null when the set is empty.
        /// </summary>
        private static List<MultiBranchChangeDetailsSC> FillMultiBranch(DbDataReader vDbDataReader)
        {
            List<MultiBranchChangeDetailsSC> lstData = null;

            if (!vDbDataReader.HasRows)
                return null;

            lstData = (from dr in vDbDataReader.Cast<DbDataRecord>()
                       select new MultiBranchChangeDetailsSC()
                       {
                           CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                           CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                           CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                           NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                           NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT"),
                       }).ToList();
            return lstData;
        }
    }
}
