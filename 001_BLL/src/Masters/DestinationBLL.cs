/*
 * Fetches the destination list through DestinationDAL, built with the user given to the
 * constructor. Each row is mapped with BussinessLogic.FillGeneralCategory into the shared
 * GeneralCategorySC type, and the list is returned in a ListContainer as a compressed response.
 */
using System.Collections.Generic;
using DAL.DALBase;
using Model.Authentication;
using System.ServiceModel;
using DAL;
using DAL.Masters;
using System.Data.Common;
using Model;
using Model.Masters;

namespace BLL.Masters
{
    public sealed class DestinationBLL
    { 
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public DestinationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        public ServiceResponse GetDestination()
        {
            ServiceResponse vServiceResponse = null;
            DestinationDAL vDestinationDAL = null;
            List<GeneralCategorySC> mGeneralCategorySC = null;
            ListContainer mListContainer = null;
            vDestinationDAL = null;

            vDestinationDAL = new DestinationDAL(CurrUserObj);

            mGeneralCategorySC = null;
            mListContainer = null;
            mListContainer = new ListContainer();
            vDestinationDAL = new DestinationDAL(CurrUserObj);

            // If the callback is not run, mGeneralCategorySC stays null, and that null is what
            // gets added to the container.
            vDestinationDAL.GetDestination(vReader => mGeneralCategorySC = BussinessLogic.FillGeneralCategory(vReader));

            mListContainer.AddCollection(mGeneralCategorySC);

            vServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return vServiceResponse;
        }
    }
}
