/*
 * Loads and saves destat verification or unverification work for a firm through
 * DestatVerifyUnverifyDAL, building each DAL from the user given at construction. The window type
 * is reduced to a mode code, "V" or "U", that is sent to the DAL for both the read and the save.
 * Rows come back as DematVerifyUnverifySC, mapped by FillDestatVerifyUnverify inside the DAL's
 * reader callback and sorted by DRF number. They are then wrapped in a ListContainer and
 * serialized by BLLCompressor. Saving first replaces the import file name with a CSV name produced
 * by UploadFileBLL.GenerateCSVFile.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using DAL;
using DAL.Transactions;
using BelmeRa.Model.Transactions;
using BelmeRa.Model.Authentication;

namespace BLL.Transactions
{
    public sealed class DestatVerifyUnverifyBLL
    {
        private UserSC CurrUserObj { get; set; }
        public DestatVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse GetDestatVerifyUnverify(int vFirmnumber,WindowType vWindowType)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            // The list starts empty, so if the callback never runs an empty list is serialized. It
            // becomes null only when the callback meets an empty result set, which triggers the
            // no-data message.
            List<DematVerifyUnverifySC> mDematVerifyUnverifyList = new List<DematVerifyUnverifySC>();

            // DestatVerification gives "V", and any other WindowType value gives "U".
            new DestatVerifyUnverifyDAL(CurrUserObj).GetDestatVerifyUnverify(vFirmnumber,
                                                                         vWindowType == WindowType.DestatVerification ? "V" : "U",
                                                                         vReader =>
                                                                         {
                                                                             mDematVerifyUnverifyList = FillDestatVerifyUnverify(vReader);
                                                                         });
            if (mDematVerifyUnverifyList == null)
                DALException.SendMessage("No Data Found");
            vListContainer.Add(mDematVerifyUnverifyList);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        public string SaveDestatVerifyUnverify(int vFirmnumber, WindowType vWindowType, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC)
        {
            string vResponse = null;
            // Replaces ImportFileName on the parameter object with the name from GenerateCSVFile,
            // and that object is what the DAL saves.
            vDematVerifyUnVerifyParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematVerifyUnVerifyParamSC.ImportFileName);
            // Uses the same V/U rule as the read, so a save matches the list it came from only
            // when both calls use the same window type.
            vResponse = new DestatVerifyUnverifyDAL(CurrUserObj).SaveDestatVerifyUnverify(vFirmnumber,
                                                                                         vWindowType == WindowType.DestatVerification ? "V" : "U",                                                                                     
                                                                                          vDematVerifyUnVerifyParamSC);
            return vResponse;
        }

        /// <summary>
        /// Maps the verification result set, returning null when it has no rows. Column names are
        /// gathered first so they can be given to the TryGet helpers.
        /// </summary>
        private static List<DematVerifyUnverifySC> FillDestatVerifyUnverify(DbDataReader vDbDataReader)
        {
            List<DematVerifyUnverifySC> mList = null;

            var mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            if (!vDbDataReader.HasRows) return null;

            // Some properties take differently named columns: DREJDATE from DREJECTDATE,
            // CREJREMARK from CREMARKS and ctypeofsecurities from CTYPEOFSECURITIES.
            // DDATEOFRECEIPT is kept as TryGetDateTime returns it, with no default-to-null step.
            // ToList reads all rows now, ordered by CDRFNUMBER after mapping.
            mList = vDbDataReader.Cast<DbDataRecord>()
                .Select(dr => new DematVerifyUnverifySC
                {
                    NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                    DENTRYDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                    CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                    CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                    CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                    CINTERNALDOCUMENTID = ReaderHelper.TryGetString(dr, "CINTERNALDOCUMENTID", mColumns),
                    NNOOFCERTIFICATES = ReaderHelper.TryGetInt32(dr, "NNOOFCERTIFICATES", mColumns),
                    NQUANTITY = ReaderHelper.TryGetNullableDouble(dr, "NQUANTITY", mColumns),
                    DDISPATCHDATE = ReaderHelper.GetNullableDateTime(dr, "DDISPATCHDATE"),
                    CSTARTDISTINCTIVENO = ReaderHelper.GetString(dr, "CSTARTDISTINCTIVENO"),
                    CENDDISTINCTIVENO = ReaderHelper.GetString(dr, "CENDDISTINCTIVENO"),
                    CFOLIONUMBER = ReaderHelper.GetString(dr, "CFOLIONUMBER"),

                    CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                    CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                    NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                    NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                    CSHFIRSTNAME = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                    CTHFIRSTNAME = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                    CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                    DREJDATE = ReaderHelper.TryGetDateTime(dr, "DREJECTDATE", mColumns),
                    NREJCTIONCODE = ReaderHelper.TryGetInt32(dr, "NREJCTIONCODE", mColumns),
                    CREJREMARK = ReaderHelper.TryGetString(dr, "CREMARKS", mColumns),
                    ctypeofsecurities = ReaderHelper.GetString(dr, "CTYPEOFSECURITIES"),
                    CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns),
                    CLOCKINSTATUS = ReaderHelper.TryGetString(dr, "CLOCKINSTATUS", mColumns),
                    CLOCKINCODE = ReaderHelper.TryGetString(dr, "CLOCKINCODE", mColumns),
                    DLOCKINEXPIRYDATE = ReaderHelper.TryGetDateTime(dr, "DLOCKINEXPIRYDATE", mColumns),
                    CLOCKINREMARKS = ReaderHelper.TryGetString(dr, "CLOCKINREMARKS", mColumns),
                    CQTYMODE= ReaderHelper.TryGetString(dr, "CQTYMODE", mColumns),
                    DDATEOFRECEIPT = ReaderHelper.TryGetDateTime(dr, "DDATEOFRECEIPT", mColumns)



                }).OrderBy(x => x.CDRFNUMBER).ToList();

            return mList;
        }
    }
}
