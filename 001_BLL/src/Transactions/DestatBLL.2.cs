/*
 * Reads and saves destat entries for a firm through DestatDAL, building each DAL from the user
 * given at construction. GetDestat has two modes, chosen by whether a client BO ID is supplied.
 * With a BO ID, the reader must return three result sets in a fixed order (header, certificate
 * lines, BO holdings), each mapped by its own Fill method; without one, a single result set is
 * mapped to a summary list. Mapped results go into a ListContainer serialized by BLLCompressor.
 * Saving converts the uploaded file to CSV first, and CheckDestatDRFNo returns the DAL's boolean
 * for a DRF number.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.Transactions;
using BelmeRa.Model;
using System.Data;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace BLL.Transactions
{
    public sealed class DestatBLL
    {
        private UserSC CurrUserObj { get; set; }
        public DestatBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDestat(int vFirmnumber, string vClientBOID)
        {
            ServiceResponse vServiceResponse = null;

            ListContainer mListContainer = new ListContainer();

            // Any non-null BO ID, including an empty string, takes the detailed branch, and only
            // null takes the summary branch. The BO ID is passed to the DAL in both branches.
            if (vClientBOID != null)
            {

                new DestatDAL(CurrUserObj).GetDestat(vFirmnumber, vClientBOID,
                vReader =>
                {
                    // Container order is what consumers rely on: index 0 holds the DestatSC
                    // header, 1 the certificate list and 2 the holding list. An empty result set
                    // adds null at its position, so later entries keep their indexes.
                    mListContainer.Add(FillDestatsingle(vReader));
                    // Advances the reader to the next result set before the next mapping, so these
                    // calls depend on the DAL returning the sets in exactly this order.
                    vReader.NextResult();
                    mListContainer.Add(FillDestatCertificateDetails(vReader));
                    vReader.NextResult();
                    mListContainer.Add(FillDestatBOHoldingDetails(vReader));

                });
            }
            else
                new DestatDAL(CurrUserObj).GetDestat(vFirmnumber, vClientBOID,
                vReader =>
                {
                    // Summary mode adds one entry: the DestatDetailsListSC list, or null when
                    // there are no rows.
                    mListContainer.Add(FillDestat(vReader));
                });

            vServiceResponse = BLLCompressor.Serialize(mListContainer);
            return vServiceResponse;

        }

        public bool CheckDestatDRFNo(string vDRFNo, int vFirmNumber)
        {
            bool vReturn = new DestatDAL(CurrUserObj).CheckDestatDRFNo(vDRFNo, vFirmNumber);
            return vReturn;
        }



        public string SaveDestat(string vICUACT, string vFileName)
        {
            string vReturn = null;
            // vFileName is replaced by the CSV name from GenerateCSVFile before the DAL save,
            // while vICUACT is passed through unchanged.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);

            vReturn = new DestatDAL(CurrUserObj).SaveDestat(vICUACT, vFileName);

            return vReturn;
        }


        /// <summary>
        /// Maps the first detailed result set to one DestatSC through ReaderHelper.Single, or
        /// returns null when there are no rows. It gathers no column names, so every column here is
        /// read with the plain Get helpers.
        /// </summary>
        private static DestatSC FillDestatsingle(DbDataReader vDbDataReader)
        {
            DestatSC mRecord = null;



            if (!vDbDataReader.HasRows) return null;

            // DDATEOFRECEIPT falls back to the entry date: when the receipt column reads as
            // default(DateTime), DENTRYDATE is read and used instead.
            mRecord = ReaderHelper.Single(vDbDataReader,
                dr => new DestatSC
                {
                    CDRFNUMBER = ReaderHelper.GetString(dr, "cdrfnumber"),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    DDATEOFRECEIPT = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT") == default(DateTime) ? ReaderHelper.GetDateTime(dr, "DENTRYDATE") :  ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CSHFIRSTNAME = ReaderHelper.GetString(dr, "cshfirstname"),
                    CSHMIDDLENAME = ReaderHelper.GetString(dr, "cshmiddlename"),
                    CSHLASTNAME = ReaderHelper.GetString(dr, "cshlastname"),
                    CTHFIRSTNAME = ReaderHelper.GetString(dr, "cthfirstname"),
                    CTHMIDDLENAME = ReaderHelper.GetString(dr, "cthmiddlename"),
                    CTHLASTNAME = ReaderHelper.GetString(dr, "cthlastname"),
                    CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                    NENTRYMETHOD = ReaderHelper.GetInt32(dr, "nentrymethod"),
                    CLOCKINSTATUS = ReaderHelper.GetString(dr, "clockinstatus"),
                    CLOCKINCODE = ReaderHelper.GetString(dr, "CLOCKINCODE"),
                    CLOCKINREMARKS = ReaderHelper.GetString(dr, "clockinremarks"),
                    DLOCKINEXPIRYDATE = ReaderHelper.GetNullableDateTime(dr, "dlockinexpirydate"),
                    DDISPATCHDATE = ReaderHelper.GetNullableDateTime(dr, "ddispatchdate"),
                    CINTERNALDOCUMENTID = ReaderHelper.GetString(dr, "cinternaldocumentid"),
                    CCOURIERCODE = ReaderHelper.GetString(dr, "ccouriercode"),
                    CCOURIERNAME = ReaderHelper.GetString(dr, "ccouriername"),
                    DCOURIERDATE = ReaderHelper.GetNullableDateTime(dr, "dcourierdate"),
                    CCONSIGNEENUMBER = ReaderHelper.GetString(dr, "cconsigneenumber"),
                    CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                    CSTATUSFLAG = ReaderHelper.GetString(dr, "cstatusflag"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                    CFEESCODE = ReaderHelper.GetString(dr, "CFEESCODE")
                });
            return mRecord;
        }


        /// <summary>
        /// Maps the summary result set to one DestatDetailsListSC per row, keeping reader order
        /// with no sorting, and returns null for an empty set.
        /// </summary>
        private static List<DestatDetailsListSC> FillDestat(DbDataReader vDbDataReader)
        {
            List<DestatDetailsListSC> mList = null;

            if (!vDbDataReader.HasRows) return null;


            mList = vDbDataReader.Cast<DbDataRecord>()
                .Select(dr => new DestatDetailsListSC
                {
                    CDRFNUMBER = ReaderHelper.GetString(dr, "cdrfnumber"),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    CMAKER = ReaderHelper.GetString(dr, "cmaker"),
                    NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER")
                }).ToList();

            return mList;
        }

        /// <summary>
        /// Maps the second detailed result set, or returns null when it is empty. Some properties
        /// take differently named columns: NNOOFPAGES from nnoofcertificates, CPARTIALSTATUS from
        /// cqtymode and NTOTAL from nquantity.
        /// </summary>
        private static List<DestatCertificateDetailsSC> FillDestatCertificateDetails(DbDataReader vDbDataReader)
        {
            List<DestatCertificateDetailsSC> mList = null;

            if (!vDbDataReader.HasRows) return null;


            mList = vDbDataReader.Cast<DbDataRecord>()
                .Select(dr => new DestatCertificateDetailsSC
                {
                    CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                    NISINPAIDUPVAL = ReaderHelper.GetNullableDouble(dr, "nisinpaidupval"),
                    CSECURITYTYPEDESCRIPTION = ReaderHelper.GetString(dr, "csecuritytypedescription"),
                    NNOOFPAGES = ReaderHelper.GetNullableInt32(dr, "nnoofcertificates"),
                    CPARTIALSTATUS = ReaderHelper.GetString(dr, "cqtymode"),
                    NTOTAL = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                    CFOLIONUMBER = ReaderHelper.GetString(dr, "cfolionumber"),
                    NDRNNUMBER = ReaderHelper.GetNullableInt32(dr, "ndrnnumber"),
                    CDRFNUMBER = ReaderHelper.GetString(dr, "cdrfnumber"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    NRTAID = ReaderHelper.GetInt32(dr, "nrtaid"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")
                }).ToList();

            return mList;
        }

        /// <summary>
        /// Maps the third detailed result set to ISIN and holding pairs, taking NHOLDING from the
        /// NHOLDINGQTY column, and returns null when the set is empty.
        /// </summary>
        private static List<DestatBOHoldingDetailsSC> FillDestatBOHoldingDetails(DbDataReader vDbDataReader)
        {
            List<DestatBOHoldingDetailsSC> mList = null;

            if (!vDbDataReader.HasRows) return null;


            mList = vDbDataReader.Cast<DbDataRecord>()
                .Select(dr => new DestatBOHoldingDetailsSC
                {
                    CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                    NHOLDING = ReaderHelper.GetDouble(dr, "NHOLDINGQTY")
                }).ToList();

            return mList;
        }
    }
}
