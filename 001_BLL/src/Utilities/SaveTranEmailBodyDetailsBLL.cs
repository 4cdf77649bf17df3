/*
 * Saves transaction e-mail body details through SaveTranEmailBodyDetailsDAL for the current user.
 * The list of strings the DAL returns is added to a ListContainer as its one entry. The container
 * is then serialized into the ServiceResponse sent back to the caller.
 */
namespace BLL.Utilities
{
	#region Using Directives

	using System.Collections.Generic;
	using System.Data.Common;
	using Model.Utilities;
	using Model.Security.MenuSetting;
	using Model.Authentication;
	using Model;
	using DbUtility;
	using DAL.DALBase;
	using DAL.Risk;
	using DAL.Security.MenuSetting;
	using DAL.Utilities;
	using BelmeRa.DAL.Utilities;
	#endregion

    public sealed class SaveTranEmailBodyDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public SaveTranEmailBodyDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

         public ServiceResponse SaveTranEmailBodyDetails(EmailTranBodySC vEmailTranBodySC)
        {
            ServiceResponse mServiceResponse = null;
            List<string> mstringList = null;

            SaveTranEmailBodyDetailsDAL mSaveTranEmailBodyDetailsDAL = new SaveTranEmailBodyDetailsDAL(CurrUserObj);
            ListContainer mListContainerObj = new ListContainer();
            // The DAL's returned list goes into the container as is, with no null or empty check.
            mstringList= mSaveTranEmailBodyDetailsDAL.SaveTranEmailBodyDetails(vEmailTranBodySC);
            mListContainerObj.Add(mstringList);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainerObj);
            return mServiceResponse;
        }
    }
}
