/*
 * Reads account sub-groups through the DAL and returns them to the service as a compressed list
 * container, and passes sub-group saves straight to the DAL. Every DAL object is built with the
 * user held since construction, so each call runs as that user.
 */
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using Model;
using Model.Masters;
using DAL;
using Model.Authentication;
using DAL.Masters;
using DAL.DALBase;
using System.ServiceModel;
using System.Linq;
namespace BLL.Masters
{
    public class AccountSubGroupBLL
    {
        #region Constructor
       	/// <summary>
       	/// User handed to every DAL object this class creates; it is set once in the constructor.
       	/// </summary>
       	private UserSC CurrUserObj;

        public AccountSubGroupBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor

        #region GetAccountSubGroup
        public ServiceResponse GetAccountSubGroup()
        {
            ServiceResponse oServiceResponse = null;
            ListContainer oListContainer = null;
            AccountSubGroupDAL mAccountSubGroupDAL = null;
            List<SubGroupSC> mSubGroupSC = null;

            oListContainer = new ListContainer();
            mSubGroupSC = null;
            mAccountSubGroupDAL = new AccountSubGroupDAL(CurrUserObj);
            // The reader is usable only inside this callback, so the rows are turned into a list
            // here. If the callback never runs, the list stays null.
            mAccountSubGroupDAL.GetAccountSubGroup(vReader =>
            {
                mSubGroupSC = FillAccountSubGroup(vReader);
            }
            );
            oListContainer.AddCollection(new object[] { mSubGroupSC });
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref oListContainer);
            return oServiceResponse;
        }
        #endregion GetAccountSubGroup

        # region SaveAccountSubGroup
        public string SaveAccountSubGroup(SubGroupSC vSubGroupSC, string vUAct)
        {
            return new AccountSubGroupDAL(CurrUserObj).SaveAccountSubGroup(vSubGroupSC, vUAct);
        }
        #endregion SaveAccountSubGroup

        #region GetGeneralFunctions
        private static List<SubGroupSC> FillAccountSubGroup(DbDataReader vDbDataReader)
        {
            List<SubGroupSC> oSubGroupSC = new List<SubGroupSC>();
            // An empty result gives null rather than an empty list, so callers must check the
            // single item of the container for null.
            if (!vDbDataReader.HasRows)
                return null;

            oSubGroupSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.SubGroupSC
            {
                CSUBGROUPCODE = ReaderHelper.GetString(dr, "CSUBGROUPCODE"),
                CSUBGROUPNAME = ReaderHelper.GetString(dr, "CSUBGROUPNAME")
            }).ToList();

            return oSubGroupSC;
        }
        #endregion GetGeneralFunctions
    }
}
