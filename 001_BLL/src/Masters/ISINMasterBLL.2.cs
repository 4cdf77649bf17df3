/*
 * Loads the details for one security code and registrar id, then packs them into a single service
 * response. GetISINDetails hands ISINMasterDAL.GetISINDetails a callback that walks the result
 * sets of one reader in order. The three private Fill helpers turn those sets into a list of
 * summary rows, one detail record and a list of registrar records. Each helper reads whatever set
 * the reader is on at that moment, so the NextResult calls between them set which set feeds which
 * object. The three results go into a ListContainer in a fixed order and are serialized by
 * BLLCompressor.
 */
using DAL.Masters;
using DAL.Transactions;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.View;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace BLL.Masters
{
    public class ISINMasterBLL
    {
        /// <summary>
        /// User context, passed on to every ISINMasterDAL this class creates.
        /// </summary>
        UserSC CurrUserObj { get; set; }

        public ISINMasterBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The response container holds three entries, always in this order: the summary list, the
        /// detail record and the registrar list. Any of them can be null.
        /// </summary>
        public ServiceResponse GetISINDetails(string vCISINCODE, int vInRTAID)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer _ListContainer = new ListContainer();
            List<ISINMainSC> mISINMainSC = null;
            ISINMasterSC mISINMasterSC = null;
            List<RTAMasterSC> mRTAMasterSC = null;
            ISINMasterDAL _ISINMasterDAL = new ISINMasterDAL(CurrUserObj);
          
            _ISINMasterDAL.GetISINDetails(vCISINCODE, vInRTAID , vReader =>
            {
                // When the code is exactly a single space, the first result set is read as summary
                // rows. For any other code that set is skipped and the summary entry stays null.
                if (vCISINCODE == " ")
                {
                    mISINMainSC = FillISINMainSC(vReader);
                    // Moves the reader to the next result set. Without this, FillISINMasterSC
                    // would read the summary rows again instead of the detail set.
                    vReader.NextResult();

                    mISINMasterSC = FillISINMasterSC(vReader);
                    vReader.NextResult();

                    mRTAMasterSC = FillRTAMasterSC(vReader);

                }
                else
                {
                    // The first result set is skipped unread, so callers with a real code get null
                    // in the first slot.
                    vReader.NextResult();
                    mISINMasterSC = FillISINMasterSC(vReader);
                    vReader.NextResult();

                    mRTAMasterSC = FillRTAMasterSC(vReader);
                }
                
            
            });

            // The position in this array is the position the caller reads from. Empty or skipped
            // sets show up here as null entries, not as empty lists.
            _ListContainer.AddCollection(new object[] { mISINMainSC, mISINMasterSC, mRTAMasterSC});
            // The container goes in by ref and comes back as the ServiceResponse returned to the
            // caller.
            vServiceResponse = BLLCompressor.Serialize(ref _ListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Maps every row of the current result set to an ISINMainSC. A set with no rows yields
        /// null, not an empty list. Enumerating the reader uses up this set, so the caller must
        /// call NextResult before reading the next one.
        /// </summary>
        private static List<ISINMainSC> FillISINMainSC(DbDataReader vDbDataReader)
        {
            List<ISINMainSC> mISINMainSCList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mISINMainSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                          select new ISINMainSC()
                          {
                              NISINCODE = ReaderHelper.GetInt32(dr, "NISINCODE"),
                              CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                              NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                              CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                              CISINDESCRIPTION = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
                              
                          }).ToList();
            return mISINMainSCList;
        }

        /// <summary>
        /// Builds one ISINMasterSC from the current result set through ReaderHelper.Single, or
        /// returns null when the set has no rows.
        /// </summary>
        private static ISINMasterSC FillISINMasterSC(DbDataReader vDbDataReader)
        {
            ISINMasterSC mISINMasterSC = null;

            if (!vDbDataReader.HasRows)
                return null;

            mISINMasterSC = ReaderHelper.Single(vDbDataReader, dr => new ISINMasterSC()
            {
                CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                CISINDESCRIPTION = ReaderHelper.GetString(dr, "CISINDESCRIPTION"),
                CSECURITYDESCRIPTION = ReaderHelper.GetString(dr, "CSECURITYTYPEDESCRIPTION"),
                NRTAID = ReaderHelper.GetInt32(dr, "NRTAID"),
                NMARKETLOT = ReaderHelper.GetInt32(dr, "NMARKETLOT"),
                CISINSTATUSDESC = ReaderHelper.GetString(dr, "CISINSTATUSDESC"),
                CISINSTATUS = ReaderHelper.GetString(dr, "CISINSTATUS"),
                CISINSUSPENSIONFLAG = ReaderHelper.GetString(dr, "CISINSUSPENSIONFLAG"),
                NISINPAIDUPVAL = ReaderHelper.GetInt32(dr, "NISINPAIDUPVAL"),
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
                CISINEMAIL = ReaderHelper.GetString(dr, "CISINEMAIL"),
                NISSUERID = ReaderHelper.GetInt64(dr, "NISSUERID"),
                CISINLISTEDDESCRIPTION = ReaderHelper.GetString(dr, "CISINLISTEDDESCRIPTION"),
                NCLOSINGRATE = ReaderHelper.GetDouble(dr, "NCLOSINGRATE"),
                DLASTCLRATEON = ReaderHelper.GetDateTime(dr, "DLASTCLRATEON"),
                CHOLDDEMATFLAG = ReaderHelper.GetString(dr, "CHOLDDEMATFLAG"),
                CHOLDREMATFLAG = ReaderHelper.GetString(dr, "CHOLDREMATFLAG"),
            });
            return mISINMasterSC;
        }

        /// <summary>
        /// Maps the registrar rows of the current result set to a list. As with the summary rows, a
        /// set with no rows yields null.
        /// </summary>
        private static List<RTAMasterSC> FillRTAMasterSC(DbDataReader vDbDataReader)
        {
            List<RTAMasterSC> mRTAMasterSCList = null;

            if (!vDbDataReader.HasRows)
                return null;

            mRTAMasterSCList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                             select new RTAMasterSC()
                             {
                                 // Here NRTAID is read as a 16-bit value, while the other two
                                 // helpers read it as 32-bit.
                                 NRTAID = ReaderHelper.GetInt16(dr, "NRTAID"),
                                 CRTANAME = ReaderHelper.GetString(dr, "CRTAFIRSTNAME"),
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
                                 CEMAIL = ReaderHelper.GetString(dr, "CRTAEMAIL")

                             }).ToList();
            return mRTAMasterSCList;
        }
    }
}
