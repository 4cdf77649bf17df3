/*
 * Saves transaction email body details through the DAL and returns the DAL's list of status
 * strings, wrapped in a ListContainer and serialized into a ServiceResponse.
 */
using System.Collections.Generic;
using System.Data.Common;
using static DAL.DALBase;
using BelmeRa.DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;

namespace BLL.Utilities
{
   public sealed class SaveTranEmailBodyDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public SaveTranEmailBodyDetailsBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse SaveTranEmailBodyDetails(EmailTranBodySC vEmailTranBodySC)
        {
            ServiceResponse mServiceResponse = null;
            List<string> status = null;
            SaveTranEmailBodyDetailsDAL mSaveTranEmailDAL = new SaveTranEmailBodyDetailsDAL(CurrUserObj);
            ListContainer mListContainerObj = new ListContainer();
            // The model is passed to the DAL unchanged, and the status list it returns goes into
            // the container as is.
            status = mSaveTranEmailDAL.SaveTranEmailBodyDetails(vEmailTranBodySC);
         
            mListContainerObj.Add(status);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainerObj);
            return mServiceResponse;
        }

        
    }
}
