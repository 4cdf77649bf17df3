/*
 * Serves switch-in/switch-out requests: it looks up one request by reference number, lists a
 * client's security holdings, lists all requests of a firm, and saves a request. Each public
 * method creates a fresh SwitchInSwitchOutISINDAL with the current user and passes it a callback.
 * The callback turns the DAL's DbDataReader into model objects through the private Fill methods,
 * and those objects are packed into a ListContainer compressed by BLLCompressor. The lookup reads
 * two result sets in a fixed order, header first and holdings second, so the Fill calls must
 * follow the DAL's result set order. The save path rewrites the file name through UploadFileBLL
 * before handing the object to the DAL.
 */
#region NameSpaces

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using DAL;
using DAL.DALBase;
using System.Text;

using BelmeRa.DAL.Transactions;
using Model;
using Model.Authentication;
using Model.Transactions;
#endregion

namespace BLL.Transactions
{
    /// <summary>
    /// Holds only the user passed in at construction; no DAL instance or reader is kept between
    /// calls, and each call builds its own DAL from that user.
    /// </summary>
    public sealed class SwitchInSwitchOutISINBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructors
        public SwitchInSwitchOutISINBLL(UserSC vCurrUserObj)
        {

            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse CheckSwitchinOutRefNo(System.Int32 VNFIRMNUMBER, System.String VCSWITCHREFNO, System.String vCurrentFormState)
        {
            
            ServiceResponse mServiceResponse = null;
            SwitchInSwitchOutISINDAL SwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);
            ListContainer mListContainer = null;

            // A container is created only for form state U, and a response is serialized only when
            // that container exists; for any other state the method returns null from the check
            // below.
            if (vCurrentFormState == "U")
                mListContainer = new ListContainer();

            // The callback reads the first result set as the single request header, then moves to
            // the next result set for the security rows; swapping these calls would map header
            // columns onto row fields. The container then holds the header first and the row list,
            // or null when empty, second.
            SwitchInSwitchOutISINDAL.CheckSwitchinOutRefNo(VNFIRMNUMBER, VCSWITCHREFNO, vCurrentFormState, Reader =>
            {
                mListContainer.Add(FillSingleSwitchInDetails(Reader));
                Reader.NextResult();
                mListContainer.Add(FillClientISINDetails(Reader));
            });

            if (mListContainer != null)
            {
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            }

            return mServiceResponse;
        }

        public ServiceResponse GetClientISINDetails(System.Int32 VNFIRMNUMBER, System.String VCCLIENTID)
        {
            ServiceResponse mServiceResponse = null;
            SwitchInSwitchOutISINDAL SwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();
            System.String openPositionMessage = null;
            System.String overDueArbitrage = null;

            SwitchInSwitchOutISINDAL.GetClientISINDetails(VNFIRMNUMBER, VCCLIENTID, out openPositionMessage, out overDueArbitrage, Reader =>
            {
                mListContainer.Add(FillClientISINDetails(Reader));
            });
            // The DAL fills the two out messages, and they are added only after the call returns,
            // so in the container they follow the holdings list in the order open position
            // message, then overdue arbitrage.
            mListContainer.Add(openPositionMessage);
            mListContainer.Add(overDueArbitrage);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        public System.String SaveSwitchISINDetails(SwitchInSwitchOutISINSC vSwitchInSwitchOutISINSC)
        {
            String mServiceResponse = null;

            // The request's file name is replaced with the value returned by
            // UploadFileBLL.GenerateCSVFile before saving, so the caller's object is changed and
            // the DAL receives the generated name.
            vSwitchInSwitchOutISINSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vSwitchInSwitchOutISINSC.CFILENAME);

            SwitchInSwitchOutISINDAL SwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);
            // The DAL's string result is returned unchanged; no compression is applied on the save
            // path.
            mServiceResponse = SwitchInSwitchOutISINDAL.SaveSwitchISINDetails(vSwitchInSwitchOutISINSC);

            return mServiceResponse;
        }

        public ServiceResponse GetAllSwitchInISINDetails(System.Int32 vNFIRMNUMBER)
        {
            ServiceResponse mServiceResponse = null;
            SwitchInSwitchOutISINDAL SwitchInSwitchOutISINDAL = new SwitchInSwitchOutISINDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();

            SwitchInSwitchOutISINDAL.GetAllSwitchInISINDetails(vNFIRMNUMBER, Reader =>
            {
                // Each request in this list carries only firm, reference number, entry and receipt
                // dates and client BO ID; its other fields stay at their defaults.
                mListContainer.Add(FillGetAllSwitchInISINDetails(Reader));
            });

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Shared by the reference lookup and the client holdings query; returns null rather than
        /// an empty list when the result set has no rows.
        /// </summary>
        private System.Collections.Generic.List<SwitchInSwitchOutISINDetailsSC> FillClientISINDetails(DbDataReader vReader)
        {
            List<SwitchInSwitchOutISINDetailsSC> mlist;
            if (!vReader.HasRows) return null;


            // Column names are read once so the TryGet calls can handle CAMCCODE and NQUANTITY
            // when a result set lacks them, while the other columns use plain getters.
            string[] columns = ReaderHelper.GetColumnNames(vReader);

            // Each record becomes one row; IsOldRow is true only when CISINCODEOUT holds
            // non-whitespace text, so a row with an empty or blank out code is marked as not old.
            mlist = (from dr in vReader.Cast<DbDataRecord>()
                     select new SwitchInSwitchOutISINDetailsSC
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
                         IsOldRow = !String.IsNullOrWhiteSpace(ReaderHelper.GetString(dr, "CISINCODEOUT"))

                     }).ToList<SwitchInSwitchOutISINDetailsSC>();

            return mlist;
        }

        private SwitchInSwitchOutISINSC FillSingleSwitchInDetails(DbDataReader vReader)
        {
            // An empty first result set is reported through DALException.SendMessage with a
            // not-found message before any mapping is attempted.
            if (!vReader.HasRows) DALException.SendMessage("Switch In Reference No. Not Found.");
            SwitchInSwitchOutISINSC mSwitchInSwitchOutISINSC = null;

            // Column names here are lower case and differ from property names, for example
            // cswrefnumber fills CSWITCHINREFNO and cshname fills CSECONDHOLDER; NLEDGERBAL is set
            // to 0.0 rather than read from the row.
            mSwitchInSwitchOutISINSC = ReaderHelper.Single<SwitchInSwitchOutISINSC>(vReader, (dr =>
                      new SwitchInSwitchOutISINSC
                      {
                          NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                          CSWITCHINREFNO = ReaderHelper.GetString(dr, "cswrefnumber"),
                          DSWITCHINDATE = ReaderHelper.GetDateTime(dr, "dentrydate"),
                          DSWITCHINRECDATE = ReaderHelper.GetDateTime(dr, "ddateofreceipt"),
                          CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                          CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                          CSECONDHOLDER = ReaderHelper.GetString(dr, "cshname"),
                          CTHIRDHOLDER = ReaderHelper.GetString(dr, "cthname"),
                          NLEDGERBAL = 0.0,
                          CREMARK = ReaderHelper.GetString(dr, "cremarks")
                      }
                      ));
            return mSwitchInSwitchOutISINSC;
        }

        private List<SwitchInSwitchOutISINSC> FillGetAllSwitchInISINDetails(DbDataReader vReader)
        {
            // Returns null for an empty result set, so the container then holds null instead of an
            // empty list.
            if (!vReader.HasRows) return null;

            List<SwitchInSwitchOutISINSC> mlist = null;

            mlist = (from dr in vReader.Cast<DbDataRecord>()
                     select new SwitchInSwitchOutISINSC
                     {
                         NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                         CSWITCHINREFNO = ReaderHelper.GetString(dr, "CSWREFNUMBER"),
                         DSWITCHINDATE = ReaderHelper.GetDateTime(dr, "DENTRYDATE"),
                         DSWITCHINRECDATE = ReaderHelper.GetDateTime(dr, "DDATEOFRECEIPT"),
                         CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                     }).ToList<SwitchInSwitchOutISINSC>();

            return mlist;
        }
    }
}
