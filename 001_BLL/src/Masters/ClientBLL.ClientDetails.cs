/*
 * Builds the client-details response for a firm and an optional client BO ID. When an ID is given,
 * two DAL checks run first and may raise user messages. The DAL then streams rows into a container
 * through a callback, transaction windows also get the firm's Insta BO ID list, and the container
 * is serialized into the returned ServiceResponse.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using BelmeRa.Model.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

using DAL;
using DAL.Masters;

using Ionic.Zip;
using System.Web;



namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// The user given here is passed to each ClientDAL this class creates.
        /// </summary>
        public ClientBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetClientDetails(int vFirmNumber, string vClientBOID, string vPagerOption,
            string vCalledToZoom, string vModifyForCDSL, string vCONFORMLOAD, string vCSEARCHONINSTREF, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mContainer = null;
            List<string> InstaBOIDList = null;
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);

            if (!string.IsNullOrWhiteSpace(vClientBOID))
            {
                // The first argument is true when vCSEARCHONINSTREF or vCalledToZoom is "Y". The
                // result is compared with "y" case-insensitively.
                var isInstaBO = mClientDAL.CheckForInstaBOID(vCSEARCHONINSTREF == "Y" || vCalledToZoom == "Y", vFirmNumber, vClientBOID);
                if (isInstaBO.ToLower().Equals("y"))
                {
                    // The message is sent only for the Masters window when vCSEARCHONINSTREF is
                    // "Y".
                    if (vWindowType == WindowType.Masters && vCSEARCHONINSTREF == "Y") DALException.SendMessage("This Is a Insta Bo ID Account, Please Check This ID In Insta Bo Form");
                }

                string mCount = mClientDAL.CheckForDPH1BOID(vCSEARCHONINSTREF == "Y" || vCalledToZoom == "Y", vFirmNumber, vClientBOID);
                // mCount is parsed as Int16, so "3" gives 3 and a null string gives 0. The message
                // is sent only when vModifyForCDSL is "Y".
                if (Convert.ToInt16(mCount) > 0 && vModifyForCDSL == "Y")
                {
                    DALException.SendMessage("Some Exported Batchs found for this Client Id , Please Check This ID ");
                }
            }

            mClientDAL.GetClientDetails(vFirmNumber, vClientBOID, vPagerOption, vCalledToZoom, vModifyForCDSL, vCONFORMLOAD, vCSEARCHONINSTREF,
            delegate (DbDataReader vReader)
            {
                // The second argument is true when no client ID was given.
                mContainer = FillAllData(vReader, string.IsNullOrEmpty(vClientBOID), vPagerOption);
            });

            if ((vWindowType == WindowType.Transcation))
            {
                mClientDAL.GetInstaBOIDList(vFirmNumber,
                delegate (DbDataReader Reader)
                {
                    InstaBOIDList = FillInstaBOIDList(Reader);
                });
                // The list is added under the key "InstaAccount", next to the detail data.
                mContainer.Add("InstaAccount", InstaBOIDList);
            }

            mServiceResponse = BLLCompressor.Serialize(ref mContainer);
            return mServiceResponse;
        }
    }
}
