/*
 * Loads request forms waiting for a checker and saves the checker's decision. The WindowType sets
 * the mode: Verify is sent to the data layer as "V" and every other value as "U".
 * GetDestatVerifyUnverify fills a list inside the data layer's reader callback, wraps it in a
 * ListContainer and compresses it into a ServiceResponse. SaveDestatVerifyUnverify rewrites the
 * import file name on the parameter object and then saves it.
 */
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Report;
using Model.Transactions;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BLL.Transactions
{
    public sealed class DestatVerifyUnverifyBLL
    {
        #region - Declarations -

        /// <summary>
        /// Passed to each DestatVerifyUnverifyDAL this class creates.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region - Constructor -
        public DestatVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        /// <summary>
        /// Returns the pending rows for one firm in the chosen mode, serialized into a
        /// ServiceResponse.
        /// </summary>
        public ServiceResponse GetDestatVerifyUnverify(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse objServiceResponse = null;
            var vListContainer = new ListContainer();
            List<DematVerifyUnverifySC> mDematVerifyUnverifyList = new List<DematVerifyUnverifySC>();
            // FillDestatVerifyUnverify runs inside the callback, so the rows are read while the
            // reader is still open. Any WindowType other than Verify is sent as "U".
            new DestatVerifyUnverifyDAL(CurrUserObj).GetDestatVerifyUnverify(vFirmnumber, ((vWindowType == WindowType.Verify) ? "V" : "U"), vReader =>
                {
                    mDematVerifyUnverifyList = FillDestatVerifyUnverify(vReader);
                }
                );
            // null here means the callback ran on an empty result set. If the callback never runs,
            // the list stays the empty list created above and this branch is skipped.
            if (mDematVerifyUnverifyList == null) { DAL.DALException.SendMessage("No Data Found"); }

            vListContainer.Add(mDematVerifyUnverifyList);
            // The container is passed by ref to BLLCompressor.Serialize, and its result is the
            // response returned to the caller.
            objServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return objServiceResponse;
        }

        public string SaveDestatVerifyUnverify(int vFirmnumber, WindowType vWindowType, DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC)
        {
            string result = null;
            // This changes the caller's parameter object: ImportFileName keeps the generated name
            // after the call returns.
            vDematVerifyUnVerifyParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematVerifyUnVerifyParamSC.ImportFileName);
            result = new DestatVerifyUnverifyDAL(CurrUserObj).SaveDestatVerifyUnverify(vFirmnumber, ((vWindowType == WindowType.Verify) ? "V" : "U"), vDematVerifyUnVerifyParamSC);
            return result;
        }

        #region - Helper -

        /// <summary>
        /// Maps checker rows and sorts them by form number. It returns null, not an empty list,
        /// when there are no rows.
        /// </summary>
        private static List<DematVerifyUnverifySC> FillDestatVerifyUnverify(DbDataReader vDbDataReader)
        {
            List<DematVerifyUnverifySC> result = null;
            // The column names are read once, before the row check, and given to every TryGet
            // call. The plain Get calls take only the column name.
            string[] mColumns = vDbDataReader.GetColumnNames();
            if (!vDbDataReader.HasRows) { return null; }   // if nothing return null
            // The rows are sorted as strings, not numbers, so a form numbered "D10" comes before
            // "D9". DREJDATE is read from DREJECTDATE and CREJREMARK from CREMARKS.
            result = (from dr in vDbDataReader.Cast<DbDataRecord>()
                      select new DematVerifyUnverifySC
                      {
                          NFIRMNUMBER = dr.TryGetInt32("NFIRMNUMBER", mColumns),
                          DENTRYDATE = dr.GetDateTime("DENTRYDATE"),
                          CDRFNUMBER = dr.GetString("CDRFNUMBER"),
                          CCLIENTBOID = dr.GetString("CCLIENTBOID"),
                          CCLIENTNAME = dr.GetString("CCLIENTNAME"),
                          CISINCODE = dr.GetString("CISINCODE"),
                          CINTERNALDOCUMENTID = dr.TryGetString("CINTERNALDOCUMENTID", mColumns),
                          NNOOFCERTIFICATES = dr.TryGetInt32("NNOOFCERTIFICATES", mColumns),
                          NQUANTITY = dr.TryGetNullableDouble("NQUANTITY", mColumns),
                          DDISPATCHDATE = dr.GetNullableDateTime("DDISPATCHDATE"),
                          NSTARTDISTINCTIVENO = dr.GetInt32("NSTARTDISTINCTIVENO"),
                          NENDDISTINCTIVENO = dr.GetInt32("NENDDISTINCTIVENO"),
                          CFOLIONUMBER = dr.GetString("CFOLIONUMBER"),
                          NTYPEOFSECURITIES = dr.GetInt32("NTYPEOFSECURITIES"),
                          CMAKER = dr.GetString("CMAKER"),
                          NTRANSACTION = dr.GetInt32("NTRANSACTION"),
                          NSUBTRANSACTION = dr.GetInt32("NSUBTRANSACTION"),
                          CSHFIRSTNAME = dr.TryGetString("CSHFIRSTNAME", mColumns),
                          CTHFIRSTNAME = dr.TryGetString("CTHFIRSTNAME", mColumns),
                          CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                          DREJDATE = dr.TryGetDateTime("DREJECTDATE", mColumns),
                          NREJCTIONCODE = dr.TryGetInt32("NREJCTIONCODE", mColumns),
                          CREJREMARK = dr.TryGetString("CREMARKS", mColumns),
                          ctypeofsecurities = dr.GetString("CTYPEOFSECURITIES"),
                          CCHECKER = dr.TryGetString("CCHECKER", mColumns),
                          CLOCKINSTATUS = dr.TryGetString("CLOCKINSTATUS", mColumns),
                          NLOCKINCODE = dr.TryGetInt32("NLOCKINCODE", mColumns),
                          DLOCKINEXPIRYDATE = dr.TryGetDateTime("DLOCKINEXPIRYDATE", mColumns),
                          CLOCKINREMARKS = dr.TryGetString("CLOCKINREMARKS", mColumns),
                      }).OrderBy(x => x.CDRFNUMBER).ToList();
            return result;
        }
        #endregion
    }
}
