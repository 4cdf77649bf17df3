/*
 * Reads and saves account sub-groups for the current user. GetAccountSubGroup has
 * AccountSubGroupDAL call back with a reader, maps its rows to SubGroupSC objects that carry only
 * a code and a name, and serializes the list inside a ListContainer into a ServiceResponse.
 * SaveAccountSubGroup passes the model and action string straight to the DAL and returns its
 * string result.
 */
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public class AccountSubGroupBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }
        #endregion Properties

        #region Constructors

        public AccountSubGroupBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors


        /// <summary>
        /// GetAccountSubGroup
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetAccountSubGroup()
        {
            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = null;
            List<BelmeRa.Model.Masters.SubGroupSC> mSubGroupSC = null;
            DAL.Masters.AccountSubGroupDAL lAccountSubGroupDAL = null;


            lListContainer = new ListContainer();
            lAccountSubGroupDAL = new DAL.Masters.AccountSubGroupDAL(CurrUserObj);
            // The list is assigned only inside the callback; if the DAL never calls it, a null
            // list goes into the container.
            lAccountSubGroupDAL.GetAccountSubGroup(vReader =>
            {
                mSubGroupSC = FillAccountSubGroup(vReader);
            });

            lListContainer.AddCollection(mSubGroupSC);

            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// SaveAccountSubGroup
        /// </summary>
        /// <param name="vSubGroupSC"></param>
        /// <param name="vUAct"></param>
        /// <returns></returns>
        public string SaveAccountSubGroup(BelmeRa.Model.Masters.SubGroupSC vSubGroupSC, string vUAct)
        {
            // No file conversion or checks happen on this path; the DAL's reply string is returned
            // as it is.
            return new DAL.Masters.AccountSubGroupDAL(CurrUserObj).SaveAccountSubGroup(vSubGroupSC, vUAct);
        }


        #region Private method

        /// <summary>
        /// FillAccountSubGroup
        /// </summary>   
        /// <param name="vDbDataReader"></param> 
        /// <returns></returns>
        private static List<BelmeRa.Model.Masters.SubGroupSC> FillAccountSubGroup(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.Masters.SubGroupSC> mSubGroupSC = null;

            if (vDbDataReader.HasRows)
            {
                mSubGroupSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new BelmeRa.Model.Masters.SubGroupSC
                {
                    CSUBGROUPCODE = ReaderHelper.GetString(dr, "CSUBGROUPCODE"),
                    CSUBGROUPNAME = ReaderHelper.GetString(dr, "CSUBGROUPNAME"),


                }).ToList();
                return mSubGroupSC;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
