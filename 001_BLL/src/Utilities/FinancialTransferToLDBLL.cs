/*
 * Gathers the data needed to move ledger balances from the depository books into the
 * trading-ledger books, and forwards the transfer saves. Each public method creates a data-access
 * object for the current user and hands it a callback. The callback walks the returned result sets
 * in a fixed order, and the private fill helpers build lists from them. Those lists are packed
 * into a ListContainer, which is serialized into the ServiceResponse. Because the callbacks write
 * into locals of the enclosing method, those locals hold data only after the data-access call
 * returns. Every fill helper yields null, not an empty list, when its result set has no rows.
 */
#region
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;

using System.Collections.ObjectModel;

using Model.Utilities;
using DAL.DALBase;
using DAL.Utilities;
using Model;
using Model.Authentication;
using Model.Admin;


#endregion




namespace BLL.Utilities
{	
	/// <summary>
	/// Description: FinancialTransferToLD
	/// </summary>
	
	public sealed class FinancialTransferToLDBLL 
	{
        #region Local Settings
        /// <summary>
        /// The user passed to every data-access object built here; the constructor sets it once and
        /// nothing changes it afterwards.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public FinancialTransferToLDBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Local Settings

        #region Load

        /// <summary>
        /// Loads the depository-side data for one firm, series and financial year. The voucher-date
        /// strings are the data-access call's own return value, while six result sets are read
        /// inside the callback. The container then holds, in order, voucher dates, series tags,
        /// accounts, lock dates, offset accounts, branch balances and the check rows.
        /// </summary>
        public Model.ServiceResponse getTransferToCDSLDetails(int infirmnumber, string icseriestag, string icfinancialyear)
        {
            List<string> mvoucherdate = new List<string>();
            List<TransfertoCDSLnamastSC> mnamast = null;
            List<TransfertoCDSLlockdetails> mlockdetails = null;
            List<TranferofCDSLOffsetSC> mcdsloffset = null;
            List<MultiBranchChangeDetailsSC> mListMultiBranchChangeDetails = null;
            List<MultiBranchSYSCheckSC> mlistSYSCheck = null;
            // Starts empty, but whatever the helper returns inside the callback replaces it.
            ComboBoxSource micseriestag = new ComboBoxSource();

            Model.ServiceResponse vReturnValue = null;
            FinancialTransferToLDDAL mobjPRAL = null;
            Model.ListContainer lstconObj = null;

            mobjPRAL = new FinancialTransferToLDDAL(CurrUserObj);
            lstconObj = new Model.ListContainer();
            // The callback must consume the result sets in exactly the order the query emits them.
            // Each NextResult moves to the next set, so adding or dropping one shifts every later
            // helper onto the wrong columns.
            mvoucherdate = mobjPRAL.GetTransferTOCDSLDetails(infirmnumber, icseriestag, icfinancialyear, delegate(DbDataReader vReader)
            {
                //Series Tag
                micseriestag = BLLHelper.FillComboBoxSource(vReader, "cbcode", "cbcode", "nlastseriesno");
                vReader.NextResult();

                //NAMAST - Collection by DIS Account
                mnamast = FinancialTransferToLDBLL.Fillnamast(vReader);
                vReader.NextResult();
                //JVDate table for data restriction
                mlockdetails = FinancialTransferToLDBLL.FillJVDate(vReader);
                vReader.NextResult();

                //CDSL offset account no for Credit
                mcdsloffset = FinancialTransferToLDBLL.FillCDSLOffset(vReader);
                vReader.NextResult();
                //multibranchdetails
                mListMultiBranchChangeDetails = FinancialTransferToLDBLL.FillMultiBranch(vReader);
                vReader.NextResult();
                //sysajetable
                mlistSYSCheck = FinancialTransferToLDBLL.mFillMultiBranchSYSCheck(vReader);

            });

            // Whatever reads the response depends on these positions, and any of the lists may be
            // null when its set was empty. Appending new collections at the end keeps the existing
            // positions unchanged.
            lstconObj.AddCollection(new object[] { mvoucherdate, micseriestag, mnamast, mlockdetails, mcdsloffset, mListMultiBranchChangeDetails, mlistSYSCheck });
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        /// <summary>
        /// Loads the trading-ledger side for a firm and series: the series list, a code list and
        /// the offset accounts, read from three result sets in that order. Unlike the depository
        /// loader, the firm number arrives here as a string and the financial year as an int.
        /// </summary>
        public Model.ServiceResponse getTransferToLDDetails(string icfirmnumber, string icseriestag, int infinancialyear)
        {
            List<TransferofLDOffsetSC> mldoffset = null;
            List<Model.Utilities.FinancialTransferToLDSC> mvalue;

            Model.ServiceResponse vReturnValue = null;
            FinancialTransferToLDDAL mobjPRAL = null;
            Model.ListContainer lstconObj = null;
            ComboBoxSource mseries = new ComboBoxSource();
            ComboBoxSource mexcode = new ComboBoxSource();
            mobjPRAL = new FinancialTransferToLDDAL(CurrUserObj);

            lstconObj = new Model.ListContainer();
            mobjPRAL.GetTransferToLDdetails(icfirmnumber, icseriestag, infinancialyear, delegate(DbDataReader vReader)
            {
                //series
                mseries = BLLHelper.FillComboBoxSource(vReader, "seriescode", "seriescode", "lastseriesno");
                // Only the series source is swapped for an empty one when the helper returns null;
                // mexcode and mldoffset go into the container exactly as returned.
                if (mseries == null) mseries = new ComboBoxSource();
                vReader.NextResult();
                // The value and the display text of this source come from two different columns,
                // code1 and code2.
                mexcode = BLLHelper.FillComboBoxSource(vReader, "code1", "code2", false);
                vReader.NextResult();
                //offset a/c
                mldoffset = FinancialTransferToLDBLL.FillLDOffset(vReader);
            });
            lstconObj.AddCollection(new object[] { mseries, mexcode, mldoffset });
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        #endregion
        #region Journal No Details
        /// <summary>
        /// Fetches journal-series details for both books in one call. The first result set holds
        /// the depository series and the second the trading-ledger series. Each list is replaced by
        /// an empty one when its set has no rows, so neither container slot is ever null.
        /// </summary>
        public Model.ServiceResponse GetJVDetails(int vNFirmNumber, string vCLDFirmNumber, string vCCDSLJVSeries, string vCLDJVSeries, string vCCDSLFinYear, int vNLDFinYear)
        {
            Model.ServiceResponse vReturnValue = null;
            FinancialTransferToLDDAL mFinancialTransferToLDDAL = null;

            List<Model.Utilities.FinancialTransferToLDSC> mCDSLFinTransferToLDSC = null;
            List<Model.Utilities.FinancialTransferToLDSC> mLDFinTransferToLDSC = null;
            
            

            Model.ListContainer lstconObj = null;
            lstconObj = new Model.ListContainer();

            mFinancialTransferToLDDAL = new FinancialTransferToLDDAL(CurrUserObj);
            mFinancialTransferToLDDAL.GetJVDetails(vNFirmNumber, vCLDFirmNumber, vCCDSLJVSeries, vCLDJVSeries, vCCDSLFinYear, vNLDFinYear, delegate(DbDataReader vReader)
            {
                mCDSLFinTransferToLDSC = FinancialTransferToLDBLL.FillCDSLJVNoDetails(vReader);
                if (mCDSLFinTransferToLDSC == null)
                {
                    mCDSLFinTransferToLDSC = new List<Model.Utilities.FinancialTransferToLDSC>();
                }
                vReader.NextResult();
                mLDFinTransferToLDSC = FinancialTransferToLDBLL.FillLDJVNoDetails(vReader);
                if (mLDFinTransferToLDSC == null)
                {
                    mLDFinTransferToLDSC = new List<Model.Utilities.FinancialTransferToLDSC>();
                }
            });

            lstconObj.AddCollection(new object[] { mCDSLFinTransferToLDSC, mLDFinTransferToLDSC });
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        /// <summary>
        /// Maps the depository journal-series rows. The LINQ query over the reader is lazy, so
        /// ToList is what actually reads the rows. It has to run before the caller calls
        /// NextResult; otherwise the enumeration would read the next set instead.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillCDSLJVNoDetails(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new FinancialTransferToLDSC
                            {
                                // Only these five properties are filled; the other
                                // FinancialTransferToLDSC properties keep their defaults.
                                CBCODE = ReaderHelper.GetString(dr, "CBCODE"),
                                CBDESC = ReaderHelper.GetString(dr, "CBDESC"),
                                NDPID=ReaderHelper.GetInt32(dr,"NDPID"),
                                NFIRMNUMBER=ReaderHelper.GetInt32(dr,"NFIRMNUMBER"),
                                LASTNUMBER=ReaderHelper.GetString(dr,"NLASTSERIESNO")
                            }).ToList();
            return vReturnValue;
        }
        /// <summary>
        /// Maps the trading-ledger series rows into SERIESDESC, SERIESCODE and LDLASTNUMBER. One
        /// FinancialTransferToLDSC type therefore carries both books' last numbers, each in its own
        /// property.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillLDJVNoDetails(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader 
                            select new FinancialTransferToLDSC
                            {
                                SERIESDESC = ReaderHelper.GetString(dr, "SERIESDESC"),
                                SERIESCODE = ReaderHelper.GetString(dr, "SERIESCODE"),
                                LDLASTNUMBER=ReaderHelper.GetString(dr,"LASTSERIESNO")
                            }).ToList();
            return vReturnValue;
        }
        #endregion
        #region Save
        /// <summary>
        /// Saves a debit transfer as a batch. The data-access call returns the result messages
        /// directly and passes the per-client status rows to the callback. The container holds the
        /// messages first and then the grid, which is null when no status rows came back.
        /// </summary>
        public Model.ServiceResponse SaveDebitFinancialTransferToLD(Model.Utilities.FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> vResultMessage = new List<string>();
            Model.ServiceResponse vReturnValue = null;
            Model.ListContainer lstconObj = null;
            FinancialTransferToLDDAL mobjDAL = null;
            List<FinancialTransferToLDSC> fillgrid = null;

            lstconObj = new Model.ListContainer();
            mobjDAL = new FinancialTransferToLDDAL(CurrUserObj);



            vResultMessage = mobjDAL.SaveDebitFinancialTransferToLD(vFinancialTransferToLDSC, delegate(DbDataReader vReader)
            {

                fillgrid = FinancialTransferToLDBLL.FillGrid(vReader);
                vReader.NextResult();
            });


            lstconObj.Add(vResultMessage);
            lstconObj.Add(fillgrid);
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        /// <summary>
        /// Follows the same flow as the batch debit save, but goes through the data-access method
        /// for individual journal vouchers. The response layout, messages then grid, is identical,
        /// so both can be read the same way.
        /// </summary>
        public Model.ServiceResponse SaveDebitFinancialTransferToLDJVIndividual(Model.Utilities.FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> vResultMessage = new List<string>();
            List<FinancialTransferToLDSC> fillgrid = null;
            Model.ServiceResponse vReturnValue = null;
            Model.ListContainer lstconObj = null;
            FinancialTransferToLDDAL mobjDAL = null;

            mobjDAL = new FinancialTransferToLDDAL(CurrUserObj);
            lstconObj = new Model.ListContainer();

            vResultMessage = mobjDAL.SaveDebitFinancialTransferToLDJVIndividual(vFinancialTransferToLDSC, delegate(DbDataReader vReader)
            {
                fillgrid = FinancialTransferToLDBLL.FillGrid(vReader);
                vReader.NextResult();
            });


            lstconObj.Add(vResultMessage);
            lstconObj.Add(fillgrid);
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        /// <summary>
        /// Saves a credit transfer. Only one result set is read, so the callback never advances the
        /// reader; the grid rows carry the same four columns as the debit grid.
        /// </summary>
        public Model.ServiceResponse SaveCreditFinancialTransferToLD(Model.Utilities.FinancialTransferToLDSC vFinancialTransferToLDSC)
        {
            List<string> vResultMessage = new List<string>();
            List<FinancialTransferToLDSC> mfillgridforCredit = null;
            Model.ServiceResponse vReturnValue = null;
            Model.ListContainer lstconObj = null;
            FinancialTransferToLDDAL mobjDAL = null;

            mobjDAL = new FinancialTransferToLDDAL(CurrUserObj);
            lstconObj = new Model.ListContainer();

            vResultMessage = mobjDAL.SaveCreditFinancialTransferToLD(vFinancialTransferToLDSC, delegate(DbDataReader vReader)
            {
                mfillgridforCredit = FinancialTransferToLDBLL.FillGridForCredit(vReader);
            });


            lstconObj.Add(vResultMessage);
            lstconObj.Add(mfillgridforCredit);
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        #endregion
        #region FillDetails
        /// <summary>
        /// Builds account code and description pairs from the cnacode and cnadesc columns.
        /// </summary>
        private static List<TransfertoCDSLnamastSC> Fillnamast(DbDataReader vDbDataReader)
        {
            List<TransfertoCDSLnamastSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;

            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new TransfertoCDSLnamastSC
                            {
                                CNACODE = ReaderHelper.GetString(dr, "cnacode"),
                                CNADESC = ReaderHelper.GetString(dr, "cnadesc"),
                            }).ToList();


            return vReturnValue;

        }
        /// <summary>
        /// Returns one row per firm with its journal lock date. nfirmnumber is read with GetInt16,
        /// so the stored value must fit in 16 bits.
        /// </summary>
        private static List<TransfertoCDSLlockdetails> FillJVDate(DbDataReader vDbDataReader)
        {
            List<TransfertoCDSLlockdetails> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new TransfertoCDSLlockdetails
                            {
                                NFIRMNUMBER = ReaderHelper.GetInt16(dr, "nfirmnumber"),
                                IJVDATE = ReaderHelper.GetDateTime(dr, "djvdate")
                            }).ToList();

            return vReturnValue;
        }
        /// <summary>
        /// Builds depository offset accounts from the caccountcode and caccountname columns.
        /// </summary>
        private static List<TranferofCDSLOffsetSC> FillCDSLOffset(DbDataReader vDbDataReader)
        {
            List<TranferofCDSLOffsetSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new TranferofCDSLOffsetSC
                          {
                              CDSLCACCCODE = ReaderHelper.GetString(dr, "caccountcode"),
                              CDSLCACCNAME = ReaderHelper.GetString(dr, "caccountname")
                          }).ToList();
            return vReturnValue;
        }
        /// <summary>
        /// Builds trading-ledger offset accounts; all three columns, the firm number included, are
        /// read as strings.
        /// </summary>
        private static List<TransferofLDOffsetSC> FillLDOffset(DbDataReader vDbDataReader)
        {
            List<TransferofLDOffsetSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new TransferofLDOffsetSC
                            {
                                LDFIRMNUMBER = ReaderHelper.GetString(dr, "firmnumber"),
                                OWNCODE = ReaderHelper.GetString(dr, "oowncode"),
                                FIBSACCT = ReaderHelper.GetString(dr, "fibsacct")
                            }).ToList();

            return vReturnValue;
        }
        /// <summary>
        /// Builds the per-client outcome rows of a debit save: BO id, name, remark and status, one
        /// entry per row of the current set.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillGrid(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new FinancialTransferToLDSC
                            {
                                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                CSTATUS = ReaderHelper.GetString(dr, "cstatus")


                            }).ToList();
            return vReturnValue;

        }
        /// <summary>
        /// Builds the per-client outcome rows of a credit save from the same four columns that
        /// FillGrid reads.
        /// </summary>
        private static List<FinancialTransferToLDSC> FillGridForCredit(DbDataReader vDbDataReader)
        {
            List<FinancialTransferToLDSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new FinancialTransferToLDSC
                            {
                                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                CSTATUS = ReaderHelper.GetString(dr, "cstatus")


                            }).ToList();
            return vReturnValue;

        }
        //multibranch
        private static List<MultiBranchChangeDetailsSC> FillMultiBranch(DbDataReader vDbDataReader)
        {
            // Builds branch-wise ledger balances. CACCOUNTNAME comes from the CCLIENTNAME column,
            // and the debit and credit amounts are read as doubles from NLEDGERDEBITAMT and
            // NLEDGERCREDITAMT.
            List<MultiBranchChangeDetailsSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new MultiBranchChangeDetailsSC
                            {
                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                CBRANCHCODE = ReaderHelper.GetString(dr, "CBRANCHCODE"),
                                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                                CACCOUNTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                NDEBITAMT = ReaderHelper.GetDouble(dr, "NLEDGERDEBITAMT"),
                                NCREDITAMT = ReaderHelper.GetDouble(dr, "NLEDGERCREDITAMT")
                            }).ToList();

            return vReturnValue;
        }
        /// <summary>
        /// Reads only the firm number and account code from the last result set of the depository
        /// loader.
        /// </summary>
        private static List<MultiBranchSYSCheckSC> mFillMultiBranchSYSCheck(DbDataReader vDbDataReader)
        {
            List<MultiBranchSYSCheckSC> vReturnValue = null;
            if (!vDbDataReader.HasRows) return null;
            vReturnValue = (from DbDataRecord dr in vDbDataReader
                            select new MultiBranchSYSCheckSC
                            {

                                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),


                            }).ToList();

            return vReturnValue;
        }
        #endregion
    }
}
