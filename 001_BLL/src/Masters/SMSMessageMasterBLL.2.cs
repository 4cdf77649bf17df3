#region USING

using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using static DAL.DALBase;
using DAL.Masters;
using DAL;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;


#endregion

namespace BLL.Masters
{
    /// <summary>
    /// BLL class for database related operation on Slip SMSMessageMaster
    /// </summary>
	public class SMSMessageMasterBLL
    {
        /// <summary>
        /// Private property containing the UserSC object
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Parametrized constructor that initializes the private CurrUserObj
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public SMSMessageMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>        
        /// Gets the SMSMessageMaster information
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetSMSMessageMaster()
        {
            // Returns every SMS template row as a compressed response. The template list is null
            // when the procedure returns no rows.
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            List<SMSMessageMasterSC> mSMSMessageMasterSC = null;

            SMSMessageMasterDAL mSMSMessageMasterDAL = new SMSMessageMasterDAL(CurrUserObj);
            // The reader is only valid inside this callback. The list must be fully built here,
            // which FillSMSMessageMasterSC does through ToList.
            mSMSMessageMasterDAL.GetSMSMessageMaster(
                     new BorrowReader
                     (vReader =>
                     {
                         string[] mRecColumns = ReaderHelper.GetColumnNames(vReader);
                         mSMSMessageMasterSC = FillSMSMessageMasterSC(vReader);

                     }));

            // A single collection is added, so the receiver finds the templates at the first
            // position.
            mListContainer.AddCollection(mSMSMessageMasterSC);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;            
        }

        /// <summary>
        /// BLL method for saving of data
        /// </summary>
        /// <param name="vSMSMessageMasterSC">SMSMessageMaster Model Object</param>
        /// <param name="vUact">Operation type String</param>
        /// <returns></returns>
        public string SaveSMSMessageMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            // The DAL result is passed through unchanged. The meaning of vUact and of the returned
            // code is defined by the data layer, not here.
            string errorCode = string.Empty;

            SMSMessageMasterDAL mSMSMessageMasterDAL = new SMSMessageMasterDAL(CurrUserObj);
            errorCode = mSMSMessageMasterDAL.SaveSMSMessageMaster(vSMSMessageMasterSC, vUact);
            
            
            return errorCode;
        }
        /// <summary>
        /// Read SMSMessageMaster results returned from procedure
        /// </summary>
        /// <param name="vDbDataReader">Stream of data returned from procedure</param>
        private static List<SMSMessageMasterSC> FillSMSMessageMasterSC(DbDataReader vDbDataReader)
        {

            // Maps output type, description and message text for each template. Returns null, not
            // an empty list, when the reader has no rows.
            List<SMSMessageMasterSC> mSMSMessageMasterSC = null;

            if (vDbDataReader.HasRows == false)
                return null;

            mSMSMessageMasterSC = vDbDataReader
                                    .Cast<DbDataRecord>()
                                    .Select(
                                        dr =>
                                        new SMSMessageMasterSC
                                        {
                                            NSMSOUTPUTTYPE = dr.GetInt32("NSMSOUTPUTTYPE"),
                                            CSMSOUTPUTDESC = dr.GetString("CSMSOUTPUTDESC"),
                                            CSMSMESSAGE = dr.GetString("CSMSMESSAGE")
                                        }
                                      )
                                    .ToList();
            return mSMSMessageMasterSC;
        }
    }
}
