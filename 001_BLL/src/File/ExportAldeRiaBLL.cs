/*
 * Business-layer entry points for two LTCG exports. Each method builds a fresh data-layer exporter
 * bound to the current user, passes the criteria object through unchanged, and returns that
 * exporter's result string along with the file name it reports.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;
using System.Data.Common;
using BelmeRa.Model;
using BelmeRa.Model.Export;

namespace BLL.File
{
    public sealed class ExportAldeRiaBLL
    {
        /// <summary>
        /// User set at construction and handed to every data-layer exporter this class creates.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportAldeRiaBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Off Mkt Buyer - LTCG
        public string ExportOffMktLTCG(ExportAldeRiaSC vExportAldeRiaSC, out string vFileName)
        {
            // Assigned only because an out parameter must be set; the data-layer call below
            // overwrites it.
            vFileName = string.Empty;
            string vReturnResult = string.Empty;
            BelmeRa.DAL.File.ExportAldeRiaDAL vExportAldeRiaDAL = new BelmeRa.DAL.File.ExportAldeRiaDAL(CurrUserObj);
            vReturnResult = vExportAldeRiaDAL.ExportOffMktLTCG(vExportAldeRiaSC, out vFileName);
            return vReturnResult;
        }
        #endregion Off Mkt Buyer - LTCG

        #region Rights - LTCG
        public string ExportRightsLTCG(ExportAldeRiaSC vExportAldeRiaSC, out string vFileName)
        {
            vFileName = string.Empty;
            string vReturnResult = string.Empty;
            BelmeRa.DAL.File.ExportAldeRiaDAL vExportAldeRiaDAL = new BelmeRa.DAL.File.ExportAldeRiaDAL(CurrUserObj);
            vReturnResult = vExportAldeRiaDAL.ExportRightsLTCG(vExportAldeRiaSC, out vFileName);
            return vReturnResult;
        }
        #endregion Rights - LTCG




    }
}
