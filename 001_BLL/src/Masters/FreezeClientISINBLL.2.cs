/*
 * Loads and saves freeze and unfreeze records for a client's ISIN holdings.
 * GetFreezeClientISINDetails has FreezeClientISINDAL run the query, and inside the reader callback
 * it walks up to eight result sets in a fixed order. It maps their rows with the private Fill
 * methods and BLLHelper.FillComboBoxSource, then packs everything into a ListContainer that
 * BLLCompressor serializes. The two save methods first replace the request's CFILENAME with the
 * value returned by UploadFileBLL.GenerateCSVFile and then hand the request to the matching DAL
 * save. Each call builds its own DAL object from the user given to the constructor, which is the
 * only state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model;
using DAL.Masters;
using static DAL.DALBase;
using System.Data.Common;

namespace BLL.Masters
{
    public sealed class FreezeClientISINBLL
    {
        #region Dependencies

        /// <summary>
        /// User context set once in the constructor and passed to every FreezeClientISINDAL created
        /// here; nothing in this class changes it afterwards.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// FreezeClientISIN constructor
        /// </summary>
        /// <param name="vCurrUserObj">Pass Authentication Parameters</param>
        public FreezeClientISINBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Business Methods

        /// <summary>
        /// Get Freeze Client ISIN Details
        /// </summary>
        /// <param name="vFreezeClientISINSC">Pass FreezeClientISINSC Class in Method Parameters</param>
        /// <returns>Returns FreezeClientISIN Details</returns>
        public ServiceResponse GetFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Each holder starts as null and stays null if its result set has no rows or, for the
            // header list, is never read.
            List<FreezeClientISINSC> mFreezeClientISINSC = null;
            List<FreezeClientISINDetailsSC> mFreezeClientISINDetailsSC = null;
            List<FreezeClientBoHoldingDetailsSC> mFreezeClientBoHoldingDetailsSC = null;
            ComboBoxSource mFreezeReason = null;
            ComboBoxSource mFreezeFor = null;
            ComboBoxSource mActivationType = null;
            ComboBoxSource mSubOption = null;
            ComboBoxSource mInitiatedBy = null;

            FreezeClientISINDAL mFreezeClientISIN = new FreezeClientISINDAL(CurrUserObj);
            mFreezeClientISIN.GetFreezeClientISINDetails(vFreezeClientISINSC, delegate (DbDataReader vReader)
            {
                // The header result set is mapped only when no client BO ID is given, or when one
                // is given together with a non-empty COPTION. With a BO ID and a null or empty
                // COPTION, the first result set is passed over unread by the NextResult below and
                // mFreezeClientISINSC stays null.
                if (vFreezeClientISINSC.CCLIENTBOID == null)
                {
                    mFreezeClientISINSC = FillFreezeClientISINSC(vReader);
                }
                else if (!string.IsNullOrEmpty(vFreezeClientISINSC.COPTION))
                {
                    mFreezeClientISINSC = FillFreezeClientISINSC(vReader);
                }
                // Each NextResult moves to the next result set, so these calls must follow the
                // query's output order: header, ISIN details, freeze reasons, freeze-for,
                // activation types, sub-options, initiated-by, then BO holdings. Dropping or
                // reordering one shifts every later mapping onto the wrong columns.
                vReader.NextResult();
                mFreezeClientISINDetailsSC = FillFreezeClientISINDetailsSC(vReader);
                vReader.NextResult();
                // Each combo list is built from a pair of columns in its own result set, a
                // C-prefixed text column and its code column, with the same false flag for all
                // five lists.
                mFreezeReason = BLLHelper.FillComboBoxSource(vReader, "CFREEZEREASON", "NFREEZEREASONCODE", false);
                vReader.NextResult();
                mFreezeFor = BLLHelper.FillComboBoxSource(vReader, "CFREEZEDFOR", "CFREEZEDFORCODE", false);
                vReader.NextResult();
                mActivationType = BLLHelper.FillComboBoxSource(vReader, "CFREEZEACTIVATIONTYPE", "NFREEZEACTIVATIONTYPECODE", false);
                vReader.NextResult();
                mSubOption = BLLHelper.FillComboBoxSource(vReader, "CFREEZESUBOPTION", "NFREEZESUBOPTIONCODE", false);
                vReader.NextResult();
                mInitiatedBy = BLLHelper.FillComboBoxSource(vReader, "CFREEZEINITIATEDBY", "NFREEZEINITIATEDBYCODE", false);
                vReader.NextResult();
                mFreezeClientBoHoldingDetailsSC = FillFreezeClientBoHoldingDetailsSC(vReader);
            });

            // All eight results are passed in this order, including any that are null because
            // their result set was empty or was not read.
            mListContainer.AddCollection(mFreezeClientISINSC, mFreezeClientISINDetailsSC, mFreezeReason, mFreezeFor, mActivationType, mSubOption, mInitiatedBy, mFreezeClientBoHoldingDetailsSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// ISIN Freeze
        /// </summary>
        /// <param name="vFreezeClientISINSC">Pass FreezeClientISINSC Class in Method Parameters</param>
        /// <param name="vIUACT">Pass IUACT in Method Parameters</param>
        /// <returns>Returns Message</returns>
        public string SaveFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC, string vIUACT)
        {
            string mResult = string.Empty;
            // The incoming CFILENAME is overwritten on the caller's object with the value from
            // GenerateCSVFile, so the DAL save receives that value rather than the original one.
            vFreezeClientISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeClientISINSC.CFILENAME);
            FreezeClientISINDAL mFreezeClientISIN = new FreezeClientISINDAL(CurrUserObj);
            mResult = mFreezeClientISIN.SaveFreezeClientISINDetails(vFreezeClientISINSC, vIUACT);
            return mResult;
        }

        /// <summary>
        /// ISIN UnFreeze
        /// </summary>
        /// <param name="vFreezeClientISINSC">Pass FreezeClientISINSC Class in Method Parameters</param>
        /// <returns>Returns Message</returns>
        public string SaveUnFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            string mResult = string.Empty;
            // Same file name replacement as the freeze save, but the unfreeze DAL call takes no
            // action argument.
            vFreezeClientISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeClientISINSC.CFILENAME);
            FreezeClientISINDAL mFreezeClientISIN = new FreezeClientISINDAL(CurrUserObj);
            mResult = mFreezeClientISIN.SaveUnFreezeClientISINDetails(vFreezeClientISINSC);
            return mResult;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Maps the header result set and returns null, not an empty list, when it has no rows, so
        /// callers must handle null.
        /// </summary>
        private static List<FreezeClientISINSC> FillFreezeClientISINSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientISINSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are read once per result set so that NFREEZEID can be fetched with
            // TryGetInt32 against that list; the other fields are read directly by name.
            string[] mColumns = vDbDataReader.GetColumnNames();
            // Cast walks the rows of the reader's current result set, and ToList runs the query at
            // once. This has to finish before the callback calls NextResult, or a deferred query
            // would read from a later set.
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FreezeClientISINSC
                     {
                         // DDATEOFRECEIPT falls back to DFREEZEINITDATE when it reads as
                         // default(DateTime). For example, a receipt value equal to
                         // DateTime.MinValue with an init date D yields D, while DFREEZEINITDATE
                         // keeps its own nullable field.
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                         CFREEZEREASON = dr.GetString("CFREEZEREASON"),
                         CFREEZEDFOR = dr.GetString("CFREEZEDFOR"),
                         CFREEZEACTIVATIONTYPE = dr.GetString("CFREEZEACTIVATIONTYPE"),
                         CFREEZESUBOPTION = dr.GetString("CFREEZESUBOPTION"),
                         CFREEZEINITIATEDBY = dr.GetString("CFREEZEINITIATEDBY"),
                         CREMARKS = dr.GetString("CREMARKS"),
                         COPERATOR = dr.GetString("COPERATOR"),
                         NFREEZEREASONCODE = dr.GetInt32("NFREEZEREASONCODE"),
                         CFREEZEDFORCODE = dr.GetString("CFREEZEDFORCODE"),
                         NFREEZEACTTYPE = dr.GetInt32("NFREEZEACTTYPE"),
                         NFREEZESUBOPTION = dr.GetInt32("NFREEZESUBOPTION"),
                         NFREEZEINITIATEDBY = dr.GetInt32("NFREEZEINITIATEDBY"),
                         CFREEZEINTREFNO = dr.GetString("CFREEZEINTREFNO"),
                         CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                         DFREEZEINITDATE = dr.GetNullableDateTime("DFREEZEINITDATE"),
                         DFREEZEACTDATE = dr.GetNullableDateTime("DFREEZEACTDATE"),
                         NFREEZEID = dr.TryGetInt32("NFREEZEID", mColumns),
                         CSTATUSFLAG = dr.GetString("CSTATUSFLAG"),
                         DDATEOFRECEIPT = dr.GetDateTime("DDATEOFRECEIPT") == default(DateTime) ? dr.GetDateTime("DFREEZEINITDATE") : dr.GetDateTime("DDATEOFRECEIPT"),
                     }).ToList();
            return mList;
        }

        /// <summary>
        /// Maps the ISIN detail rows and returns null for an empty set.
        /// </summary>
        private static List<FreezeClientISINDetailsSC> FillFreezeClientISINDetailsSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientISINDetailsSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = vDbDataReader.GetColumnNames();
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FreezeClientISINDetailsSC
                     {
                         // DFREEZEDATE is filled from the DFREEZEINITDATE column. A default
                         // DDATEOFRECEIPT is replaced by DefaultValue.Date here, not by the init
                         // date as in the header mapper.
                         NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                         CISINCODE = dr.GetString("CISINCODE"),
                         NQUANTITY = dr.GetDouble("NQUANTITY"),
                         CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                         DUNFREEZEDATE = dr.GetNullableDateTime("DUNFREEZEDATE"),
                         DFREEZEDATE = dr.GetNullableDateTime("DFREEZEINITDATE"),
                         DDATEOFRECEIPT = dr.GetDateTime("DDATEOFRECEIPT") == default(DateTime) ? DefaultValue.Date : dr.GetDateTime("DDATEOFRECEIPT"),
                     }).ToList();
            return mList;
        }

        /// <summary>
        /// Maps the last result set, the BO holdings. Quantity, closing rate and value are read as
        /// doubles and stored as read; value is not recomputed from quantity and rate here.
        /// </summary>
        private static List<FreezeClientBoHoldingDetailsSC> FillFreezeClientBoHoldingDetailsSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientBoHoldingDetailsSC> mList = null;
            if (!vDbDataReader.HasRows) return null;
            string[] mColumns = vDbDataReader.GetColumnNames();
            mList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new FreezeClientBoHoldingDetailsSC
                     {
                         CISINCODE = dr.GetString("CISINCODE"),
                         CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                         NHOLDINGQTY = dr.GetDouble("NHOLDINGQTY"),
                         NCLOSINGRATE = dr.GetDouble("NCLOSINGRATE"),
                         NVALUE = dr.GetDouble("NVALUE"),
                         CISINSTATUSDESC = dr.GetString("CISINSTATUSDESC"),
                         CISINSUSPENSIONDESCRIPTION = dr.GetString("CISINSUSPENSIONDESCRIPTION"),
                         CISINSTATUS = dr.GetString("CISINSTATUS"),
                         CISINSUSPENSIONFLAG = dr.GetString("CISINSUSPENSIONFLAG"),
                     }).ToList();
            return mList;
        }
        #endregion
    }
}
