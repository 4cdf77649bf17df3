/*
 * Fetches BSDA or PAN details for a firm as a DataTable and maps them into TempBSDASC rows. It
 * also runs an export that returns a file path together with export log rows. Both public methods
 * create a data-access object from the stored user, gather their results into a ListContainer and
 * serialize it into the service response. The option type string decides which columns are read
 * from the table: either a Nach layout, or a client layout whose detail column depends on whether
 * the option is B.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Linq;
using System.Text;
using BelmeRa.Model;
using BelmeRa.Model.Export;

namespace BLL.File
{
    /// <summary>
    /// Created On 22-june-2023
    /// Handle Everything related to Export BSDAPANDetails
    /// </summary>
    public sealed class ExportBSDABLL
    {
        /// <summary>
        /// User context passed to each data-access object this class creates.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { set; get; }

        public ExportBSDABLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Passes all the filters to the data-access call and raises a No Data Found message for an
        /// empty result. It then maps the table by option type and serializes the list as the
        /// container's only item.
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetExportBSDAPANDetails(int vFirmNumber, string vOptionType, string vBsda,string vLedgerdate,string vFinancialyear,string vCompanyNachid)
        {
            BelmeRa.Model.ServiceResponse _ServiceResponse = null;
            BelmeRa.Model.ListContainer _ListContainer = new BelmeRa.Model.ListContainer();

            List<TempBSDASC> _TempBSDASC = new List<TempBSDASC>();
            DAL.File.ExportBSDADAL mExportBSDADAL = new DAL.File.ExportBSDADAL(CurrUserObj);

            DataTable mDataTable = mExportBSDADAL.GetExportBSDAPANDetails(vFirmNumber, vOptionType,vBsda, vLedgerdate,vFinancialyear,vCompanyNachid);
            // A null table and a table with zero rows produce the same message.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data Found");

            _TempBSDASC = FillBSDAPANList(mDataTable,vOptionType);
            _ListContainer.Add(_TempBSDASC);
            _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
            return _ServiceResponse;
        }

        /// <summary>
        /// The data-access call returns the file path and fills the DP id and requestor through out
        /// parameters. Meanwhile the callback maps the reader rows into export detail records.
        /// </summary>
        public BelmeRa.Model.ServiceResponse ExportBSDAList(int vFirmNumber, string voptionType,string vBsda)
        {
            BelmeRa.Model.ServiceResponse _ServiceResponse = null;
            BelmeRa.Model.ListContainer _ListContainer = new BelmeRa.Model.ListContainer();

            String cFilePath = null;
            List<TempBSCAPANDetailsSC> _TempBSCAPANDetailsSC = null;
            // Assigned through the out argument before it is boxed into the container.
            Int32 mDpid;            
            String mRequestor = null;

            DAL.File.ExportBSDADAL mExportBSDADAL = new DAL.File.ExportBSDADAL(CurrUserObj);
            cFilePath = mExportBSDADAL.ExportBSDAList(vFirmNumber, voptionType,vBsda, out mDpid, out mRequestor,
               delegate (System.Data.Common.DbDataReader vReader)
               {
                   _TempBSCAPANDetailsSC = FillExportBSDAPANDetails(vReader);                  
               });
            // Items are added by position: path, DP id, requestor, then the detail list, and a
            // consumer must read them in this order. The detail list is null when the reader had
            // no rows or the callback did not run.
            _ListContainer.AddCollection(new object[] { cFilePath, mDpid, mRequestor, _TempBSCAPANDetailsSC });
            _ServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
            return _ServiceResponse;
        }

        /// <summary>
        /// DateTime : 22/06/2023	
        /// Description : This service is getting the list for Export BSDA PAN Details based upon the filters
        /// </summary>
        /// <param name="mDataTable"></param>
        /// <param name="vOptionType"></param>
        /// <returns></returns>
        private List<TempBSDASC> FillBSDAPANList(DataTable mDataTable, string vOptionType)
        {
            List<TempBSDASC> _BSDAList = null;
            string voptionType = vOptionType;

            // Returns null for an empty table rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            // This is an ordinal, case-sensitive comparison, so only the exact text Nach takes
            // this branch; for example, nach or NACH falls through to the client layout.
            if (vOptionType == "Nach")
            {
                // Nach rows fill only the Nach-related fields, and the client fields of TempBSDASC
                // keep their default values.
                _BSDAList = (from DataRow dr in mDataTable.Rows
                             select new TempBSDASC
                             {
                                 cnachid = BLLConverter.GetString(dr, "cnachid"),
                                 Cclientid = BLLConverter.GetString(dr, "Cclientid"),
                                 dentrydate = BLLConverter.GetDateTime(dr, "dentrydate"),
                                 cnach = BLLConverter.GetString(dr, "cnach"),
                                 nledgeramt = BLLConverter.GetDouble(dr, "nledgeramt"),
                                 cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                                 cCompanynachid = BLLConverter.GetString(dr, "cCompanyNachid")
                             }).ToList();
            }
            else
            {
                _BSDAList = (from DataRow dr in mDataTable.Rows
                             select new TempBSDASC
                             {
                                 // The client layout leaves the Nach fields at their default
                                 // values.
                                 CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                 CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                 DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                                 CBSDAPANDETAILS = vOptionType == "B" ? BLLConverter.GetString(dr, "CBSDAACCOUNT") : BLLConverter.GetString(dr, "CITPANNUMBER")
                             }).ToList();
            }
            return _BSDAList;
        }

        /// <summary>
        /// DateTime : 22/06/2023
        /// Description : Converting Every Row into list of TempBSCAPANDetailsSC
        /// </summary>
        /// <param name="vDbDataReader"></param>
        /// <returns></returns>
        private List<TempBSCAPANDetailsSC> FillExportBSDAPANDetails(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<TempBSCAPANDetailsSC> _TempBSCAPANDetailsSC_List = null;
            // With no rows the method gives null, which then travels inside the container to the
            // caller.
            if (!vDbDataReader.HasRows) return null;

            // Each record from the reader is mapped by column name, and ToList drains the
            // forward-only reader before the callback returns.
            _TempBSCAPANDetailsSC_List = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                                          select new TempBSCAPANDetailsSC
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
                                              COPTION = ReaderHelper.GetString(dr, "COPTION")
                                          }).ToList();
            return _TempBSCAPANDetailsSC_List;
        }


        
    }
}
