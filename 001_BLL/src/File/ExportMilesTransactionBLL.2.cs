/*
 * Hands the transaction export criteria to a data-layer exporter created for the current user and
 * returns the exporter's result string plus the file name it reports.
 */
using BelmeRa.Model.Export;

namespace BLL.File
{
    public sealed class ExportMilesTransactionBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportMilesTransactionBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Export Miles Transaction
        public string ExportMilesTransaction(TempExportMilesTransSC vTempExportMilesTransSC, out string vFileName)
        {
            // Required initial value for the out parameter; the data-layer call replaces it.
            vFileName = string.Empty;
            string vReturnResult = string.Empty;
            BelmeRa.DAL.File.ExportMilesTransactionDAL vExportMilesTransactionDAL = new BelmeRa.DAL.File.ExportMilesTransactionDAL(CurrUserObj);
            vReturnResult = vExportMilesTransactionDAL.ExportMilesTransaction(vTempExportMilesTransSC, out vFileName);
            return vReturnResult;
        }
        #endregion Export Miles Transaction

    }
}
