/*
 * Saves a CDSL charges variation record through CDSLChargesVariationDAL, built with the user given
 * at construction, and returns the DAL's string reply.
 */
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Masters.Client;
using DAL.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{
    public sealed class CDSLChargesVariationBLL
    {
        private UserSC CurrUserObj { get; set; }

        public CDSLChargesVariationBLL(UserSC vCurrUserObj) 
        {
            CurrUserObj = vCurrUserObj;
        }

        public string SaveCDSLChargesVariationDetails(CDSLChargesVariationSC vCDSLChargesVariationSC, string vIUACT)
        {
            string MRet = string.Empty;
            // Only a file name other than the empty string is passed through
            // UploadFileBLL.GenerateCSVFile. Its result is written back into the model before the
            // DAL save.
            if (vCDSLChargesVariationSC.CFILENAME != string.Empty)
            {
                vCDSLChargesVariationSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCDSLChargesVariationSC.CFILENAME);    
            }
            MRet = new CDSLChargesVariationDAL(CurrUserObj).SaveCDSLChargesVariationDetails(vCDSLChargesVariationSC, vIUACT);
            return MRet;
        }
    }
}
