/*
 * Loads registrar and transfer agent (RTA) master rows and their ISIN rows from a multi-result-set
 * reader and returns them as one serialized response. GetRTA passes a callback to
 * RTADAL.GetRTADetails, and the callback uses the two private fill methods to turn the first and
 * second result sets into lists. Both lists go into a ListContainer in a fixed order, RTA first
 * and ISIN second, which BLLCompressor then serializes.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using static DAL.DALBase;
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Masters.View;

namespace BLL.Masters
{
    public class RTABLL
    {
        /// <summary>
        /// The current user is kept so that each RTADAL built by this class is created for the same
        /// user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public RTABLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Projects every row of the reader's current result set into an RTAMasterSC, renaming
        /// database columns to model properties; for example CRTAFIRSTNAME goes to CRTANAME and
        /// CRTAZIP to CPIN.
        /// </summary>
        private static List<RTAMasterSC> FillRTAMasterSC(DbDataReader vDbDataReader)
        {
            List<RTAMasterSC> mMasterSC;

            // With no rows the method returns null rather than an empty list, so callers and the
            // container can receive null.
            if (!vDbDataReader.HasRows) return null;

            mMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                         select new RTAMasterSC
                         {
                             // NRTAID is read as a 16-bit integer, and DRTASUSPENSIONDATE is read
                             // with GetString into CDATE.
                             NRTAID = dr.GetInt16("NRTAID"),
                             CRTANAME = dr.GetString("CRTAFIRSTNAME"),
                             CRTASTATUS = dr.GetString("CRTASTATUS"),
                             CLINE1 = dr.GetString("CRTAADDRESS1"),
                             CLINE2 = dr.GetString("CRTAADDRESS2"),
                             CLINE3 = dr.GetString("CRTAADDRESS3"),
                             CCITY = dr.GetString("CRTACITY"),
                             CSTATE = dr.GetString("CRTASTATE"),
                             CCOUNTRY = dr.GetString("CRTACOUNTRY"),
                             CPIN = dr.GetString("CRTAZIP"),
                             CTEL1 = dr.GetString("CRTAPHONE1"),
                             CTEL2 = dr.GetString("CRTAPHONE2"),
                             CFAX = dr.GetString("CRTAFAX"),
                             CEMAIL = dr.GetString("CRTAEMAIL"),
                             CBANKID = dr.GetString("CRTABANKID"),
                             CREGISTRATION = dr.GetString("CSEBIROCREGISTRATIONNO"),
                             CDATE = dr.GetString("DRTASUSPENSIONDATE"),
                         }).ToList();
            return mMasterSC;
        }

        /// <summary>
        /// Projects the ISIN address and contact columns of the current result set into
        /// ISINMasterSC objects, returning null when the set has no rows.
        /// </summary>
        private static List<ISINMasterSC> FillISINRTAMasterSC(DbDataReader vDbDataReader)
        {
            List<ISINMasterSC> mMasterSC;

            if (!vDbDataReader.HasRows) return null;

            mMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                         select new ISINMasterSC
                         {
                             CISINCODE = dr.GetString("CISINCODE"),
                             CISINSHORTNAME = dr.GetString("CISINSHORTNAME"),
                             CISINLINE1 = dr.GetString("CISINADDRESS1"),
                             CISINLINE2 = dr.GetString("CISINADDRESS2"),
                             CISINLINE3 = dr.GetString("CISINADDRESS3"),
                             CISINCITY = dr.GetString("CISINCITY"),
                             CISINSTATE = dr.GetString("CISINSTATE"),
                             CISINCOUNTRY = dr.GetString("CISINCOUNTRY"),
                             CISINPIN = dr.GetString("CISINZIP"),
                             CISINPHONE1 = dr.GetString("CISINPHONE1"),
                             CISINPHONE2 = dr.GetString("CISINPHONE2"),
                             CISINFAX = dr.GetString("CISINFAX"),
                             CISINEMAIL = dr.GetString("CISINEMAIL"),
                         }).ToList();
            return mMasterSC;
        }

        /// <summary>
        /// The reader's first result set holds RTA rows and the second holds ISIN rows; which sets
        /// are read depends on vNRTAID.
        /// </summary>
        public ServiceResponse GetRTA(int vNRTAID)
        {
            ServiceResponse response = null;
            var mLC = new ListContainer();

            List<RTAMasterSC> mRTAMasterSC = null;
            List<ISINMasterSC> mISINRTAMasterSC = null;

            var mRTADAL = new RTADAL(CurrUserObj);

            mRTADAL.GetRTADetails(vNRTAID, vReader =>
            {
                // With an id of 0 both result sets are read in order, and NextResult must run
                // between the two fills so the ISIN fill reads the second set.
                if (vNRTAID == 0)
                {
                    mRTAMasterSC = FillRTAMasterSC(vReader);
                    vReader.NextResult();
                    mISINRTAMasterSC = FillISINRTAMasterSC(vReader);
                }
                else
                {
                    // For a non-zero id the RTA set is skipped and only the ISIN set is read, so
                    // mRTAMasterSC stays null.
                    vReader.NextResult();
                    mISINRTAMasterSC = FillISINRTAMasterSC(vReader);
                }
            });
            // Both lists are added even when null, so the response always holds two collection
            // positions in RTA-then-ISIN order.
            mLC.AddCollection(mRTAMasterSC);
            mLC.AddCollection(mISINRTAMasterSC);
            response = BLLCompressor.Serialize(ref mLC);
            return response;
        }
    }
}
