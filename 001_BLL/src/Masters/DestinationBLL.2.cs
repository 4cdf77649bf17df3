#region INCLUDE
using System.Collections.Generic;
using BelmeRa.Model;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
#endregion
namespace BLL.Masters
{
    /// <summary>
    /// Business layer that lists destinations as general categories, compressed for the service.
    /// </summary>
    public sealed class DestinationBLL
    {
        #region -- Default Properties --
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region -- Constructor --
        /// <summary>
        /// Initializes a new instance of the <see cref="DestinationBLL"/> class.
        /// </summary>
        public DestinationBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region -- Methods --

        /// <summary>
        /// Gets the destination.   
        /// </summary>
        /// <returns></returns>
        public ServiceResponse GetDestination()
        {
            ServiceResponse vServiceResponse = null;
            DAL.Masters.DestinationDAL vDestinationDAL = null;
            vDestinationDAL = new DAL.Masters.DestinationDAL(CurrUserObj);
            List<GeneralCategorySC> mGeneralCategorySC = null;

            ListContainer vContainer = null;
            vContainer = new ListContainer();
            // A second DAL instance replaces the first; only this one is used for the read.
            vDestinationDAL = new DAL.Masters.DestinationDAL(CurrUserObj); 
            vDestinationDAL.GetDestination(delegate(DbDataReader vReader)
            {
                // The query names the code CCATCD and the description CDESTINATION; no rows gives
                // null, which is added to the container as is.
                mGeneralCategorySC = !vReader.HasRows ? null : vReader.Cast<DbDataRecord>().Select(dr => new GeneralCategorySC
                {
                    CCATCODE = ReaderHelper.GetString(dr, "CCATCD"),
                    CCATDESC = ReaderHelper.GetString(dr, "CDESTINATION")
                }).ToList();
            });

            vContainer.AddCollection(mGeneralCategorySC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }
       
        #endregion
    }
}
