/*
 * Saves a client modification. First, each non-blank import file name on the request is replaced
 * by the result of GenerateCSVFile, and any supplied signature images are uploaded. Then the
 * updated request is passed to the modify DAL together with the firm number, action and selected
 * option. The string the DAL returns is handed straight back to the caller.
 */
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters.Client;
using System.Collections.Generic;
using static BLL.BLLCompressor;
using System.Data.Common;
namespace BLL.Masters
{
    public sealed class ClientModifyBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ClientModifyBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public string SaveClientModify(ClientParamSC vClientParamSC, int vFirmnumber, string vUAct, string vOptionSelected)
		{
			string mResult = string.Empty;
            // Only non-blank names are converted; blank or null names reach the DAL unchanged.
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName1)) vClientParamSC.iCImportFileName1 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName1);
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName3)) vClientParamSC.iCImportFileName3 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName3);
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName4)) vClientParamSC.iCImportFileName4 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName4);
            // When the image map is null, the uploads are skipped; otherwise each key and its
            // bytes are uploaded before the DAL save runs.
            if (vClientParamSC.ModifyBOSingnatureImages != null)
            {
                foreach (KeyValuePair<string, byte[]> KeyValue in vClientParamSC.ModifyBOSingnatureImages)
                {
                    UploadFileBLL.UploadImage(KeyValue.Key, KeyValue.Value, false);
                }
            } 
            if (!string.IsNullOrWhiteSpace(vClientParamSC.iCImportFileName10)) vClientParamSC.iCImportFileName10 = UploadFileBLL.GenerateCSVFile(vClientParamSC.iCImportFileName10);    
			mResult = new ClientModifyDAL(CurrUserObj).SaveClientModify(vClientParamSC, vFirmnumber, vUAct, vOptionSelected);
			return mResult;
		}
    }
}
