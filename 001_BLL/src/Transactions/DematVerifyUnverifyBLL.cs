/*
 * Lists dematerialisation requests awaiting verification or unverification. It also saves a verify
 * or unverify batch from an uploaded file and records a verification rejection for one DRF. For
 * listing, the DAL passes its reader to a callback where FillDematVerifyUnverifySC reads the
 * column names once, maps each row and sorts by DRF number. BLLCompressor then serializes that
 * list into a ServiceResponse. The batch save converts the file name with
 * UploadFileBLL.GenerateCSVFile and turns the window type into a one-letter mode flag. The user
 * from the constructor goes to each DAL created.
 */
using System.Collections.Generic;

using System.Linq;
using System.Web;
using System.Transactions;
using DAL.Transactions;
using DAL;
using Model;
using Model.Transactions;
using Model.ReportFilter;
using System.Data;
using System.Data.Common;
using System.ServiceModel;
using System.Text;

// Description          : This is DematVerifyUnverify BLL class
// Description          : Files FDMT05
namespace BLL.Transactions
{
    #region "DematVerifyUnverify BLL Class"
    public sealed class DematVerifyUnverifyBLL
    {
        #region " Constructors "
        private Model.Authentication.UserSC CurrUserObj
        {
            get; set;
        }

        public DematVerifyUnverifyBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;

        }

        #endregion

        #region " Dematerialization Verify/Unverify"

        /// <summary>
        /// vType goes to the DAL unchanged and plays no part in the mapping, unlike the internal
        /// revoke lists where the window type picks the columns. No rows gives null and the No data
        /// Found message.
        /// </summary>
        public Model.ServiceResponse GetDematVerifyUnverify(int vFirmNumber, WindowType vType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematVerifyUnverifySC> mDematVerifyUnverifySC = null;

            lServiceResponse = null;
            lServiceContainer = null;
            lServiceContainer = new Model.ListContainer();
            mDematVerifyUnverifySC = new List<Model.Transactions.DematVerifyUnverifySC>();

            new DematVerifyUnverifyDAL(this.CurrUserObj).GetDematVerifyUnverify(vFirmNumber, vType, (vReader) =>
            {
                mDematVerifyUnverifySC = FillDematVerifyUnverifySC(vReader);
            });

            if (mDematVerifyUnverifySC == null)
            {
                DALException.SendMessage("No data Found");
            }

            // Wrapped as a one-element object array, so the container holds a single collection.
            lServiceContainer.AddCollection(new object[] { mDematVerifyUnverifySC });
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;
        }

        /// <summary>
        /// Changes the caller's parameter object: ImportFileName is overwritten with the name
        /// GenerateCSVFile returns. Only WindowType.DematVerify sends V; every other window type,
        /// even an unrelated one, sends U.
        /// </summary>
        public string SaveDematVerifyUnverify(int vFirmNumber, Model.Transactions.DematVerifyUnVerifyParamSC vDematVerifyUnVerifyParamSC, Model.WindowType vWindowType)
        {
            string resultXML = string.Empty;
            vDematVerifyUnVerifyParamSC.ImportFileName = UploadFileBLL.GenerateCSVFile(vDematVerifyUnVerifyParamSC.ImportFileName);
            resultXML = new DematVerifyUnverifyDAL(this.CurrUserObj).SaveDematVerifyUnverify(vFirmNumber, vDematVerifyUnVerifyParamSC, vWindowType == WindowType.DematVerify ? "V" : "U");
            return resultXML;
        }

        /// <summary>
        /// Hands the DRF number and row straight to the DAL with no file conversion, so this path
        /// needs no upload.
        /// </summary>
        public string SaveDematVerifyRejection(int vFirmnumber, string vDRFNo, Model.Transactions.DematVerifyUnverifySC vDematVerifyUnverifySC)
        {
            string resultXML = string.Empty;
            resultXML = new DematVerifyUnverifyDAL(this.CurrUserObj).SaveDematVerifyRejection(vFirmnumber, vDRFNo, vDematVerifyUnverifySC);
            return resultXML;
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Maps rows into DematVerifyUnverifySC and returns them sorted by CDRFNUMBER, or null when
        /// the reader is empty.
        /// </summary>
        private static List<Model.Transactions.DematVerifyUnverifySC> FillDematVerifyUnverifySC(DbDataReader vDbDataReader)
        {
            List<Model.Transactions.DematVerifyUnverifySC> mDematVerifyUnverifySCList = null;
            string[] mColumns;
            // Taken before the HasRows check, so the names are read even when the method then
            // returns null. The list is handed to every TryGet call; plain Get calls receive none.
            mColumns = ReaderHelper.GetColumnNames(vDbDataReader);
            if (!(vDbDataReader.HasRows)) return null;

            // NQUANTITYTOTAL is filled from the NTOTAL column, and SELECTION always starts false
            // whatever the row holds. DDISPATCHDATE and NQUANTITY use nullable getters, while
            // DENTRYDATE, the distinctive numbers and the transaction codes use non-nullable ones.
            mDematVerifyUnverifySCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new Model.Transactions.DematVerifyUnverifySC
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
                                        NSTARTDISTINCTIVENO = ReaderHelper.GetInt64(dr, "NSTARTDISTINCTIVENO"),
                                        NENDDISTINCTIVENO = ReaderHelper.GetInt64(dr, "NENDDISTINCTIVENO"),
                                        CFOLIONUMBER = ReaderHelper.GetString(dr, "CFOLIONUMBER"),
                                        NQUANTITYTOTAL = ReaderHelper.TryGetDouble(dr, "NTOTAL", mColumns),
                                        NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                                        NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                                        CSHFIRSTNAME = ReaderHelper.TryGetString(dr, "CSHFIRSTNAME", mColumns),
                                        CTHFIRSTNAME = ReaderHelper.TryGetString(dr, "CTHFIRSTNAME", mColumns),
                                        CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                        NVALUE = ReaderHelper.TryGetDouble(dr, "NVALUE", mColumns),
                                        NCLOSINGVALUE = ReaderHelper.TryGetDouble(dr, "NCLOSINGVALUE", mColumns),
                                        SELECTION = false,
                                        ctypeofsecurities=ReaderHelper.GetString(dr, "CTYPEOFSECURITIES"),
                                        CMAKER = ReaderHelper.GetString(dr, "CMAKER"),

                                        CLOCKINSTATUS = ReaderHelper.TryGetString(dr, "CLOCKINSTATUS", mColumns),
                                        NLOCKINCODE = ReaderHelper.TryGetNullableInt32(dr, "NLOCKINCODE", mColumns),
                                        CLOCKINREMARKS = ReaderHelper.TryGetString(dr, "CLOCKINREMARKS", mColumns),
                                        DLOCKINEXPIRYDATE = ReaderHelper.TryGetNullableDateTime(dr, "DLOCKINEXPIRYDATE", mColumns),
                                        CREJCODE = ReaderHelper.TryGetString(dr, "CREJCODE", mColumns),
                                        CSTATUSFLAG = ReaderHelper.TryGetString(dr, "CSTATUSFLAG", mColumns),
                                        CREJREMARK = ReaderHelper.TryGetString(dr, "CREJREMARK", mColumns),
                                        DREJDATE = ReaderHelper.TryGetDateTime(dr, "DREJDATE", mColumns),
                                        CCHECKER = ReaderHelper.TryGetString(dr, "CCHECKER",mColumns),
                                    }).OrderBy(x => x.CDRFNUMBER).ToList();
            // Ordering uses the default string comparer, so it is textual: DRF10 sorts before DRF9
            // because 1 precedes 9.
            return mDematVerifyUnverifySCList;

        }

        #endregion
    }
    #endregion
}
