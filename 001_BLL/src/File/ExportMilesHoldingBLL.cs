/*
 * Passes a holding export request for the current user to ExportMilesHoldingDAL and returns the
 * DAL's result string unchanged, with the file name coming back through an out parameter.
 */
using System.IO;
using Model;

namespace BLL.File
{
    public sealed class ExportMilesHoldingBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportMilesHoldingBLL(Model.Authentication.UserSC vCueeUserObj)
        {
            this.CurrUserObj = vCueeUserObj;
        }

        public string ExportMilesHolding(Model.Export.TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {
            // The out parameter must be assigned before it can be passed by ref below; it stays
            // empty if the DAL leaves it untouched.
            vFileName = string.Empty;

            BelmeRa.DAL.File.ExportMilesHoldingDAL ExportMilesHoldingDALObj = new BelmeRa.DAL.File.ExportMilesHoldingDAL(this.CurrUserObj);

            string mFileName = ExportMilesHoldingDALObj.ExportMilesHolding(vTempExportMilesTransSC, ref vFileName);

            return mFileName;
        }

        
    }
}
