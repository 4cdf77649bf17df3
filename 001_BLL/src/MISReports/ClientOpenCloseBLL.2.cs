/*
 * Serves the client open/close MIS reports. Each public method builds a ClientOpenCloseDAL with
 * the current user and fetches a DataTable for the parameters. It sends the no-data message when
 * the table is null or empty, then maps the rows through one of the private fill methods. Finally
 * it serializes a ListContainer holding that single list. GetClientOpen picks both the DAL query
 * and the fill method from the window type, so open and close listings share one entry point. The
 * dormant-account method differs at the end: for PDF or XLS output it puts SerializationHelper
 * output into DataStream instead of using BLLCompressor.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Web;
using DAL;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL.MISReports;
using BelmeRa.Model.MISReports;

namespace BLL.MISReports
{
    /// <summary>
    /// Client Open Close Report
    /// </summary>
    public sealed class ClientOpenCloseBLL
    {
        /// <summary>
        /// The user is stored only to build the DAL object that each request creates.
        /// </summary>
        public ClientOpenCloseBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Branch-level summary for the period. SHOWVALUATION and DMARKETDATE are passed straight
        /// to the DAL along with the firm number and the date range.
        /// </summary>
        public ServiceResponse GetClientOpenClose(ClientStatusOpenCloseParam vClientStatusOpenCloseParam)
        {
            ListContainer mlistcontainer = null; ServiceResponse mresponse = null;
            List<ClientStatusOpenCloseSC> mClientStatusOpenClosesc = null;
            DataTable mdt = null;
            mlistcontainer = new ListContainer();
            ClientOpenCloseDAL mdal = new ClientOpenCloseDAL(CurrUserObj);

            mdt = mdal.GetClientOpenClose(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE, vClientStatusOpenCloseParam.SHOWVALUATION, vClientStatusOpenCloseParam.DMARKETDATE);

            // The check comes before mapping. The fill methods in this class read Rows directly
            // and expect a non-null table.
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Rows become one ClientStatusOpenCloseSC each, in table order.
            mClientStatusOpenClosesc = fillList(mdt);
            mlistcontainer.Add(mClientStatusOpenClosesc);
            mresponse = BLLCompressor.Serialize(ref mlistcontainer);
            return mresponse;
        }
        /// <summary>
        /// One entry point for both listings. vWindowType chooses GetClientOpen or GetClientClose
        /// on the DAL, and later fillOpenCloselist or fillCloselist for the rows. Both queries take
        /// only the firm number and the date range.
        /// </summary>
        public ServiceResponse GetClientOpen(ClientStatusOpenCloseParam vClientStatusOpenCloseParam, BelmeRa.Model.WindowType vWindowType)
        {
            ListContainer mlistcontainer = null; ServiceResponse mresponse = null;
            List<ClientOpenCloseSC> mClientStatusOpenClosesc = null;
            DataTable mdt = null;
            mlistcontainer = new ListContainer();

            // For a window type other than GetOpen or GetClose, no query runs and mdt stays null.
            // The no-data message is then sent, and the list added to the container stays null.
            if (vWindowType == WindowType.GetOpen)
            {
                ClientOpenCloseDAL mdal = new ClientOpenCloseDAL(CurrUserObj);
                mdt = mdal.GetClientOpen(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE);
            }
            else if (vWindowType == WindowType.GetClose)
            {
                ClientOpenCloseDAL mdal = new ClientOpenCloseDAL(CurrUserObj);
                mdt = mdal.GetClientClose(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE);
            }
            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // The fill choice repeats the query choice, so the columns read always match the query
            // that produced the table.
            if (vWindowType == WindowType.GetOpen)
                mClientStatusOpenClosesc = fillOpenCloselist(mdt);
            else if (vWindowType == WindowType.GetClose)
                mClientStatusOpenClosesc = fillCloselist(mdt);

            mlistcontainer.Add(mClientStatusOpenClosesc);
            mresponse = BLLCompressor.Serialize(ref mlistcontainer);
            return mresponse;
        }

        /// <summary>
        /// Drill-down for one branch. CBRANCHCODE is passed along with the firm number and dates,
        /// and the rows are mapped to the short seven-field form.
        /// </summary>
        public ServiceResponse GetClientOpenCloseZoom(ClientStatusOpenCloseParam vClientStatusOpenCloseParam)
        {
            ListContainer mlistcontainer = null; ServiceResponse mresponse=null;
            List<ClientOpenCloseSC> mClientStatusOpenClosesc = null;
            DataTable mdt = null;
            mlistcontainer = new ListContainer();
            ClientOpenCloseDAL mdal = new ClientOpenCloseDAL(CurrUserObj);

            mdt = mdal.GetClientOpenCloseZoom(vClientStatusOpenCloseParam.NFIRMNUMBER, vClientStatusOpenCloseParam.DFROMDATE, vClientStatusOpenCloseParam.DTODATE, vClientStatusOpenCloseParam.CBRANCHCODE);

            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            mClientStatusOpenClosesc = fillOpenCloseZoomlist(mdt);
            mlistcontainer.Add(mClientStatusOpenClosesc);
            mresponse = BLLCompressor.Serialize(ref mlistcontainer);
            return mresponse;
        }
        /// <summary>
        /// Dormant-account listing filtered by branch, group, a family code range, sort order,
        /// option, active flag and a date window. The DAL takes DTODATE before DFROMDATE, so the
        /// argument order here matters.
        /// </summary>
        public ServiceResponse GetDormentClientList(ClientDormantAccountParam vClientDormantAccountParam)
        {
            // The response is created up front because the PDF/XLS path only sets DataStream on
            // it, while the other path replaces it with the compressor's response.
            ServiceResponse mServiceResponse = new ServiceResponse();

            List<ClientDormantAccountSC> mClientDormantAccountSC = null;
            ListContainer mListContainer = new ListContainer();
            DataTable mdt = new ClientOpenCloseDAL(CurrUserObj).GetDormentClient(vClientDormantAccountParam.NFIRMNUMBER, vClientDormantAccountParam.CBRANCHCODE,
                vClientDormantAccountParam.CGROUPCODE,vClientDormantAccountParam.CFROMFAMILYCODE,vClientDormantAccountParam.CTOFAMILYCODE, vClientDormantAccountParam.NSORTORDER,
                vClientDormantAccountParam.NOPTION, vClientDormantAccountParam.BISACTIVE, vClientDormantAccountParam.DTODATE, vClientDormantAccountParam.DFROMDATE);

            if (mdt == null || mdt.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // The list is added before the output type is checked, so both serialization paths
            // carry the same container content.
            mClientDormantAccountSC = FillClientDormantAccountSC(mdt);
            mListContainer.Add(mClientDormantAccountSC);

            // Example: a REPORTOUTPUTTYPE of PDF or XLS puts the SerializationHelper output in
            // DataStream. Any other output type goes through BLLCompressor, like the other reports
            // in this class.
            if (vClientDormantAccountParam.REPORTOUTPUTTYPE == ReportOutputType.PDF || vClientDormantAccountParam.REPORTOUTPUTTYPE == ReportOutputType.XLS)
                mServiceResponse.DataStream = SerializationHelper.Serialize(mListContainer);
            else
                mServiceResponse = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponse;
        }

        #region Private Filled
        /// <summary>
        /// Maps branch summary rows, whose column names differ from the property names: NBEGINNING
        /// to NBEGIN, NOPENED to NOPENING, NCLOSED to NCLOSING and NTOTAL to NASONQTY. The opened
        /// and closed counts are nullable, while beginning and total are not.
        /// </summary>
        private List<ClientStatusOpenCloseSC> fillList(DataTable vDataTable)
        {
            List<ClientStatusOpenCloseSC> mClientStatusOpenClosesc = null;
            // An empty table returns null rather than an empty list, so the container then holds a
            // null entry. Every fill method in this class behaves the same way.
            if (vDataTable.Rows.Count == 0)
                return null;
            mClientStatusOpenClosesc = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClientStatusOpenCloseSC()
            {
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                NBEGIN = BLLConverter.GetInt32(dr, "NBEGINNING"),
                NOPENING = BLLConverter.GetNullableInt32(dr, "NOPENED"),
                NCLOSING = BLLConverter.GetNullableInt32(dr, "NCLOSED"),
                NASONQTY = BLLConverter.GetInt32(dr, "NTOTAL"),
                NHOLDINGVALUE = BLLConverter.GetDouble(dr,"nholdingvalue")
            }).ToList();
            return mClientStatusOpenClosesc;
        }

        /// <summary>
        /// Full client detail for opened accounts. The core identity, contact and maker/checker
        /// columns use GetString. CINIT, billing frequency, closure maker/checker and the address,
        /// permanent address, dividend bank, nominee and freeze columns use the Try variants.
        /// </summary>
        private List<ClientOpenCloseSC> fillOpenCloselist(DataTable vDatatable)
        {
            List<ClientOpenCloseSC> mClientOpenClosesc = null;
            if (vDatatable.Rows.Count == 0)
                return null;
            string[] mcolumn;
            // The column names are read once per table, outside the row lambda, and passed to the
            // two date readers for every row.
            mcolumn = BLLConverter.GetColumnNames(vDatatable);

            mClientOpenClosesc = vDatatable.Rows.Cast<DataRow>().Select(dr => new ClientOpenCloseSC()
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
                NBILLFREQUENCY = BLLConverter.TryGetInt32(dr, "nbillingfrequency"), 
                CSHNAME = BLLConverter.GetString(dr, "CSHNAME"),
                CTHNAME = BLLConverter.GetString(dr, "CTHNAME"),
                DACCOUNTCLOSINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTCLOSINGDATE", mcolumn),
                DACCOUNTOPENINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTOPENINGDATE", mcolumn),
                CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLOSUREMAKER = BLLConverter.TryGetString(dr, "cboclosemaker"),
                CCLOSURECHECKER = BLLConverter.TryGetString(dr, "cboclosechecker"),
                CCLIENTADDRESS1 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.TryGetString(dr, "CCLIENTADDRESS3"),
                CDIVIDENDBANK = BLLConverter.TryGetString(dr, "CDIVIDENDBANK"),
                CDIVIDENDBANKCODE = BLLConverter.TryGetString(dr, "CDIVIDENDBANKCODE"),
                CDIVIDENDBANKBRANCH = BLLConverter.TryGetString(dr, "CDIVIDENDBANKBRANCH"),
                CDIVIDENDBANKACNO = BLLConverter.TryGetString(dr, "CDIVIDENDBANKACNO"),
                CNOMINEENAME1 = BLLConverter.TryGetString(dr, "CNOMINEENAME1"),
                CNOMINEENAME2 = BLLConverter.TryGetString(dr, "CNOMINEENAME2"),
                CNOMINEENAME3 = BLLConverter.TryGetString(dr, "CNOMINEENAME3"),
                CPCLIENTADDRESS1 = BLLConverter.TryGetString(dr, "CPCLIENTADDRESS1"),
                CPCLIENTADDRESS2 = BLLConverter.TryGetString(dr, "CPCLIENTADDRESS2"),
                CPCLIENTADDRESS3 = BLLConverter.TryGetString(dr, "CPCLIENTADDRESS3"),
                CPCLIENTCITY = BLLConverter.TryGetString(dr, "CPCLIENTCITY"),
                CPCLIENTSTATE = BLLConverter.TryGetString(dr, "CPCLIENTSTATE"),
                CPCLIENTPINCODE = BLLConverter.TryGetString(dr, "CPCLIENTPINCODE"),
                CPCLIENTCOUNTRY = BLLConverter.TryGetString(dr, "CPCLIENTCOUNTRY"),
                CFREEZEDESC = BLLConverter.TryGetString(dr, "CFREEZEDESC"),
                CCLIENTSTATE = BLLConverter.TryGetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY =BLLConverter.TryGetString(dr, "CCLIENTCOUNTRY")

            }).ToList();
            return mClientOpenClosesc;
        }

        /// <summary>
        /// Same shape as fillOpenCloselist but without the address, bank, nominee and freeze
        /// fields. Here cboclosemaker and cboclosechecker are read with GetString instead of
        /// TryGetString.
        /// </summary>
        private List<ClientOpenCloseSC> fillCloselist(DataTable vDatatable)
        {
            List<ClientOpenCloseSC> mClientOpenClosesc = null;
            if (vDatatable.Rows.Count == 0)
                return null;
            
            string[] mcolumn;
            mcolumn = BLLConverter.GetColumnNames(vDatatable);
            mClientOpenClosesc = vDatatable.Rows.Cast<DataRow>().Select(dr => new ClientOpenCloseSC()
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
                NBILLFREQUENCY = BLLConverter.TryGetInt32(dr,"nbillingfrequency"), 
                CSHNAME = BLLConverter.GetString(dr, "CSHNAME"),
                CTHNAME = BLLConverter.GetString(dr, "CTHNAME"),
                DACCOUNTCLOSINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTCLOSINGDATE", mcolumn),
                DACCOUNTOPENINGDATE = BLLConverter.TryGetNullableDateTime(dr, "DACCOUNTOPENINGDATE", mcolumn),
                CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLOSUREMAKER = BLLConverter.GetString(dr, "cboclosemaker"),
                CCLOSURECHECKER = BLLConverter.GetString(dr, "cboclosechecker")

            }).ToList();
            return mClientOpenClosesc;
        }

        /// <summary>
        /// Zoom rows carry only the two account dates, BO id, family name and code, group and
        /// client name. The dates use GetNullableDateTime without a column list, unlike the
        /// detailed listings.
        /// </summary>
        private List<ClientOpenCloseSC> fillOpenCloseZoomlist(DataTable vDatatable)
        {
            List<ClientOpenCloseSC> mClientOpenClosesc = null;
            if (vDatatable.Rows.Count == 0)
                return null;
            mClientOpenClosesc = vDatatable.Rows.Cast<DataRow>().Select(dr => new ClientOpenCloseSC()
            {
                DACCOUNTCLOSINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTCLOSINGDATE"),
                DACCOUNTOPENINGDATE = BLLConverter.GetNullableDateTime(dr, "DACCOUNTOPENINGDATE"),
                CCLIENTBOID = BLLConverter.GetString(dr,"CCLIENTBOID"),
                CFAMILYNAME = BLLConverter.GetString(dr,"CFAMILYNAME"),
                CGROUPCODE = BLLConverter.GetString(dr,"CGROUPCODE"),
                CCLIENTNAME = BLLConverter.GetString(dr,"CCLIENTNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr,"CFAMILYCODE")

            }).ToList();
            return mClientOpenClosesc;
        }

        /// <summary>
        /// Each dormant row gets a non-nullable opening date read with GetDateTime and a nullable
        /// last-transaction date. The NDIFFDAY day count is taken as read from the row and is not
        /// computed here.
        /// </summary>
        private List<ClientDormantAccountSC> FillClientDormantAccountSC(DataTable vDataTable)
        {
            List<ClientDormantAccountSC> mClientDormantAccountSC = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            mClientDormantAccountSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ClientDormantAccountSC()
            {
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                DMAXTRANDATE = BLLConverter.GetNullableDateTime(dr, "DMAXTRANDATE"),
                NDIFFDAY = BLLConverter.GetInt32(dr, "NDIFFDAY"),
                CBRANCHCODE = BLLConverter.GetString(dr, "cbranchcode"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "cfamilycode"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
            }).ToList();
            return mClientDormantAccountSC;
        }
        #endregion


    }
}
