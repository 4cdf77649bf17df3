/*
 * Saves a client modification after preparing its attachments. Each non-blank import file name
 * among 1, 3, 4 and 10 is replaced on the parameter by the name GenerateCSVFile returns, and each
 * signature image is uploaded. The prepared parameter then goes to ClientModifyDAL with the firm
 * number, action and option. Nothing is wrapped in a try block, so a failing conversion or upload
 * stops the save before the data layer is called.
 */
using Model.Masters.Client;
using Model;
using System.ServiceModel;
using DAL.DALBase;
using System.Data.Common;
using System.Data.SqlClient;
using DAL.Masters;
using Model.Enum;
using DAL;
using Model.Authentication;

namespace BLL.Masters
{
    public sealed class ClientModifyBLL
    {
        private UserSC mCurrUserObj;

        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }
        public ClientModifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public string SaveClientModify(ClientParamSC vClientParamSC, int vFirmnumber, string vUAct,string vOptionSelected)
        {
            string lResult = string.Empty;
            // Null, empty or whitespace names are left untouched and reach the data layer
            // unchanged.
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName1))
                vClientParamSC.iCImportFileName1 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName1);
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName3))
                vClientParamSC.iCImportFileName3 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName3);
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName4))
                vClientParamSC.iCImportFileName4 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName4);
            // A null image collection is skipped. Each entry's key and value are passed to
            // UploadImage with false.
            if (vClientParamSC.ModifyBOSingnatureImages != null)
            {
                foreach (var item in vClientParamSC.ModifyBOSingnatureImages)
                {
                    UploadFileBLL.UploadImage(item.Key, item.Value,false);
                }
            }
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName10))
                vClientParamSC.iCImportFileName10 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName10);
            // The data layer's result string is returned unchanged.
            lResult = new DAL.Masters.ClientModifyDAL(CurrUserObj).SaveClientModify(vClientParamSC, vFirmnumber, vUAct, vOptionSelected);
            return lResult;
        }
    }
}
