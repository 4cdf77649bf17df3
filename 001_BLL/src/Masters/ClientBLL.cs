/*
 * Loads one client account's details into a ClientDetailsState whose reader callbacks the data
 * layer invokes, then returns that state's container serialized by BLLCompressor. A non-blank BOID
 * is first checked against the instant-opened accounts. For the instant-account window, the list
 * of those accounts is read into the same state and added to the container. Each later step reads
 * what an earlier reader left in the state.
 */
using System;
using System.Web;
using Model;
using DAL.Masters;
using System.Security.Cryptography;
using DAL.DALBase;
using System.Data.SqlClient;
using Model.Masters.Client;
using Model.Masters;
using DAL;

namespace BLL.Masters
{
	public sealed partial class ClientBLL
	{
		private Model.Authentication.UserSC _CurrUserObj;

		private Model.Authentication.UserSC CurrUserObj
		{
			get { return _CurrUserObj; }
			set { _CurrUserObj = value; }
		}

		public ClientBLL(Model.Authentication.UserSC vCurrUserObj)
		{
			CurrUserObj = vCurrUserObj;
		}

		public ServiceResponse GetClientDetails(int vFirmNumber, string vClientBOID, string vPagerOption, string vCalledToZoom, string vModifyForCDSL, string vCONFORMLOAD, string vCSEARCHONINSTREF, WindowType vWindowType)
		{
			// mContainer starts null, so the Add under "InstaAccount" and the final Serialize
			// depend on the reader callbacks having filled it.
			ClientDetailsState state = new ClientDetailsState();
			state.vClientBOID = vClientBOID;
			state.vPagerOption = vPagerOption;
			state.Owner = this;
			state.mContainer = null;
			state.InstaBOIDList = null;

			ClientDAL clientDal = new ClientDAL(CurrUserObj);

			if (!string.IsNullOrWhiteSpace(state.vClientBOID))
			{
				// Either flag being exactly "Y" turns this on, e.g. a zoom call with the search
				// flag "N".
				bool searchInInstaList = vCSEARCHONINSTREF == "Y" || vCalledToZoom == "Y";
				string isInstaBOID = clientDal.CheckForInstaBOID(searchInInstaList, vFirmNumber, state.vClientBOID);
				// The warning is raised only for the regular client window with the search flag
				// "Y".
				if (isInstaBOID.ToLower().Equals("y") && vWindowType == WindowType.ClientMaster && vCSEARCHONINSTREF == "Y")
				{
					DALException.SendMessage("This Is a Insta Bo ID Account, Please Check This ID In Insta Bo Form");
				}
			}

			clientDal.GetClientDetails(vFirmNumber, state.vClientBOID, state.vPagerOption, vCalledToZoom, vModifyForCDSL, vCONFORMLOAD, vCSEARCHONINSTREF, new BorrowReader(state.ReadClientDetails));

			if (vWindowType == WindowType.InstaBOClientMaster)
			{
				clientDal.GetInstaBOIDList(vFirmNumber, new BorrowReader(state.ReadInstaBOIDList));
				state.mContainer.Add("InstaAccount", (object)state.InstaBOIDList);
			}

			return BLLCompressor.Serialize(ref state.mContainer);
		}
	}
}
