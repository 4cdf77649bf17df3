/*
 * Loads the freeze requests for a client account and its securities, and saves freeze or unfreeze
 * requests. The load method gives the data layer a callback that walks eight result sets in a
 * fixed order: request headers, security details, five lookup lists, then the client's holdings. A
 * static Fill helper turns each set into a list. The eight results are packed in that order into
 * one container, which is then serialized and compressed for the service response. Both save
 * methods first swap in a generated CSV file name and then pass the request to the data layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Masters.Client;
using System.Data.Common;
using System.ServiceModel;
using DAL.Masters;
namespace BLL.Masters
{
    public sealed class FreezeClientISINBLL
    {
        #region PROPERTY DECLARATION
        private UserSC CurrUserObj { get; set; }
        #endregion PROPERTY DECLARATION

        #region CONSTRUCTOR
        /// <summary>
        /// Keeps the user so that every data-layer object this instance creates works for the same
        /// user.
        /// </summary>
        public FreezeClientISINBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion CONSTRUCTOR

        /// <summary>
        /// Callers read the returned container by position, because the slot order follows the
        /// result-set order: 0 requests, 1 security details, 2 to 6 lookups (reason, freeze-for,
        /// activation type, sub-option, initiated-by), 7 holdings. A slot is null when its set has
        /// no rows. Slot 0 is also null when the first set is skipped.
        /// </summary>
        public ServiceResponse GetFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<FreezeClientISINSC> mFreezeClientISINSC = null;
            List<FreezeClientISINDetailsSC> mFreezeClientISINDetailsSC = null;
            List<FreezeClientBoHoldingDetailsSC> mFreezeClientBoHoldingDetailsSC = null;
            ComboBoxSource mFreezeReason = null;
            ComboBoxSource mFreezeFor = null;
            ComboBoxSource mActivationType = null;
            ComboBoxSource mSubOption = null;
            ComboBoxSource mInitiatedBy = null;

            FreezeClientISINDAL vFreezeClientISINDAL = new FreezeClientISINDAL(CurrUserObj);
            vFreezeClientISINDAL.GetFreezeClientISINDetails(vFreezeClientISINSC,
                delegate(DbDataReader vReader)
                {
                    // The first result set is mapped only when no client BO id is given or an
                    // option is set. For example, with a BO id and an empty option, slot 0 stays
                    // null. The reader still starts on that set, so the NextResult below moves
                    // past it either way.
                    if (vFreezeClientISINSC.CCLIENTBOID == null)
                    {
                        mFreezeClientISINSC = FillFreezeClientISINSC(vReader);
                    }
                    else if (!string.IsNullOrEmpty(vFreezeClientISINSC.COPTION))
                    {
                        mFreezeClientISINSC = FillFreezeClientISINSC(vReader);
                    }

                    // Each NextResult must come before the next Fill, and each Fill reads its
                    // whole set through ToList. Dropping or reordering a call would map a set with
                    // the wrong columns.
                    vReader.NextResult();
                    mFreezeClientISINDetailsSC = FillFreezeClientISINDetailsSC(vReader);

                    vReader.NextResult();
                    // Each lookup pairs a text column with its numeric code column, named in the
                    // call.
                    mFreezeReason = BLLHelper.FillComboBoxSource(vReader,
                                    "CFREEZEREASON", "NFREEZEREASONCODE", false);
                    vReader.NextResult();
                    mFreezeFor = BLLHelper.FillComboBoxSource(vReader,
                                    "CFREEZEDFOR", "NFREEZEDFORCODE", false);
                    vReader.NextResult();
                    mActivationType = BLLHelper.FillComboBoxSource(vReader,
                                    "CFREEZEACTIVATIONTYPE", "NFREEZEACTIVATIONTYPECODE", false);
                    vReader.NextResult();
                    mSubOption = BLLHelper.FillComboBoxSource(vReader,
                                    "CFREEZESUBOPTION", "NFREEZESUBOPTIONCODE", false);
                    vReader.NextResult();
                    mInitiatedBy = BLLHelper.FillComboBoxSource(vReader,
                                    "CFREEZEINITIATEDBY", "NFREEZEINITIATEDBYCODE", false);
                    vReader.NextResult();
                    mFreezeClientBoHoldingDetailsSC = FillFreezeClientBoHoldingDetailsSC(vReader);

                });

            // The client depends on this order. Adding a list anywhere but the end shifts every
            // later index.
            vListContainer.AddCollection(new object[] { mFreezeClientISINSC
                                                     ,mFreezeClientISINDetailsSC
                                                     ,mFreezeReason
                                                     ,mFreezeFor
                                                     ,mActivationType
                                                     ,mSubOption
                                                     ,mInitiatedBy
                                                     ,mFreezeClientBoHoldingDetailsSC});
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Replaces the file name with the name returned by GenerateCSVFile before saving, so the
        /// data layer receives the generated name. The action code and the data layer's result
        /// string pass through unchanged.
        /// </summary>
        public string SaveFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC, string vIUACT)
        {
            string output = string.Empty;

            vFreezeClientISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeClientISINSC.CFILENAME);

            FreezeClientISINDAL vFreezeClientISINDAL = new FreezeClientISINDAL(CurrUserObj);
            output = vFreezeClientISINDAL.SaveFreezeClientISINDetails(vFreezeClientISINSC, vIUACT);



            return output;
        }

        /// <summary>
        /// Same file-name step as the freeze save, but it calls the unfreeze save, which takes no
        /// action code.
        /// </summary>
        public string SaveUnFreezeClientISINDetails(FreezeClientISINSC vFreezeClientISINSC)
        {
            string output = string.Empty;

            vFreezeClientISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vFreezeClientISINSC.CFILENAME);
            FreezeClientISINDAL vFreezeClientISINDAL = new FreezeClientISINDAL(CurrUserObj);
            output = vFreezeClientISINDAL.SaveUnFreezeClientISINDetails(vFreezeClientISINSC);

            return output;
        }

        #region BLL METHODS

        /// <summary>
        /// Maps the current result set to request rows, or returns null (not an empty list) when
        /// the set has no rows. ToList reads every row before returning, so the caller can safely
        /// move to the next set. The column-name list is passed to TryGetInt32 for NFREEZEID.
        /// </summary>
        static List<FreezeClientISINSC> FillFreezeClientISINSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientISINSC> vFreezeClientISINSC = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // When the receipt date reads as DateTime.MinValue, the row's DFREEZEINITDATE is used
            // in its place. Otherwise the receipt date is kept as read.
            vFreezeClientISINSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeClientISINSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON"),
                CFREEZEDFOR = ReaderHelper.GetString(dr, "CFREEZEDFOR"),
                CFREEZEACTIVATIONTYPE = ReaderHelper.GetString(dr, "CFREEZEACTIVATIONTYPE"),
                CFREEZESUBOPTION = ReaderHelper.GetString(dr, "CFREEZESUBOPTION"),
                CFREEZEINITIATEDBY = ReaderHelper.GetString(dr, "CFREEZEINITIATEDBY"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                COPERATOR = ReaderHelper.GetString(dr, "COPERATOR"),
                NFREEZEREASONCODE = ReaderHelper.GetInt32(dr, "NFREEZEREASONCODE"),
                NFREEZEDFORCODE = ReaderHelper.GetInt32(dr, "NFREEZEDFORCODE"),
                NFREEZEACTTYPE = ReaderHelper.GetInt32(dr, "NFREEZEACTTYPE"),
                NFREEZESUBOPTION = ReaderHelper.GetInt32(dr, "NFREEZESUBOPTION"),
                NFREEZEINITIATEDBY = ReaderHelper.GetInt32(dr, "NFREEZEINITIATEDBY"),
                CFREEZEINTREFNO = ReaderHelper.GetString(dr, "CFREEZEINTREFNO"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                DFREEZEINITDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),
                DFREEZEACTDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEACTDATE"),
                NFREEZEID = ReaderHelper.TryGetInt32(dr, "NFREEZEID", mColumns),
                CSTATUSFLAG = ReaderHelper.GetString(dr, "CSTATUSFLAG"),
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == DateTime.MinValue ?
                                 ReaderHelper.GetDateTime(dr, "DFREEZEINITDATE") : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")
            }).ToList();

            return vFreezeClientISINSC;
        }

        /// <summary>
        /// Maps the security-detail set, or returns null when it is empty. The freeze date comes
        /// from the DFREEZEINITDATE column. A receipt date that reads as DateTime.MinValue is
        /// replaced by DefaultValue.Date, not by the init date as in the request mapping.
        /// </summary>
        static List<FreezeClientISINDetailsSC> FillFreezeClientISINDetailsSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientISINDetailsSC> vFreezeClientISINDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            vFreezeClientISINDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeClientISINDetailsSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                DUNFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DUNFREEZEDATE"),
                DFREEZEDATE = ReaderHelper.GetNullableDateTime(dr, "DFREEZEINITDATE"),
                DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == DateTime.MinValue ? DefaultValue.Date : ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT")
            }).ToList();

            return vFreezeClientISINDetailsSC;
        }

        /// <summary>
        /// Maps the holdings set, the last one read by the load method, or returns null when it is
        /// empty. Quantity, closing rate and value are each read from their own column; none is
        /// computed here.
        /// </summary>
        static List<FreezeClientBoHoldingDetailsSC> FillFreezeClientBoHoldingDetailsSC(DbDataReader vDbDataReader)
        {
            List<FreezeClientBoHoldingDetailsSC> vFreezeClientBoHoldingDetailsSC = null;
            if (!vDbDataReader.HasRows) return null;
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            vFreezeClientBoHoldingDetailsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new FreezeClientBoHoldingDetailsSC
            {
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                CISINSTATUSDESC = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
                NISINSUSPENDEDDESC = ReaderHelper.GetInt32(dr, "NISINSUSPENDEDDESC"),
                CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                NISINSUSPENDED = ReaderHelper.GetInt32(dr, "NISINSUSPENDED")
            }).ToList();

            return vFreezeClientBoHoldingDetailsSC;
        }

        #endregion BLL METHODS
    }
}
