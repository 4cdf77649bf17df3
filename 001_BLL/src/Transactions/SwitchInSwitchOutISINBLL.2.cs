/*
 * Supports a switch-in/switch-out ISIN form: it looks up a reference number, loads a client's ISIN
 * rows, lists a firm's switch-in entries and saves the form. Each read method creates a
 * SwitchInSwitchOutISINDAL with the stored user and gives it a callback. The callback maps the
 * reader through one of the private Fill methods into a ListContainer, which BLLCompressor then
 * serializes. CheckSwitchinOutRefNo reads two result sets in order: a single header row, then ISIN
 * rows. Saving replaces the file name through UploadFileBLL.GenerateCSVFile before the DAL call
 * and returns the DAL's string as is.
 */
using BLL.Transactions;
using BelmeRa.DAL.Transactions;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using static DAL.DALBase;
using System.Windows.Forms;
using BelmeRa.Model.Masters;

namespace BLL.Transactions
{

    public sealed class SwitchInSwitchOutISINBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to each SwitchInSwitchOutISINDAL this class
        /// creates.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public SwitchInSwitchOutISINBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public BelmeRa.Model.ServiceResponse CheckSwitchinOutRefNo(int VNFIRMNUMBER, string VCSWITCHREFNO, string vCurrentFormState)     
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;

            // Only the form state "U" gets a container. For any other state the container stays
            // null, and the check below then skips serialization.
            if (vCurrentFormState == "U")
                mListContainer = new BelmeRa.Model.ListContainer();

            SwitchInSwitchOutISINDAL mSwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);

            // The two Add calls fix the order inside the container: the header object first, the
            // ISIN list second. NextResult must come between them, because FillClientISINDetails
            // reads whichever result set the reader is positioned on.
            mSwitchInSwitchOutISINDAL.CheckSwitchinOutRefNo(VNFIRMNUMBER, VCSWITCHREFNO, vCurrentFormState, (vReader) =>
            {
                mListContainer.Add(FillSingleSwitchInDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillClientISINDetails(vReader));
            });

            // With no container the method returns null instead of a serialized response.
            if (mListContainer != null)
            {
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            }

            return mServiceResponse;
        }
        public BelmeRa.Model.ServiceResponse GetClientISINDetails(int VNFIRMNUMBER, string VCCLIENTID)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();

            SwitchInSwitchOutISINDAL mSwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);
            // The DAL call fills both of these through out parameters.
            string vcClientName, vcBenAcctNo;

            mSwitchInSwitchOutISINDAL.GetClientISINDetails(VNFIRMNUMBER, VCCLIENTID, out vcClientName, out vcBenAcctNo, 
                (vReader) => {
                    mListContainer.Add(FillClientISINDetails(vReader));
                });

            // These are added after the DAL call returns, so they follow whatever the callback
            // added: list, client name, then vcBenAcctNo.
            mListContainer.Add(vcClientName);
            mListContainer.Add(vcBenAcctNo);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public string SaveSwitchISINDetails(SwitchInSwitchOutISINSC vSwitchInSwitchOutISINSC)
        {
            SwitchInSwitchOutISINDAL mSwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);

            // The incoming CFILENAME is replaced by the value GenerateCSVFile returns. The DAL
            // therefore saves the generated name, not the one the caller sent.
            vSwitchInSwitchOutISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vSwitchInSwitchOutISINSC.CFILENAME);


            string response = mSwitchInSwitchOutISINDAL.SaveSwitchISINDetails(vSwitchInSwitchOutISINSC);

            return response;
        }

        public BelmeRa.Model.ServiceResponse GetAllSwitchInISINDetails(int vNFIRMNUMBER)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();

            SwitchInSwitchOutISINDAL mSwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);



            // When the callback runs, it adds one list, or null if the result set is empty.
            mSwitchInSwitchOutISINDAL.GetAllSwitchInISINDetails(vNFIRMNUMBER, 
                (vReader) => {
                    mListContainer.Add(FillGetAllSwitchInISINDetails(vReader));
                });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        private List<SwitchInSwitchOutISINDetailsSC> FillClientISINDetails(DbDataReader vReader)
        {

            if (!vReader.HasRows) return null;
            // Here column names are read only after the empty check. They are then shared by the
            // TryGet calls for CAMCCODE and NQUANTITY.
            string[] columns = ReaderHelper.GetColumnNames(vReader);
            // IsOldRow is true only when CISINCODEOUT holds visible text. For example, "ABC" gives
            // true, while null, "" or "   " give false.
            var mlist = (vReader
                   .Cast<DbDataRecord>()
                   .Select(dr => new SwitchInSwitchOutISINDetailsSC()
                   {
                       CISINCODEIN = ReaderHelper.GetString(dr, "CISINCODEIN"),
                       CISINSHORTNAMEIN = ReaderHelper.GetString(dr, "CISINSHORTNAMEIN"),
                       CQTYFLAG = ReaderHelper.GetString(dr, "CQTYFLAG"),
                       NAMOUNT = ReaderHelper.GetDouble(dr, "NAMOUNT"),
                       CISINCODEOUT = ReaderHelper.GetString(dr, "CISINCODEOUT"),
                       CISINSHORTNAMEOUT = ReaderHelper.GetString(dr, "CISINSHORTNAMEOUT"),
                       NHOLDINGQTY = ReaderHelper.GetDouble(dr, "NHOLDINGQTY"),
                       CAMCCODE = ReaderHelper.TryGetString(dr, "CAMCCODE", columns),
                       NQUANTITY = ReaderHelper.TryGetDouble(dr, "NQUANTITY", columns),
                       IsOldRow = string.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CISINCODEOUT")) ? false : true
                   }).ToList());

            return mlist;
        }

        private SwitchInSwitchOutISINSC FillSingleSwitchInDetails(DbDataReader vReader)
        {
            // With no rows, DALException.SendMessage is called with a not-found message. The
            // mapping below runs only if control returns from that call.
            if (!vReader.HasRows) DAL.DALException.SendMessage("Switch In Reference No. Not Found.");
            SwitchInSwitchOutISINSC mSingleFormSC = null;
            // Column names here are lower case, unlike in the other Fill methods. NLEDGERBAL is
            // always set to 0 rather than read from the reader.
            mSingleFormSC = ReaderHelper.Single<SwitchInSwitchOutISINSC>(vReader, (dr) => new SwitchInSwitchOutISINSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CSWITCHINREFNO = ReaderHelper.GetString(dr, "cswrefnumber"),
                DSWITCHINDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                DSWITCHINRECDATE = ReaderHelper.GetDateTime(dr, "ddateofreceipt"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                CSECONDHOLDER = ReaderHelper.GetString(dr, "cshname"),
                CTHIRDHOLDER = ReaderHelper.GetString(dr, "cthname"),
                NLEDGERBAL = 0,
                CREMARK = ReaderHelper.GetString(dr, "cremarks"),
            });
            return mSingleFormSC;
        }

        private List<SwitchInSwitchOutISINSC> FillGetAllSwitchInISINDetails(DbDataReader vReader)
        {

            if (!vReader.HasRows) return null;
            List<SwitchInSwitchOutISINSC> mlist = null;
            // Maps only five columns per row. Both dates use the non-nullable date getter.
            mlist = (vReader
                   .Cast<DbDataRecord>()
                   .Select(dr => new SwitchInSwitchOutISINSC
                   {
                       NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                       CSWITCHINREFNO = ReaderHelper.GetString(dr, "CSWREFNUMBER"),
                       DSWITCHINDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                       DSWITCHINRECDATE = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                   }).ToList());

            return mlist;
        }
    }
}
