/*
 * Routes a request to set or remove one of four client flags to the matching data-access call and
 * returns that call's message string. Each set and remove pair shares one DAL method, so the
 * direction travels only inside the parameter object the DAL receives. The user captured at
 * construction is handed to a new SetAndRemoveFlagDAL on every save. The private mapping helpers
 * turn a DbDataReader into SetAndRemoveFlagSC lists for each flag type, and they return null
 * rather than an empty list when there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.AddOnUtility;
using System.Data;
using System.Data.Common;
using BLL;
using DAL.DALBase;
using DAL.AddOnUtility;
using DAL;
using Utility;

namespace BLL.AddOnUtility
{
    public sealed class SetAndRemoveFlagBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to every DAL instance this class creates, so all
        /// saves run as the same user.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public SetAndRemoveFlagBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Saves the flag details (Set & Remove)
        /// </summary>
        /// <returns></returns>
        public string SaveSetAndRemoveFlagDetails(SetAndRemoveFlagSCParam vSetAndRemoveFlagSCParam)
        {
            // Stays empty when the window type matches none of the cases, so an unknown or null
            // CWINDOWTYPE returns an empty string instead of failing.
            String retMsg = String.Empty;

            // Matching is exact and case-sensitive, and there is no default branch, so a null or
            // misspelled window type falls through silently; a null parameter object throws
            // NullReferenceException here.
            switch (vSetAndRemoveFlagSCParam.CWINDOWTYPE)
            {
                // Both set and remove reach the same DAL method with the whole parameter object,
                // CWINDOWTYPE included, so which way the flag moves is decided in the DAL.
                case "SetDigitalFlag":
                case "RemoveDigitalFlag":
                    retMsg = new SetAndRemoveFlagDAL(CurrUserObj).SaveDigitalFlagDetails(vSetAndRemoveFlagSCParam);
                    break;

                case "SetInternetClientFlag":
                case "RemoveInternetClientFlag":
                    retMsg = new SetAndRemoveFlagDAL(CurrUserObj).SaveInternetClientFlagDetails(vSetAndRemoveFlagSCParam);
                    break;

                // The DAL method for this pair is named SaveFinancialFlagDetails, not after the
                // case label, so a new flag type has to be wired to its DAL method by hand.
                case "SetFinanceTransferFlag":
                case "RemoveFinanceTransferFlag":
                    retMsg = new SetAndRemoveFlagDAL(CurrUserObj).SaveFinancialFlagDetails(vSetAndRemoveFlagSCParam);
                    break;

                case "SetGSTFlag":
                case "RemoveGSTFlag":
                    retMsg = new SetAndRemoveFlagDAL(CurrUserObj).SaveGSTFlagDetails(vSetAndRemoveFlagSCParam);
                    break;
            }

            // Returns the DAL's message unchanged; this layer adds no success or failure wrapping
            // of its own.
            return retMsg;
        }

        #region Private Methods
        /// <summary>
        /// Maps each row of the digital-flag result set to a SetAndRemoveFlagSC. The branch and
        /// family columns are read as BRANCHNAME and FAMILYNAME, while the model properties carry a
        /// C prefix. Returns null, not an empty list, when the reader has no rows, so callers must
        /// check for null.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveDigitalFlag(DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mlistSetAndRemoveFlagSC = null;
            if (vDbDataReader.HasRows)
            {
                // Cast<DbDataRecord> walks the forward-only reader once, and ToList forces that
                // single pass inside this method, so every row is read before control returns to
                // whoever owns the reader.
                mlistSetAndRemoveFlagSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new SetAndRemoveFlagSC
                                           {
                                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                                               ,
                                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                                               ,
                                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                                               ,
                                               CPOAID = ReaderHelper.GetString(dr, "CPOAID")
                                               ,
                                               CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS")
                                               ,
                                               CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME")
                                               ,
                                               CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME")
                                               ,
                                               CDIGITALSTATUS = ReaderHelper.GetString(dr, "CDIGITALSTATUS")
                                               ,
                                           }).ToList();
            }
            else
            {
                return null;
            }
            return mlistSetAndRemoveFlagSC;
        }

        /// <summary>
        /// Has the same shape as the digital mapper, but CPOAID is read from a column named POA
        /// instead of CPOAID. It also reads no email column and takes the flag value from
        /// cinternettradingclient, so a query feeding it must use these exact column names.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveInternetClientFlag(DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mlistSetAndRemoveFlagSC = null;
            if (vDbDataReader.HasRows)
            {
                mlistSetAndRemoveFlagSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new SetAndRemoveFlagSC
                                           {
                                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                                               ,
                                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                                               ,
                                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                                               ,
                                               CPOAID = ReaderHelper.GetString(dr, "POA")
                                               ,
                                               CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME")
                                               ,
                                               CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME")
                                               ,
                                               cinternettradingclient = ReaderHelper.GetString(dr, "cinternettradingclient")
                                               ,
                                           }).ToList();
            }
            else
            {
                return null;
            }
            return mlistSetAndRemoveFlagSC;


        }
        /// <summary>
        /// Reads CPOAID from POA like the internet mapper and adds FINANCETRANSFER, three customer
        /// status columns and DEFFECTIVEENDDATE. The end date is read as a nullable date, so rows
        /// without an end date map without a date value.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveFinanceTransferFlag(DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mlistSetAndRemoveFlagSC = null;
            if (vDbDataReader.HasRows)
            {
                mlistSetAndRemoveFlagSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new SetAndRemoveFlagSC
                                           {
                                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                                               ,
                                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                                               ,
                                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                                               ,
                                               CPOAID = ReaderHelper.GetString(dr, "POA")
                                               ,
                                               CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME")
                                               ,
                                               CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME")
                                               ,
                                               CFINANCETRANSFER = ReaderHelper.GetString(dr, "FINANCETRANSFER")
                                               ,
                                               DEFFECTIVEENDDATE = ReaderHelper.GetNullableDateTime(dr, "DEFFECTIVEENDDATE")
                                               ,
                                               ccustomerproductstatus = ReaderHelper.GetString(dr, "ccustomerproductstatus")
                                               ,
                                               ccustomerstatus = ReaderHelper.GetString(dr, "ccustomerstatus")
                                               ,
                                               ccustomersubstatus = ReaderHelper.GetString(dr, "ccustomersubstatus")
                                           }).ToList();
            }
            else
            {
                return null;
            }
            return mlistSetAndRemoveFlagSC;
        }

        /// <summary>
        /// Reads the same columns as the digital mapper, CPOAID and CEMAILADDRESS included, but no
        /// status column, so the GST flag's current value is not carried onto the result objects.
        /// </summary>
        private static List<SetAndRemoveFlagSC> FillSetAndRemoveGSTFlag(DbDataReader vDbDataReader)
        {
            List<SetAndRemoveFlagSC> mlistSetAndRemoveFlagSC = null;
            if (vDbDataReader.HasRows)
            {
                mlistSetAndRemoveFlagSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new SetAndRemoveFlagSC
                                           {
                                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                                               ,
                                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
                                               ,
                                               CLDCLIENTCODE = ReaderHelper.GetString(dr, "CLDCLIENTCODE")
                                               ,
                                               CPOAID = ReaderHelper.GetString(dr, "CPOAID")
                                               ,
                                               CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS")
                                               ,
                                               CBRANCHNAME = ReaderHelper.GetString(dr, "BRANCHNAME")
                                               ,
                                               CFAMILYNAME = ReaderHelper.GetString(dr, "FAMILYNAME")
                                               ,
                                           }).ToList();
            }
            else
            {
                return null;
            }
            return mlistSetAndRemoveFlagSC;
        }
        #endregion

    }
}
