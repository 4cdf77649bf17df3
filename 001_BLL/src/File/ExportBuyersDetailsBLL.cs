/*
 * Loads buyer details and the log of the last buyer export for a firm, and triggers the buyer file
 * export. The data-access load call yields one reader with two result sets. The callback maps the
 * first set into buyer rows, advances to the next set and maps that into export log rows, so the
 * two fill steps must run in that order. Both lists go into a ListContainer that is serialized
 * into the service response, while the export method joins the data-access status and the produced
 * file name into one comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Import;

namespace BLL.File
{
    /// <summary>
    /// Created On 21/12/2022
    /// Handle Everything Related to Export Buyers Details
    /// </summary>
    public class ExportBuyersDetailsBLL
    {

        /// <summary>
        /// User context passed to each data-access object built here.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { set; get; }
        public ExportBuyersDetailsBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// DateTime : 31/12/2022	
        /// Description : This service is to get Export Buyers Details
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <returns></returns>
        public BelmeRa.Model.ServiceResponse GetDataExportBuyersDetails(int vFirmNumber)
        {
            BelmeRa.Model.ServiceResponse _ServiceResponse = null;
            List<BelmeRa.Model.ExportBuyersDetailsSC> DataExportBuyersDetails = null;
            List<BelmeRa.Model.LastExportedBuyerDetailsSC> dataLastExportedBuyerDetailsSC = null;

            BelmeRa.Model.ListContainer _ListContainer = new BelmeRa.Model.ListContainer();
         
            BelmeRa.DAL.ExportBuyersDetailsDAL mExportBuyerDetailsDAL = new BelmeRa.DAL.ExportBuyersDetailsDAL(CurrUserObj);
            mExportBuyerDetailsDAL.GetDataExportBuyersDetails(vFirmNumber,
                delegate(System.Data.Common.DbDataReader vReader)
                {
                   
                    // Reads the first result set, which must happen before NextResult moves the
                    // reader past these rows.
                    DataExportBuyersDetails = FillExportBuyersDetailsSC(vReader);
                    // Advances to the second result set, which holds the last-export log rows read
                    // next.
                    vReader.NextResult();
                    dataLastExportedBuyerDetailsSC = FillLastExportedBuyerDetailsSC(vReader);
                });
            // The order in this array sets the order of the container items, which consumers read
            // by position.
            _ListContainer.AddCollection(new object[] {DataExportBuyersDetails, dataLastExportedBuyerDetailsSC });
            _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
            return _ServiceResponse;
        }

        /// <summary>
        /// DateTime : 31/12/2022	
        /// Description : This service is to Export Buyers Details File
        /// </summary>
        /// <param name="vFirmNumber"></param>
        /// <param name="vOExportFile"></param>
        /// <returns></returns>
        public string ExportBuyersFile(int vFirmNumber, out string vOExportFile)
        {
            string status = string.Empty;
            string vStatus = string.Empty;

            BelmeRa.DAL.ExportBuyersDetailsDAL mExportBuyerDetailsDAL = new BelmeRa.DAL.ExportBuyersDetailsDAL(CurrUserObj);
            status = mExportBuyerDetailsDAL.ExportBuyersFile(vFirmNumber, out vOExportFile);
              // For example, status OK with file name BUYERS.TXT gives OK,BUYERS.TXT; a null file
              // name concatenates as empty text, giving OK followed by a comma.
              status = status + "," +vOExportFile;
            return status;
        }

        
        /// <summary>
        /// DateTime : 31/12/2022	
        /// Description : Fill ExportBuyersDetails
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<BelmeRa.Model.ExportBuyersDetailsSC> FillExportBuyersDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.ExportBuyersDetailsSC> _ExportBuyersDetailSC_List = null;

            // No rows gives null rather than an empty list, and the container then holds null in
            // the first position.
            if (!vDbDataReader.HasRows) return null;

            string[] ColumnNameArray = ReaderHelper.GetColumnNames(vDbDataReader);

            // Maps each buyer row by column name, with the batch number read as a 32-bit integer;
            // ToList consumes the whole first result set.
            _ExportBuyersDetailSC_List = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                         select new BelmeRa.Model.ExportBuyersDetailsSC
                                         {
                                             CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                                             CBUYERBOID = ReaderHelper.GetString(dr, "CBUYERBOID"),
                                             CBUYERBOTYPE = ReaderHelper.GetString(dr, "CBUYERBOTYPE"),
                                             CBUYERPANEXMPTIONFLAG = ReaderHelper.GetString(dr, "CBUYERPANEXMPTIONFLAG"),
                                             CBUYERPAN = ReaderHelper.GetString(dr, "CBUYERPAN"),
                                             CUPLOADSTATUS = ReaderHelper.GetString(dr, "CUPLOADSTATUS"),
                                             NBATCHNO = ReaderHelper.GetInt32(dr, "NBATCHNO")
                                         }).ToList<BelmeRa.Model.ExportBuyersDetailsSC>();
            return _ExportBuyersDetailSC_List;
        }

        /// <summary>
        /// DateTime : 31/12/2022	
        /// Description : Fill last ExportedBuyerDetails
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<BelmeRa.Model.LastExportedBuyerDetailsSC> FillLastExportedBuyerDetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<BelmeRa.Model.LastExportedBuyerDetailsSC> _ExportBuyersDetailSC_List = null;

            // The log is null when the second result set has no rows.
            if (!vDbDataReader.HasRows) return null;

            string[] ColumnNameArray = ReaderHelper.GetColumnNames(vDbDataReader);

            // Maps each export log row by column name, and ToList drains the second result set
            // before the callback returns.
            _ExportBuyersDetailSC_List = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                          select new BelmeRa.Model.LastExportedBuyerDetailsSC
                                          {
                                              NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                              CFILEDESCRIPTION = ReaderHelper.GetString(dr, "CFILEDESCRIPTION"),
                                              CFILENAME = ReaderHelper.GetString(dr, "CFILENAME"),
                                              CFILETYPE = ReaderHelper.GetString(dr, "CFILETYPE"),
                                              CFILEDIR = ReaderHelper.GetString(dr, "CFILEDIR"),
                                              CUSERNAME = ReaderHelper.GetString(dr, "CUSERNAME"),
                                              CIMPEXPDATE = ReaderHelper.GetString(dr, "CIMPEXPDATE"),
                                              CIMPEXPTIME = ReaderHelper.GetString(dr, "CIMPEXPTIME"),
                                              NNOOFRECORDS = ReaderHelper.GetInt32(dr, "NNOOFRECORDS"),
                                              COPTION = ReaderHelper.GetString(dr, "COPTION"),
                                              CIMPEXPSTATUS = ReaderHelper.GetString(dr, "CIMPEXPSTATUS"),
                                              CFILECODE = ReaderHelper.GetString(dr, "CFILECODE"),
                                              DFILEDATE = ReaderHelper.GetDateTime(dr, "DFILEDATE"),
                                              DFILEDATEFROM = ReaderHelper.GetDateTime(dr, "DFILEDATEFROM"),
                                              CFILETIME = ReaderHelper.GetString(dr, "CFILETIME"),
                                              CAUTOIMPORT = ReaderHelper.GetString(dr, "CFILETIME"),
                                              CSLIPNUMBERS = ReaderHelper.GetString(dr, "CSLIPNUMBERS"),
                                              NDPID = ReaderHelper.GetInt32(dr, "NDPID")
                                          }).ToList<BelmeRa.Model.LastExportedBuyerDetailsSC>();
            return _ExportBuyersDetailSC_List;
        }
      
    }
}
