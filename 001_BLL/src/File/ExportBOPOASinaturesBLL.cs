/*
 * Fetches signature export data for accounts and POAs. The parameter object goes to
 * ExportBOPOASinaturesDAL, its reader is passed to Analyser.AnalyseColumnNames, and the response
 * is the BLLCompressor serialization of the container built here.
 */
using Model.Export;
using DAL;
using DAL.File;

namespace BLL.File
{
    public class ExportBOPOASinaturesBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportBOPOASinaturesBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetExportBOPOASinatures(TempBOPOAParamSC vTempBOPOAParamSC)
        {
            Model.ServiceResponse mBOPOAResp = null;
            Model.ListContainer mBOPOAContainer = new Model.ListContainer();

            DAL.ExportBOPOASinaturesDAL mExpBOPOALDAL = new DAL.ExportBOPOASinaturesDAL(CurrUserObj);
            mExpBOPOALDAL.GetExportBOPOASinatures(vTempBOPOAParamSC,
                vReader =>
                {
                    Analyser.AnalyseColumnNames(vReader);
                });
            mBOPOAResp = BLLCompressor.Serialize(ref mBOPOAContainer);
            return mBOPOAResp;
        }
    }
}
