/*
 * Lists registrar/transfer agents and the securities linked to them. GetRTA passes RTADAL a
 * callback that reads up to two result sets, agents then securities. It packs them into a
 * ListContainer and serializes it with BLLCompressor into the ServiceResponse. The two private
 * Fill helpers each map one result set and return null when it has no rows, and the DAL is created
 * per call with the user stored by the constructor.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BLL.Masters;
using DAL.DALBase;
using Model;
using Model.Masters;
using Model.Masters.View;
namespace BLL.Masters
{
    public class RTABLL
    {
        #region Properties

        /// <summary>
        /// User passed to RTADAL on each call; it is set only by the constructor.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion


        #region Constructors
        public RTABLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Helper

        /// <summary>
        /// Column names differ from the property names: CRTAFIRSTNAME fills CRTANAME, CRTAZIP fills
        /// CPIN and CSEBIROCREGISTRATIONNO fills CREGISTRATION. DRTASUSPENSIONDATE is read as a
        /// string into CDATE rather than as a date.
        /// </summary>
        private static List<RTAMasterSC> FillRTAMasterSC(DbDataReader vDbDataReader)
        {
            List<RTAMasterSC> vFAMasterSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            return vDbDataReader.Cast<DbDataRecord>()
                            .Select(dr => new RTAMasterSC
                            {
                                NRTAID = ReaderHelper.GetInt16(dr,"NRTAID"),
                                CRTANAME = ReaderHelper.GetString(dr,"CRTAFIRSTNAME"),
                                CRTASTATUS = ReaderHelper.GetString(dr, "CRTASTATUS"),
                                CLINE1 = ReaderHelper.GetString(dr, "CRTAADDRESS1"),
                                CLINE2 = ReaderHelper.GetString(dr, "CRTAADDRESS2"),
                                CLINE3 = ReaderHelper.GetString(dr, "CRTAADDRESS3"),
                                CCITY = ReaderHelper.GetString(dr, "CRTACITY"),
                                CSTATE = ReaderHelper.GetString(dr, "CRTASTATE"),
                                CCOUNTRY = ReaderHelper.GetString(dr, "CRTACOUNTRY"),
                                CPIN = ReaderHelper.GetString(dr, "CRTAZIP"),
                                CTEL1 = ReaderHelper.GetString(dr, "CRTAPHONE1"),
                                CTEL2 = ReaderHelper.GetString(dr, "CRTAPHONE2"),
                                CFAX = ReaderHelper.GetString(dr, "CRTAFAX"),
                                CEMAIL = ReaderHelper.GetString(dr, "CRTAEMAIL"),
                                CBANKID = ReaderHelper.GetString(dr, "CRTABANKID"),
                                CREGISTRATION = ReaderHelper.GetString(dr, "CSEBIROCREGISTRATIONNO"),
                                CDATE = ReaderHelper.GetString(dr, "DRTASUSPENSIONDATE")

                            }).ToList();
        }
        /// <summary>
        /// Maps the securities result set to ISINMasterSC, renaming address and zip columns, e.g.
        /// CISINADDRESS1 into CISINLINE1 and CISINZIP into CISINPIN. It returns null when there are
        /// no rows.
        /// </summary>
        private static List<ISINMasterSC> FillISINRTAMasterSC(DbDataReader vDbDataReader)
        {
            List<ISINMasterSC> vISINMasterSCList = null;
            if (!vDbDataReader.HasRows)
                return null;

            return vDbDataReader.Cast<DbDataRecord>()
                            .Select(dr => new ISINMasterSC
                            {
                                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                                CISINLINE1 = ReaderHelper.GetString(dr, "CISINADDRESS1"),
                                CISINLINE2 = ReaderHelper.GetString(dr, "CISINADDRESS2"),
                                CISINLINE3 = ReaderHelper.GetString(dr, "CISINADDRESS3"),
                                CISINCITY = ReaderHelper.GetString(dr, "CISINCITY"),
                                CISINSTATE = ReaderHelper.GetString(dr, "CISINSTATE"),
                                CISINCOUNTRY = ReaderHelper.GetString(dr, "CISINCOUNTRY"),
                                CISINPIN = ReaderHelper.GetString(dr, "CISINZIP"),
                                CISINPHONE1 = ReaderHelper.GetString(dr, "CISINPHONE1"),
                                CISINPHONE2 = ReaderHelper.GetString(dr, "CISINPHONE2"),
                                CISINFAX = ReaderHelper.GetString(dr, "CISINFAX"),
                                CISINEMAIL = ReaderHelper.GetString(dr, "CISINEMAIL")
                            }).ToList();
        }
        
        #endregion

        #region Methods
        /// <summary>
        /// An id of 0 reads both result sets. Any other id skips the agent set, so the response
        /// holds a null agent list and only the securities the DAL returns for that id.
        /// </summary>
        public ServiceResponse GetRTA(int vNRTAID)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<RTAMasterSC> mRTAMasterSC = null;
            List<ISINMasterSC> mISINRTAMasterSC = null;

            DAL.Masters.RTADAL mdbHelper = new DAL.Masters.RTADAL(CurrUserObj);
            mdbHelper.GetRTADetails(vNRTAID, delegate (DbDataReader vReader)
            {
                if (vNRTAID == 0)
                {
                    mRTAMasterSC = FillRTAMasterSC(vReader);
                    vReader.NextResult();

                    mISINRTAMasterSC = FillISINRTAMasterSC(vReader);

                }
                else
                {
                    // Skips the agent rows unread; the securities are always the second result
                    // set, so this step cannot be dropped.
                    vReader.NextResult();
                    mISINRTAMasterSC = FillISINRTAMasterSC(vReader);
                }
            });

            // Agents are added first and securities second, and either may be null.
            mListContainer.AddCollection(mRTAMasterSC, mISINRTAMasterSC);

            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return vServiceResponse;
        }
        #endregion


    }
}
