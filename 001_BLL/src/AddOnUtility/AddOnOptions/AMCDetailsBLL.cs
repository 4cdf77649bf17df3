/*
 * Loads the annual maintenance fee codes for the current user through the DAL and maps the reader
 * rows into AMCDetailsSC items. It returns them as the single entry of a ListContainer, serialized
 * into a compressed ServiceResponse. The user object given to the constructor is passed to every
 * DAL instance the class creates.
 */
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;

using Model;
using Model.AddOnUtility;
using Model.Authentication;

using DAL.DALBase;

namespace BLL.AddOnUtility.AddOnOptions
{
    public sealed class AMCDetailsBLL
    {
        private UserSC CurrUserObj { get; set; }

        public AMCDetailsBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetAMCDetails()
        {
            ServiceResponse result = null;
            DAL.AddOnUtility.AddOnOptions.AMCDetailsDAL nDAL = null;
         
            ListContainer vListContainer = null;
            List<AMCDetailsSC> mlistAMCDetails = null;
         

            nDAL = new DAL.AddOnUtility.AddOnOptions.AMCDetailsDAL(CurrUserObj);
         
            vListContainer = new ListContainer();
            mlistAMCDetails = null;

           
            // The mapping runs inside the callback because the reader is used only while the DAL
            // holds it open. If no rows come back, the list stays null and a null entry is added.
            nDAL.GetAMCDetails(vReader =>
            {
                mlistAMCDetails = FillAMCDetails(vReader);

            });

            vListContainer.Add(mlistAMCDetails);
            result = BLLCompressor.Serialize<ListContainer>(ref vListContainer);

            return result;
        }

        #region "Filling Methods"

        private List<AMCDetailsSC> FillAMCDetails(DbDataReader vDbDataReader)
        {
            if (!vDbDataReader.HasRows)
                return null;

            List<AMCDetailsSC> response = null;
            // ToList reads every row before the callback returns, so nothing depends on the reader
            // afterwards.
            response = (from dr in vDbDataReader.Cast<DbDataRecord>()
                        select new AMCDetailsSC
                        {
                            CFEESDESCRIPTION = ReaderHelper.GetString(dr, "cfeesdesc"),
                            NAMCCODE = ReaderHelper.GetInt32(dr, "namccode"),
                        })
                        .ToList();
            return response;
        }

        #endregion
    }
}
