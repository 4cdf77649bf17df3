#region INCLUDE
using System.Collections.Generic;
using BelmeRa.Model;
using System.Data.Common;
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
                // The shared general category filler maps the rows; whatever it returns for an
                // empty reader is added to the container as is.
                mGeneralCategorySC = BussinessLogic.FillGeneralCategory(vReader);
            });

            vContainer.AddCollection(mGeneralCategorySC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vContainer);
            return vServiceResponse;
        }
       
        #endregion
    }
}
