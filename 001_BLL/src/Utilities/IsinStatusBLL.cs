/*
 * Reads and saves how each security's status matches between the trading ledger and the
 * depository. getIsinStatus fetches the rows through IsinStatusDAL for the current user and maps
 * them in FillIsinStatusValues. It returns them serialized inside a ListContainer. SaveIsinStatus
 * passes the ledger firm number straight to the data-access layer.
 */
#region
using System.Collections.Generic;
using System.Data.Common;
using Model.Utilities;
using DAL.DALBase;
using DAL.Utilities;
using Model;
using System.Linq;
using Model.Authentication;

#endregion




namespace BLL.Utilities
{	
	/// <summary>
	/// Description: IsinStatus
	/// </summary>
	
	public sealed class IsinStatusBLL 
	{
        #region

        private Model.Authentication.UserSC CurrUserObj { get; set; }
         
        public IsinStatusBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

         #region Fetch Details

        /// <summary>
        /// Reads a single result set. The container holds one collection, which is null when no
        /// rows came back.
        /// </summary>
        public Model.ServiceResponse getIsinStatus(int vFirmNumber, string vLDFirmNumber)
        {
            List<IsinStatusSC> listIsinStatusSc =null;
           Model.ListContainer lstconObj = null;
            Model.ServiceResponse vReturnValue = null;
           IsinStatusDAL mobjDAL = null;

            lstconObj = new Model.ListContainer();
            mobjDAL = new IsinStatusDAL(CurrUserObj);
            mobjDAL.GetIsinStatus(vFirmNumber, vLDFirmNumber, delegate(DbDataReader vReader)
            {
                listIsinStatusSc = FillIsinStatusValues(vReader);
                vReader.NextResult();
              
            });

            lstconObj.AddCollection(new object[] { listIsinStatusSc });
            vReturnValue = BLLCompressor.Serialize(ref lstconObj);
            return vReturnValue;
        }
        #endregion
        #region Save
         /// <summary>
         /// Returns the data-access layer's raw string, not a serialized ServiceResponse as the
         /// fetch does.
         /// </summary>
         public string SaveIsinStatus(string vLDFirmNumber)
        {
            string vReturnValue = string.Empty;

            IsinStatusDAL mobjDAL = null;

            mobjDAL = new IsinStatusDAL(CurrUserObj);
            vReturnValue = mobjDAL.SaveIsinStatus(vLDFirmNumber);
            return vReturnValue;
        }
         
         #endregion

         #region CollectionClass


         /// <summary>
         /// Maps each row. SCRIPCODE comes from oowncode, SCRIPNAME from fibsacct and LDSTATUS from
         /// isindefault, so the property names differ from the column names. ToList reads every row
         /// before the caller's NextResult runs.
         /// </summary>
         private List<IsinStatusSC> FillIsinStatusValues(DbDataReader vReader)
         {
             if (!vReader.HasRows) return null;

             List<IsinStatusSC> vReturnValue = null;
             vReturnValue = (from DbDataRecord dr in vReader
                             
                             select new IsinStatusSC
                               {
                                   ISINCODE = ReaderHelper.GetString(dr, "isincode"),
                                   SCRIPCODE= ReaderHelper.GetString(dr, "oowncode"),
                                   SCRIPNAME=ReaderHelper.GetString(dr, "fibsacct"),
                                   LDSTATUS=ReaderHelper.GetString(dr,"isindefault"),
                                   CDSLSTATUS=ReaderHelper.GetString(dr,"cdslstatus"),

                               }).ToList();

             return vReturnValue;
         }
         #endregion
     }
}
