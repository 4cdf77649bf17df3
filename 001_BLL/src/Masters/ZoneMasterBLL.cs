/*
 * Loads the zone records for one firm number and returns them as a compressed service response,
 * and passes zone saves straight to the data layer. ZoneMasterDAL hands an open reader to a
 * callback, FillZoneMasterSC turns its rows into ZoneMasterSC objects, and that list is what gets
 * serialized. Both calls use the user object given to the constructor.
 */
using DAL.DALBase;
using DAL.Masters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Model.Authentication;
using Model;
using Model.Masters;

namespace BLL.Masters 
{
    public sealed class ZoneMasterBLL
    {
         private UserSC CurrUserObj { get; set; }
         public ZoneMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        } 
 

        public ServiceResponse GetZoneDetails(int vINFIRMNUMBER) 
        { 
            ServiceResponse mServiceResponse = null;
            List<ZoneMasterSC> mZoneMasterSC = null;
            mServiceResponse = null;
            ZoneMasterDAL mZoneMasterDAL = new ZoneMasterDAL(CurrUserObj);
            // The callback runs inside the data-layer call, so mZoneMasterSC is set before
            // Serialize at the next step. If the callback is never invoked, the list stays null
            // and null is serialized.
            mZoneMasterDAL.GetZoneDetails(vINFIRMNUMBER, delegate(DbDataReader vReader)
            {
                mZoneMasterSC = FillZoneMasterSC(vReader);
            });
            mServiceResponse = BLLCompressor.Serialize(ref mZoneMasterSC);
            return mServiceResponse;
        } 
        public string SaveZoneDetails(ZoneMasterSC mZoneMasterSC,string vIUACT) 
        { 
            String vCMessage = string.Empty;
            ZoneMasterDAL mZoneMasterDAL = new ZoneMasterDAL(CurrUserObj);
            // The message string from the data layer is returned unchanged, and vIUACT is
            // forwarded without any check here.
            vCMessage = mZoneMasterDAL.SaveZoneDetails(mZoneMasterSC, vIUACT);
            return vCMessage;
        } 
 
        /// <summary>
        /// Returns null, not an empty list, when the reader has no rows. Some column names differ
        /// from the property names: CZOCODE fills CZONECODE and CZONAME fills CZONENAME.
        /// </summary>
        static List<ZoneMasterSC> FillZoneMasterSC(DbDataReader vDbDataReader)

        {
            List<ZoneMasterSC> mZoneMasterSC = null;
            if (!vDbDataReader.HasRows)
            return mZoneMasterSC;
            else
            {
                // Cast<DbDataRecord> walks the reader forward once, and ToList reads every row
                // while the reader is still open inside the callback.
                mZoneMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ZoneMasterSC
            { 
            NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
            NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
            CZONECODE = ReaderHelper.GetString(dr, "CZOCODE"),
            CZONENAME = ReaderHelper.GetString(dr, "CZONAME"),
            CADDRESS1 = ReaderHelper.GetString(dr, "CADDRESS1"),
            CADDRESS2 = ReaderHelper.GetString(dr, "CADDRESS2"),
            CADDRESS3 = ReaderHelper.GetString(dr, "CADDRESS3"),
            CSTATE = ReaderHelper.GetString(dr, "CSTATE"),
            CCITY = ReaderHelper.GetString(dr, "CCITY"),
            CPIN = ReaderHelper.GetString(dr, "CPIN"),

            }).ToList();
            return mZoneMasterSC;
            }
        }


    }
}
