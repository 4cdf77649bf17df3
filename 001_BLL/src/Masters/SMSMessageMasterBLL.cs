/*
 * Reads and saves SMS message templates on behalf of the user given at construction.
 * GetSMSMessageMaster runs the DAL query, maps its rows through FillSMSMessageMasterSC and packs
 * the list into a ServiceResponse through BLLCompressor. SaveSMSMessageMaster passes one template
 * straight to the DAL and returns the DAL's message text.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using Ionic.Zip;
using Model;
using Model.Authentication;
using Model.Masters;
using Ionic.Zlib;
using System.Data;
using Model.Masters.SlipManagement;
using DAL;
using DAL.Masters;

namespace BLL.Masters
{
    public class SMSMessageMasterBLL
    {
        #region Propeties

        /// <summary>
        /// Set once by the constructor and forwarded to each SMSMessageMasterDAL created here.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }

        #endregion Propeties

        #region Constructors
        public SMSMessageMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj; 
        }
        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Returns every template row in one response; when the query yields no rows, a null
        /// collection is added to the container rather than an empty one.
        /// </summary>
        public ServiceResponse GetSMSMessageMaster()
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            SMSMessageMasterDAL vSMSMessageMasterDAL = null;
            List<SMSMessageMasterSC> mSMSMessageMasterSC = null;

            vListContainer = new ListContainer();

            vSMSMessageMasterDAL = new SMSMessageMasterDAL(CurrUserObj);
            vSMSMessageMasterDAL.GetSMSMessageMaster(vReader =>
            {
                mSMSMessageMasterSC = FillSMSMessageMasterSC(vReader);
            });

            vListContainer.AddCollection(mSMSMessageMasterSC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Does no checking of its own: the template and vUact reach the DAL unchanged, and the
        /// DAL's returned string goes back to the caller as is.
        /// </summary>
        public string SaveSMSMessageMaster(SMSMessageMasterSC vSMSMessageMasterSC, string vUact)
        {
            string lcMessage = string.Empty;
            SMSMessageMasterDAL vSMSMessageMasterDAL = new SMSMessageMasterDAL(CurrUserObj);
            lcMessage = vSMSMessageMasterDAL.SaveSMSMessageMaster(vSMSMessageMasterSC,vUact);
            return lcMessage;
        }


        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Maps each row to its output type number, description and message text, reading all rows
        /// with ToList while the reader is open; returns null when the result has no rows.
        /// </summary>
        private static List<SMSMessageMasterSC> FillSMSMessageMasterSC(DbDataReader vDbDataReader)
        {
            List<SMSMessageMasterSC> mSMSMessageMasterSC = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            mSMSMessageMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new SMSMessageMasterSC
            {
                NSMSOUTPUTTYPE = ReaderHelper.GetInt32(dr, "NSMSOUTPUTTYPE"),
                CSMSOUTPUTDESC = ReaderHelper.GetString(dr, "CSMSOUTPUTDESC"),
                CSMSMESSAGE = ReaderHelper.GetString(dr, "CSMSMESSAGE"),
                
            }).ToList();
            return mSMSMessageMasterSC;
        }

        #endregion Private Methods
    }
}
