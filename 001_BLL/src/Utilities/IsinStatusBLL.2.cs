/*
 * Fetches ISIN status rows for a firm and an LD firm number through IsinStatusDAL, turns each row
 * into an IsinStatusSC and returns the list serialized into a ServiceResponse. Saving passes only
 * the LD firm number to the DAL and returns its string reply. The user given to the constructor is
 * handed to each DAL instance the class creates.
 */
using static DAL.DALBase;
using DAL.Utilities;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.Remoting.Messaging;

namespace BLL.Utilities
{
    public sealed class IsinStatusBLL
    {
        UserSC CurrUserObj { get; set; }
        public IsinStatusBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        public ServiceResponse getIsinStatus(int vFirmNumber, String vLDFirmNumber)
        {
            List<IsinStatusSC> listIsinStatusSc = null;
            ListContainer mListContainer = new ListContainer();
            ServiceResponse mServiceResponse = null;
            IsinStatusDAL Isinstatusdal = new IsinStatusDAL(CurrUserObj);
            // mListContainer uses the list right after this call returns, so the list is set only
            // if the DAL runs this callback before it returns. Only the reader's first result set
            // is mapped; the reader then moves on to the next one.
            Isinstatusdal.GetIsinStatus(vFirmNumber,vLDFirmNumber,delegate (DbDataReader vReader)
            {
                listIsinStatusSc = FillIsinStatusValues(vReader);
                vReader.NextResult();
            });
            mListContainer.AddCollection(listIsinStatusSc);
            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }
        public string SaveIsinStatus(string vLDFirmNumber)
        {
            string Result = String.Empty;
            IsinStatusDAL Isinstatusdal = new IsinStatusDAL(CurrUserObj);
            // The DAL's reply is returned unchanged, with no check made here.
            Result = Isinstatusdal.SaveIsinStatus(vLDFirmNumber);
            return Result;
        }
        private List<IsinStatusSC> FillIsinStatusValues(DbDataReader vReader)
        {
            // An empty reader gives null rather than an empty list, and getIsinStatus adds that
            // null to the container.
            if (!vReader.HasRows)
                return null;

            List<IsinStatusSC> mlistIsinStatus = null;
            mlistIsinStatus = (from DbDataRecord dr in vReader.Cast<DbDataRecord>()
                               select new IsinStatusSC
                               {
                                   // Columns do not match property names: SCRIPCODE is read from
                                   // oowncode, SCRIPNAME from fibsacct and LDSTATUS from
                                   // isindefault.
                                   ISINCODE = ReaderHelper.GetString(dr,"isincode"),
                                   SCRIPCODE = ReaderHelper.GetString(dr, "oowncode"),
                                   SCRIPNAME = ReaderHelper.GetString(dr, "fibsacct"),
                                   LDSTATUS = ReaderHelper.GetString(dr, "isindefault"),
                                   CDSLSTATUS = ReaderHelper.GetString(dr, "cdslstatus")
                               }).ToList();
            return mlistIsinStatus;
        }
    }
}
