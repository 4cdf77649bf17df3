/*
 * Reads and saves depository participant details: identifier, name, four address lines, zip code,
 * phone and fax. GetNSDLDPMaster maps the single result set returned by the data layer and returns
 * it compressed in a container. SaveNSDLDPMaster passes the action value and one record, in that
 * argument order, and returns the string the data layer produces.
 */
#region NameSpaces

using System.Collections.Generic;
using System.Text;
using Model;
using System.Data.Common;
using System.Linq;
using Model.Authentication;
using Model.Masters;
using DAL.Masters;


#endregion

namespace BLL.Masters
{
    /// <summary>
    /// Purpose     : NSDL DP Master
    /// </summary>
    public class NSDLDPMasterBLL
    {
        /// <summary>
        /// The caller's user, set by the constructor and handed to each NSDLDPMasterDAL this class
        /// creates.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public NSDLDPMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetNSDLDPMaster()
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lListContainer = new ListContainer();
            List<NSDLDPMasterSC> mNSDLDPMasterSC = null;

            NSDLDPMasterDAL lNSDLDPMasterDAL = new NSDLDPMasterDAL(this.CurrUserObj);
            // The callback maps only the current result set and reads nothing else from the
            // reader. If it never runs, the list stays null.
            lNSDLDPMasterDAL.GetNSDLDPMaster(
                (reader) =>
                {
                    mNSDLDPMasterSC = FillNSDLDPMasterSC(reader);
                }
            );

            lListContainer.AddCollection(mNSDLDPMasterSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        /// <summary>
        /// Here the action value comes before the record, the reverse of the save methods in the
        /// other master classes, so callers must pass the arguments in this order.
        /// </summary>
        public string SaveNSDLDPMaster(string vUact, NSDLDPMasterSC vNSDLDPMasterSC)
        {
            string lsave = string.Empty;
            NSDLDPMasterDAL lsaveNSDLDPMaster = new NSDLDPMasterDAL(this.CurrUserObj);

            lsave = lsaveNSDLDPMaster.SaveNSDLDPMaster(vUact, vNSDLDPMasterSC);
            return lsave;
        }

        /// <summary>
        /// This method is private, unlike the fill methods of the narration and report message
        /// classes. An empty set gives null. ToList reads every row before the callback returns,
        /// while the reader is still open on this set.
        /// </summary>
        private static List<NSDLDPMasterSC> FillNSDLDPMasterSC(DbDataReader vDbDataReader)
        {
            List<NSDLDPMasterSC> FillNSDLDPMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            FillNSDLDPMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.NSDLDPMasterSC()
            {
                CDPID = ReaderHelper.GetString(dr, "CDPID"),
                CDPNAME = ReaderHelper.GetString(dr, "CDPNAME"),
                CDPADDRESS1 = ReaderHelper.GetString(dr, "CDPADDRESS1"),
                CDPADDRESS2 = ReaderHelper.GetString(dr, "CDPADDRESS2"),
                CDPADDRESS3 = ReaderHelper.GetString(dr, "CDPADDRESS3"),
                CDPADDRESS4 = ReaderHelper.GetString(dr, "CDPADDRESS4"),
                CDPZIPCODE = ReaderHelper.GetString(dr, "CDPZIPCODE"),
                CDPPHONE = ReaderHelper.GetString(dr, "CDPPHONE"),
                CDPFAX = ReaderHelper.GetString(dr, "CDPFAX")
            }
            ).ToList();
            return FillNSDLDPMasterSC;
        }
    }
}
