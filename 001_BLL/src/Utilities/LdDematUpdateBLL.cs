/*
 * Updates demat transfer records for a firm, a UACT value and a date range, then returns the
 * affected rows with the DAL's string result. The shape matches the delete path: LdDematUpdateDAL
 * is given a callback that maps reader rows to LdDematSC. The list and the string are then placed
 * in a ListContainer in that order and compressed for the service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using DAL.Utilities;
using BLL.Utilities;
using DAL.DALBase;
using DAL;
using System.Data;
using System.Data.Common;
using Model.Authentication;
using Model.Messenger;
using Model.StaticReferenceData;
using Model.Masters;
using Microsoft.VisualBasic;
using Model.Utilities;

namespace BLL.Utilities
{
    public sealed class LdDematUpdateBLL
    {
        #region Properties

        /// <summary>
        /// The user context that each LdDematUpdateDAL instance is built with. It is fixed at
        /// construction.
        /// </summary>
        private  UserSC CurrUserObj { get; set; }       

        #endregion

        #region Constructor

        public LdDematUpdateBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse UpdateLdDemat(int vFirmNumber, string vUact, string  vFromDate, string vToDate)
        {
            ListContainer LdDematList = null;
            ServiceResponse LdDematListByte = null;
            LdDematUpdateDAL objLdDematUpdateDAL = null;
            string LdDematUpdate = null;

            LdDematList = new ListContainer();
            objLdDematUpdateDAL = new LdDematUpdateDAL(CurrUserObj);
            List<LdDematSC> mLdDematUpdate = null;
            LdDematUpdate = null;
            // The delegate captures mLdDematUpdate, so the list is available here only after the
            // DAL has called it with its reader. Otherwise the list remains null.
            LdDematUpdate = objLdDematUpdateDAL.UpdateLDdemat(vFirmNumber, vUact, vFromDate, vToDate, delegate(DbDataReader vReader) { mLdDematUpdate = FillUpdateLdDematValues(vReader); });

            // Index 0 is the list of rows, which is null when there are none, and index 1 is the
            // string returned by UpdateLDdemat.
            LdDematList.AddCollection(new object[] { mLdDematUpdate, LdDematUpdate });
            LdDematListByte = BLLCompressor.Serialize<ListContainer>(ref LdDematList);
            return LdDematListByte;
        }

        /// <summary>
        /// A reader without rows yields null, not an empty list. Downstream code must handle null
        /// for "nothing found".
        /// </summary>
        static List<LdDematSC> FillUpdateLdDematValues(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                List<LdDematSC> List = null;

                // ToList consumes the reader immediately, while it is still valid inside the
                // callback. A deferred query would read rows only when enumerated later.
                List = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new LdDematSC
                        {
                            // Fills both the transfer fields and their LD-prefixed counterparts,
                            // for example NQUANTITY and NLDQUANTITY, so each row shows the two
                            // sets together.
                            DEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DEXECUTIONDATE"),
                            NSERIALNO = ReaderHelper.GetInt64(dr, "NSERIALNO"),
                            CISINCODE = ReaderHelper.GetString(dr, "CISINCODE"),
                            CISINSHORTNAME = ReaderHelper.GetString(dr, "CISINSHORTNAME"),
                            NDPID = ReaderHelper.GetInt32(dr, "NDPID"),
                            CCOUNTERBOID = ReaderHelper.GetString(dr, "CCOUNTERBOID"),
                            NQUANTITY = ReaderHelper.GetDouble(dr, "NQUANTITY"),
                            DLDEXECUTIONDATE = ReaderHelper.GetDateTime(dr, "DLDEXECUTIONDATE"),
                            CLDISINCODE = ReaderHelper.GetString(dr, "CLDISINCODE"),
                            CLDCOUNTERDPID = ReaderHelper.GetString(dr, "CLDCOUNTERDPID"),
                            CLDCOUNTERBOID = ReaderHelper.GetString(dr, "CLDCOUNTERBOID"),
                            NLDQUANTITY = ReaderHelper.GetDouble(dr, "NLDQUANTITY")
                        }).ToList();

                return List;
            }
        }
    }
}
