/*
 * Turns client-account report queries into serialized service responses. Each public method builds
 * a ClientOpenCloseDAL from the user object given to the constructor and asks it for a DataTable,
 * using the firm, the date range and any branch or filter values from the parameter object. It
 * maps the rows into a typed list through one private fill method, wraps the list in a
 * ListContainer and serializes the container. The user object is the only shared state and is set
 * once, in the constructor. A null or empty table is passed to DAL.DALException.SendMessage before
 * the mapping step.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using Model;
using DAL.MISReports;
using Model.MISReports;
using Model.Authentication;
using Model.Reports;

namespace BLL.MISReports
{
    /// <summary>
    /// Sealed, and stateless apart from the user object, so one instance can serve any number of
    /// report calls for the same user.
    /// </summary>
    public sealed class ClientOpenCloseBLL
    {

        #region Declarations
        /// <summary>
        /// The user the DAL calls run as; every method passes it to the DAL constructor unchanged.
        /// </summary>
        UserSC mCurrUserObj;
        #endregion
        #region Properties
        private UserSC CurrUserObj
        {
            get { return mCurrUserObj; }
            set { mCurrUserObj = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The user object is stored as given; a null value is only passed on to the DAL objects
        /// built later.
        /// </summary>
        public ClientOpenCloseBLL(UserSC vCurrUserObj) { CurrUserObj = vCurrUserObj; }
        #endregion

        /// <summary>
        /// Summary report: one row per branch with beginning, opened, closed and total counts, plus
        /// a holding value.
        /// </summary>
        public ServiceResponse GetClientOpenClose(ClientStatusOpenCloseParam vClientStatusOpenCloseParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ClientStatusOpenCloseSC> mClientStatusOpenCloseSCList = null;
            DataTable mDataTable = null;
            ClientOpenCloseDAL objClientOpenCloseDAL = new ClientOpenCloseDAL(CurrUserObj);
            // SHOWVALUATION and DMARKETDATE go to the DAL along with the date range; this method
            // does nothing else with them.
            mDataTable = objClientOpenCloseDAL.GetClientOpenClose(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE, vClientStatusOpenCloseParam.SHOWVALUATION, vClientStatusOpenCloseParam.DMARKETDATE);
            // Both the null and the zero-row cases lead to the same message, so callers cannot
            // tell them apart.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mClientStatusOpenCloseSCList = fillList(mDataTable);
            mListContainer.Add(mClientStatusOpenCloseSCList);
            // The container is passed by reference to BLLCompressor.Serialize, and its result
            // becomes the whole response.
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Detail list of accounts opened or closed in the period, chosen by vWindowType; both
        /// kinds share the same row shape and fill method.
        /// </summary>
        public ServiceResponse GetClientOpen(ClientStatusOpenCloseParam vClientStatusOpenCloseParam,WindowType vWindowType)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ClientOpenCloseSC> mClientOpenCloseSCList = null;
            DataTable mDataTable = null;
            ClientOpenCloseDAL objClientOpenCloseDAL; 
            // Only ClientOpen and ClientClose query the database. For any other window type
            // mDataTable stays null, which the check below treats like an empty result.
            if (vWindowType == WindowType.ClientOpen)
            {
                objClientOpenCloseDAL = new ClientOpenCloseDAL(CurrUserObj);
                mDataTable = objClientOpenCloseDAL.GetClientOpen(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE);
            }
            else if (vWindowType == WindowType.ClientClose)
            {
                objClientOpenCloseDAL = new ClientOpenCloseDAL(CurrUserObj);
                mDataTable = objClientOpenCloseDAL.GetClientClose(vClientStatusOpenCloseParam.NFIRMNUMBER,  vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE);
            }

            // The same empty check follows both branches, so the message does not depend on which
            // window type was asked for.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mClientOpenCloseSCList = fillOpenCloselist(mDataTable);
            mListContainer.Add(mClientOpenCloseSCList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Drill-down from the summary into a single branch, selected by CBRANCHCODE, for the same
        /// firm and dates.
        /// </summary>
        public ServiceResponse GetClientOpenCloseZoom(ClientStatusOpenCloseParam vClientStatusOpenCloseParam)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer mListContainer = new ListContainer();
            List<ClientOpenCloseSC> mClientOpenCloseSCList = null;
            DataTable mDataTable = null;
            ClientOpenCloseDAL objClientOpenCloseDAL = new ClientOpenCloseDAL(CurrUserObj);
            // Unlike the summary call, no valuation flag or market date is passed here, only the
            // branch code.
            mDataTable = objClientOpenCloseDAL.GetClientOpenCloseZoom(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE, vClientStatusOpenCloseParam.CBRANCHCODE);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mClientOpenCloseSCList = fillOpenCloseZoomlist(mDataTable);
            mListContainer.Add(mClientOpenCloseSCList);
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }
        /// <summary>
        /// Dormant-account list. Unlike the other methods, it starts from a new ServiceResponse so
        /// the Excel and PDF branch can set DataStream on it directly.
        /// </summary>
        public ServiceResponse GetDormentClientList(ClientDormantAccountParam vClientDormantAccountParam)
        {
            ServiceResponse mServiceResponse = new ServiceResponse();
            List<ClientDormantAccountSC> mClientDormantAccountSCList = null;
            DataTable mDataTable = null;
            ListContainer mListContainer = new ListContainer();
            ClientOpenCloseDAL objClientOpenCloseDAL = new ClientOpenCloseDAL(CurrUserObj);

            // The argument order puts DTODATE before DFROMDATE, so any change to the DAL method's
            // parameter order must be matched here.
            mDataTable = objClientOpenCloseDAL.GetDormentClient(vClientDormantAccountParam.NFIRMNUMBER, 
                                                                vClientDormantAccountParam.CBRANCHCODE, 
                                                                vClientDormantAccountParam.CGROUPCODE, 
                                                                vClientDormantAccountParam.CFROMFAMILYCODE, 
                                                                vClientDormantAccountParam.CTOFAMILYCODE,
                                                                vClientDormantAccountParam.NSORTORDER,
                                                                vClientDormantAccountParam.NOPTION,
                                                                vClientDormantAccountParam.BISACTIVE,
                                                                vClientDormantAccountParam.DTODATE,
                                                                vClientDormantAccountParam.DFROMDATE);
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");

            mClientDormantAccountSCList = FillClientDormantAccountSC(mDataTable);
            mListContainer.Add(mClientDormantAccountSCList);
            // For Excel and PDF output the container goes through SerializationHelper into
            // DataStream on the response created above. For every other output type BLLCompressor
            // builds a new response that replaces it.
            if (vClientDormantAccountParam.REPORTOUTPUTTYPE == ReportOutputType.Excel ||
            vClientDormantAccountParam.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                mServiceResponse.DataStream = SerializationHelper.Serialize(mListContainer);
            else
                mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        #region Private Methods
        /// <summary>
        /// Maps the summary rows. Several properties read columns with different names: NBEGIN from
        /// NBEGINNING, NOPENING from NOPENED, NCLOSING from NCLOSED and NASONQTY from NTOTAL.
        /// </summary>
        private List<ClientStatusOpenCloseSC> fillList(DataTable vDataTable)
        {
            List<ClientStatusOpenCloseSC> mClientOpenCloseSCList = null;
            // Returns null, not an empty list, when there are no rows; the caller then adds that
            // null to its container.
            if (vDataTable.Rows.Count == 0)
                return null;

            // Opened and closed counts are read as nullable integers, so a branch with no movement
            // can keep a null; the beginning and total counts are plain integers.
            mClientOpenCloseSCList = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClientStatusOpenCloseSC()
            {
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                NBEGIN = BLLConverter.GetInt32(dr, "NBEGINNING"),
                NOPENING = BLLConverter.GetNullableInt32(dr, "NOPENED"),
                NCLOSING = BLLConverter.GetNullableInt32(dr, "NCLOSED"),
                NASONQTY = BLLConverter.GetInt32(dr, "NTOTAL"),
                NHOLDINGVALUE = BLLConverter.GetDouble(dr, "nholdingvalue"),
            }).ToList();
            return mClientOpenCloseSCList;
        }
        /// <summary>
        /// Maps the open and close detail rows for GetClientOpen. The same ClientOpenCloseSC type
        /// is also filled by fillOpenCloseZoomlist with a smaller set of columns.
        /// </summary>
        private List<ClientOpenCloseSC> fillOpenCloselist(DataTable vDatatable)
        {
            List<ClientOpenCloseSC> mClientOpenCloseSCList = null;
            string[] mcolumn;

            if (vDatatable.Rows.Count == 0)
                return null;
            // The column names are read once, before the per-row projection, and each row's Try
            // lookups receive that same array.
            mcolumn = BLLConverter.GetColumnNames(vDatatable);

            // CINIT and the two account dates use the Try variants of BLLConverter; all the other
            // columns use the plain getters.
            mClientOpenCloseSCList = vDatatable.Rows.Cast<DataRow>().Select(dr => new ClientOpenCloseSC()
            {
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                CINIT = BLLConverter.TryGetString(dr, "CINIT"),
                CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                NBILLFREQUENCY = BLLConverter.GetInt32(dr, "nbillingfrequency"),
                CSHNAME = BLLConverter.GetString(dr, "CSHNAME"),
                CTHNAME = BLLConverter.GetString(dr, "CTHNAME"),
                DACCOUNTCLOSINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTCLOSINGDATE",mcolumn),
                DACCOUNTOPENINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTOPENINGDATE",mcolumn),
                CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
            }).ToList();
            return mClientOpenCloseSCList;
        }
        /// <summary>
        /// Fills only the dates, BO id, names, group and family code for the branch drill-down; the
        /// other ClientOpenCloseSC properties keep their defaults.
        /// </summary>
        private List<ClientOpenCloseSC> fillOpenCloseZoomlist(DataTable vDatatable)
        {
            List<ClientOpenCloseSC> mClientOpenCloseSCList = null;
            if (vDatatable.Rows.Count == 0)
                return null;

            // Both dates are read as nullable, so an account that is open but not yet closed can
            // carry a null closing date.
            mClientOpenCloseSCList = vDatatable.Rows.Cast<DataRow>().Select(dr => new ClientOpenCloseSC()
            {
                DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                DACCOUNTOPENINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTOPENINGDATE"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),  CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE")
            }).ToList();
            return mClientOpenCloseSCList;
        }

        /// <summary>
        /// Maps dormant-account rows. DMAXTRANDATE is nullable, while the opening date and NDIFFDAY
        /// are read as non-null values.
        /// </summary>
        private List<ClientDormantAccountSC> FillClientDormantAccountSC(DataTable vDataTable)
        {
            List<ClientDormantAccountSC> mClientDormantAccountSCList = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            // Each DataRow becomes one list entry, in the order the DAL returned them; the sort
            // chosen by NSORTORDER is not redone here.
            mClientDormantAccountSCList = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClientDormantAccountSC()
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                DMAXTRANDATE = BLLConverter.GetNullableDateTime(dr, "DMAXTRANDATE"),
                NDIFFDAY = BLLConverter.GetInt32(dr, "NDIFFDAY"),
                CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME")
            }).ToList();
            return mClientDormantAccountSCList;

        }




        #endregion
    }
}
