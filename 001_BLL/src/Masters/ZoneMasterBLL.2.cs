/*
 * Reads and saves zone records for a firm. GetZoneDetails has ZoneMasterDAL run the query for the
 * firm number, maps the rows inside the reader callback and serializes the list directly, without
 * a ListContainer. SaveZoneDetails passes the record and action code to the DAL and returns its
 * result string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using static DAL.DALBase;
using BelmeRa.Model;
using DAL.Masters;
using BelmeRa.Model.Masters;
using System.Data.Common;
using System.Data;

namespace BLL.Masters
{
    public sealed class ZoneMasterBLL
    {
        BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public ZoneMasterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetZoneDetails(int vINFIRMNUMBER)
        {
            List<ZoneMasterSC> mZoneMasterSC = null;
            ServiceResponse mServiceResponse = null;
            ZoneMasterDAL mZoneMasterDAL = new ZoneMasterDAL(CurrUserObj);
            mZoneMasterDAL.GetZoneDetails(vINFIRMNUMBER, (DbDataReader vReader) =>
            {
                mZoneMasterSC = FillZoneMasterSC(vReader);
            });
            // The list itself is serialized, and it is null when the reader had no rows.
            mServiceResponse = BLLCompressor.Serialize(ref mZoneMasterSC);
            return mServiceResponse;
        }

        public string SaveZoneDetails(ZoneMasterSC mZoneMasterSC, string vIUACT)
        {
          string mResult=string.Empty;
          ZoneMasterDAL mZoneMasterDAL = new ZoneMasterDAL(CurrUserObj);
          mResult=mZoneMasterDAL.SaveZoneDetails(mZoneMasterSC, vIUACT);
          return mResult;
        }

        private static List<ZoneMasterSC> FillZoneMasterSC(DbDataReader vDbDataReader)
        {
            List<ZoneMasterSC> mZoneMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            // CZONECODE and CZONENAME come from the CZOCODE and CZONAME columns. NDPID is read as
            // 64-bit, and the address fields keep their column names.
            mZoneMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ZoneMasterSC
            {
                NDPID = dr.GetInt64("NDPID"),
                NFIRMNUMBER = dr.GetInt32("NFIRMNUMBER"),
                CZONECODE = dr.GetString("CZOCODE"),
                CZONENAME = dr.GetString("CZONAME"),
                CADDRESS1 = dr.GetString("CADDRESS1"),
                CADDRESS2 = dr.GetString("CADDRESS2"),
                CADDRESS3 = dr.GetString("CADDRESS3"),
                CSTATE = dr.GetString("CSTATE"),
                CCITY = dr.GetString("CCITY"),
                CPIN=dr.GetString("CPIN")
            }).ToList();
            return mZoneMasterSC;
        }

    }
}
