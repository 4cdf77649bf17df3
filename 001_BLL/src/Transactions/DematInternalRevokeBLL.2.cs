/*
 * Reads revoke records for one firm from the data layer and returns them serialized, and hands CSV
 * files back to the data layer for saving. Each public Get method asks DematInternalRevokeDAL for
 * a reader and maps its rows through FillDematInternalRevoke, which picks the column layout by
 * window type. The rows are packed into a ListContainer and passed through
 * BLLCompressor.Serialize. Each Save method first passes the file name through
 * UploadFileBLL.GenerateCSVFile and then sends that result, the firm number and vICUACT to the
 * matching DAL save call. The only state kept is the user object given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DAL;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using System.Data.Common;
using BelmeRa.Model.Transactions;
using System.IO.Compression;
using System.Text;

namespace BLL.Transactions
{
    public sealed class DematInternalRevokeBLL
    {
        /// <summary>
        /// User given at construction; every method builds a fresh DematInternalRevokeDAL with it,
        /// so no data-layer state carries from one call to the next.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public DematInternalRevokeBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Method to get Demat internal movement details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vWindowType">Window type used to map the reader fields</param>
        public ServiceResponse GetDematInternalRevokeData(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            // The container is created before the read so the mapped list can be added to it once
            // the DAL call returns.
            mListContainer = new ListContainer();
            // Starting with an empty list rather than null matters: if the DAL never calls back,
            // the list stays empty, the No Data Found check below is skipped, and an empty
            // collection is serialized.
            List<DematInternalRevokeSC> lDematintrarevokedatalist = new List<DematInternalRevokeSC>();
            // The DAL hands its reader to this lambda, and the rows are mapped inside the callback
            // while the reader is still available. The layout used follows vWindowType, not the
            // method name.
            new DematInternalRevokeDAL(CurrUserObj).GetDematInternalRevokeData(vFirmnumber, (vReader) =>
            {
                lDematintrarevokedatalist = FillDematInternalRevoke(vWindowType, vReader);
            });
            // FillDematInternalRevoke returns null in two cases: the reader has no rows, or
            // vWindowType is none of its five cases. For example, WindowType.DematInternalRevoke
            // with two rows gives a two-item list, so this report is skipped.
            if (lDematintrarevokedatalist == null) DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(lDematintrarevokedatalist);
            // The container goes in by ref, and the ServiceResponse built from it is what the
            // caller receives.
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Method to save Demat internal movement details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        public string SaveDematInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string mReply = null;
            // The caller's file name is replaced by whatever GenerateCSVFile returns, so the DAL
            // saves under that returned name.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // vICUACT is passed through untouched, and the DAL's reply string is returned as it
            // is.
            mReply = new DematInternalRevokeDAL(CurrUserObj).SaveDematInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return mReply;
        }
        /// <summary>
        /// Method to get Demat internal movement details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vWindowType">Window type used to map the reader fields</param>
        public ServiceResponse GetPledgeInternalRevokeData(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<DematInternalRevokeSC> lDematintrarevokedatalist = new List<DematInternalRevokeSC>();
            // Only the DAL query differs from GetDematInternalRevokeData. Pledge rows mapped with
            // WindowType.PledgeInternalrevoke take CREFNO from the cprfnumber column.
            new DematInternalRevokeDAL(CurrUserObj).GetPledgeInternalRevokeData(vFirmnumber, (vReader) =>
            {
                lDematintrarevokedatalist = FillDematInternalRevoke(vWindowType, vReader);
            });
            // Reached for an empty pledge result or for a window type outside the five mapped
            // ones.
            if (lDematintrarevokedatalist == null) DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(lDematintrarevokedatalist);
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to save Pledge internal movement details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        public string SavePlegdeInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string mReply = null;
            // The same name substitution as the demat save happens here, before the pledge save
            // call.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // The result of the DAL pledge save is the method's reply.
            mReply = new DematInternalRevokeDAL(CurrUserObj).SavePledgeInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return mReply;
        }
        /// <summary>
        /// Method to get Remat internal movement details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vWindowType">Window type used to map the reader fields</param>
        public ServiceResponse GetRematInternalRevokeData(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<DematInternalRevokeSC> lDematintrarevokedatalist = new List<DematInternalRevokeSC>();
            // Remat rows mapped with WindowType.Rematinternalrevoke take CREFNO from crrfnumber.
            // Any other mapped window type reads that column's own reference field instead.
            new DematInternalRevokeDAL(CurrUserObj).GetRematInternalRevokeData(vFirmnumber, (vReader) =>
            {
                lDematintrarevokedatalist = FillDematInternalRevoke(vWindowType, vReader);
            });
            // A null here means no rows came back or the window type had no mapping.
            if (lDematintrarevokedatalist == null) DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(lDematintrarevokedatalist);
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to save Remat internal movement details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        public string SaveRematInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string mReply = null;
            // The generated name, not the caller's, reaches SaveRematInternalRevoke.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mReply = new DematInternalRevokeDAL(CurrUserObj).SaveRematInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return mReply;
        }
        /// <summary>
        /// Method to get Destat internal movement details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vWindowType">Window type used to map the reader fields</param>
        public ServiceResponse GetDestatInternalRevokeData(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<DematInternalRevokeSC> lDematintrarevokedatalist = new List<DematInternalRevokeSC>();
            // Destat rows mapped with WindowType.Dematdestat read CREFNO from cdrfnumber, the same
            // column the demat mapping uses.
            new DematInternalRevokeDAL(CurrUserObj).GetDestatInternalRevokeData(vFirmnumber, (vReader) =>
            {
                lDematintrarevokedatalist = FillDematInternalRevoke(vWindowType, vReader);
            });
            // The same empty-or-unmapped check as the other Get methods.
            if (lDematintrarevokedatalist == null) DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(lDematintrarevokedatalist);
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to save destat internal movement details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        public string SaveDestatInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string mReply = null;
            // The name is generated before the destat save.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mReply = new DematInternalRevokeDAL(CurrUserObj).SaveDestatInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return mReply;
        }
        /// <summary>
        /// Method to get Restat internal movement details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vWindowType">Window type used to map the reader fields</param>
        public ServiceResponse GetRestatInternalRevokeData(int vFirmnumber, WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = null;

            mListContainer = new ListContainer();
            List<DematInternalRevokeSC> lDematintrarevokedatalist = new List<DematInternalRevokeSC>();
            // The window type passed in decides which of the five mappings applies. A type outside
            // them yields null and the No Data Found report below.
            new DematInternalRevokeDAL(CurrUserObj).GetRestatInternalRevokeData(vFirmnumber, (vReader) =>
            {
                lDematintrarevokedatalist = FillDematInternalRevoke(vWindowType, vReader);
            });
            // Null covers both an empty restat result and an unmapped window type.
            if (lDematintrarevokedatalist == null) DALException.SendMessage("No Data Found");
            mListContainer.AddCollection(lDematintrarevokedatalist);
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Method to save restat internal movement details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        public string SaveRestatInternalRevoke(int vFirmnumber, string vICUACT, string vFileName)
        {
            string mReply = null;
            // The name is generated first, and the restat save receives the returned name.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mReply = new DematInternalRevokeDAL(CurrUserObj).SaveRestatInternalRevoke(vFirmnumber, vICUACT, vFileName);
            return mReply;
        }

        /// <summary>
        /// Method to fillup list of demat internal movement fields
        /// </summary>
        /// <param name="vWindowType">Getting Window type to apply in switch case</param>
        /// <param name="vDbDataReader">Getting DbDataReader reader as param</param>
        /// <returns>list of fill up fields</returns>
        static List<DematInternalRevokeSC> FillDematInternalRevoke(WindowType vWindowType, System.Data.Common.DbDataReader vDbDataReader)
        {
            // Starts as null so that a window type with no matching case falls through the switch
            // and returns null.
            List<DematInternalRevokeSC> lDematIntraMovelist = null;
            // Checked before the switch, so an empty result returns null for every window type and
            // no list is built.
            if (!vDbDataReader.HasRows) return null;

            // The five cases differ only in which column fills CREFNO and in whether
            // CISINSHORTNAME is set. The other fields come from the same column names in every
            // case.
            switch (vWindowType)
            {
                case WindowType.DematInternalRevoke:
                    // Enumerating the reader yields one record per row. ToList reads the
                    // forward-only reader through once and copies each row into a new object, so
                    // the list does not depend on the reader afterwards.
                    lDematIntraMovelist = (from DbDataRecord dr in vDbDataReader
                                           select new DematInternalRevokeSC
                                           {
                                               // Only this case fills CISINSHORTNAME. NTRANSACTION
                                               // and NSUBTRANSACTION use GetInt32 in every case,
                                               // while quantity, reason code and dates use the
                                               // nullable readers.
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
                                               NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")

                                           }).ToList();

                    break;

                case WindowType.PledgeInternalrevoke:
                    // Pledge layout: CREFNO comes from cprfnumber, and CISINSHORTNAME is left
                    // unset.
                    lDematIntraMovelist = (from DbDataRecord dr in vDbDataReader
                                           select new DematInternalRevokeSC
                                           {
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
                                               NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")

                                           }).ToList();

                    break;

                case WindowType.Rematinternalrevoke:
                    // Remat layout: CREFNO comes from crrfnumber, and no short ISIN name is read.
                    lDematIntraMovelist = (from DbDataRecord dr in vDbDataReader
                                           select new DematInternalRevokeSC
                                           {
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
                                               NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")

                                           }).ToList();

                    break;

                case WindowType.Dematdestat:
                    // Destat layout: this shares cdrfnumber with the demat case but leaves
                    // CISINSHORTNAME unset.
                    lDematIntraMovelist = (from DbDataRecord dr in vDbDataReader
                                           select new DematInternalRevokeSC
                                           {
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
                                               NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")

                                           }).ToList();

                    break;
                case WindowType.Mfindividualrevoke:
                    // MF individual layout: CREFNO comes from cmfrrfnumber, and the other fields
                    // match the other cases.
                    lDematIntraMovelist = (from DbDataRecord dr in vDbDataReader
                                           select new DematInternalRevokeSC
                                           {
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
                                               NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "nsubtransaction")

                                           }).ToList();

                    break;
            }

            // Null when no case matched; otherwise one item per row read.
            return lDematIntraMovelist;

        }

    }
}
