/*
 * Loads and saves client flag settings for four flag kinds: digital, internet client, finance
 * transfer and GST. A window type string picks the kind, and each Set and Remove pair shares the
 * same DAL query, save call and row mapper. The direction therefore travels in the flag value or
 * the parameter object rather than in separate code here. Each call builds a new
 * SetAndRemoveFlagDAL with the current user. Loaded rows are mapped to SetAndRemoveFlagSC lists
 * and serialised inside a ListContainer, and saves return the DAL's string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    /// <summary>
    /// Holds only the current user, and no query results are kept between calls, so one instance
    /// can serve both load and save.
    /// </summary>
    public sealed class SetAndRemoveFlagBLL
    {
        #region Constructor || Property

        private UserSC CurrUserObj { get; set; }

        public SetAndRemoveFlagBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// This method used to Load the Flag Details for the selected window type
        /// </summary>
        public ServiceResponse GetSetAndRemoveFlagDetails(int vNFIRMNUMBER,string VCSETFLAG,string vWindowType)
        {
            ServiceResponse cServiceResponse = null;

            List<SetAndRemoveFlagSC> mSetAndRemoveFlagSC = null;

            ListContainer cListContainer = new ListContainer();

            // The match is exact and case-sensitive. A window type outside the eight names runs no
            // query, so a null list is added and serialised.
            switch (vWindowType)
            {
                case "SetDigitalFlag":
                case "RemoveDigitalFlag":
                    // VCSETFLAG is passed to the DAL unchanged; the callback replaces the list
                    // with the mapped rows, or with null when the set is empty.
                    new SetAndRemoveFlagDAL(CurrUserObj).GetDigitalFlagDetails(vNFIRMNUMBER, VCSETFLAG, (
                    vReader =>
                    {
                        mSetAndRemoveFlagSC = FillSetAndRemoveDigitalFlag(vReader);
                    })
                    );
                    break;
                // Internet client windows go to GetInternetClientFlagDetails and use the mapper
                // that reads POA rather than CPOAID.
                case "SetInternetClientFlag":
                case "RemoveInternetClientFlag":
                    new SetAndRemoveFlagDAL(CurrUserObj).GetInternetClientFlagDetails(vNFIRMNUMBER, VCSETFLAG, (
                    vReader =>
                    {
                        mSetAndRemoveFlagSC = FillSetAndRemoveInternetClientFlag(vReader);
                    })
                    );
                    break;
                // Finance transfer windows call GetFinancialFlagDetails, whose rows carry the
                // extra date and status columns.
                case "SetFinanceTransferFlag":
                case "RemoveFinanceTransferFlag":
                    new SetAndRemoveFlagDAL(CurrUserObj).GetFinancialFlagDetails(vNFIRMNUMBER, VCSETFLAG,(
                    vReader =>
                    {
                        mSetAndRemoveFlagSC = FillSetAndRemoveFinanceTransferFlag(vReader);
                    })
                    );
                    break;
                // GST windows call GetGSTFlagDetails and map rows with the GST mapper.
                case "SetGSTFlag":
                case "RemoveGSTFlag":
                    new SetAndRemoveFlagDAL(CurrUserObj).GetGSTFlagDetails(vNFIRMNUMBER, VCSETFLAG, (
                    vReader =>
                    {
                        mSetAndRemoveFlagSC = FillSetAndRemoveGSTFlag(vReader);
                    })
                    );
                    break;
            }

            // Callers find the rows at index 0, whichever flag kind was queried.
            cListContainer.Add(mSetAndRemoveFlagSC);
            cServiceResponse = BLLCompressor.Serialize<ListContainer>(ref cListContainer);

            return cServiceResponse;
        }

        /// <summary>
        /// Mirrors the load switch: the same eight window type names select which DAL save method
        /// receives the parameter object.
        /// </summary>
        public string SaveSetAndRemoveFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            String ReturnData = string.Empty;

            // Reads the window type from the parameter object, so a null argument throws
            // NullReferenceException. An unmatched type skips every save and returns an empty
            // string.
            switch (vSetAndRemoveFlagSCParam.CWINDOWTYPE)
            {
                case "SetDigitalFlag":
                case "RemoveDigitalFlag":
                    // Both digital window types reach the same save call with the same parameter
                    // object.
                    ReturnData = new SetAndRemoveFlagDAL(CurrUserObj).SaveDigitalFlagDetails(vSetAndRemoveFlagSCParam);
                    break;
                case "SetInternetClientFlag":
                case "RemoveInternetClientFlag":
                    ReturnData = new SetAndRemoveFlagDAL(CurrUserObj).SaveInternetClientFlagDetails(vSetAndRemoveFlagSCParam);
                    break;
                case "SetFinanceTransferFlag":
                case "RemoveFinanceTransferFlag":
                    // Finance transfer saves go to SaveFinancialFlagDetails, the name used for
                    // this kind in the DAL.
                    ReturnData = new SetAndRemoveFlagDAL(CurrUserObj).SaveFinancialFlagDetails(vSetAndRemoveFlagSCParam);
                    break;
                case "SetGSTFlag":
                case "RemoveGSTFlag":
                    ReturnData = new SetAndRemoveFlagDAL(CurrUserObj).SaveGSTFlagDetails(vSetAndRemoveFlagSCParam);
                    break;
            }

            return ReturnData;
        }

        #endregion

        #region Fill Object

        /// <summary>
        /// Digital rows read CPOAID and CEMAILADDRESS, take branch and family names from columns
        /// BRANCHNAME and FAMILYNAME, and also read CDIGITALSTATUS.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveDigitalFlag(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mSetAndRemoveFlagSC = null;
            if (!vDbDataReader.HasRows) return null;

            // ToList reads all rows of the current result set while the reader is still open
            // inside the callback.
            mSetAndRemoveFlagSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new SetAndRemoveFlagSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME"),
                CDIGITALSTATUS = ReaderHelper.GetString(dr, "CDIGITALSTATUS"),
            }).ToList();
            return mSetAndRemoveFlagSC;
        }
        /// <summary>
        /// Internet client rows take CPOAID from column POA, read no email, and add
        /// cinternettradingclient.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveInternetClientFlag(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mSetAndRemoveFlagSC = null;
            if (!vDbDataReader.HasRows) return null;

            mSetAndRemoveFlagSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new SetAndRemoveFlagSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CPOAID = ReaderHelper.GetString(dr, "POA"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME"),
                cinternettradingclient = ReaderHelper.GetString(dr, "cinternettradingclient"),
            }).ToList();
            return mSetAndRemoveFlagSC;
        }
        /// <summary>
        /// Finance rows also read POA into CPOAID and add FINANCETRANSFER, a nullable
        /// DEFFECTIVEENDDATE and three customer status columns.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveFinanceTransferFlag(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mSetAndRemoveFlagSC = null;
            if (!vDbDataReader.HasRows) return null;

            mSetAndRemoveFlagSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new SetAndRemoveFlagSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CPOAID = ReaderHelper.GetString(dr, "POA"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME"),
                CFINANCETRANSFER=ReaderHelper.GetString(dr,"FINANCETRANSFER"),   
                DEFFECTIVEENDDATE = ReaderHelper.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                ccustomerproductstatus = ReaderHelper.GetString(dr, "ccustomerproductstatus"),
                ccustomerstatus = ReaderHelper.GetString(dr, "ccustomerstatus"),
                ccustomersubstatus = ReaderHelper.GetString(dr, "ccustomersubstatus"),
            }).ToList();
            return mSetAndRemoveFlagSC;
        }
        /// <summary>
        /// GST rows use the same columns as digital rows except CDIGITALSTATUS, so nothing specific
        /// to this flag kind is read.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveGSTFlag(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mSetAndRemoveFlagSC = null;
            if (!vDbDataReader.HasRows) return null;

            mSetAndRemoveFlagSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new SetAndRemoveFlagSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE"),
                CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
                CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME"),
                CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME"),

            }).ToList();
            return mSetAndRemoveFlagSC;
        }
        #endregion
    }
}
