/*
 * Loads unpledge rows and a pledge sub-type list for an UnPledgeParam, and saves accept/reject
 * details. GetUnPledgeAcceptRejectDetails reads the DAL's reader in one callback. Rows from the
 * first result set go through FillUnPledgeSC, the second result set is skipped, and the third
 * fills a ComboBoxSource via BLLHelper. Both results go into a ListContainer, which BLLCompressor
 * serializes. Saving first replaces the file name with the one GenerateCSVFile returns, then hands
 * the parameter and vUact to the DAL.
 */
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using BelmeRa.Model;
using static DAL.DALBase;
using DAL.Transactions;

namespace BLL.Transactions
{
    public sealed class UnPledgeAcceptRejectBLL
    {
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public UnPledgeAcceptRejectBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetUnPledgeAcceptRejectDetails(UnPledgeParam vUnPledgeParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();

            List<UnPledgeSC> mUnPledgeSC = null;
            // Starts as an empty source rather than null, so the container gets a ComboBoxSource
            // even if the callback never runs.
            ComboBoxSource mComboBoxSource = new ComboBoxSource();
            UnPledgeAcceptRejectDAL mUnPledgeAcceptRejectDAL = new UnPledgeAcceptRejectDAL(CurrUserObj);

            mUnPledgeAcceptRejectDAL.GetUnPledgeAcceptRejectDetails(vUnPledgeParam, (vReader) =>
            {
                mUnPledgeSC = FillUnPledgeSC(vReader);
                // The two NextResult calls skip the second result set unread, so the combo box is
                // filled from the third. The row list has to be built before this point, because
                // moving on leaves the first set behind.
                vReader.NextResult();
                vReader.NextResult();
                mComboBoxSource = BLLHelper.FillComboBoxSource(vReader, "CPLEDGESUBTYPE", "CPLEDGESUBCODE", false);
            });

            // The order is the row list first and the combo source second. The row list is null
            // when the first result set was empty.
            mListContainer.AddCollection(new object[] { mUnPledgeSC, mComboBoxSource});

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        public string SaveUnPledgeAcceptRejectDetails(UnPledgeParam vUnPledgeParam, string vUact)
        {
            string vRtnMsg = string.Empty;
            // The caller's file name is overwritten with the generated one before the DAL call.
            vUnPledgeParam.CFilename = UploadFileBLL.GenerateCSVFile(vUnPledgeParam.CFilename);
            // vUact is passed through unchanged, and the returned message comes straight from the
            // DAL.
            vRtnMsg = new UnPledgeAcceptRejectDAL(CurrUserObj).SaveUnPledgeAcceptRejectDetails(vUnPledgeParam, vUact);
            return vRtnMsg;
        }

        /// <summary>
        /// Public and static, so it needs no instance or user. CPLEDGESUBTYPE is filled from the
        /// CPLEDGESUBCODE column, which is also one of the columns named in the combo box call
        /// above. NUNPLEDGESUBTRANSACTION comes from NSUBTRANSACTION. Serial and sequence numbers
        /// are read as 64-bit values.
        /// </summary>
        public static List<UnPledgeSC> FillUnPledgeSC( DbDataReader vDbDataReader)
        {
            List<UnPledgeSC> mlist = null;
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            mlist = (vDbDataReader
                    .Cast<DbDataRecord>()
                    .Select(dr => new UnPledgeSC
                    {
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
                    }).ToList());
            return mlist;
        }


    }
}
