/*
 * Reads and saves narration codes with their descriptions. GetNarrationMasterDetails takes no
 * filter, maps the single result set the data layer returns into code and description pairs, and
 * sends them back compressed in a container. SaveNarrationMasterDetails passes one entry and its
 * action value to the data layer and returns its string unchanged.
 */
#region NameSpaces

using System.Text;
using System.Collections.Generic;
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
    /// Purpose     :**Narration Master
    /// </summary>
    public class NarrationMasterBLL
    {
        /// <summary>
        /// The caller's user, set by the constructor and given to each NarrationMasterDAL.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public NarrationMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public Model.ServiceResponse GetNarrationMasterDetails()
        {
            Model.ServiceResponse lServiceResponse = null;
            Model.ListContainer lListContainer = new ListContainer();
            List<NarrationMasterSC> mNarrationMasterSC = null;

            NarrationMasterDAL lNarrationMasterDAL = new NarrationMasterDAL(this.CurrUserObj);
            // Only the first result set is read. The list stays null if the callback never runs or
            // the set has no rows, and that null is what goes into the container.
            lNarrationMasterDAL.GetNarrationMasterDetails(
                (reader) =>
                {
                    string[] lColumnNames = ReaderHelper.GetColumnNames(reader);
                    mNarrationMasterSC = FillNarrationMasterSC(reader);
                }
            );

            lListContainer.AddCollection(mNarrationMasterSC);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;
        }
        /// <summary>
        /// No container is built here. The caller gets the data layer's string directly, unlike
        /// with the read method.
        /// </summary>
        public string SaveNarrationMasterDetails(NarrationMasterSC vNarrationMasterSC, string vUact)
        {
            string lsave = string.Empty;
            NarrationMasterDAL lsaveNarrationMaster = new NarrationMasterDAL(this.CurrUserObj);

            lsave = lsaveNarrationMaster.SaveNarrationMasterDetails(vNarrationMasterSC, vUact);
            return lsave;
        }
        /// <summary>
        /// This method is public and static, so other code can map any reader positioned on a set
        /// with CNACODE and CNADESC columns. ToList consumes the set at once, and an empty set
        /// gives null, not an empty list.
        /// </summary>
        public static List<NarrationMasterSC> FillNarrationMasterSC(DbDataReader vDbDataReader)
        {
            List<NarrationMasterSC> FillNarrationMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;
            FillNarrationMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.NarrationMasterSC()
            {
                CNACODE = ReaderHelper.GetString(dr, "CNACODE"),
                CNADESC = ReaderHelper.GetString(dr, "CNADESC"),
            }
            ).ToList();
            return FillNarrationMasterSC;
        }
    }
}
