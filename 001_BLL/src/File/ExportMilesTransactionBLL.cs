/*
 * Passes a transaction export request for the current user to ExportMilesTransactionDAL and
 * returns the DAL's result string as is, with the file name coming back through an out parameter.
 */
namespace BLL.File
{
    public sealed class ExportMilesTransactionBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportMilesTransactionBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public string ExportMilesTransaction(Model.Export.TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {
            // The out parameter must be assigned before the ref call below; it stays empty unless
            // the DAL sets it.
            vFileName = string.Empty;
            string mFileName = string.Empty;

            BelmeRa.DAL.File.ExportMilesTransactionDAL ExportMilesTransactionDALObj = new BelmeRa.DAL.File.ExportMilesTransactionDAL(this.CurrUserObj);

            mFileName = ExportMilesTransactionDALObj.ExportMilesTransaction(vTempExportMilesTransSC, ref vFileName);


            return mFileName;
        }
    }
}
