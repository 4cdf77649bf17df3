/*
 * Loads reject-remark rows for a firm and returns them serialized, and passes CSV files to the
 * data layer to save. GetDematRejectRemarkDetails sends the firm, the filter object and an option
 * string to DematRejectRemarkDAL and maps the returned reader with FillDematRejectRemark.
 * SaveDematRejectRemarkDetails swaps the file name for the one UploadFileBLL.GenerateCSVFile
 * returns before the DAL save. The only state kept is the user given at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DAL;
using DAL.Transactions;
using BelmeRa.Model;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System.IO.Compression;
using System.Text;

namespace BLL.Transactions
{
    public sealed class DematRejectRemarkBLL
    {
        /// <summary>
        /// Handed to each DematRejectRemarkDAL created here, so each call runs against that user.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public DematRejectRemarkBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Method to get dematrejectremark details from server
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vDematRejectRemarkSC">Getting Demat Reject Remark as param</param>
        /// <param name="vlcOption">Getting option to apply in switch case</param>
        /// <returns>serialized data</returns>
        public ServiceResponse GetDematRejectRemarkDetails(int vFirmnumber, DematRejectRemarkSC vDematRejectRemarkSC, string vlcOption)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            // An empty start means a DAL that never calls back gives an empty result, not the No
            // Data Found report.
            List<DematRejectRemarkSC> lDematRejectRemarklist = new List<DematRejectRemarkSC>();
            new DematRejectRemarkDAL(CurrUserObj).GetDematRejectRemarkDetails(vFirmnumber, vDematRejectRemarkSC, vlcOption, (vReader) =>
            {
                // Rows are mapped inside the callback, while the DAL's reader is still readable.
                lDematRejectRemarklist = FillDematRejectRemark(vReader);
            });
            // A null list means the reader had no rows.
            if (lDematRejectRemarklist == null) DALException.SendMessage("No Data Found");
            mListContainer.Add(lDematRejectRemarklist);
            mServiceResponse = BLL.BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Method to save Reject Remark details on server in Csv format
        /// </summary>
        /// <param name="vFirmnumber">Getting int firm number as param</param>
        /// <param name="vFileName">Getting file name to be stored as param</param>
        /// <param name="vOption">Getting option as param</param>
        /// <returns>string mReply</returns>
        public string SaveDematRejectRemarkDetails(int vFirmnumber, string vFileName, string vOption)
        {
            string mReply = null;
            // The DAL saves under the returned name, with vOption passed on unchanged.
            vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            mReply = new DematRejectRemarkDAL(CurrUserObj).SaveDematRejectRemarkDetails(vFirmnumber, vFileName, vOption);
            return mReply;
        }


        /// <summary>
        /// Method to fillup list of dematrejectremark fields
        /// </summary>
        /// <param name="vDbDataReader">Getting DbDataReader reader as param</param>
        /// <returns>list of fill up fields</returns>
        static List<DematRejectRemarkSC> FillDematRejectRemark(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<DematRejectRemarkSC> lDematRejectRemarkDetailslist = null;
            // With no rows, null is returned before the column names are read.
            if (!vDbDataReader.HasRows) return null;
            // The column names are read once and reused for every row, so TryGetString can tell
            // whether an optional column exists.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            lDematRejectRemarkDetailslist = (from DbDataRecord dr in vDbDataReader
                                             select new DematRejectRemarkSC()
                                             {
                                                 // CPODCODE and CCOURIERCODE go through TryGetString
                                                 // with the column list, so those columns may be
                                                 // absent; the other columns use plain getters.
                                                 // NOLDRECDQTY and NOLDTOTALRECDQTY are read from the
                                                 // same columns as NRECDQTY and NTOTALRECDQTY, so
                                                 // each pair holds equal values when loaded.
                                                 // HEADCAPTION joins trimmed values: client "AB " and
                                                 // ISIN "XY" give "Client : AB Isin : XY Second
                                                 // Holder : ..." followed by the trimmed holder
                                                 // names.
                                                 CDRFNUMBER = ReaderHelper.GetString(dr, "cdrfnumber"),
                                                 NDRNNUMBER = ReaderHelper.GetNullableInt32(dr, "ndematrequestnumber"),
                                                 DSETUPDATE = ReaderHelper.GetNullableDateTime(dr, "ddrnsetupdate"),
                                                 CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                                 CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                 CISINCODE = ReaderHelper.GetString(dr, "cisincode"),
                                                 CISINSHORTNAME = ReaderHelper.GetString(dr, "cisinshortname"),
                                                 NNOOFCERT = ReaderHelper.GetNullableInt32(dr, "nnoofcertificates"),
                                                 NDEMATREQQTY = ReaderHelper.GetNullableDouble(dr, "ndematreqqty"),
                                                 NDEMATREJQTY = ReaderHelper.GetNullableDouble(dr, "ndematrejectedqty"),
                                                 CREJECTIONCODE = ReaderHelper.GetString(dr, "crejectioncode"),
                                                 CREJECTIONREASON = ReaderHelper.GetString(dr, "crejectionreason"),
                                                 CREMARKS = ReaderHelper.GetString(dr, "cremarks"),
                                                 DREJREMARKDATE = ReaderHelper.GetNullableDateTime(dr, "drejremarkdate"),
                                                 CCOURIERREFNO = ReaderHelper.TryGetString(dr, "CPODCODE", mColumns),
                                                 CCOURIERCODE = ReaderHelper.TryGetString(dr, "CCOURIERCODE", mColumns),
                                                 CMODE = ReaderHelper.GetString(dr, "CMODE"),
                                                 CREMARKS2 = ReaderHelper.GetString(dr, "CREMARKSII"),

                                                 DRECEIPTDATE = ReaderHelper.GetNullableDateTime(dr, "DRECEIPTDATE"),
                                                 DDISPATCHDATE = ReaderHelper.GetNullableDateTime(dr, "DDISPATCHDATE"),
                                                 NRECDQTY = ReaderHelper.GetNullableInt32(dr, "NRECDQTY"),
                                                 NOLDRECDQTY = ReaderHelper.GetNullableInt32(dr, "NRECDQTY"),
                                                 NTOTALRECDQTY = ReaderHelper.GetNullableInt32(dr, "NTOTALRECDQTY"),
                                                 NOLDTOTALRECDQTY = ReaderHelper.GetNullableInt32(dr, "NTOTALRECDQTY"),
                                                 CSHNAME = ReaderHelper.GetString(dr, "CSHNAME"),
                                                 CTHNAME = ReaderHelper.GetString(dr, "CTHNAME"),
                                                 HEADCAPTION = "Client : " +
         ReaderHelper.GetString(dr, "cclientname").Trim() + " Isin : " +
        ReaderHelper.GetString(dr, "cisinshortname").Trim() + " Second Holder : " +
        ReaderHelper.GetString(dr, "CSHNAME").Trim() + " Third Holder : " +
        ReaderHelper.GetString(dr, "CTHNAME").Trim(),
                                             }).ToList();
            // One item per row, in reader order.
            return lDematRejectRemarkDetailslist;
        }
    }
}
