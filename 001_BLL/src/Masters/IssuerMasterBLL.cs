/*
 * Loads one issuer together with its securities and returns both as a compressed, serialized
 * container. The constructor keeps the caller's user, which is handed to the data-access object on
 * every call. GetIssuerDetails passes a callback that reads the issuer rows from the first result
 * set, skips the second and reads the securities from the third. Both fill methods turn the
 * reader's current result set into a list and return null when that set has no rows.
 */
#region NameSpaces

using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using System.Data.Common;
using System.Linq;
using Model.Authentication;
using Model;
using Model.Masters.View;
using Model.Masters;

#endregion

namespace BLL.Masters
{
    /// <summary>
    /// Purpose     : **Issue Master
    /// </summary>
    public class IssuerMasterBLL
    {
        /// <summary>
        /// The caller's user, set only by the constructor and given to each IssuerMasterDAL created
        /// in this class.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public IssuerMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }


        /// <summary>
        /// Purpose     : GetIssuerDetails
        /// </summary>

        public Model.ServiceResponse GetIssuerDetails(long vNISSUERID)
        {
            Model.ServiceResponse lServiceResponse = null;
            // A new data-access object is created on every call and bound to the stored user, so
            // no reader state is carried from one call to the next.
            DAL.Masters.IssuerMasterDAL issuer = new DAL.Masters.IssuerMasterDAL(CurrUserObj);
            List<IssuerMasterSC> mIssuerMasterSC = null;
            List<IssuerMasterISINSC> mIssuerMasterISINSC = null;
            ListContainer lListContainer = new ListContainer();
            // The two lists are captured locals. If the callback never runs, both stay null and
            // those nulls are added to the container.
            issuer.GetIssuerDetails(vNISSUERID, reader =>
            {
                mIssuerMasterSC = FillIssuerDetails(reader);
                // The two NextResult calls pass over the second result set without reading it, so
                // the securities come from the third set. Adding or removing a result set in the
                // query would shift which set each fill method reads.
                reader.NextResult();
                reader.NextResult();
                mIssuerMasterISINSC = FillIssuerMasterISINSC(reader);
            });
            // The issuer list goes into the container first and the securities list second.
            lListContainer.AddCollection(mIssuerMasterSC, mIssuerMasterISINSC);
            return lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
        }

        /// <summary>
        /// Turns every row of the current result set into an IssuerMasterSC. If there are no rows
        /// it returns null, not an empty list, so the empty list created on the next line is never
        /// what the caller receives.
        /// </summary>
        private static List<Model.Masters.View.IssuerMasterSC> FillIssuerDetails(DbDataReader vDbDataReader)
        {
            List<Model.Masters.View.IssuerMasterSC> FillIssuerDetails = new List<Model.Masters.View.IssuerMasterSC>();
            if (!vDbDataReader.HasRows)
                return null;
            // ToList reads the reader to the end of the current set right away. With the lazy
            // Select alone, the rows would be read only after NextResult had moved the reader on.
            FillIssuerDetails = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.View.IssuerMasterSC
            {
                NISSUERID = ReaderHelper.GetInt64(dr, "NISSUERID"),
                CISSUERNAME = ReaderHelper.GetString(dr, "CISSUERNAME"),
                CISSUERADDRESS1 = ReaderHelper.GetString(dr, "CISSUERADDRESS1"),
                CISSUERADDRESS2 = ReaderHelper.GetString(dr, "CISSUERADDRESS2"),
                CISSUERADDRESS3 = ReaderHelper.GetString(dr, "CISSUERADDRESS3"),
                CISSUERCITY = ReaderHelper.GetString(dr, "CISSUERCITY"),
                CISSUERSTATE = ReaderHelper.GetString(dr, "CISSUERSTATE"),
                CISSUERCOUNTRY = ReaderHelper.GetString(dr, "CISSUERCOUNTRY"),
                CISSUERZIP = ReaderHelper.GetString(dr, "CISSUERZIP"),
                CISSUERPHONE1 = ReaderHelper.GetString(dr, "CISSUERPHONE1"),
                CISSUERPHONE2 = ReaderHelper.GetString(dr, "CISSUERPHONE2"),
                CISSUERFAX = ReaderHelper.GetString(dr, "CISSUERFAX"),
                CISSUEREMAIL = ReaderHelper.GetString(dr, "CISSUEREMAIL"),
                CISSUERCONTACTPERSON = ReaderHelper.GetString(dr, "CISSUERCONTACTPERSON"),
                CISSUERCPDESIGNATION = ReaderHelper.GetString(dr, "CISSUERCPDESIGNATION"),
                CISSUERCPADDRESS1 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS1"),
                CISSUERCPADDRESS2 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS2"),
                CISSUERCPADDRESS3 = ReaderHelper.GetString(dr, "CISSUERCPADDRESS3"),
                CISSUERCPCITY = ReaderHelper.GetString(dr, "CISSUERCPCITY"),
                CISSUERCPSTATE = ReaderHelper.GetString(dr, "CISSUERCPSTATE"),
                CISSUERCPCOUNTRY = ReaderHelper.GetString(dr, "CISSUERCPCOUNTRY"),
                CISSUERCPZIP = ReaderHelper.GetString(dr, "CISSUERCPZIP"),
                CISSUERCPPHONE1 = ReaderHelper.GetString(dr, "CISSUERCPPHONE1"),
                CISSUERCPPHONE2 = ReaderHelper.GetString(dr, "CISSUERCPPHONE2"),
                CISSUERCPFAX = ReaderHelper.GetString(dr, "CISSUERCPFAX"),
                CISSUERCPREMARKS = ReaderHelper.GetString(dr, "CISSUERCPREMARKS")
            }).ToList();
            return FillIssuerDetails;
        }
        /// <summary>
        /// Maps each row of the current result set to an IssuerMasterISINSC and returns null when
        /// there are none. NMARKETLOT and NISINSUSPENDED go through the 16-bit getter and
        /// NISINPAIDUPVAL through the 64-bit getter. ToList consumes the set while the reader still
        /// points at it.
        /// </summary>
        private static List<Model.Masters.View.IssuerMasterISINSC> FillIssuerMasterISINSC(DbDataReader vDbDataReader)
        {
            List<Model.Masters.View.IssuerMasterISINSC> FillIssuerMasterISINSC = new List<Model.Masters.View.IssuerMasterISINSC>();
            if (!vDbDataReader.HasRows)
                return null;
            FillIssuerMasterISINSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.View.IssuerMasterISINSC
            {
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                NMARKETLOT = ReaderHelper.GetInt16(dr, "NMARKETLOT"),
                NISINSUSPENDED = ReaderHelper.GetInt16(dr, "NISINSUSPENDED"),
                CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                NISINPAIDUPVAL = ReaderHelper.GetInt64(dr, "NISINPAIDUPVAL")
            }).ToList();
            return FillIssuerMasterISINSC;
        }
    }
}
