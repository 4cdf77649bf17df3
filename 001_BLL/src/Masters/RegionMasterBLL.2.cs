/*
 * Reads a firm's region records together with a zone list, and saves region edits through
 * RegionMasterDAL. GetRegionDetails expects two result sets in order, regions then zones. The DAL
 * callback maps each into its own list, and both are returned serialized in one ListContainer.
 * Region rows also carry a zone code and name, read from the same CZOCODE and CZONAME columns that
 * the zone list uses. Each fill helper returns null when its set has no rows.
 */
using DAL;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;


namespace BLL.Masters
{
    public sealed class RegionMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public RegionMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetRegionDetails(int vINFIRMNUMBER)
        {
            List<RegionMasterSC> mRegionMasterSC = null;
            List<ZoneMasterSC> mZoneMasterSC = null;
            RegionMasterDAL Obj = null;
            ServiceResponse ReturnData = null;
            ListContainer mList = null;
            // This empty list is overwritten once the callback runs, so from then on the zone
            // entry is whatever FillZones returns, including null for an empty set.
            mZoneMasterSC = new List<ZoneMasterSC>();
            Obj = new RegionMasterDAL(CurrUserObj);
            Obj.GetRegionDetails(vINFIRMNUMBER, vReader =>
            {
                // Order matters: regions are read while the reader is still on the first set,
                // before NextResult moves it on. Reversing the calls would map zone rows as
                // regions.
                mRegionMasterSC = FillRegionMasterSC(vReader);
                vReader.NextResult();
                mZoneMasterSC = FillZones(vReader); 
            });

            mList = new ListContainer();
            mList.AddCollection(mRegionMasterSC, mZoneMasterSC);
            ReturnData = BLLCompressor.Serialize(ref mList);
            return ReturnData;
        }

        /// <summary>
        /// The region object and the vIUACT value go to the DAL unchanged; the string it returns is
        /// passed straight back.
        /// </summary>
        public string SaveRegionDetails(RegionMasterSC mRegionMasterSC, string vIUACT)
        {
            string mReturnValue = string.Empty;
            mReturnValue = new RegionMasterDAL(CurrUserObj).SaveRegionDetails(mRegionMasterSC, vIUACT);
            return mReturnValue;
        }

        private static List<RegionMasterSC> FillRegionMasterSC(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows) return null;

            {
                // Database names differ from the model's: CROCODE and CRONAME fill CREGIONCODE and
                // CREGIONNAME, and CZOCODE and CZONAME fill the zone fields.
                List<RegionMasterSC> mRegionMasterSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new RegionMasterSC
                                               {
                                                   NDPID =  ReaderHelper.GetInt64(dr, "NDPID"),
                                                   NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                   CREGIONCODE = ReaderHelper.GetString(dr, "CROCODE"),
                                                   CREGIONNAME = ReaderHelper.GetString(dr, "CRONAME"),
                                                   CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                                                   CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                                                   CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                                                   CZONECODE = ReaderHelper.GetString(dr, "CZOCODE"),
                                                   CZONENAME = ReaderHelper.GetString(dr, "CZONAME"),
                                               }).ToList();
                return mRegionMasterSC;
            }
        }

        private static List<ZoneMasterSC> FillZones(DbDataReader vDbDataReader)
        {
            List<ZoneMasterSC> mZoneMasterSC = null;
            if (!vDbDataReader.HasRows) return null;

            {
                mZoneMasterSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new ZoneMasterSC
                                 {
                                     // Zone rows map three columns: NDPID, plus CZOCODE and
                                     // CZONAME under their model names.
                                     NDPID = ReaderHelper.GetInt64(dr, "NDPID"),
                                     CZONECODE= ReaderHelper.GetString(dr, "CZOCODE"),
                                     CZONENAME = ReaderHelper.GetString(dr, "CZONAME"),
                                   }).ToList();
                return mZoneMasterSC;
            }
        }
    }
}
