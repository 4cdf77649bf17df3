/*
 * Loads AMC detail rows for the current user from the data layer and returns them as a serialized
 * service response. GetAMCDetails gives the DAL a callback that turns the reader into a list
 * through FillAMCDetails, then wraps that list in a ListContainer for BLLCompressor.
 */
using BelmeRa.Model;

using System.Collections.Generic;
using System.Linq;
using BelmeRa.Model.AddOnUtility;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility.AddOnOptions
{
    public sealed class AMCDetailsBLL
    {
        /// <summary>
        /// Set once by the constructor and handed to the DAL object on each call.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public AMCDetailsBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /*************************************************************************** 
                        Function Name : GetAMCDetails()                
        ***************************************************************************/
        public ServiceResponse GetAMCDetails()
        {

            ServiceResponse objSvcResp = null;
            DAL.AddOnUtility.AddOnOptions.AMCDetailsDAL objNMDL = new DAL.AddOnUtility.AddOnOptions.AMCDetailsDAL(CurrUserObj);
            List<AMCDetailsSC> mlistAMCDetails = null;
            ListContainer objLstCntr = new ListContainer();


            // mlistAMCDetails is assigned only inside this callback, so it stays null if the DAL
            // never invokes it.
            objNMDL.GetAMCDetails(vReader => { mlistAMCDetails = FillAMCDetails(vReader); });

            // Catches three cases: callback not run, no rows (FillAMCDetails returns null), and a
            // list with zero items.
            if ((mlistAMCDetails == null) || (mlistAMCDetails.Count == 0))
                DAL.DALException.SendMessage("No Data Found");


            objLstCntr.Add(mlistAMCDetails);
            objSvcResp = BLLCompressor.Serialize<ListContainer>(ref objLstCntr);
            return objSvcResp;
        }

        /*********************************************************************************************** 
                        Function Name : FillAMCDetails()                  
        ***********************************************************************************************/
        private List<AMCDetailsSC> FillAMCDetails(System.Data.Common.DbDataReader vDbDataReader)
        {

            if (!vDbDataReader.HasRows)
                return null;

            List<AMCDetailsSC> mlistAMCDetails = null;

            // ToList reads every row now, inside the callback, instead of leaving a deferred query
            // over the reader; each record gives one item from cfeesdesc and namccode.
            mlistAMCDetails = (from System.Data.Common.DbDataRecord dr in vDbDataReader
                               select new AMCDetailsSC()
                               {
                                   CFEESDESCRIPTION = ReaderHelper.GetString(dr, "cfeesdesc"),
                                   NAMCCODE = ReaderHelper.GetInt32(dr, "namccode")

                               }).ToList();

            return mlistAMCDetails;
        }


    }
}
