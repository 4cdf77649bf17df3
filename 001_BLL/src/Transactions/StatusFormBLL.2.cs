/*
 * Loads status rows for a StatusFormSC query and returns them as a serialized response.
 * GetDrStatusDetails creates a StatusFormDAL with the stored user and passes it the criteria and a
 * callback. The callback maps the reader through FillDematStatusSC and adds the resulting list to
 * a ListContainer. After the DAL call returns, BLLCompressor.Serialize turns the container into
 * the ServiceResponse that goes back to the caller.
 */
using BLL.Transactions;
using DAL.Transactions;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using static DAL.DALBase;
using System.Windows.Forms;

namespace BLL.Transactions
{
    public sealed class StatusFormBLL
    {
        /// <summary>
        /// Set once by the constructor and passed to the StatusFormDAL created in
        /// GetDrStatusDetails.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        public StatusFormBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public BelmeRa.Model.ServiceResponse GetDrStatusDetails(StatusFormSC vStatusFormSC)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = new BelmeRa.Model.ListContainer();
            StatusFormDAL mStatusFormDAL = new StatusFormDAL(CurrUserObj);

            List<DematStatusSC> mDematStatusSC = null;
            
            // When the callback runs, it adds the list whether it holds rows or is null, so a
            // query with no rows still puts one null entry in the container.
            mStatusFormDAL.GetDrStatusDetails(vStatusFormSC, (vReader) =>
            {
                mDematStatusSC = FillDematStatusSC(vReader);
                mListContainer.Add(mDematStatusSC);
            });

            // The container is passed by ref, and the ServiceResponse built from it is returned
            // without further changes.
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }
        private List<DematStatusSC> FillDematStatusSC(DbDataReader vDbDataReader)
        {
            List<DematStatusSC> mlist = null;
            // Column names are read before the empty check. The same array then goes to every
            // TryGet call below instead of being looked up again for each row.
            string[] ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            // An empty result set gives null, not an empty list.
            if (!vDbDataReader.HasRows) return null;
            // Enumerating the reader moves it forward row by row, and ToList consumes the whole
            // result set at once. The courier fields and NREJECTIONCODE use TryGet helpers with
            // ColumnNames, and the rest use plain getters. The rejection code is read as a
            // nullable int and turned into text by Convert.ToString, so 45 becomes "45" and null
            // becomes an empty string. For DCOURIERDATE and DDATEOFRECEIPT, a DateTime.MinValue
            // result becomes null. Any other result, null included, is taken from a second,
            // identical helper call.
            mlist = (vDbDataReader
                   .Cast<DbDataRecord>()
                   .Select(dr => new DematStatusSC
                   {
                       DDRNSETUPDATE = ReaderHelper.GetNullableDateTime(dr, "DDRNSETUPDATE"),
                       CDRFNUMBER = ReaderHelper.GetString(dr, "CDRFNUMBER"),
                       NDEMATREQUESTNUMBER = ReaderHelper.GetInt32(dr, "NDEMATREQUESTNUMBER"),
                       DCLOSEDATE = ReaderHelper.GetNullableDateTime(dr, "DCLOSEDATE"),
                       NRTAID = ReaderHelper.GetNullableInt32(dr, "NRTAID"),
                       CDEMATPENDINGSTATUS = ReaderHelper.GetString(dr, "CDEMATPENDINGSTATUS"),
                       CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                       CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                       CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                       CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                       NDEMATREQQTY = ReaderHelper.GetDouble(dr, "NDEMATREQQTY"),
                       NDEMATACCEPTEDQTY = ReaderHelper.GetDouble(dr, "NDEMATACCEPTEDQTY"),
                       NDEMATREJECTEDQTY = ReaderHelper.GetDouble(dr, "NDEMATREJECTEDQTY"),
                       NNOOFCERTIFICATES = ReaderHelper.GetInt32(dr, "NNOOFCERTIFICATES"),
                       CREJECTIONCODE = Convert.ToString(ReaderHelper.TryGetNullableInt32(dr, "NREJECTIONCODE", ColumnNames)),
                       CREJECTIONREASON = ReaderHelper.GetString(dr, "CREJECTIONREASON"),
                       CRTAFIRSTNAME = ReaderHelper.GetString(dr, "CRTAFIRSTNAME"),
                       CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                       CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                       NTRANSACTION = ReaderHelper.GetInt32(dr, "NTRANSACTION"),
                       NSUBTRANSACTION = ReaderHelper.GetInt32(dr, "NSUBTRANSACTION"),
                       NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                       NVALUE = ReaderHelper.GetDouble(dr, "NVALUE"),
                       CDRNSTATUS = ReaderHelper.GetString(dr, "CDRNSTATUS"),

                       CCOURIERCODE = ReaderHelper.TryGetString(dr, "CCOURIERCODE", ColumnNames),
                       CCOURIERNAME = ReaderHelper.TryGetString(dr, "CCOURIERNAME", ColumnNames),
                       CCONSIGNEENO = ReaderHelper.TryGetString(dr, "CCONSIGNEENUMBER", ColumnNames),
                       DCOURIERDATE = ReaderHelper.TryGetNullableDateTime(dr, "DCOURIERDATE", ColumnNames) == DateTime.MinValue ? null : ReaderHelper.TryGetNullableDateTime(dr, "DCOURIERDATE", ColumnNames),
                       DDATEOFRECEIPT = ReaderHelper.TryGetNullableDateTime(dr, "DDATEOFRECEIPT", ColumnNames) == DateTime.MinValue ? null : ReaderHelper.TryGetNullableDateTime(dr, "DDATEOFRECEIPT", ColumnNames)
                   }).ToList());

            return mlist;
        }

    }
}
