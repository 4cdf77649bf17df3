/*
 * Backs the bank-account and tax-ID export screens. One method lists candidate records for a
 * chosen option; the other runs the export and returns its file string, count, message and
 * export-history rows. Both go through ExportBSDADAL under the user from the constructor. Both
 * return a ListContainer serialized by BLLCompressor, with the lists built by the private Fill
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model.Export;
using DAL;
using DAL.File;

namespace BLL.File
{
    public sealed class ExportBSDABLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ExportBSDABLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The data layer returns a DataTable here rather than a reader. A null or empty table is
        /// reported through DALException.SendMessage before the rows are mapped according to
        /// vOptionType.
        /// </summary>
        public Model.ServiceResponse GetExportBSDAPANDetails(Int32 vFirmNumber, String vOptionType, String vBsda, String vLedgerdate, String vFinancialyear, String vCompanyNachid)
        {

            Model.ServiceResponse mBsdaCapResp = null;
            Model.ListContainer mBsdaCapContainer = new Model.ListContainer();
            var TempBsdaPanList = new List<TempBSDASC>();

            ExportBSDADAL mExportBSDADAL = new ExportBSDADAL(CurrUserObj);
            DataTable mDataTable = mExportBSDADAL.GetExportBSDAPANDetails(vFirmNumber, vOptionType, vBsda, vLedgerdate, vFinancialyear, vCompanyNachid);
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data Found");

            TempBsdaPanList = FillBSDAPANList(mDataTable, vOptionType);
            mBsdaCapContainer.Add(TempBsdaPanList);
            mBsdaCapResp = BLLCompressor.Serialize(ref mBsdaCapContainer);
            return mBsdaCapResp;
        }

        /// <summary>
        /// The data layer returns the export file string and fills the total count and message
        /// through out parameters, while the callback maps the export-history rows.
        /// </summary>
        public Model.ServiceResponse ExportBSDAList(Int32 vFirmNumber, String voptionType, String vBsda)
        {
            Model.ServiceResponse mBsdaCapResp = null;
            Model.ListContainer mBsdaCapContainer = new Model.ListContainer();
            String mExportFileAr = null;
            Int32 mVTotCount;
            String mVMessage;
            List<TempBSCAPANDetailsSC> mTempBSCAPANDetailsSC = null;
            ExportBSDADAL mExportBSDADAL = new ExportBSDADAL(CurrUserObj);
            mExportFileAr = mExportBSDADAL.ExportBSDAList(vFirmNumber, voptionType, vBsda, out mVTotCount, out mVMessage,
                    vReader =>
                    {
                        mTempBSCAPANDetailsSC = FillExportBSDAPANDetails(vReader);

                    });
            // Slot order is file string, count, message, then history list, and clients read by
            // that position; the list stays null if the reader had no rows.
            mBsdaCapContainer.AddCollection(new Object[] { mExportFileAr, mVTotCount, mVMessage, mTempBSCAPANDetailsSC });
            mBsdaCapResp = BLLCompressor.Serialize(ref mBsdaCapContainer);
            return mBsdaCapResp;
        }

        /// <summary>
        /// Returns null for an empty table, as the reader-based Fill methods do.
        /// </summary>
        private List<TempBSDASC> FillBSDAPANList(DataTable mDataTable, string vOptionType)
        {
            List<TempBSDASC> mTempBsdaPanSC = null;

            if (mDataTable.Rows.Count == 0) return null;

            // The comparison is ordinal and case-sensitive, so only "Nach" reads the NACH ledger
            // columns; "NACH" falls to the other branch. There, B puts CBSDAACCOUNT into
            // CBSDAPANDETAILS and any other option puts CITPANNUMBER there instead.
            if (vOptionType == "Nach")
            {
                mTempBsdaPanSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new TempBSDASC
                   {
                       cnachid = dr.GetString("cnachid"),
                       Cclientid = dr.GetString("Cclientid"),
                       dentrydate = dr.GetDateTime("dentrydate"),
                       cnach = dr.GetString("cnach"),
                       nledgeramt = dr.GetDouble("nledgeramt"),
                       cldclientcode = dr.GetString("cldclientcode"),
                       cCompanynachid = dr.GetString("cCompanyNachid")
                   }).ToList();
            }
            else
            {
                mTempBsdaPanSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new TempBSDASC
                    {
                       CCLIENTBOID =dr.GetString("CCLIENTBOID"),
                       CCLIENTNAME =dr.GetString("CCLIENTNAME"),
                       DACCOUNTOPENINGDATE = dr.GetDateTime("DACCOUNTOPENINGDATE"),
                       CBSDAPANDETAILS = vOptionType=="B"? dr.GetString("CBSDAACCOUNT"): dr.GetString("CITPANNUMBER")
                    }).ToList();
            }
            return mTempBsdaPanSC;
        }

        /// <summary>
        /// Maps export-history rows with CIMPEXPDATE read as a string, returning null when the
        /// reader has no rows.
        /// </summary>
        private List<TempBSCAPANDetailsSC> FillExportBSDAPANDetails(DbDataReader vDbDataReader)
        {
            List<TempBSCAPANDetailsSC> mStatusList = null;
            if (!vDbDataReader.HasRows) return null;
            mStatusList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new TempBSCAPANDetailsSC
            {
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CFILEDESCRIPTION = dr.GetString("CFILEDESCRIPTION"),
                CFILENAME = dr.GetString("CFILENAME"),
                CFILETYPE = dr.GetString("CFILETYPE"),
                CFILEDIR = dr.GetString("CFILEDIR"),
                CUSERNAME = dr.GetString("CUSERNAME"),
                CIMPEXPDATE = dr.GetString("CIMPEXPDATE"),
                CIMPEXPTIME = dr.GetString("CIMPEXPTIME"),
                NNOOFRECORDS = dr.GetInt32("NNOOFRECORDS"),
                COPTION = dr.GetString("COPTION")
            }).ToList();
            return mStatusList;
        }

    }
}
