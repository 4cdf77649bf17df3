/*
 * Reports the status of requests to convert paper certificates into electronic holdings.
 * GetDrStatusDetails builds a StatusFormDAL with the constructor's user, and the DAL calls back
 * with a reader. The callback maps the rows with FillDematStatusSC and adds the list to a
 * ListContainer, which BLLCompressor serializes for the reply. Some columns are read through
 * helpers that also take the reader's column names, so the mapping can cope with result sets that
 * differ in shape.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Model;
using Model.Authentication;
using Model.Transactions;
using DAL;
using DAL.DALBase;
using DAL.Transactions;

namespace BLL.Transactions
{
    public sealed class StatusFormBLL
    {
        /// <summary>
        /// The user passed to the StatusFormDAL created here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        public StatusFormBLL(UserSC vCurrUserObj)
        { CurrUserObj = vCurrUserObj; }

        public ServiceResponse GetDrStatusDetails(StatusFormSC vStatusFormSC)
        {
            ServiceResponse mServiceResponse = null;

            //Gets the list of items for the grid
            ListContainer mListContainer = new ListContainer();
            List<DematStatusSC> mDematStatusSC = null;

            // The list is added inside the callback, so the container gains one entry for each
            // time the callback runs. If the DAL never calls back, the container is serialized
            // empty. No message is raised when the list is null.
            new StatusFormDAL(CurrUserObj).GetDrStatusDetails(vStatusFormSC,
               delegate(DbDataReader vReader)
               {
                   mDematStatusSC = FillDematStatusSC(vReader);
                   mListContainer.Add(mDematStatusSC);
               });

            return mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
        }


        private List<DematStatusSC> FillDematStatusSC(DbDataReader vDbDataReader)
        {
            List<DematStatusSC> mDematStatusSC;
            mDematStatusSC = null;

            // Column names are taken before the row check and passed to the Try helpers.
            // NREJECTIONCODE and the courier fields are looked up against this list instead of
            // being read directly.
            var ColumnNames = ReaderHelper.GetColumnNames(vDbDataReader);

            // No rows gives null, and GetDrStatusDetails adds that null to the container as it is.
            if (!vDbDataReader.HasRows) return null;
            else
            {
                mDematStatusSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new DematStatusSC
                                  {
                                      // Dates that may be missing use the nullable getters.
                                      // DCOURIERDATE becomes null when the helper returns null or
                                      // returns the default DateTime, so a default value shows as
                                      // empty rather than as the year-one date. Any other value is
                                      // kept. CCONSIGNEENO is filled from the CCONSIGNEENUMBER
                                      // column.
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
                                      NREJECTIONCODE = ReaderHelper.TryGetNullableInt32(dr, "NREJECTIONCODE", ColumnNames),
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
                                      DCOURIERDATE = ReaderHelper.TryGetNullableDateTime(dr, "DCOURIERDATE", ColumnNames) != null && ReaderHelper.TryGetNullableDateTime(dr, "DCOURIERDATE", ColumnNames) == new DateTime() ? null : ReaderHelper.TryGetNullableDateTime(dr, "DCOURIERDATE", ColumnNames)

                                  }).ToList();
                return mDematStatusSC;
            }
        }
    }
}
