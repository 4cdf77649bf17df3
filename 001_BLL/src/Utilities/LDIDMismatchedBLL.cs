/*
 * Lists client ID mismatches for a firm, an LD firm number, a DP ID and a financial year.
 * LDIDMismatchedDAL calls back with a reader. The callback maps the first result set to
 * LDIDMismatchedSC and then advances the reader past it. The single list, which may be null, is
 * wrapped in a ListContainer and compressed for the service.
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
    public sealed class LDIDMismatchedBLL
    {
        #region Properties

        /// <summary>
        /// The user context for creating LDIDMismatchedDAL. It is assigned once in the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public LDIDMismatchedBLL(UserSC vCurrObj)
        {
            CurrUserObj = vCurrObj;
        }

        #endregion

        public ServiceResponse getIDMatched(int vFirmNumber,string vLDFirmNumber, string vDPID, int vFinancialYear)
        {
            ListContainer locLIDMacthedContainer = null;
            ServiceResponse locLIDMacthedercontainer =null;
            LDIDMismatchedDAL objIDMismatched = null;

            locLIDMacthedContainer = new ListContainer();
            objIDMismatched = new LDIDMismatchedDAL(CurrUserObj);
            List<LDIDMismatchedSC> mlistIDMismatched = null;
            // The list is filled before NextResult moves the reader on. Reversing the two would
            // map the second result set instead of the first.
            objIDMismatched.GetIDMismatched(vFirmNumber, vLDFirmNumber, vDPID, vFinancialYear, delegate(DbDataReader vReader) { mlistIDMismatched = FillIDMismatched(vReader); vReader.NextResult(); /*Consume next result.*/ });

            // The container holds only one entry; any further result sets are not mapped.
            locLIDMacthedContainer.AddCollection(new object[] { mlistIDMismatched});
            locLIDMacthedercontainer = BLLCompressor.Serialize<ListContainer>(ref locLIDMacthedContainer);
            return locLIDMacthedercontainer;                      
        }

        /// <summary>
        /// Returns null for an empty first result set; otherwise every row is read into a list
        /// immediately.
        /// </summary>
        static List<LDIDMismatchedSC> FillIDMismatched(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
            {
                return null;
            }
            else
            {
                // instantiate objects
                List<LDIDMismatchedSC> List = null;

                List = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new LDIDMismatchedSC
                        {
                            cclientboid = ReaderHelper.GetString(dr, "cclientboid"),
                            cclientname = ReaderHelper.GetString(dr, "cclientname"),
                            cpoaid = ReaderHelper.GetString(dr, "cpoaid"),
                            cpoastatusdesc = ReaderHelper.GetString(dr, "cpoastatusdesc"),
                            cclientcode = ReaderHelper.GetString(dr, "cldclientcode"),
                            cinternalcode = ReaderHelper.GetString(dr, "code")
                        }).ToList();

                return List;
            }
        }
    }
}
