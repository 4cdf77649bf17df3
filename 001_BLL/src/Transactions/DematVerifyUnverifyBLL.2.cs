/*
 * Loads and saves demat verification or unverification work for a firm, handing the user given at
 * construction to every DematVerifyUnverifyDAL it creates. On a read, the DAL calls back with a
 * reader. FillDematVerifyUnverifySC maps each row to a DematVerifyUnverifySC and sorts the rows by
 * DRF number, and the result is wrapped in a ListContainer and serialized by BLLCompressor. Saves
 * first replace the uploaded import file name with a CSV name from UploadFileBLL.GenerateCSVFile,
 * then pass the window type to the DAL as a one-letter mode code, while rejections go straight to
 * the DAL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using DAL;
using DAL.Transactions;
using System.Data;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
namespace BLL.Transactions
{
    public sealed class DematVerifyUnverifyBLL 
    {
        private UserSC CurrUserObj { get; set; }
        public DematVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDematVerifyUnverify(int vFirmNumber,WindowType vType)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = null;
            vListContainer = new ListContainer();
            // The list starts empty, not null, so if the DAL never invokes the callback an empty
            // collection is serialized and the no-data message below is not sent.
            List<DematVerifyUnverifySC> mDematVerifyUnverifySC = new List<DematVerifyUnverifySC>();
            new DematVerifyUnverifyDAL(CurrUserObj).GetDematVerifyUnverify(vFirmNumber,vType,
                vReader =>
                {
                    mDematVerifyUnverifySC = FillDematVerifyUnverifySC(vReader);
                });
            // This is null only when the callback ran and the reader had no rows, because
            // FillDematVerifyUnverifySC returns null in that case.
            if (mDematVerifyUnverifySC == null)
                DALException.SendMessage("No data Found");

            vListContainer.AddCollection(mDematVerifyUnverifySC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }
        public string SaveDematVerifyUnverify(int vFirmNumber, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC, WindowType vWindowType)
        {
            string vResponse = string.Empty;
            // Replaces ImportFileName on the parameter object with the name returned by
            // GenerateCSVFile, so the DAL receives the converted file name rather than the
            // uploaded one.
            vDematVerifyUnVerifyParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematVerifyUnVerifyParamSC.ImportFileName);

            // Sets the mode code sent to the DAL: WindowType.DematVerification gives "V", and
            // every other WindowType value gives "U", not only an unverify window.
            vResponse = new DematVerifyUnverifyDAL(CurrUserObj).SaveDematVerifyUnverify(vFirmNumber,vDematVerifyUnVerifyParamSC,vWindowType == WindowType.DematVerification ? "V" : "U");
            return vResponse;

        }

        public string SaveDematVerifyRejection(int vFirmnumber, string vDRFNo, DematVerifyUnverifySC vDematVerifyUnverifySC)
        {
            string vResponse = string.Empty;
            vResponse = new DematVerifyUnverifyDAL(CurrUserObj).SaveDematVerifyRejection(vFirmnumber,vDRFNo,vDematVerifyUnverifySC);

            return vResponse;
        }

        private static List<DematVerifyUnverifySC> FillDematVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<DematVerifyUnverifySC> mList = null;

            // Column names are collected before the empty check, and only the TryGet helpers
            // receive them, while the plain Get helpers read their columns by name alone.
            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            // An empty result set yields null rather than an empty list, and the caller treats
            // null as no data.
            if (!vDbDataReader.HasRows) return null;

            // ToList forces every row to be read inside this call, and rows are ordered by
            // CDRFNUMBER only after mapping. Some properties come from differently named columns,
            // for example NQUANTITYTOTAL from NTOTAL. SELECTION starts false on every row.
            mList = vDbDataReader.Cast<DbDataRecord>()
                .Select(dr =>
                {
                    var vDematVerifyUnverifySC= new DematVerifyUnverifySC
                    {
                        NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                        DENTRYDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                        CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                        CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                        CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                        CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                        CINTERNALDOCUMENTID = ReaderHelper.TryGetString(dr, "CINTERNALDOCUMENTID", mColumns),
                        NNOOFCERTIFICATES = ReaderHelper.TryGetInt32(dr, "NNOOFCERTIFICATES", mColumns),
                        CCERTIFICATENUMBER = ReaderHelper.TryGetString(dr, "CCERTIFICATENUMBER", mColumns),
                        CCERTIFICATENUMBERTO = ReaderHelper.TryGetString(dr, "CCERTIFICATENUMBERTO", mColumns),
                        NQUANTITY = ReaderHelper.TryGetNullableDouble(dr, "NQUANTITY", mColumns),
                        NISINPAIDUPVAL = ReaderHelper.TryGetDouble(dr, "NISINPAIDUPVAL", mColumns),
                        DDISPATCHDATE = ReaderHelper.GetNullableDateTime(dr, "DDISPATCHDATE"),
                        CSTARTDISTINCTIVENO = ReaderHelper.GetString(dr, "CSTARTDISTINCTIVENO"),
                        CENDDISTINCTIVENO = ReaderHelper.GetString(dr, "CENDDISTINCTIVENO"),
                        CFOLIONUMBER = ReaderHelper.GetString(dr, "CFOLIONUMBER"),

                        ctypeofsecurities = ReaderHelper.GetString(dr, "CTYPEOFSECURITIES"),
                        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                        NQUANTITYTOTAL = ReaderHelper.TryGetDouble(dr, "NTOTAL", mColumns),
                        NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                        NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                        CSHFIRSTNAME = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                        CTHFIRSTNAME = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                        NVALUE = ReaderHelper.TryGetDouble(dr, "NVALUE", mColumns),
                        NCLOSINGVALUE = ReaderHelper.TryGetDouble(dr, "NCLOSINGVALUE", mColumns),
                        SELECTION = false,
                        CLOCKINSTATUS = ReaderHelper.TryGetString(dr, "CLOCKINSTATUS", mColumns),
                        CLOCKINCODE = ReaderHelper.TryGetString(dr, "CLOCKINCODE", mColumns),
                        CLOCKINREMARKS = ReaderHelper.TryGetString(dr, "CLOCKINREMARKS", mColumns),
                        DLOCKINEXPIRYDATE = ReaderHelper.TryGetNullableDateTime(dr, "DLOCKINEXPIRYDATE", mColumns),
                        CREJCODE= ReaderHelper.TryGetString(dr, "CREJCODE", mColumns),
                        CSTATUSFLAG = ReaderHelper.TryGetString(dr, "CSTATUSFLAG", mColumns),
                        CREJREMARK = ReaderHelper.TryGetString(dr, "CREJREMARK", mColumns),
                        DREJDATE = ReaderHelper.TryGetDateTime(dr, "DREJDATE", mColumns),
                        CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                    };
                    // Reads the receipt date twice. A value equal to default(DateTime), i.e.
                    // DateTime.MinValue, becomes null, and a null returned by the helper stays
                    // null, because a null DateTime? never equals default(DateTime).
                    vDematVerifyUnverifySC.DDATEOFRECEIPT = ReaderHelper.TryGetNullableDateTime(dr, "DDATEOFRECEIPT", mColumns) == default(DateTime) ? null : ReaderHelper.TryGetNullableDateTime(dr, "DDATEOFRECEIPT", mColumns);
                    return vDematVerifyUnverifySC;
                }).OrderBy(x => x.CDRFNUMBER).ToList();

            return mList;
        }
    }
}
