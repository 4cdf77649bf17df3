using System;
using BelmeRa.Model;
using BelmeRa.Model.Export;

namespace BLL.File
{
    /// <summary>
    /// Created On 28-Sep-2023
    /// Handle Everything related to Export BO POA Signatures
    /// </summary>
    public class ExportBOPOASinaturesBLL
    {
        BelmeRa.Model.Authentication.UserSC CurrUserObj { set; get; }

        public ExportBOPOASinaturesBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }        

        /// <summary>
        /// DateTime : 28/09/2023
        /// Description : Reads the BO POA Signatures data for the given parameters and returns an empty list container
        /// </summary>
        /// <param name="vTempBOPOAParamSC"></param>
        /// <returns></returns>
        public BelmeRa.Model.ServiceResponse GetExportBOPOASinatures(BelmeRa.Model.Export.TempBOPOAParamSC vTempBOPOAParamSC)
        {
            BelmeRa.Model.ServiceResponse _ServiceResponse = null;
           BelmeRa.Model.ListContainer _ListContainer = new BelmeRa.Model.ListContainer();

            DAL.ExportBOPOASinaturesDAL mExportBOPOASinaturesDAL = new DAL.ExportBOPOASinaturesDAL(CurrUserObj);
            mExportBOPOASinaturesDAL.GetExportBOPOASinatures(vTempBOPOAParamSC,
               delegate (System.Data.Common.DbDataReader vReader)
               {
                  // The reader is only passed to column-name analysis; none of its rows are copied
                  // into the response.
                  DAL.Analyser.AnalyseColumnNames(vReader);

               });
            // Serialized empty whatever the query returned.
            _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
            return _ServiceResponse;
        }


    }
}
