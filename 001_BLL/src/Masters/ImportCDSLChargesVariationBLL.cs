/*
 * Imports an uploaded file of client fee-code changes and returns the outcome for each client. The
 * file name on the incoming model is first run through UploadFileBLL.GenerateCSVFile. The model
 * then goes to the DAL, which writes a message into a ref string and hands result rows to a
 * callback. Each row, holding a client BO id, old and new fee codes and a remark, becomes a
 * CDSLChargesVariationSC. The list and the message are packed together into one ListContainer and
 * serialized as the response.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Masters.Client;
using Model.Reports;

namespace BLL.Masters
{
    /// <summary>
    /// The Class ImportCDSLChargesVariationBLL.
    /// </summary>
    public sealed class ImportCDSLChargesVariationBLL
    {
        /// <summary>
        /// Gets or sets the curr user obj.
        /// </summary>
        /// <value>The curr user obj.</value>
        UserSC CurrUserObj { get; set; } // Current User

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportCDSLChargesVariationBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user obj.</param>
        public ImportCDSLChargesVariationBLL(UserSC vCurrUserObj)
        {
            // The stored user is given to the DAL that each import creates.
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// To generate and upload a csv file
        /// </summary>
        /// <param name="vCDSLChargesVariationSC">The vCDSLChargesVariationSC</param>
        /// <returns>returns ServiceResponse</returns>
        public ServiceResponse ImportCDSLChargesVariationFile(CDSLChargesVariationSC vCDSLChargesVariationSC)
        {
            ServiceResponse vServiceResponse = null;
            string vOutMessage = string.Empty;
            ListContainer vListConatiner = new ListContainer();
            List<CDSLChargesVariationSC> vCDSLChargesVariationSCUpload = null;
            // The caller's object is changed in place, so after this call CFILENAME holds the
            // value from GenerateCSVFile, not the uploaded name.
            vCDSLChargesVariationSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCDSLChargesVariationSC.CFILENAME);

            ImportCDSLChargesVariationDAL objDAL = new ImportCDSLChargesVariationDAL(CurrUserObj);
            // The message is passed by ref so the DAL can set it. The callback only captures the
            // mapped rows, and serialization waits until the call returns.
            objDAL.ImportCDSLChargesVariationFile(vCDSLChargesVariationSC, ref vOutMessage, (vReader) =>
               {
                   vCDSLChargesVariationSCUpload = FillCDSLChargesVariationSC(vReader);
               });
            // The message is added even when the list is null, which happens when there are no
            // rows or the callback never runs.
            vListConatiner.AddCollection(vCDSLChargesVariationSCUpload, vOutMessage);
            vServiceResponse = BLLCompressor.Serialize(ref vListConatiner);
            return vServiceResponse;
        }

        /// <summary>
        /// Fills the ImportCDSLChargesVariationSC List
        /// </summary>
        /// <param name="vDbDataReader">The DbDataReader </param>
        /// <returns>returns CDSLChargesVariationSC</returns>
        private static List<CDSLChargesVariationSC> FillCDSLChargesVariationSC(DbDataReader vDbDataReader)
        {
            List<CDSLChargesVariationSC> vCDSLChargesVariationSC = null;
            // A result with no rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            string[] vColNames = ReaderHelper.GetColumnNames(vDbDataReader);
            vCDSLChargesVariationSC = (from dr in vDbDataReader.Cast<System.Data.Common.DbDataRecord>()
                                       select new CDSLChargesVariationSC
                                     {
                                         // One object per returned row, so a client the DAL
                                         // reports on twice appears twice.
                                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                         COLDFEESCODE = ReaderHelper.GetString(dr, "COLDFEESCODE"),
                                         CNEWFEESCODE = ReaderHelper.GetString(dr, "CNEWFEESCODE"),
                                         CREMARK = ReaderHelper.GetString(dr, "CREMARK")
                                     }).ToList();
            return vCDSLChargesVariationSC;
        }

    }
}
