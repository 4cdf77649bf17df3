/*
 * Loads a firm's general ledger accounts together with the list of account groups, and saves an
 * account. The load callback reads two result sets in order, accounts then groups, and maps each
 * with a static helper. It packs them into a container at fixed positions and compresses it for
 * the response. The save passes the account and action code straight to the data layer and returns
 * its result string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Masters;
using System.Data.Common;
using System.ServiceModel;
using DAL.Masters;
namespace BLL.Masters
{
    public class GeneralAccountsBLL
    {
        #region PROPERTY DECLARATION

        private UserSC CurrUserObj { get; set; }

        #endregion PROPERTY DECLARATION

        #region CONSTRUCTOR

        public GeneralAccountsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion CONSTRUCTOR

        /// <summary>
        /// Slot 0 holds the accounts and slot 1 the groups. Either is null when its result set has
        /// no rows.
        /// </summary>
        public ServiceResponse GetGeneralAccounts(Int32 vFirmnumber)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            GeneralAccountsDAL vGeneralAccountsDAL = null;
            List<GeneralAccountsSC> mGeneralAccountsSC = null;
            List<GroupSC> mFillGroupSC = null;

            vListContainer = new ListContainer();
            vGeneralAccountsDAL = new GeneralAccountsDAL(CurrUserObj);

            vGeneralAccountsDAL.GetGeneralAccounts(vFirmnumber,
                delegate(DbDataReader vReader)
                {
                    mGeneralAccountsSC = FillGeneralAccounts(vReader);
                    // This must come after the accounts set is fully read, which the mapper's
                    // ToList ensures. Without it, the groups mapper would read the accounts set.
                    vReader.NextResult();
                    mFillGroupSC = FillGroupSC(vReader);
                });
            vListContainer.AddCollection(new Object[] { mGeneralAccountsSC,
                                                        mFillGroupSC});
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            return vServiceResponse;
        }

        public string SaveGeneralAccounts(GeneralAccountsSC vGeneralAccountsSC, string vUAct)
        {
            string output = string.Empty;
            GeneralAccountsDAL vGeneralAccountsDAL = new GeneralAccountsDAL(CurrUserObj);
            output = vGeneralAccountsDAL.SaveGeneralAccounts(vGeneralAccountsSC, vUAct);
            return output;
        }

        #region BLL METHODS

        /// <summary>
        /// Maps one account per row, or returns null rather than an empty list when there are no
        /// rows.
        /// </summary>
        static List<GeneralAccountsSC> FillGeneralAccounts(DbDataReader vDbDataReader)
        {
            List<GeneralAccountsSC> vGeneralAccountsSC = null;
            if (!vDbDataReader.HasRows) return null;

            vGeneralAccountsSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GeneralAccountsSC
            {
                NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CACCOUNTCODE = ReaderHelper.GetString(dr, "CACCOUNTCODE"),
                CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                CGROUPCODE = ReaderHelper.GetString(dr, "CGROUPCODE"),
                CGSTNUMBER = ReaderHelper.GetString(dr, "CGSTNUMBER"),
                CPHONENUMBER = ReaderHelper.GetString(dr, "CPHONENUMBER"),
                CPANNUMBER = ReaderHelper.GetString(dr, "CPANNUMBER"),
                CSUBGROUPCODE = ReaderHelper.GetString(dr, "CSUBGROUPCODE"),
                CLDACCOUNTCODE = ReaderHelper.GetString(dr, "CLDACCOUNTCODE"),

            }).ToList();

            return vGeneralAccountsSC;
        }

        /// <summary>
        /// The group set uses the column names "Group Type" and "Account Group Name", which are
        /// mapped to the group code and name. Renaming those columns breaks this mapping.
        /// </summary>
        static List<GroupSC> FillGroupSC(DbDataReader vDbDataReader)
        {
            List<GroupSC> vGroupSC = null;
            if (!vDbDataReader.HasRows) return null;

            vGroupSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new GroupSC
            {
                CGROUPCODE = ReaderHelper.GetString(dr, "Group Type"),
                CGROUPNAME = ReaderHelper.GetString(dr, "Account Group Name"),
            }).ToList();

            return vGroupSC;
        }

        #endregion BLL METHODS
    }
}
