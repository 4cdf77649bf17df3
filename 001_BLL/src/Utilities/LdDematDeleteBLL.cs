/*
 * Updates demat transfer records for a firm and date range through LdDematDeleteDAL and packs the
 * result for the service. The DAL receives a callback that turns its reader into LdDematSC rows.
 * Its own string return value is kept next to those rows. Both go into one ListContainer, rows
 * first and string second, which BLLCompressor serializes before it is returned.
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
    public sealed class LdDematDeleteBLL
    {
        #region Properties

        /// <summary>
        /// The user context handed to every DAL object this class creates. The constructor sets it
        /// once.
        /// </summary>
        private  UserSC CurrUserObj { get; set; }       

        #endregion

        #region Constructor

        public LdDematDeleteBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse LdDematDelete(int vFirmNumber, string vUact, string vFromDate, string vToDate, string vOption, int vSelectedIndex)
        {
            ListContainer LdDematList = null;
            ServiceResponse LdDematListByte = null;
            string LdDematDelete = null;
            LdDematDeleteDAL objLdDematDeleteDAL = null;

            LdDematList = new ListContainer();

            objLdDematDeleteDAL = new LdDematDeleteDAL(CurrUserObj);
            List<LdDematSC> mLdDematUpdate = null;
            // The callback only assigns mLdDematUpdate. If the DAL never invokes it, the list
            // stays null, and null is what gets packed at index 0.
            LdDematDelete = objLdDematDeleteDAL.DeleteLDdemat(vFirmNumber, vUact, vFromDate, vToDate, vOption, vSelectedIndex, delegate(DbDataReader vReader) { mLdDematUpdate = FillLdDematDeleteValues(vReader); });

            // Order matters here: index 0 holds the row list, which may be null, and index 1 holds
            // the DAL's string result.
            LdDematList.AddCollection(new object[] { mLdDematUpdate, LdDematDelete });
            LdDematListByte = BLLCompressor.Serialize<ListContainer>(ref LdDematList);
            return LdDematListByte;
        }

        /// <summary>
        /// Returns null rather than an empty list when the reader has no rows, so a caller cannot
        /// tell zero rows from a callback that never ran.
        /// </summary>
        static List<LdDematSC> FillLdDematDeleteValues(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                List<LdDematSC> List = null;

                // Enumerating the reader yields one DbDataRecord per row. ToList reads every row
                // now, inside the callback, instead of deferring the query until the reader may no
                // longer be positioned on this result.
                List = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new LdDematSC
                        {
                            // Each row carries the transfer's own date, serial, ISIN, DP, counter
                            // BO and quantity, plus a parallel LD-prefixed set of the same fields.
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
