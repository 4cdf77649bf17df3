/*
 * Loads power-of-attorney records awaiting verification or unverification for a firm and client,
 * packs them into a compressed list container, and saves a verify or unverify decision from a
 * generated CSV file. Reading works by handing a callback to the data layer, which runs it against
 * a reader with several result sets. The callback walks those sets in a fixed order: master rows,
 * then caption and value rows, then two sets passed over, then signatures. Each method creates its
 * own data-layer object from the user given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Masters;
using Model.Masters.Client;
using System.Data.Common;
using Model.Transaction.Options;

namespace BLL.Masters
{
    public sealed class POAMasterVerifyUnverifyBLL
    {
        #region PROPERTIES

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        public POAMasterVerifyUnverifyBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Function
        public ServiceResponse GetPOAVerifyUnverifyDetails(int vFirmNumber, string vClientID, WindowType vWindowType)
        {
            ServiceResponse _rese = null;
            List<POASignatureSC> mPOASignatureSC = null;
            List<MasterPOASC> mMasterPOASC = null;
            List<POADetailsValuesSC> mPOADetailsValuesSC = null;
            DAL.Masters.POAMasterVerifyUnverifyDAL _dal = new DAL.Masters.POAMasterVerifyUnverifyDAL(CurrUserObj);
            ListContainer _LisCont = new ListContainer();
           // The fourth argument is "PV" only for the verification window; any other window sends
           // "PU". The "N" is always passed as a fixed value.
           _dal.GetPOAVerifyUnverifyDetails(vFirmNumber, vClientID, "N", (vWindowType == WindowType.POAVerification ? "PV" : "PU"), reader =>
            {
                // For any other window type the callback reads nothing, and all three lists are
                // packed as null.
                if (vWindowType == WindowType.POAVerification || vWindowType == WindowType.POAUnverification)
                {
                    mMasterPOASC = FillPOADetailsSC(reader);
                    reader.NextResult();

                    mPOADetailsValuesSC = FillPOADetailsValues(reader);
                    reader.NextResult();
                    // Two result sets between the values and the signatures are passed over
                    // unread; if the query's set order changes, these calls must change with it or
                    // signatures are read from the wrong set.
                    reader.NextResult();
                    reader.NextResult();
                    mPOASignatureSC = BussinessLogic.FillPOASignatureSC(reader);
                }
            });
            // This array fixes the order of the lists in the container: signatures, master rows,
            // then caption values.
            _LisCont.AddCollection(new object[] { mPOASignatureSC, mMasterPOASC, mPOADetailsValuesSC });
            _rese = BLLCompressor.Serialize<ListContainer>(ref _LisCont);
            return _rese;
        }

        public string SavePOAVerifyUnverify(int vFirmNumber, WindowType vWindowType, string vFileName)
        {
            string _result = string.Empty;
            string _Isverify = string.Empty; ;
            // The data layer receives the name GenerateCSVFile returns, not the one passed in.
            vFileName = vFileName = UploadFileBLL.GenerateCSVFile(vFileName);
            // Any window other than verification saves as "U", not only unverification.
            if (vWindowType == WindowType.POAVerification)
                _Isverify = "V";
            else
                _Isverify = "U";

            DAL.Masters.POAMasterVerifyUnverifyDAL _dal = new DAL.Masters.POAMasterVerifyUnverifyDAL(CurrUserObj);
            _result = _dal.SavePOAVerifyUnverifyDetails(vFirmNumber, _Isverify, vFileName);
            return _result;
        }
        private List<POADetailsValuesSC> FillPOADetailsValues(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<POADetailsValuesSC> _POADetSC = null;
            if (!vDbDataReader.HasRows) return null;
            _POADetSC = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                         select new POADetailsValuesSC()
                         {
                             CCAPTION = ReaderHelper.GetString(dr, "CCAPTION"),
                             CCOLUMNVALUE = ReaderHelper.GetString(dr, "CCOLUMNVALUE"),
                             CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                              
                         })
                      .ToList();
            return _POADetSC;
        }
        private List<MasterPOASC> FillPOADetailsSC(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<MasterPOASC> _mPOA = null;
            if (!vDbDataReader.HasRows) return null;
            // Column names are gathered once and given to TryGetString, so CCHECKER is looked up
            // against this set's actual columns, while the other fields use GetString.
            string[] mColumns = ReaderHelper.GetColumnNames(vDbDataReader);

            _mPOA = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                     select new MasterPOASC()
                     {
                         CPOAINTERNALREFID = ReaderHelper.GetString(dr, "CPOAINTERNALREFID"),                      
                         CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                         CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                         CCHECKER   = ReaderHelper.TryGetString(dr, "CCHECKER", mColumns)
                     })
                     .ToList();

            return _mPOA;
        }
        #endregion
    }
}
