/*
 * Loads the region master for a firm together with its zone list and packs both into a compressed
 * container. Region saves go straight to the data layer with an action code. The data layer's
 * callback reads two result sets in order: first regions, each carrying its own zone code and
 * name, then the zones on their own.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model.Authentication;
using Model;
using System.Data.Common;
using Model.Masters;
using Model.Masters.Options;

namespace BLL.Masters
{
    public sealed class RegionMasterBLL
    {
        #region PROPERTIES

        private UserSC CurrUserObj { get; set; }

        #endregion
        #region Constructor
        public RegionMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Functions
        public ServiceResponse GetRegionDetails(int vINFIRMNUMBER)
        {
            DAL.Masters.RegionMasterDAL _dal = null;
            ServiceResponse _rese = null;
            ListContainer _LisCont = null;
            List<RegionMasterSC> mRegionMasterSC = null;
            List<ZoneMasterSC> mZoneMasterSC = null; 
            mZoneMasterSC = new List<ZoneMasterSC>();
            _dal = new DAL.Masters.RegionMasterDAL(CurrUserObj);
            _dal.GetRegionDetails(vINFIRMNUMBER, reader =>
            {
                // Regions come from the first result set and zones from the second. Both are read
                // in the same callback because the reader only moves forward.
                mRegionMasterSC = FillRegionMasterSC(reader);
                reader.NextResult();
                // When the zone set has no rows, this replaces the list created above with null.
                mZoneMasterSC = FillZones(reader);
            });
            _LisCont = new ListContainer();
            // Regions are placed first and zones second in the container.
            _LisCont.AddCollection(new object[] {mRegionMasterSC,mZoneMasterSC});
            _rese = BLLCompressor.Serialize<ListContainer>(ref _LisCont);
            return _rese;
        }

        /// <summary>
        /// vIUACT and the region object are passed to the data layer unchanged; nothing is checked
        /// here before saving.
        /// </summary>
        public string SaveRegionDetails(RegionMasterSC mRegionMasterSC, string vIUACT)
        {
            string _result = string.Empty;
            DAL.Masters.RegionMasterDAL _dal = new DAL.Masters.RegionMasterDAL(CurrUserObj);
            _result = _dal.SaveRegionDetails(mRegionMasterSC, vIUACT);
            return _result;
        }
        #endregion Functions

        #region Private Functions
        private static List<RegionMasterSC> FillRegionMasterSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            // A set with no rows gives null rather than an empty list.
            if (!vDbDataReader.HasRows) return null;
            List<RegionMasterSC> _ORegMaster = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                                                   select new RegionMasterSC()
                                                   {                                                      
                                                      // NDPID and NFIRMNUMBER are read as 32-bit values
                                                      // here, while the promoter holdings mapping reads
                                                      // the same names as 16-bit.
                                                      NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                                                      NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                                                      CREGIONCODE = ReaderHelper.GetString(dr, "CROCODE"),
                                                      CREGIONNAME = ReaderHelper.GetString(dr, "CRONAME"),                                                     
                                                      CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
                                                      CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
                                                      CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
                                                      CZONECODE = ReaderHelper.GetString(dr, "CZOCODE"),
                                                      CZONENAME = ReaderHelper.GetString(dr, "CZONAME")                                                      
                                                  }).ToList();
            return _ORegMaster;

        }
        private static List<ZoneMasterSC> FillZones(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ZoneMasterSC> _ZoneMaster = null;

            if (!vDbDataReader.HasRows) return null;

            _ZoneMaster = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new ZoneMasterSC()
                           {
                               // Each zone row holds only the DP id, code and name. The rows are
                               // not grouped or matched against the regions here.
                               NDPID = ReaderHelper.GetInt32(dr,"NDPID"),
                               CZONECODE = ReaderHelper.GetString(dr,"CZOCODE"),
                               CZONENAME = ReaderHelper.GetString(dr,"CZONAME")
                           }).ToList();
            return _ZoneMaster;
        }
        #endregion
    }
}
