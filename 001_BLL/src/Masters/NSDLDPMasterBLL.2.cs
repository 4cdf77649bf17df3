/*
 * Lists and saves NSDLDPMasterSC records through NSDLDPMasterDAL using the stored UserSC.
 * GetNSDLDPMaster reads one result set, maps it with FillNSDLDPMasterSC and returns it serialized
 * in a one-slot ListContainer. SaveNSDLDPMaster forwards the action code and record to the DAL and
 * returns its string reply.
 */
using System.Text;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Contract = System.Diagnostics.Contracts.Contract;

using BelmeRa.Model.Authentication;

using static DAL.DALBase;
using DAL.Masters;

using BelmeRa.Model;
using BelmeRa.Model.Masters;

using System.ServiceModel;

namespace BLL.Masters
{
    public class NSDLDPMasterBLL
    {
        private UserSC CurrUserObj { get; set; }

        public NSDLDPMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetNSDLDPMaster()
        {
            ServiceResponse lResponse = null;
            ListContainer mListContainer = new ListContainer();
            // Left null if the set has no rows or the callback is not invoked, and the container
            // then holds a single null.
            List<NSDLDPMasterSC> mNSDLDPMasterSC = null;
            NSDLDPMasterDAL lNSDLDPMasterDAL = new NSDLDPMasterDAL(CurrUserObj);
            lNSDLDPMasterDAL.GetNSDLDPMaster(delegate (DbDataReader vReader)
            {
                mNSDLDPMasterSC = FillNSDLDPMasterSC(vReader);
            });
            mListContainer.AddCollection(new object[] { mNSDLDPMasterSC });
            lResponse = BLLCompressor.Serialize(ref mListContainer);
            return lResponse;
        }

        public string SaveNSDLDPMaster(string vUact, NSDLDPMasterSC vNSDLDPMasterSC)
        {
            string lReturnMsg = string.Empty;
            // Parameter order here is action code then record, the reverse of the narration save
            // method, and it matches this DAL's signature.
            lReturnMsg = new NSDLDPMasterDAL(CurrUserObj).SaveNSDLDPMaster(vUact, vNSDLDPMasterSC);
            return lReturnMsg;
        }

        /// <summary>
        /// Maps each row to an NSDLDPMasterSC using only string columns, from CDPID through CDPFAX;
        /// ToList reads the whole set at once, and no rows gives null.
        /// </summary>
        private static List<NSDLDPMasterSC> FillNSDLDPMasterSC(DbDataReader vDbDataReader)
        {
            List<NSDLDPMasterSC> lResult = null;
            if (!vDbDataReader.HasRows)
                return null;
            else
                lResult = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new NSDLDPMasterSC
                           {
                               CDPID = ReaderHelper.GetString(dr, "CDPID"),
                               CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                               CDPADDRESS1 = ReaderHelper.GetString(dr, "CDPADDRESS1"),
                               CDPADDRESS2 = ReaderHelper.GetString(dr, "CDPADDRESS2"),
                               CDPADDRESS3 = ReaderHelper.GetString(dr, "CDPADDRESS3"),
                               CDPADDRESS4 = ReaderHelper.GetString(dr, "CDPADDRESS4"),
                               CDPZIPCODE = ReaderHelper.GetString(dr, "CDPZIPCODE"),
                               CDPPHONE = ReaderHelper.GetString(dr, "CDPPHONE"),
                               CDPFAX = ReaderHelper.GetString(dr, "CDPFAX"),
                           }).ToList();

            return lResult;
        }
    }
}
