/*
 * Serves the internal-reject screens for demat, pledge, remat, destat and restat entries, with a
 * Get and a Save method for each kind plus one help lookup. Each Get method builds a
 * DematInternalRejectDAL for the stored user and lets it call back with a reader. The reader's
 * result sets are read in a fixed order: reason, ISIN lines, holdings, revoke history. The
 * returned metadata is stored on the request object, and everything is serialized as a
 * ListContainer. Each Save method turns a given file name into a CSV name through UploadFileBLL,
 * or sends the literal "Blank" when none is given, and returns the DAL's metadata string
 * unchanged.
 */
using System;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using BelmeRa.Model;
using Model = BelmeRa.Model;
using Model_Authentication = BelmeRa.Model.Authentication;
using DataAccessLayer = DAL.Transactions;
using Model_Transactions = BelmeRa.Model.Transactions;

namespace BLL.Transactions
{
    /// <summary>
    /// Keeps only the user given to the constructor; every method builds a fresh
    /// DematInternalRejectDAL with it rather than sharing one.
    /// </summary>
    public  sealed class DematInternalRejectBLL
    {
        private  Model_Authentication.UserSC CurrUserObj { get; set; }

        public DematInternalRejectBLL(Model_Authentication.UserSC vCurrUserObj)
        {
                CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// <para>Description	: To Get  Internal Reject Help Details.</para>
        /// </summary>
        public ServiceResponse GetInternalRejectHelpDetails(Model_Transactions.RematInternalRejectHelpSC vRematInternalRejectHelpSC, WindowType vWindowType)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
            mListContainer = new ListContainer();
            // Starts as an empty list, so the container gets an empty collection if the DAL never
            // fires the callback. When it does fire, the list is replaced by the fill result,
            // which is null for a reader with no rows.
            List<Model_Transactions.RematInternalRejectHelpSC> mRematInternalRejectHelpList = new List<Model_Transactions.RematInternalRejectHelpSC>();       

            // vWindowType goes to the DAL unchanged, and this callback reads only the reader's
            // first result set.
            new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).GetInternalRejectHelpDetails(vRematInternalRejectHelpSC, vWindowType, delegate(DbDataReader vReader)
            {
                mRematInternalRejectHelpList = FillInternalRejectHelp(vReader);
            });



            // Only one collection is added, unlike the detail methods, which add five entries.
            mListContainer.AddCollection(mRematInternalRejectHelpList);
            mResponse = BLLCompressor.Serialize(ref mListContainer);

            return mResponse;
        }

        /// <summary>
        /// Get Demat Internal Reject Details
        /// </summary>
        public ServiceResponse GetDematInternalRejectDetails(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
             // This local is passed by ref below, so if the DAL assigns a different object to it,
             // that object is the one that receives the metadata and is returned.
             Model_Transactions.DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DataAccessLayer.DematInternalRejectDAL vDematInternalRejectDAL = null;
            String mMetadata = string.Empty;
            mListContainer = new ListContainer();
            vDematInternalRejectDAL = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj);
            // The four fill calls consume the reader's result sets one after another, so they must
            // stay in this order with a NextResult between each pair. Reordering would hand each
            // fill method a result set with other columns.
            mMetadata = vDematInternalRejectDAL.GetDematInternalRejectDetails(vICUACT, ref mDematInternalRejectSC, delegate(DbDataReader vReader)
            {
                // Adds one reason object, or null when the first set is empty; when the set has
                // several rows, only the first is kept.
                mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillISINDetails(vReader));
                vReader.NextResult();
                // The holdings set comes third, after the ISIN lines and before the revoke
                // history.
                mListContainer.Add(FillBODetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
            });

            // The DAL's metadata string is carried on the request object itself, which becomes the
            // fifth and last container entry.
            mDematInternalRejectSC.Metadata = mMetadata;
            mListContainer.Add(mDematInternalRejectSC);
            mResponse = BLLCompressor.Serialize(mListContainer);
            return mResponse;
        }

        /// <summary>
        /// Save Demat Internal Reject
        /// </summary>
        /// <returns>Returns Metadata as a string</returns>
        public string SaveDematInternalReject(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC,string vFileName)
        {
            String _Metadata = null;

            // A null, empty or whitespace-only name is replaced by the literal "Blank", so "   "
            // becomes "Blank"; any other name is converted by GenerateCSVFile first.
            if (!string.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            // The metadata string is returned as-is, not wrapped in a ServiceResponse as the Get
            // methods do.
            _Metadata = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).SaveDematInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return _Metadata;
                
        }

        #region  Pledge


        /// <summary>
        /// <para>Description	: To Get  Pledge Internal Reject Details.</para>
        /// </summary>
        public ServiceResponse GetPledgeInternalRejectDetails(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
            Model_Transactions.DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DataAccessLayer.DematInternalRejectDAL vDematInternalRejectDAL = null;
            String mMetadata = string.Empty;
            mListContainer = new ListContainer();
            vDematInternalRejectDAL = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj);
            // Same flow as the demat version but through GetPledgeInternalRejectDetails. Because
            // the same four fill methods run in the same order, the pledge query must return the
            // same four result sets in that order.
            mMetadata = vDematInternalRejectDAL.GetPledgeInternalRejectDetails(vICUACT, ref mDematInternalRejectSC, delegate (DbDataReader vReader)
            {
                mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillISINDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillBODetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
            });

            // As in the demat version, the local passed by ref is the object that receives the
            // metadata and is added last.
            mDematInternalRejectSC.Metadata = mMetadata;
            mListContainer.Add(mDematInternalRejectSC);
            mResponse = BLLCompressor.Serialize(mListContainer);


            return mResponse;
        }

        public string SavePledgeInternalReject(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            String _Metadata = null;

            // Same file-name rule as the demat save: blank input becomes "Blank", anything else
            // goes through GenerateCSVFile.
            if (!string.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            // Only the DAL method differs from the demat save; the vICUACT flag and the request
            // object are forwarded unchanged.
            _Metadata = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).SavePledgeInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return _Metadata;

        }
        #endregion


        #region  REMAT
        /// <summary>
        /// <para>Description	: To Get REMAT Internal Reject Details.</para>
        /// </summary>
        public ServiceResponse GetRematInternalRejectDetails(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
            Model_Transactions.DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DataAccessLayer.DematInternalRejectDAL vDematInternalRejectDAL = null;
            String mMetadata = string.Empty;
            mListContainer = new ListContainer();
            vDematInternalRejectDAL = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj);
            // Here the parameter itself is passed by ref, not the local. The metadata below is set
            // on mDematInternalRejectSC, which holds the object originally passed in.
            mMetadata = vDematInternalRejectDAL.GetRematInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, delegate (DbDataReader vReader)
            {
                // Reads the same four result sets in the same order as the demat and pledge
                // methods, so the remat query must return them that way.
                mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillISINDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillBODetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
            });

            // The metadata and the container entry go to the object the caller passed in.
            mDematInternalRejectSC.Metadata = mMetadata;
            mListContainer.Add(mDematInternalRejectSC);
            mResponse = BLLCompressor.Serialize(mListContainer);


            return mResponse;
        }

        public string SaveRematInternalReject(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            String _Metadata = null;

            // Whitespace-only or missing names become "Blank" here too, before the remat save.
            if (!string.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            _Metadata = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).SaveRematInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return _Metadata;

        }

        #endregion


        #region  DESTAT
        /// <summary>
        /// <para>Description	: To Get DESTAT Internal Reject Details.</para>
        /// </summary>
        public ServiceResponse GetDestatInternalRejectDetails(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
            Model_Transactions.DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DataAccessLayer.DematInternalRejectDAL vDematInternalRejectDAL = null;
            String mMetadata = string.Empty;
            mListContainer = new ListContainer();
            vDematInternalRejectDAL = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj);
            // As in the remat version, the parameter is passed by ref while the metadata is stored
            // on the local copy of the original reference.
            mMetadata = vDematInternalRejectDAL.GetDestatInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, delegate (DbDataReader vReader)
            {
                // Uses the same four fill methods and order as the other Get methods; the destat
                // query must supply reason, ISIN lines, holdings and revoke rows in that sequence.
                mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillISINDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillBODetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
            });

            // The request object is added last, after the four result-set entries.
            mDematInternalRejectSC.Metadata = mMetadata;
            mListContainer.Add(mDematInternalRejectSC);
            mResponse = BLLCompressor.Serialize(mListContainer);
            return mResponse;
        }

        public string SaveDestatInternalReject(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            String _Metadata = null;

            // Same rule: no usable name means the DAL receives "Blank".
            if (!string.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            _Metadata = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).SaveDestatInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return _Metadata;

        }

        #endregion

        #region  RESTAT
        /// <summary>
        /// <para>Description	: To Get Restat Internal Reject Details.</para>
        /// </summary>
        public ServiceResponse GetRestatInternalRejectDetails(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC)
        {
            ServiceResponse mResponse = null;
            ListContainer mListContainer = null;
            Model_Transactions.DematInternalRejectSC mDematInternalRejectSC = vDematInternalRejectSC;
            DataAccessLayer.DematInternalRejectDAL vDematInternalRejectDAL = null;
            String mMetadata = string.Empty;
            mListContainer = new ListContainer();
            vDematInternalRejectDAL = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj);
            // Same ref pattern as remat and destat: the DAL gets the parameter, and the metadata
            // below goes on the local copy.
            mMetadata = vDematInternalRejectDAL.GetRestatInternalRejectDetails(vICUACT, ref vDematInternalRejectSC, delegate (DbDataReader vReader)
            {
                // The restat query must return the same four result sets in the same order, since
                // the same fill methods read them.
                mListContainer.Add(FillDematInternalRejectReasonDetailsSC(vReader));
                vReader.NextResult();
                mListContainer.Add(FillISINDetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillBODetails(vReader));
                vReader.NextResult();
                mListContainer.Add(FillDematInternalRejectRevokeDetails(vReader));
            });

            // The request object carrying the metadata is the final container entry.
            mDematInternalRejectSC.Metadata = mMetadata;
            mListContainer.Add(mDematInternalRejectSC);
            mResponse = BLLCompressor.Serialize(mListContainer);


            return mResponse;
        }

        public string SaveRestatInternalReject(string vICUACT, Model_Transactions.DematInternalRejectSC vDematInternalRejectSC, string vFileName)
        {
            String _Metadata = null;

            // A non-blank name is converted through GenerateCSVFile before the restat save;
            // otherwise "Blank" is sent.
            if (!string.IsNullOrWhiteSpace(vFileName))
                vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            else
                vFileName = "Blank";

            _Metadata = new DataAccessLayer.DematInternalRejectDAL(CurrUserObj).SaveRestatInternalReject(vICUACT, vDematInternalRejectSC, vFileName);
            return _Metadata;
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Reads the reject reason from the current result set. The query enumerates every record
        /// into a list before FirstOrDefault picks the first, so the whole set is consumed before
        /// the caller moves on with NextResult.
        /// </summary>
        private static Model_Transactions.DematInternalRejectReasonDetailsSC FillDematInternalRejectReasonDetailsSC(DbDataReader vDbDataReader)
        {
            Model_Transactions.DematInternalRejectReasonDetailsSC _DematInternalRejectSC = null;
            // An empty set gives null without enumerating, so the container entry for the reason
            // is then null.
            if (!vDbDataReader.HasRows) return null;
            _DematInternalRejectSC = (from DbDataRecord dr in vDbDataReader
                           select new Model_Transactions.DematInternalRejectReasonDetailsSC
                           {
                               // The reason code is read as nullable, and the lower-case columns
                               // nrejectioncode and crejectiondesc fill NREASONCODE and
                               // CREASONDESC.
                               NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                               CREASONDESC = ReaderHelper.GetString(dr, "crejectiondesc"),
                               CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                               NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                               CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),

                           }).ToList().FirstOrDefault();
            return _DematInternalRejectSC;
        }

        /// <summary>
        /// <para>Description	 : Fill Security Details</para>
        /// </summary>
        private static List<Model_Transactions.DematInternalRejectISINDetailsSC> FillISINDetails(DbDataReader vDbDataReader)
        {
            List<Model_Transactions.DematInternalRejectISINDetailsSC> _DematInternalRejectISINList = null;

            // Gives null, not an empty list, for a set with no rows, so the ISIN entry in the
            // container is null in that case.
            if (!vDbDataReader.HasRows) return null;

            _DematInternalRejectISINList = (from DbDataRecord dr in vDbDataReader
                                 select new Model_Transactions.DematInternalRejectISINDetailsSC
                                 {
                                     // The quantity may be null, while the sub-transaction number
                                     // uses the non-nullable getter.
                                     CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                     CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                     NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NQUANTITY"),
                                     NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                                 

                                 }).ToList();
            return _DematInternalRejectISINList;
        }

        /// <summary>
        /// <para>Description	: Fill B.O Details</para>
        /// </summary>
        private static List<Model_Transactions.DematInternalRejectSC> FillBODetails(DbDataReader vDbDataReader)
        {
            List<Model_Transactions.DematInternalRejectSC> _BODetailsList = null;

            string[] DataReaderFieldNames = ReaderHelper.GetColumnNames(vDbDataReader);            

            if (!vDbDataReader.HasRows) return null;

            // Holdings rows reuse DematInternalRejectSC as their model, but only the ISIN code,
            // short name, quantity, closing rate and value are set on each.
            _BODetailsList = (from DbDataRecord dr in vDbDataReader
                              select new Model_Transactions.DematInternalRejectSC
                              {
                                  // The NHOLDINGQTY column fills NQUANTITY; the closing rate and
                                  // value are read as non-nullable doubles.
                                  CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                  CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                  NQUANTITY = ReaderHelper.GetNullableDouble(dr, "NHOLDINGQTY"),                                 
                                  NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                                  NVALUE = ReaderHelper.GetDouble(dr, "NVALUE")
                              }).ToList();
            return _BODetailsList;
        }


        /// <summary>
        /// <para>Description	: Fill Demat Internal Reject Revoke Details</para>
        /// </summary>
        private static List<Model_Transactions.DematInternalRejectRevokeDetailsSC> FillDematInternalRejectRevokeDetails(DbDataReader vDbDataReader)
        {
            List<Model_Transactions.DematInternalRejectRevokeDetailsSC> _DematInternalRejectRevokeList = null;

            // An empty revoke set gives null, so a record never revoked yields a null fourth
            // entry.
            if (!vDbDataReader.HasRows) return null;

            // Each revoke row becomes one entry; the column names CREVOKEDBY and DREVOKEDDATE
            // differ from the property names CREVOKEBY and DREVOKEDATE they fill.
            _DematInternalRejectRevokeList = (from DbDataRecord dr in vDbDataReader
                                              select new Model_Transactions.DematInternalRejectRevokeDetailsSC
                                {
                                    CREVOKEBY = ReaderHelper.GetString(dr, "CREVOKEDBY"),
                                    DREVOKEDATE = ReaderHelper.GetNullableDateTime(dr, "DREVOKEDDATE")
                                }).ToList();
            return _DematInternalRejectRevokeList;
        }

        /// <summary>
        /// <para>Description	 : Fill Demat Internal Reject Help</para>
        /// </summary>
        private static List<Model_Transactions.RematInternalRejectHelpSC> FillInternalRejectHelp(DbDataReader vDbDataReader)
        {
            List<Model_Transactions.RematInternalRejectHelpSC> _DematInternalRejectHelpSCList = null;

            // Called only from GetInternalRejectHelpDetails, where a null result replaces the
            // empty list created there.
            if (!vDbDataReader.HasRows) return null;

            // Each row becomes one help entry with instrument type, DRF number, reject date and
            // client.
            _DematInternalRejectHelpSCList = (from DbDataRecord dr in vDbDataReader
                                 select new Model_Transactions.RematInternalRejectHelpSC
                                 {
                                     // DREJECTDATE uses the non-nullable getter, unlike the revoke
                                     // date, which may be null.
                                     CINSTTYPE = ReaderHelper.GetString(dr, "CINSTTYPE"),
                                     CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                                     DREJECTDATE = ReaderHelper.GetDateTime(dr, "DREJECTDATE"),
                                     CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),                                  
                                     CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")

                                 }).ToList();
            return _DematInternalRejectHelpSCList;

        }


        #endregion
    }
}
