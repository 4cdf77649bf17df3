/*
 * Reads every rejection reason and returns the list in a compressed container, and saves one
 * reason with an action code through the data layer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.DALBase;
using Model;
using Model.Authentication;
using Model.Masters;
using System.Data.Common;
namespace BLL.Masters
{
    public class RejectionMasterBLL
    {
        #region PROPERTIES

        /// <summary>
        /// Unlike the other classes here, the user is a public property. It can be replaced after
        /// construction, which changes the user that later data-layer objects receive.
        /// </summary>
        public UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor
        public RejectionMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Functions
        public ServiceResponse GetRejectionMaster()
        {
            ServiceResponse _rese = null;
            ListContainer _LisCont = new ListContainer();
            List<RejectionMasterSC> mRejectionMasterSC = null;
            DAL.Masters.RejectionMasterDAL _dal = new DAL.Masters.RejectionMasterDAL(CurrUserObj);
            // No filter is passed, so every row the data layer returns is mapped.
            _dal.GetRejectionMaster(reader => 
            {
                string[] columns = ReaderHelper.GetColumnNames(reader);
                // Only the first result set is read.
                mRejectionMasterSC = FillRejectionMasterSC(reader);
            });
            _LisCont.AddCollection(new object[] { mRejectionMasterSC });
            _rese = BLLCompressor.Serialize<ListContainer>(ref _LisCont);
            return _rese;
        }

        public string SaveRejectionMaster(RejectionMasterSC vRejectionMasterSC, string vUact)
        {
            string _result = string.Empty;
            DAL.Masters.RejectionMasterDAL _dal = new DAL.Masters.RejectionMasterDAL(CurrUserObj);
            _result = _dal.SaveRejectionMaster(vRejectionMasterSC,vUact);
            return _result;
        }
        #endregion Functions

        #region Private Functions
        /// <summary>
        /// Public and static, so it can map any reader positioned on a set with NREJECTIONCODE and
        /// CREJECTIONDESC columns.
        /// </summary>
        public static List<RejectionMasterSC> FillRejectionMasterSC(System.Data.Common.DbDataReader vDbDataReader) 
        {

            List<RejectionMasterSC> _ORejMaster = null;

            // No rows gives null, which the caller still packs into the container.
            if (!vDbDataReader.HasRows) return null;

                _ORejMaster = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                              select new RejectionMasterSC()
                                    {
                                        NREJECTIONCODE = ReaderHelper.GetInt32(dr, "NREJECTIONCODE"),
                                        CREJECTIONDESC = ReaderHelper.GetString(dr, "CREJECTIONDESC"),

                                    }).ToList();
          

            return _ORejMaster;

        }
        #endregion
    }
}
