/*
 * Generates an ODIN export by delegating to a data-layer exporter built with the stored user. The
 * returned string and file name come straight from that exporter.
 */
using BelmeRa.Model.Export;
using System.Windows.Forms;

namespace BLL.File
{
    public sealed class ExportODINFileBLL
    {
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportODINFileBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Generate Export ODIN File
        public string ExportODINFile(TempODINFileSC vTempODINFileSC, out string vFileName)
        {
            vFileName = string.Empty;
            string vReturnResult = string.Empty;
            // A new exporter is created on each call, so this class keeps no exporter between
            // exports.
            DAL.File.ExportODINFileDAL vODINFileTransactionDAL = new DAL.File.ExportODINFileDAL(CurrUserObj);
            vReturnResult = vODINFileTransactionDAL.ExportODINFile(vTempODINFileSC, out vFileName);
            return vReturnResult;
        }

        #endregion Generate Export ODIN File

    }
}
