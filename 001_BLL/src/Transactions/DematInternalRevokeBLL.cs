/*
 * Serves five kinds of pending internal revoke: demat, pledge, remat, destatus and restatus. Each
 * kind has a list method and a save method, and each pair differs from the others only in the DAL
 * routine it calls. A list method lets the DAL run its query and hand the open reader to a
 * callback. There, FillDematInternalRevoke maps the rows by window type. The result is wrapped in
 * a ListContainer and serialized by BLLCompressor into a ServiceResponse. A save method first
 * passes the upload name through UploadFileBLL.GenerateCSVFile, then gives that name, the firm
 * number and vICUACT to the DAL, and returns the DAL's string as is. The only state is the user
 * object from the constructor, which every DAL instance receives.
 */
using System.Collections.Generic;

using System.Linq;

using DAL.Transactions;

using System.Data;
using System.Data.Common;
using System.ServiceModel;
using DAL;
using Model;
using DAL.DALBase;

//  Description          : This is DematInternalRevoke BLL class 
//  Description          : FDMT01 - Bussiness Execution - Demat Internal Document Revoke Data


namespace BLL.Transactions
{
    #region "DematInternalRevoke BLL Class"
    /// <summary>
    /// Holds no state but the user object, so one instance can serve several calls; every call
    /// builds a fresh DematInternalRevokeDAL.
    /// </summary>
    public sealed class DematInternalRevokeBLL
    {
        #region " Constructors "
        /// <summary>
        /// User handed to each DAL this class creates; it is set only by the constructor, since the
        /// setter is private.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj
        {
            get; set;
        }

        public DematInternalRevokeBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;

        }

        #endregion

        #region " Demat Internal Revoke  "

        /// <summary>
        /// Lists pending demat internal revokes for one firm. The list starts empty and is replaced
        /// inside the callback, so if the DAL never calls back the response carries an empty list.
        /// A reader with no rows makes FillDematInternalRevoke return null, which triggers the No
        /// Data Found message. vWindowType only selects the column mapping; DematInternalRevokeGrid
        /// reads CREFNO from cdrfnumber.
        /// </summary>
        public Model.ServiceResponse GetDematInternalRevokeData(int vFirmnumber, Model.WindowType vWindowType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeList = null;
            lServiceContainer = new Model.ListContainer();
            mDematInternalRevokeList = new List<Model.Transactions.DematInternalRevokeSC>();

            // The callback runs while the DAL holds the reader; FillDematInternalRevoke drains
            // every row with ToList there, so the list no longer depends on the reader once the
            // call returns.
            new DematInternalRevokeDAL(this.CurrUserObj).GetDematInternalRevokeData(vFirmnumber, (vReader) =>
            {
               mDematInternalRevokeList= FillDematInternalRevoke(vWindowType, vReader);
            });

            if (mDematInternalRevokeList == null)
                DAL.DALException.SendMessage("No Data Found");
            // The list goes in as a one-element object array, so the container carries exactly one
            // collection whatever the row count.
            lServiceContainer.AddCollection(new object[] { mDematInternalRevokeList });
            // Serialize takes the container by ref, so the local variable may be replaced by the
            // call; only its return value is used afterwards.
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// Saves demat internal revokes from an uploaded file. The incoming name is overwritten
        /// with the one GenerateCSVFile returns, so the DAL receives the generated CSV name, not
        /// the raw upload name. vICUACT passes through untouched.
        /// </summary>
        public string SaveDematInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string resultXML = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematInternalRevokeDAL(this.CurrUserObj).SaveDematInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return resultXML;
        }

        #endregion

        #region " Pledge Internal Revoke  "

        /// <summary>
        /// Same flow as the demat list but runs the pledge query. The caller should pass
        /// DematPledgeInternalRevokeGrid so CREFNO is read from cprfnumber; any window type outside
        /// the five switch cases makes the fill return null even when rows exist.
        /// </summary>
        public Model.ServiceResponse GetPledgeInternalRevokeData(int vFirmnumber, Model.WindowType vWindowType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeList = null;
            lServiceContainer = new Model.ListContainer();
            mDematInternalRevokeList = new List<Model.Transactions.DematInternalRevokeSC>();

            new DematInternalRevokeDAL(this.CurrUserObj).GetPledgeInternalRevokeData(vFirmnumber, (vReader) =>
            {
                mDematInternalRevokeList = FillDematInternalRevoke(vWindowType, vReader);
            });

            if (mDematInternalRevokeList == null)
                DAL.DALException.SendMessage("No Data Found");
            lServiceContainer.AddCollection(new object[] { mDematInternalRevokeList });
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// Pledge counterpart of SaveDematInternalRevoke: the same CSV name step, followed by the
        /// pledge save routine of the DAL.
        /// </summary>
        public string SavePlegdeInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string resultXML = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematInternalRevokeDAL(this.CurrUserObj).SavePledgeInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return resultXML;
        }

        #endregion

        #region " Re-Demat Internal Revoke  "

        /// <summary>
        /// Remat variant of the list flow; pairs with DematRematInternalRevokeGrid, which takes
        /// CREFNO from crrfnumber.
        /// </summary>
        public Model.ServiceResponse GetRematInternalRevokeData(int vFirmnumber, Model.WindowType vWindowType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeList = null;
            lServiceContainer = new Model.ListContainer();
            mDematInternalRevokeList = new List<Model.Transactions.DematInternalRevokeSC>();

            new DematInternalRevokeDAL(this.CurrUserObj).GetRematInternalRevokeData(vFirmnumber, (vReader) =>
            {
                mDematInternalRevokeList = FillDematInternalRevoke(vWindowType, vReader);
            });

            if (mDematInternalRevokeList == null)
                DAL.DALException.SendMessage("No Data Found");
            lServiceContainer.AddCollection(new object[] { mDematInternalRevokeList });
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// Remat save; the file name is converted by GenerateCSVFile before the DAL call, exactly
        /// as in the other save methods.
        /// </summary>
        public string SaveRematInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string resultXML = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematInternalRevokeDAL(this.CurrUserObj).SaveRematInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return resultXML;
        }

        #endregion

        #region " De-Status Internal Revoke  "

        /// <summary>
        /// Destatus variant; pairs with DematDestatusRevokeGrid, whose mapping reads CREFNO from
        /// cdrfnumber, the same column the demat grid uses.
        /// </summary>
        public Model.ServiceResponse GetDestatInternalRevokeData(int vFirmnumber, Model.WindowType vWindowType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeList = null;
            lServiceContainer = new Model.ListContainer();
            mDematInternalRevokeList = new List<Model.Transactions.DematInternalRevokeSC>();

            new DematInternalRevokeDAL(this.CurrUserObj).GetDestatInternalRevokeData(vFirmnumber, (vReader) =>
            {
                mDematInternalRevokeList = FillDematInternalRevoke(vWindowType, vReader);
            });

            if (mDematInternalRevokeList == null)
                DAL.DALException.SendMessage("No Data Found");
            lServiceContainer.AddCollection(new object[] { mDematInternalRevokeList });
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// Destatus save; only the DAL routine differs from the other saves.
        /// </summary>
        public string SaveDestatInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string resultXML = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematInternalRevokeDAL(this.CurrUserObj).SaveDestatInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return resultXML;
        }

        #endregion

        #region " Re-Status Internal Revoke  "

        /// <summary>
        /// Restatus variant; pairs with DematRestatusRevokeGrid, which takes CREFNO from
        /// cmfrrfnumber.
        /// </summary>
        public Model.ServiceResponse GetRestatInternalRevokeData(int vFirmnumber, Model.WindowType vWindowType)
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lServiceContainer = null;
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeList = null;
            lServiceContainer = new Model.ListContainer();
            mDematInternalRevokeList = new List<Model.Transactions.DematInternalRevokeSC>();

            new DematInternalRevokeDAL(this.CurrUserObj).GetRestatInternalRevokeData(vFirmnumber, (vReader) =>
            {
                mDematInternalRevokeList = FillDematInternalRevoke(vWindowType, vReader);
            });

            if (mDematInternalRevokeList == null)
                DAL.DALException.SendMessage("No Data Found");
            lServiceContainer.AddCollection(new object[] { mDematInternalRevokeList });
            lServiceResponse = BLLCompressor.Serialize(ref lServiceContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// Restatus save; the generated CSV name, not the upload name, reaches the DAL.
        /// </summary>
        public string SaveRestatInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string resultXML = null;
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            resultXML = new DematInternalRevokeDAL(this.CurrUserObj).SaveRestatInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return resultXML;
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Maps reader rows into DematInternalRevokeSC according to the window type. All five
        /// mappings fill the same properties from the same columns except the column that supplies
        /// CREFNO. Only the demat grid also fills CISINSHORTNAME, so the other four leave it at its
        /// default. Returns null when the reader has no rows or no case matches the window type.
        /// </summary>
        private static List<Model.Transactions.DematInternalRevokeSC> FillDematInternalRevoke(Model.WindowType vWindowType, DbDataReader vDbDataReader)
        {
            List<Model.Transactions.DematInternalRevokeSC> mDematInternalRevokeSCList = null;
            // Checked before the switch, so an empty result gives null rather than an empty list;
            // the list methods rely on that null to raise No Data Found.
            if (!(vDbDataReader.HasRows)) return null;
            switch (vWindowType)
            {
                #region " Internal Revoke "

                case WindowType.DematInternalRevokeGrid:
                    {
                        // Cast<DbDataRecord> walks the reader forward once, and ToList forces the
                        // whole pass here rather than leaving a lazy query over the reader.
                        mDematInternalRevokeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new Model.Transactions.DematInternalRevokeSC
                                               {
                                                   // Demat reference comes from cdrfnumber; DEXECDATE
                                                   // is filled from the entry date column dentrydate,
                                                   // and NREASONCODE from nrejectioncode.
                                                   CREFNO = ReaderHelper.GetString(dr, "cdrfnumber"),
                                                   CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                   CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                   DEXECDATE = ReaderHelper.GetNullableDateTime(dr, "dentrydate"),
                                                   CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                   CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                                                   NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                                                   NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                   CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                   CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                   DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                                   NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                   NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),


                                               }).ToList();
                        break;
                    }
                #endregion

                #region " Pledge Internal Revoke "

                case WindowType.DematPledgeInternalRevokeGrid:
                    {
                        mDematInternalRevokeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new Model.Transactions.DematInternalRevokeSC
                                               {
                                                   // Pledge mapping: CREFNO from cprfnumber, otherwise
                                                   // the same columns as the demat case minus the short
                                                   // name.
                                                   CREFNO = ReaderHelper.GetString(dr, "cprfnumber"),
                                                   CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                   CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                   DEXECDATE = ReaderHelper.GetNullableDateTime(dr, "dentrydate"),
                                                   CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                   NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                                                   NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                   CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                   CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                   DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                                   NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                   NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),

                                               }).ToList();
                        break;
                    }

                #endregion

                #region " Re-Demat Internal Revoke "

                case WindowType.DematRematInternalRevokeGrid:
                    {
                        mDematInternalRevokeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new Model.Transactions.DematInternalRevokeSC
                                               {
                                                   // Remat mapping: CREFNO from crrfnumber;
                                                   // NTRANSACTION and NSUBTRANSACTION use non-nullable
                                                   // getters, while the dates, quantity and reason code
                                                   // use nullable ones.
                                                   CREFNO = ReaderHelper.GetString(dr, "crrfnumber"),
                                                   CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                   CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                   DEXECDATE = ReaderHelper.GetNullableDateTime(dr, "dentrydate"),
                                                   CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                   NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                                                   NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                   CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                   CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                   DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                                   NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                   NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),

                                               }).ToList();
                        break;
                    }

                #endregion

                #region " De-Status Internal Revoke "

                case WindowType.DematDestatusRevokeGrid:
                    {
                        mDematInternalRevokeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new Model.Transactions.DematInternalRevokeSC
                                               {
                                                   // Destatus mapping reads CREFNO from cdrfnumber, so
                                                   // its reference numbers come from the same column as
                                                   // demat rows.
                                                   CREFNO = ReaderHelper.GetString(dr, "cdrfnumber"),
                                                   CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                   CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                   DEXECDATE = ReaderHelper.GetNullableDateTime(dr, "dentrydate"),
                                                   CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                   NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                                                   NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                   CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                   CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                   DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                                   NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                   NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),

                                               }).ToList();
                        break;
                    }

                #endregion

                #region " Re-Status Internal Revoke "

                case WindowType.DematRestatusRevokeGrid:
                    {
                        mDematInternalRevokeSCList = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new Model.Transactions.DematInternalRevokeSC
                                               {
                                                   // Restatus mapping: CREFNO from cmfrrfnumber.
                                                   CREFNO = ReaderHelper.GetString(dr, "cmfrrfnumber"),
                                                   CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                   CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                   DEXECDATE = ReaderHelper.GetNullableDateTime(dr, "dentrydate"),
                                                   CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                   NQUANTITY = ReaderHelper.GetNullableDouble(dr, "nquantity"),
                                                   NREASONCODE = ReaderHelper.GetNullableInt32(dr, "nrejectioncode"),
                                                   CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                   CREJECTBY = ReaderHelper.GetString(dr, "crejectedby"),
                                                   DREJECTDATE = ReaderHelper.GetNullableDateTime(dr, "drejectdate"),
                                                   NTRANSACTION = ReaderHelper.GetInt32(dr, "ntransaction"),
                                                   NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction"),

                                               }).ToList();
                        break;
                    }

                    #endregion
            }
            // When no case matched, this is still the null the variable started with.
            return mDematInternalRevokeSCList;

        }
        #endregion

    }
    #endregion


}
