/*
 * Loads and saves accept or reject decisions on release-of-pledge requests. The load reads three
 * result sets from UnPledgeAcceptRejectDAL in a fixed order: pledge rows from the first, nothing
 * from the second, and pledge sub-type choices from the third. It then packs the rows and choices
 * into one compressed ListContainer. The save rewrites the file name through UploadFileBLL and
 * passes the parameters and action code to the DAL, returning its string result.
 */
#region NameSpaces
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;

using DAL;
using DAL.DALBase;
using DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;
#endregion

namespace BLL.Transactions
{
    /// <summary>
    /// Keeps only the current user; each method builds a new UnPledgeAcceptRejectDAL from it.
    /// </summary>
    public sealed class UnPledgeAcceptRejectBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructors
        public UnPledgeAcceptRejectBLL(UserSC vCurrUserObj)
        {

            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Methods

        public ServiceResponse GetUnPledgeAcceptRejectDetails(UnPledgeParam vUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            UnPledgeAcceptRejectDAL mUnPledgeAcceptRejectDAL = new UnPledgeAcceptRejectDAL(CurrUserObj);
            List<UnPledgeSC> mUnPledgeSC = null;
            // Starts as an empty source, so if the DAL never invokes the callback the container
            // gets an empty choice list, while the row list stays null.
            ComboBoxSource mComboBoxSource = new ComboBoxSource();
            mUnPledgeAcceptRejectDAL.GetUnPledgeAcceptRejectDetails(vUnPledgeParam, Reader =>
                                                                                    {
                                                                                        // Order matters: rows must be mapped before the two
                                                                                        // NextResult calls move past the second result set
                                                                                        // to the sub-type choices.
                                                                                        mUnPledgeSC = FillUnPledgeSC(Reader);
                                                                                        Reader.NextResult(); //Seconds Resultset

                                                                                        //Third Resultset Pledge Sub Type

                                                                                        Reader.NextResult();
                                                                                        // Choices are built from the CPLEDGESUBTYPE and
                                                                                        // CPLEDGESUBCODE columns of the third result set,
                                                                                        // replacing the empty source created above.
                                                                                        mComboBoxSource = BLLHelper.FillComboBoxSource(Reader, "CPLEDGESUBTYPE", "CPLEDGESUBCODE", false);
                                                                                    });

            // Rows go in first and the sub-type choices second, so the client reads them by that
            // position.
            mListContainer.AddCollection(mUnPledgeSC, mComboBoxSource);

            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveUnPledgeAcceptRejectDetails(UnPledgeParam vUnPledgeParam, string vUact)
        {
            string mServiceResponse = string.Empty;

            // The caller's CFilename is replaced with the generated name before the save.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);
            UnPledgeAcceptRejectDAL mUnPledgeAcceptRejectDAL = new UnPledgeAcceptRejectDAL(CurrUserObj);

            // vUact is passed through unchanged; this layer does not check its value.
            mServiceResponse = mUnPledgeAcceptRejectDAL.SaveUnPledgeAcceptRejectDetails(vUnPledgeParam, vUact);

            return mServiceResponse;
        }

        /// <summary>
        /// Public and static, so it maps any reader positioned on a pledge result set without an
        /// instance, and returns null for no rows. Some properties take differently named columns:
        /// CPLEDGESUBTYPE is filled from CPLEDGESUBCODE and NUNPLEDGESUBTRANSACTION from
        /// NSUBTRANSACTION.
        /// </summary>
        public static List<UnPledgeSC> FillUnPledgeSC(DbDataReader vDbDataReader)
        {
            List<UnPledgeSC> mUnPledgeSC = null;
            if (!vDbDataReader.HasRows) return null;

            mUnPledgeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                           select new UnPledgeSC
                              {
                                  // Serial and sequence numbers are read as 64-bit values and the
                                  // sub transaction as 32-bit; DTRANSACTIONDATE is read as a
                                  // nullable date, so a missing date stays null instead of
                                  // becoming a default date.
                                  NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                                  NPLEDGESEQUENCENO = ReaderHelper.GetInt64(dr, "NPLEDGESEQUENCENO"),
                                  CSECURITYTYPE = ReaderHelper.GetString(dr, "CSECURITYTYPE"),
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                  NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                                  CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                  CPLEDGORBOID = ReaderHelper.GetString(dr, "CPLEDGORBOID"),
                                  CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                                  DTRANSACTIONDATE = ReaderHelper.GetNullableDateTime(dr, "DTRANSACTIONDATE"),
                                  CPLEDGEEBOID = ReaderHelper.GetString(dr, "CPLEDGEEBOID"),
                                  NUNPLEDGESUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                                  CAGREEMENTNO = ReaderHelper.GetString(dr, "CAGREEMENTNO"),
                                  CUNPLARSTATUS = ReaderHelper.GetString(dr, "CUNPLARSTATUS"),
                                  CINTERNALSLIPNO = ReaderHelper.GetString(dr, "CINTERNALSLIPNO"),
                                  CUNPLARREMARKS = ReaderHelper.GetString(dr, "CUNPLARREMARKS")
                              }).ToList<UnPledgeSC>();

            return mUnPledgeSC;

        }



        #endregion
    }
}
