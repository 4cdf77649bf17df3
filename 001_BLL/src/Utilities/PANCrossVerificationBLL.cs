/*
 * Compares each client's PAN held in the client master with the PAN held on the LD side, for a
 * firm and an LD firm number. PANCrossVerificationDAL calls back with a reader. The first result
 * set is mapped to PANCrossVerificationSC before the reader is advanced. The single list, which
 * may be null, is wrapped in a ListContainer and compressed for the service.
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
    public sealed class PANCrossVerificationBLL
    {
        #region Properties

        /// <summary>
        /// The user context for building PANCrossVerificationDAL; set once in the constructor.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public PANCrossVerificationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse getPANCrossVerification(int vFirmNumber, string vLDFirmNumber)
        {
            ListContainer mPANCrossVerificationSCList = null;
            ServiceResponse mPANCrossVerificationSCListByte = null;
            PANCrossVerificationDAL objPANVerificationDAL = null;

            mPANCrossVerificationSCList = new ListContainer();
            objPANVerificationDAL = new PANCrossVerificationDAL(CurrUserObj);
            List<PANCrossVerificationSC> mPANCrossVerificationSC = null;
            // Mapping happens before NextResult, so only the first result set is converted. If the
            // callback never runs, the list stays null.
            objPANVerificationDAL.GetPANCrossVerification(vFirmNumber, vLDFirmNumber, delegate(DbDataReader vReader) { mPANCrossVerificationSC = FillPANCrossVerification(vReader); vReader.NextResult(); /*Consume next result.*/ });

            // The container carries just this one list at index 0, including when it is null.
            mPANCrossVerificationSCList.AddCollection(new object[] { mPANCrossVerificationSC });
            mPANCrossVerificationSCListByte = BLLCompressor.Serialize<ListContainer>(ref mPANCrossVerificationSCList);
            return mPANCrossVerificationSCListByte;
        }

        /// <summary>
        /// No rows gives null. Otherwise ToList reads every row while the reader is still on the
        /// first result set.
        /// </summary>
        static List<PANCrossVerificationSC> FillPANCrossVerification(DbDataReader vReader)
        {
            if (!vReader.HasRows)
            {
                return null;
            }
            else
            {
                List<PANCrossVerificationSC> PANCrossVerificationSC = null;

                PANCrossVerificationSC = (from dr in vReader.Cast<DbDataRecord>()
                                          select new PANCrossVerificationSC
                                          {
                                              // Two PAN values are placed side by side:
                                              // citpannumber fills PANNUMBER and pangir fills
                                              // LDPANNUMBER, with cldclientcode linking the LD
                                              // client code.
                                              CLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                                              CLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                              PANNUMBER = ReaderHelper.GetString(dr, "citpannumber"),
                                              LDCLIENTCODE = ReaderHelper.GetString(dr, "cldclientcode"),
                                              LDPANNUMBER = ReaderHelper.GetString(dr, "pangir")
                                          }).ToList();

                return PANCrossVerificationSC;
            }
        }
    }
}
