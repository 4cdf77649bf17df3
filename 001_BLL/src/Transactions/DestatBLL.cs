/*
 * Reads and saves dematerialisation request forms ("Destat") for the current user by passing each
 * call to a new DestatDAL built with that user. CheckDestatDRFNo asks the data layer whether a
 * request form number is already used for a firm. SaveDestat swaps the imported file name for the
 * one UploadFileBLL.GenerateCSVFile returns before saving. The private Fill helpers turn a
 * DbDataReader into request, list, certificate and holding objects, and each returns null instead
 * of an empty result when the reader has no rows.
 */
using DAL;
using DAL.DALBase;
using DAL.SysAdmin;
using DAL.Transactions;
using Model;
using Model.Admin;
using Model.Authentication;
using Model.BackOffice;
using Model.SysAdmin;
using Model.Transactions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.Transactions
{
    public sealed class DestatBLL
    {
        #region - Declarations -

        /// <summary>
        /// Set once in the constructor and passed to every DestatDAL this class creates, so all
        /// calls on one instance run as the same user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region - Constructor -

        public DestatBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Returns the data layer's answer unchanged; the rule for what counts as "already used" is
        /// not applied here.
        /// </summary>
        public Boolean CheckDestatDRFNo(string vDRFNo, int vFirmNumber)
        {
            var objBoolean = new DestatDAL(this.CurrUserObj).CheckDestatDRFNo(vDRFNo, vFirmNumber);
            return objBoolean;
        }

        public string SaveDestat(string vICUACT, string vFileName)
        {
            string result = null;
            // The name the caller gave is replaced by the return value of GenerateCSVFile, so the
            // data layer gets that name rather than the original one.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            result = new DestatDAL(this.CurrUserObj).SaveDestat(vICUACT, vFileName);
            return result;
        }

        # region - Helper -

        /// <summary>
        /// Maps the reader to one DestatSC. An empty result set gives null, not a blank object, so
        /// callers must test for null before using the fields.
        /// </summary>
        private static DestatSC FillDestatsingle(DbDataReader vDbDataReader)
        {
            DestatSC result = null;
            if (!vDbDataReader.HasRows) { return null; }
            // The receipt date is taken from DDATEOFRECEIPT unless it reads as default(DateTime),
            // the minimum DateTime. In that case DENTRYDATE is used, so a form with no receipt
            // date shows its entry date.
            result = vDbDataReader.Single(dr => new DestatSC
            {
                CDRFNUMBER = dr.GetString("cdrfnumber"),
                DENTRYDATE = dr.GetDateTime("dentrydate"),
                DDATEOFRECEIPT = dr.GetDateTime("DDATEOFRECEIPT")
                                    == default(DateTime)
                                    ? dr.GetDateTime("DENTRYDATE")
                                    : dr.GetDateTime("DDATEOFRECEIPT"),
                NTYPEOFSECURITIES = dr.GetInt32("ntypeofsecurities"),
                CCLIENTBOID = dr.GetString("cclientboid"),
                CCLIENTNAME = dr.GetString("cclientname"),
                CSHFIRSTNAME = dr.GetString("cshfirstname"),
                CSHMIDDLENAME = dr.GetString("cshmiddlename"),
                CSHLASTNAME = dr.GetString("cshlastname"),
                CTHFIRSTNAME = dr.GetString("cthfirstname"),
                CTHMIDDLENAME = dr.GetString("cthmiddlename"),
                CTHLASTNAME = dr.GetString("cthlastname"),
                CMAKER = dr.GetString("cmaker"),
                NENTRYMETHOD = dr.GetInt32("nentrymethod"),
                CLOCKINSTATUS = dr.GetString("clockinstatus"),
                NLOCKINCODE = dr.GetNullableInt32("nlockincode"),
                CLOCKINREMARKS = dr.GetString("clockinremarks"),
                DLOCKINEXPIRYDATE = dr.GetNullableDateTime("dlockinexpirydate"),
                DDISPATCHDATE = dr.GetNullableDateTime("ddispatchdate"),
                CINTERNALDOCUMENTID = dr.GetString("cinternaldocumentid"),
                CCOURIERCODE = dr.GetString("ccouriercode"),
                CCOURIERNAME = dr.GetString("ccouriername"),
                DCOURIERDATE = dr.GetNullableDateTime("dcourierdate"),
                CCONSIGNEENUMBER = dr.GetString("cconsigneenumber"),
                CREMARKS = dr.GetString("cremarks"),
                CSTATUSFLAG = dr.GetString("cstatusflag"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CFEESCODE = dr.GetString("CFEESCODE"),
            });
            return result;
        }

        /// <summary>
        /// Builds the short list rows: form number, entry date, client, maker and firm. It returns
        /// null, not an empty list, when there are no rows.
        /// </summary>
        private static List<DestatDetailsListSC> FillDestat(DbDataReader vDbDataReader)
        {
            List<DestatDetailsListSC> result = null;
            if (!vDbDataReader.HasRows) { return null; }

            // Cast<DbDataRecord> walks the reader one row at a time. ToList reads every row at
            // once, so the list is complete before the reader is closed.
            result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new DestatDetailsListSC
                      {
                          CDRFNUMBER = dr.GetString("cdrfnumber"),
                          DENTRYDATE = dr.GetDateTime("dentrydate"),
                          CCLIENTBOID = dr.GetString("cclientboid"),
                          CCLIENTNAME = dr.GetString("cclientname"),
                          CMAKER = dr.GetString("cmaker"),
                          NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                      }).ToList();
            return result;
        }

        /// <summary>
        /// Some columns fill properties with other names: nnoofcertificates goes to NNOOFPAGES,
        /// cqtymode to CPARTIALSTATUS and nquantity to NTOTAL. Renaming either side means changing
        /// this mapping.
        /// </summary>
        private static List<DestatCertificateDetailsSC> FillDestatCertificateDetails(DbDataReader vDbDataReader)
        {
            List<DestatCertificateDetailsSC> result = null;
            if (!vDbDataReader.HasRows) { return null; }
            result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new DestatCertificateDetailsSC
                      {
                          CISINCODE = dr.GetString("cisincode"),
                          CISINSHORTNAME = dr.GetString("cisinshortname"),
                          NISINPAIDUPVAL = dr.GetNullableDouble("nisinpaidupval"),
                          CSECURITYTYPEDESCRIPTION = dr.GetString("csecuritytypedescription"),
                          NNOOFPAGES = dr.GetNullableInt32("nnoofcertificates"),
                          CPARTIALSTATUS = dr.GetString("cqtymode"),
                          NTOTAL = dr.GetNullableDouble("nquantity"),
                          CFOLIONUMBER = dr.GetString("cfolionumber"),
                          NDRNNUMBER = dr.GetNullableInt32("ndrnnumber"),
                          CDRFNUMBER = dr.GetString("cdrfnumber"),
                          CCLIENTBOID = dr.GetString("cclientboid"),
                          NRTAID = dr.GetInt32("nrtaid"),
                          NSUBTRANSACTION = dr.GetInt32("nsubtransaction"),
                      }).ToList();
            return result;
        }

        /// <summary>
        /// Gives one holding quantity per ISIN row. NHOLDINGQTY is read with the non-nullable
        /// GetDouble, while most other numbers here are read as nullable.
        /// </summary>
        private static List<DestatBOHoldingDetailsSC> FillDestatBOHoldingDetails(DbDataReader vDbDataReader)
        {
            List<DestatBOHoldingDetailsSC> result = null;
            if (!vDbDataReader.HasRows) { return null; }
            result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new DestatBOHoldingDetailsSC
                      {
                          CISINCODE = dr.GetString("cisincode"),
                          NHOLDING = dr.GetDouble("NHOLDINGQTY")
                      }).ToList();
            return result;
        }
        #endregion
    }

}
