/*
 * Fetches the client and book details needed to print DIS books as a DataTable, turns each row
 * into a print model, and returns the list compressed in a container. Unlike the reader-based
 * classes, this DAL hands back a whole table, so rows are converted after the query has finished.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Authentication;
using Model.Masters;

namespace BLL.Masters
{
    public sealed class AutoManualDisBookPrintBLL
    {
        #region Variables

        private UserSC CurrUserObj; 
        #endregion

        #region Constructor

        public AutoManualDisBookPrintBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Print


        public ServiceResponse PrintAutoDISClientDetails(PrintAutoDISClientParamSC mPrintAutoDISClientParamSC)
        {
            ServiceResponse oServiceResponse = null;
            ListContainer oListContainer = new ListContainer();

            List<PrintAutoDISClientDetailsSC> mPrintAutoDISClientDetailsSC = null;
             DataTable dtPrintAutoDISClientDetailsSC = null;
            BelmeRa.DAL.Masters.AutoManualDisBookPrintDAL mAutoManualDisBookPrintDAL = new BelmeRa.DAL.Masters.AutoManualDisBookPrintDAL(CurrUserObj);
            dtPrintAutoDISClientDetailsSC = mAutoManualDisBookPrintDAL.PrintAutoDISClientDetails(mPrintAutoDISClientParamSC);
            // A null or empty table is reported through DALException.SendMessage with a no-data
            // message before any conversion is tried.
            if (dtPrintAutoDISClientDetailsSC == null || dtPrintAutoDISClientDetailsSC.Rows.Count == 0)
                DALException.SendMessage("No Data Found ");
            mPrintAutoDISClientDetailsSC = fillList(dtPrintAutoDISClientDetailsSC);
          
            oListContainer.Add(mPrintAutoDISClientDetailsSC);

            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref oListContainer);
            return oServiceResponse;
            
        }
        #endregion

        #region Fill
        private List<PrintAutoDISClientDetailsSC> fillList(DataTable mDataTable)
        {
            List<PrintAutoDISClientDetailsSC> mPrintAutoDISClientDetailsSC = null;
            // An empty table gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;

            mPrintAutoDISClientDetailsSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Masters.PrintAutoDISClientDetailsSC
            {
                NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                DISSUEDON = BLLConverter.GetDateTime(dr, "DISSUEDON"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                cclientaddress1 = BLLConverter.GetString(dr, "cclientaddress1"),
                cclientaddress2 = BLLConverter.GetString(dr, "cclientaddress2"),
                cclientaddress3 = BLLConverter.GetString(dr, "cclientaddress3"),
                cclientcity = BLLConverter.GetString(dr, "cclientcity"),
                cclientpincode = BLLConverter.GetString(dr, "cclientpincode"),
                cclientstate = BLLConverter.GetString(dr, "cclientstate"),
                cclientcountry = BLLConverter.GetString(dr, "cclientcountry"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                cldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                cfeesmaincode = BLLConverter.GetString(dr, "cfeesmaincode"),
                NBOOKNUMBER = BLLConverter.GetDouble(dr, "NBOOKNUMBER"),
                NENDSLIPNO = BLLConverter.GetDouble(dr, "NTOTALCHEQUES") + BLLConverter.GetDouble(dr, "nstartchequeno") - 1,
                NSTARTSLIPNO = BLLConverter.GetDouble(dr, "nstartchequeno"),
                cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                CSLIPNO = !string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CSLIPNO")) ? BLLConverter.GetString(dr, "CSLIPNO") : "0000"
            }).ToList();

            return mPrintAutoDISClientDetailsSC;
        } 
        #endregion

    }
}
