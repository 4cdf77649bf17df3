/*
 * Passes the holding export criteria, together with the user given at construction, to a new
 * data-layer exporter and returns its result string and the file name it sets.
 */
using BelmeRa.Model.Export;
using System.Windows.Forms;

namespace BLL.File
{
    public sealed class ExportMilesHoldingBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportMilesHoldingBLL(BelmeRa.Model.Authentication.UserSC vCueeUserObj)
        {
            CurrUserObj = vCueeUserObj;
        }

        public string ExportMilesHolding(TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {

            // Overwritten by the out argument of the call below.
            vFileName = string.Empty;
            BelmeRa.DAL.File.ExportMilesHoldingDAL vExportMilesHoldingDAL = new BelmeRa.DAL.File.ExportMilesHoldingDAL(CurrUserObj);
            string vFileResult = vExportMilesHoldingDAL.ExportMilesHolding(vTempExportMilesTransSC, out vFileName);
            return vFileResult;

        }
    }
}
