/*
 * Produces the freeze and unfreeze report for client accounts. The DAL query for the given
 * criteria returns a DataTable, and one mapping method turns each row into a
 * FreezeUnFreezeClientsSC carrying account, branch, freeze request and status fields. The list is
 * wrapped in a ListContainer and serialized through BLLCompressor into the ServiceResponse. The
 * user given to the constructor is passed to the DAL object created for each call.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;


namespace BLL.Reports.Main_Reports
{
    public class FreezeUnFreezeClientsBLL
    {
        #region Data Members
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion

        #region ::Constructor::

        /// <summary>
        /// Constructor for FreezeUnFreezeClientsBLL
        /// </summary>
        /// <param name="vCurrUserObject"></param>
        public FreezeUnFreezeClientsBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            this.CurrUserObj = vCurrUserObject;
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Runs the freeze/unfreeze query for the criteria, maps the rows and returns them as a
        /// serialized ListContainer.
        /// </summary>
        public ServiceResponse GetClientFreezeUnFreezeData(FreezeUnFreezeClientsSC vFreezeUnFreezeClientsSC)
        {
            List<FreezeUnFreezeClientsSC> lFreezeUnFreezeClientList = null;
            DataTable lDataTable = new DataTable();
            ListContainer lLC = new ListContainer();

            DAL.Reports.FreezeUnFreezeClientsDAL DALObj = new DAL.Reports.FreezeUnFreezeClientsDAL(CurrUserObj);

            lDataTable = DALObj.GetClientFreezeUnFreezeData(vFreezeUnFreezeClientsSC);
            // Mapping runs before the row-count check, so an empty table has already given a null
            // list by the time the message is sent.
            lFreezeUnFreezeClientList = FillFreezeUnFreezeClients(lDataTable);

            if (lDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this Criteria.");

            // The list goes in as one element of the object array, so the container carries a
            // single collection.
            lLC.AddCollection(new object[] { lFreezeUnFreezeClientList });
            if (lLC == null)
                return null;
            return BLLCompressor.Serialize<ListContainer>(ref lLC);

        }

        #endregion Public Method

        #region Static Method

        /// <summary>
        /// Turns each row into a FreezeUnFreezeClientsSC; an empty table gives null, not an empty
        /// list.
        /// </summary>
        public static List<FreezeUnFreezeClientsSC> FillFreezeUnFreezeClients(DataTable vDataTable)
        {
            List<FreezeUnFreezeClientsSC> lFreezeUnFreezeClientSCList = new List<FreezeUnFreezeClientsSC>();
            if (vDataTable.Rows.Count == 0)
                return null;

            lFreezeUnFreezeClientSCList = (from dr in vDataTable.Rows.Cast<DataRow>()
                                      select new FreezeUnFreezeClientsSC
                                      {
                                          // Numeric codes (firm, freeze id, activation type,
                                          // sub-option, reason, initiator) are read with GetInt32,
                                          // and their text forms come from separate string columns
                                          // such as CFREEZEACTIVATIONTYPE and CFREEZEREASON.
                                          NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                          CCLIENTBOID = BLLConverter.GetString(dr, "CClientBOID"),
                                          CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                          CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                          CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                          CFREEZEINTREFNO = BLLConverter.GetString(dr, "CFREEZEINTREFNO"),
                                          NFREEZEID = BLLConverter.GetInt32(dr, "NFREEZEID"),
                                          NFREEZEACTTYPE = BLLConverter.GetInt32(dr, "NFREEZEACTTYPE"),
                                          NFREEZESUBOPTION = BLLConverter.GetInt32(dr, "NFREEZESUBOPTION"),
                                          NFREEZEREASONCODE = BLLConverter.GetInt32(dr, "NFREEZEREASONCODE"),
                                          CFREEZEACTIVATIONTYPE = BLLConverter.GetString(dr, "CFREEZEACTIVATIONTYPE"),
                                          CFREEZESUBOPTION = BLLConverter.GetString(dr, "CFREEZESUBOPTION"),
                                          DFREEZEINITDATE = BLLConverter.GetDateTime(dr, "DFREEZEINITDATE"),
                                          DFREEZEACTDATE = BLLConverter.GetDateTime(dr, "DFREEZEACTDATE"),
                                          CFREEZEREASON = BLLConverter.GetString(dr, "CFREEZEREASON"),
                                          NFREEZEINITIATEDBY = BLLConverter.GetInt32(dr, "NFREEZEINITIATEDBY"),
                                          CFREEZEINITIATEDBY = BLLConverter.GetString(dr, "CFREEZEINITIATEDBY"),
                                          CSTATUS = BLLConverter.GetString(dr, "CSTATUS"),
                                          DUNFREEZEDATE =  BLLConverter.GetNullableDateTime(dr, "DUNFREEZEDATE"),
                                      }).ToList();
            return lFreezeUnFreezeClientSCList;
        }
        #endregion Static Method
    }
}
