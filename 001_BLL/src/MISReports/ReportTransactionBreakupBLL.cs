/*
 * Builds the three levels of the transaction-breakup report from data-layer results: a fee-type
 * summary with an optional per-client bill breakdown, a per-bill zoom and a per-transaction
 * sub-zoom. Each public method creates a ReportTransactionBreakupDAL with the stored user and
 * fetches a DataSet or DataTable. It maps the rows into model lists through one of the private
 * fill methods, puts the lists into a ListContainer and passes that container to
 * BLLCompressor.Serialize. The ISGST flag on the parameter object decides whether GST, stamp duty
 * and Kerala columns are read at all, and in the summary whether the per-client list is built. The
 * only state kept between calls is the running serial counter used by the summary mapping.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using BLL;
using DAL;
using Model;
using Model.Reports;
using DAL.MISReport;

namespace BLL.MISReports
{
    /// <summary>
    /// Apart from the srno counter, the public methods share no state with each other. The three
    /// drill-down levels can therefore be called in any order on one instance.
    /// </summary>
    public sealed class ReportTransactionBreakupBLL
    {
        #region Global Variables
        /// <summary>
        /// Running serial number given to summary rows in fillList through ++srno, so the first
        /// mapped row gets 1, the next 2, and so on. fillList sets it back to 0 before mapping, so
        /// every GetDataForTranBreakup call on the same instance numbers its rows from 1. For
        /// example, a first call with 4 rows numbers them 1 to 4, and a second call with 3 rows
        /// numbers them 1, 2 and 3.
        /// </summary>
        private int srno = 0;
        #endregion

        #region Properties
        /// <summary>
        /// User context passed unchanged to every ReportTransactionBreakupDAL this class creates.
        /// Only the constructor sets it.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion

        /// <summary>
        /// Stores the user so that all three report levels query the data layer as the same user.
        /// </summary>
        public ReportTransactionBreakupBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Summary level. Reads TblServiceTax from the returned DataSet on every call, and
        /// TblServiceAllTax only when ISGST is true. The response container holds the fee-type list
        /// first and, only with ISGST, the per-client list second. The receiver must therefore
        /// expect one or two lists, depending on the same flag it sent.
        /// </summary>
        public ServiceResponse GetDataForTranBreakup(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            ServiceResponse mServiceResponseObj = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportTransactionBreakupSC> mReportTransactionBreakupSCList = null;
            List<ReportTransactionBreakupDetSC> mReportTransactionBreakupDetSCList = null;
            DataTable mDataTable = null;
            DataSet mDataSet = null;
              
            // A fresh data-layer object is created per call, carrying the stored user.
            ReportTransactionBreakupDAL mReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(this.CurrUserObj);
            // Tables are looked up by name, so the DataSet must contain TblServiceTax, and also
            // TblServiceAllTax when ISGST is set. The fill methods read Rows on the table they are
            // given without checking it for null.
            mDataSet = mReportTransactionBreakupDAL.GetDataForTranBreakup(vReportTransactionBreakupParamSC);

            // fillList returns null rather than an empty list when TblServiceTax has no rows. That
            // is why the check below tests for null as well as for a zero Count.
            mReportTransactionBreakupSCList = fillList(mDataSet.Tables["TblServiceTax"],vReportTransactionBreakupParamSC.ISGST);
            // The per-client breakdown is built only when ISGST is true. Otherwise
            // mReportTransactionBreakupDetSCList stays null and is never added to the container.
            if(vReportTransactionBreakupParamSC.ISGST)
                mReportTransactionBreakupDetSCList = fillTransactionBreakupDet(mDataSet.Tables["TblServiceAllTax"],vReportTransactionBreakupParamSC.ISGST);

            // The emptiness check covers only the fee-type summary. An empty TblServiceAllTax does
            // not raise this message, and the null that fillTransactionBreakupDet returns for it
            // goes to the container as it stands.
            if (mReportTransactionBreakupSCList == null || mReportTransactionBreakupSCList.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            // The summary list is always the first entry in the container, and any per-client list
            // follows it.
            mListContainer.Add(mReportTransactionBreakupSCList);
            if (vReportTransactionBreakupParamSC.ISGST)
                mListContainer.Add(mReportTransactionBreakupDetSCList);

            // The container is passed by ref to BLLCompressor.Serialize, and the ServiceResponse
            // it produces is returned as is.
            mServiceResponseObj = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponseObj;
        }

        /// <summary>
        /// Bill-level zoom. Unlike the summary, this method tests the raw DataTable, including a
        /// null table, before any mapping takes place. The container it returns always holds
        /// exactly one list.
        /// </summary>
        public ServiceResponse GetDataForTranBreakupZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            ServiceResponse mServiceResponseObj = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportTransactionBreakupZoom> mReportTransactionBreakupZoomSCList = null;
            DataTable mDataTable = null;

            ReportTransactionBreakupDAL mReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(this.CurrUserObj);
            // The ISGST flag travels to the data layer inside the parameter object and is also
            // passed separately to the mapper below. Both must agree, because the mapper reads GST
            // columns only when the flag is true.
            mDataTable = mReportTransactionBreakupDAL.GetDataForTranBreakupZoom(vReportTransactionBreakupParamSC);

            // Testing for null first means a null table reaches the no-data message instead of
            // being dereferenced through Rows.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            // The same ISGST value from the parameter object selects which GST columns
            // fillTransactionZoomList reads.
            mReportTransactionBreakupZoomSCList = fillTransactionZoomList(mDataTable,vReportTransactionBreakupParamSC.ISGST);

            mListContainer.Add(mReportTransactionBreakupZoomSCList);

            mServiceResponseObj = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponseObj;
        }
        /// <summary>
        /// Transaction-level sub-zoom. Its mapper takes no ISGST flag, because every column it
        /// reads is read unconditionally, whatever kind of request produced the table.
        /// </summary>
        public ServiceResponse GetDataForTranBreakupSubZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            ServiceResponse mServiceResponseObj = null;
            ListContainer mListContainer = new ListContainer();
            List<ReportTransactionBreakupSubZoomSC> mReportTransactionBreakupSubZoomSCList = null;
            DataTable mDataTable = null;

            ReportTransactionBreakupDAL mReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(this.CurrUserObj);
            mDataTable = mReportTransactionBreakupDAL.GetDataForTranBreakupSubZoom(vReportTransactionBreakupParamSC );

            // Same check as the zoom: a null table or a table with no rows reaches the message
            // before mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            mReportTransactionBreakupSubZoomSCList = fillTransactionSubZoomList(mDataTable);

            mListContainer.Add(mReportTransactionBreakupSubZoomSCList);

            mServiceResponseObj = BLLCompressor.Serialize(ref mListContainer);
            return mServiceResponseObj;
        }
        #region Fill Method

        /// <summary>
        /// Maps each TblServiceTax row to one fee-type summary line. Nullable amounts are read with
        /// GetNullableDouble and replaced by 0 when null; the ternary calls the converter twice per
        /// column. For example, a row whose CDSLCHARGES yields null and whose DPCHARGES yields 12.5
        /// gives NCDSLCHARGES 0 and NDPCHARGES 12.5. GST, stamp duty and GST rate fields use the
        /// non-nullable GetDouble and are read only when vISGST is true. The conditional operator
        /// evaluates just the chosen branch, so with vISGST false those columns need not exist and
        /// every such field is 0.
        /// </summary>
        private List<ReportTransactionBreakupSC> fillList(System.Data.DataTable mDataTable,bool vISGST)
        {
            List<ReportTransactionBreakupSC> vReportTransactionDetailBreakupSCList = null;
            // Zero rows give null, not an empty list. Callers test for both.
            if (mDataTable.Rows.Count == 0) return null;
            else
            {
                // Select is lazy, but ToList runs it at once in DataTable row order, so ++srno
                // runs exactly once per row and SRNO follows the result-set order. Kerala service
                // tax is the one GST-only amount read through GetNullableDouble, so a null there
                // also becomes 0. NCDSLCHARGESRATE is read whatever vISGST is, unlike the GST
                // rates. GAINLOSS and VOLUME follow the same null-to-0 rule as the charges.
                srno = 0;
                vReportTransactionDetailBreakupSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportTransactionBreakupSC()
                {
                    NVOLUME = BLLConverter.GetNullableDouble(dr, "VOLUME") == null ?0:BLLConverter.GetNullableDouble(dr, "VOLUME"),
                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                    NCDSLCHARGES =  BLLConverter.GetNullableDouble(dr, "CDSLCHARGES")==null?0:BLLConverter.GetNullableDouble(dr, "CDSLCHARGES"),
                    NCDSLSERVICETAX =  BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX")==null?0:BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX"),
                    NCDSLSWSERVICETAX =  BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX")==null?0:BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX"),
                    NCDSLKRUSHISERVICETAX =  BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax")==null?0:BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax"),
                    NCDSLKERALASERVICETAX = vISGST?BLLConverter.GetNullableDouble(dr, "cdslnservicetaxkerala") == null ? 0 : BLLConverter.GetNullableDouble(dr, "cdslnservicetaxkerala"):0,
                    NDPCHARGES =  BLLConverter.GetNullableDouble(dr, "DPCHARGES")==null?0:BLLConverter.GetNullableDouble(dr, "DPCHARGES"),
                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                    NFEESCODE = BLLConverter.GetInt64(dr, "NFEESCODE"),
                    NGAINLOSS =BLLConverter.GetNullableDouble(dr, "GAINLOSS")==null?0:BLLConverter.GetNullableDouble(dr, "GAINLOSS"),

                    NCGST  = vISGST?BLLConverter.GetDouble(dr, "cdslncgststax"):0,
                    NSGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnsgststax"):0,
                    NIGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnigststax"):0,
                    NUGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnugststax"):0,
                    NCDSLNSTAMPDUTY = vISGST?BLLConverter.GetDouble(dr, "cdslnstampduty"):0,
                    NCDSLCHARGESRATE =BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE")==null?0 :BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE"),
                    NCGSTRATE = vISGST ?BLLConverter.GetDouble(dr, "cdslncgststaxrate"):0,
                    NSGSTRATE =vISGST ? BLLConverter.GetDouble(dr, "cdslnsgststaxrate"):0,
                    NIGSTRATE =vISGST ? BLLConverter.GetDouble(dr, "cdslnigststaxrate"):0,
                    NUGSTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnugststaxrate"):0,
                    NKERALASTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnservicetaxkeralastaxrate"):0,



                    SRNO = ++srno
                }).ToList<ReportTransactionBreakupSC>();

                // The list has exactly one element per input row.
                return vReportTransactionDetailBreakupSCList;
            }

        }

        /// <summary>
        /// Maps TblServiceAllTax rows into one entry per client. Each entry carries identity
        /// fields: BO id, name, client, branch and family codes, and the firm number read as Int16.
        /// It also carries the bill amount, the difference charge, the four GST components and one
        /// amount per charge head. Every amount goes through the same null-to-0 pattern as
        /// fillList, so no amount in the result is null. It is called only when ISGST is true, and
        /// vISGST does not change which columns are read, so every listed column must be present.
        /// </summary>
        private List<ReportTransactionBreakupDetSC> fillTransactionBreakupDet(System.Data.DataTable mDataTable,bool vISGST)
        {
            List<ReportTransactionBreakupDetSC> mReportTransactionBreakupDetSCList = null;
            // Zero rows give null, which GetDataForTranBreakup adds to its container without any
            // further check.
            if (mDataTable.Rows.Count == 0) return null;
            else
            {
                // Property and column names match one for one here, so adding a charge head needs
                // both a column in TblServiceAllTax and a property of that name on
                // ReportTransactionBreakupDetSC. Renaming either side alone breaks the match for
                // every row.
                mReportTransactionBreakupDetSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportTransactionBreakupDetSC()
                {
                    NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                    CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                    NBILLAMOUNT =BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT")==null?0: BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                    NDIFFCHG = BLLConverter.GetNullableDouble(dr, "NDIFFCHG") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NDIFFCHG"),
                    NCGSTSTAX = BLLConverter.GetNullableDouble(dr, "NCGSTSTAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NCGSTSTAX"),
                    NSGSTSTAX = BLLConverter.GetNullableDouble(dr, "NSGSTSTAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NSGSTSTAX"),
                    NIGSTSTAX = BLLConverter.GetNullableDouble(dr, "NIGSTSTAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NIGSTSTAX"),
                    NUGSTSTAX = BLLConverter.GetNullableDouble(dr, "NUGSTSTAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NUGSTSTAX"),
                    NOCHGS = BLLConverter.GetNullableDouble(dr, "NOCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NOCHGS"),
                    ACCLCHGS = BLLConverter.GetNullableDouble(dr, "ACCLCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ACCLCHGS"),
                    ADDHLDSTMTCHGS = BLLConverter.GetNullableDouble(dr, "ADDHLDSTMTCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ADDHLDSTMTCHGS"),
                    ADDTRNCHGS = BLLConverter.GetNullableDouble(dr, "ADDTRNCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ADDTRNCHGS"),
                    AMCCHGS = BLLConverter.GetNullableDouble(dr, "AMCCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "AMCCHGS"),
                    CISACHGS = BLLConverter.GetNullableDouble(dr, "CISACHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CISACHGS"),
                    CMTOCMCRCHGS = BLLConverter.GetNullableDouble(dr, "CMTOCMCRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CMTOCMCRCHGS"),
                    CMTOCMDRCHGS = BLLConverter.GetNullableDouble(dr, "CMTOCMDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CMTOCMDRCHGS"),
                    CMTOCMDRREJCHGS = BLLConverter.GetNullableDouble(dr, "CMTOCMDRREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CMTOCMDRREJCHGS"),
                    COURIERCHGS = BLLConverter.GetNullableDouble(dr, "COURIERCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "COURIERCHGS"),
                    REMATCOURIERCHGS = BLLConverter.GetNullableDouble(dr, "REMATCOURIERCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "REMATCOURIERCHGS"),
                    CUSTODYCHGS = BLLConverter.GetNullableDouble(dr, "CUSTODYCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CUSTODYCHGS"),
                    DEMATREJCHGS = BLLConverter.GetNullableDouble(dr, "DEMATREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DEMATREJCHGS"),
                    DEMATSETUPCHGS = BLLConverter.GetNullableDouble(dr, "DEMATSETUPCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DEMATSETUPCHGS"),
                    DEMATCHGS = BLLConverter.GetNullableDouble(dr, "DEMATCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DEMATCHGS"),
                    DESTATCNFCHGS = BLLConverter.GetNullableDouble(dr, "DESTATCNFCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DESTATCNFCHGS"),
                    DESTATCOURIERCGFS = BLLConverter.GetNullableDouble(dr, "DESTATCOURIERCGFS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DESTATCOURIERCGFS"),
                    DESTATSETUPCHGS = BLLConverter.GetNullableDouble(dr, "DESTATSETUPCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DESTATSETUPCHGS"),
                    DOCCHGS = BLLConverter.GetNullableDouble(dr, "DOCCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DOCCHGS"),
                    EPAYINCHGS = BLLConverter.GetNullableDouble(dr, "EPAYINCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "EPAYINCHGS"),
                    EDUSTAXCHGS = BLLConverter.GetNullableDouble(dr, "EDUSTAXCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "EDUSTAXCHGS"),
                    HOLDNDUREQCHGS = BLLConverter.GetNullableDouble(dr, "HOLDNDUREQCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "HOLDNDUREQCHGS"),
                    HOLDNDUREQCNFCHGS = BLLConverter.GetNullableDouble(dr, "HOLDNDUREQCNFCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "HOLDNDUREQCNFCHGS"),
                    INTERDPCRCHGS = BLLConverter.GetNullableDouble(dr, "INTERDPCRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERDPCRCHGS"),
                    INTERDPDRCHGS = BLLConverter.GetNullableDouble(dr, "INTERDPDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERDPDRCHGS"),
                    INTERDPDRREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERDPDRREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERDPDRREJCHGS"),
                    INTERTRFREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERTRFREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERTRFREJCHGS"),
                    INTERNALDEMATREGCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALDEMATREGCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALDEMATREGCHGS"),
                    INTERNALDESTATREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALDESTATREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALDESTATREJCHGS"),
                    INTERNALEPAYINREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALEPAYINREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALEPAYINREJCHGS"),
                    INTERNALINTERDPREGCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALINTERDPREGCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALINTERDPREGCHGS"),
                    INTERNALOFFMKTREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALOFFMKTREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALOFFMKTREJCHGS"),
                    INTERNALONMKTREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALONMKTREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALONMKTREJCHGS"),
                    INTERNALPLEDGEREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALPLEDGEREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALPLEDGEREJCHGS"),
                    INTERNALREMATREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNALREMATREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNALREMATREJCHGS"),
                    INTERNARESTATREJCHGS = BLLConverter.GetNullableDouble(dr, "INTERNARESTATREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTERNARESTATREJCHGS"),
                    KERALAFLOODCHGS = BLLConverter.GetNullableDouble(dr, "KERALAFLOODCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "KERALAFLOODCHGS"),
                    KRACHGS = BLLConverter.GetNullableDouble(dr, "KRACHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "KRACHGS"),
                    KRAIICHGS = BLLConverter.GetNullableDouble(dr, "KRAIICHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "KRAIICHGS"),
                    KRAIIICHGS = BLLConverter.GetNullableDouble(dr, "KRAIIICHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "KRAIIICHGS"),
                    KRISHIKALYANCHGS = BLLConverter.GetNullableDouble(dr, "KRISHIKALYANCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "KRISHIKALYANCHGS"),
                    LATEFEESCHGS = BLLConverter.GetNullableDouble(dr, "LATEFEESCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "LATEFEESCHGS"),
                    LATEPAYINEPAINCHGS = BLLConverter.GetNullableDouble(dr, "LATEPAYINEPAINCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "LATEPAYINEPAINCHGS"),
                    LATEPAYININTERDPCHGS = BLLConverter.GetNullableDouble(dr, "LATEPAYININTERDPCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "LATEPAYININTERDPCHGS"),
                    LATEPAYINOFFMKTCHGS = BLLConverter.GetNullableDouble(dr, "LATEPAYINOFFMKTCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "LATEPAYINOFFMKTCHGS"),
                    LATEPAYINONMKTCHGS = BLLConverter.GetNullableDouble(dr, "LATEPAYINONMKTCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "LATEPAYINONMKTCHGS"),
                    MODIFICATIONCHGS = BLLConverter.GetNullableDouble(dr, "MODIFICATIONCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "MODIFICATIONCHGS"),
                    NSCCLCRCHGS = BLLConverter.GetNullableDouble(dr, "NSCCLCRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NSCCLCRCHGS"),
                    NSCCLDRCHGS = BLLConverter.GetNullableDouble(dr, "NSCCLDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NSCCLDRCHGS"),
                    OFFMKTINTERDPCRCHGS = BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPCRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPCRCHGS"),
                    OFFMKTINTERDPDRCHGS = BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPDRCHGS"),
                    OFFMKTINTERDPREJCHG = BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPREJCHG") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OFFMKTINTERDPREJCHG"),
                    OFFMKTINTRADPCRCHGS = BLLConverter.GetNullableDouble(dr, "OFFMKTINTRADPCRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OFFMKTINTRADPCRCHGS"),
                    OFFMKTINTRADPDRCHGS = BLLConverter.GetNullableDouble(dr, "OFFMKTINTRADPDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OFFMKTINTRADPDRCHGS"),
                    INTRADPDREJCHGS = BLLConverter.GetNullableDouble(dr, "INTRADPDREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "INTRADPDREJCHGS"),
                    ONMKTCRFROMEXCHCHGS = BLLConverter.GetNullableDouble(dr, "ONMKTCRFROMEXCHCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ONMKTCRFROMEXCHCHGS"),
                    YEARLYFIXEDCHGS = BLLConverter.GetNullableDouble(dr, "YEARLYFIXEDCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "YEARLYFIXEDCHGS"),
                    SWACHBHARATCHGS = BLLConverter.GetNullableDouble(dr, "SWACHBHARATCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "SWACHBHARATCHGS"),
                    SLIPBOOKCHGS = BLLConverter.GetNullableDouble(dr, "SLIPBOOKCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "SLIPBOOKCHGS"),
                    SETTLEMENTCHGS = BLLConverter.GetNullableDouble(dr, "SETTLEMENTCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "SETTLEMENTCHGS"),
                    SERTAXCHGS = BLLConverter.GetNullableDouble(dr, "SERTAXCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "SERTAXCHGS"),
                    RESTASETUPCHGS = BLLConverter.GetNullableDouble(dr, "RESTASETUPCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "RESTASETUPCHGS"),
                    RESTATCOURIERCHGS = BLLConverter.GetNullableDouble(dr, "RESTATCOURIERCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "RESTATCOURIERCHGS"),
                    RESTATCNFCHGS = BLLConverter.GetNullableDouble(dr, "RESTATCNFCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "RESTATCNFCHGS"),
                    REMATCHGS = BLLConverter.GetNullableDouble(dr, "REMATCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "REMATCHGS"),
                    REMATSETUPCHGS = BLLConverter.GetNullableDouble(dr, "REMATSETUPCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "REMATSETUPCHGS"),
                    PREDUSERTAXCHGS = BLLConverter.GetNullableDouble(dr, "PREDUSERTAXCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PREDUSERTAXCHGS"),
                    POSTALCHGS = BLLConverter.GetNullableDouble(dr, "POSTALCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "POSTALCHGS"),
                    POACHGS = BLLConverter.GetNullableDouble(dr, "POACHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "POACHGS"),
                    PLEDGEECNFCHGS = BLLConverter.GetNullableDouble(dr, "PLEDGEECNFCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PLEDGEECNFCHGS"),
                    PLEDGEECLOSURECHGS = BLLConverter.GetNullableDouble(dr, "PLEDGEECLOSURECHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PLEDGEECLOSURECHGS"),
                    PLEDGEINVOCCHGS = BLLConverter.GetNullableDouble(dr, "PLEDGEINVOCCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PLEDGEINVOCCHGS"),
                    PLEDGECREATIONCHGS = BLLConverter.GetNullableDouble(dr, "PLEDGECREATIONCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PLEDGECREATIONCHGS"),
                    PLEDGECLOSURECHGS = BLLConverter.GetNullableDouble(dr, "PLEDGECLOSURECHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PLEDGECLOSURECHGS"),
                    PERBILLFIXEDCHGS = BLLConverter.GetNullableDouble(dr, "PERBILLFIXEDCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "PERBILLFIXEDCHGS"),
                    OVERDUEDRCHGS = BLLConverter.GetNullableDouble(dr, "OVERDUEDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OVERDUEDRCHGS"),
                    OVERDUECRCHGS = BLLConverter.GetNullableDouble(dr, "OVERDUECRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OVERDUECRCHGS"),
                    OTHERCHGS = BLLConverter.GetNullableDouble(dr, "OTHERCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "OTHERCHGS"),
                    ONMKTDRREJCHGS = BLLConverter.GetNullableDouble(dr, "ONMKTDRREJCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ONMKTDRREJCHGS"),
                    ONMKTDRCHGS = BLLConverter.GetNullableDouble(dr, "ONMKTDRCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ONMKTDRCHGS"),
                    ONMKTCRTOSPECCHGS = BLLConverter.GetNullableDouble(dr, "ONMKTCRTOSPECCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ONMKTCRTOSPECCHGS"),
                    ONMKTCRTOPRINCIPALCHGS = BLLConverter.GetNullableDouble(dr, "ONMKTCRTOPRINCIPALCHGS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ONMKTCRTOPRINCIPALCHGS"),
                }).ToList<ReportTransactionBreakupDetSC>();
                // One element per client row, kept in table order.
                return mReportTransactionBreakupDetSCList;
            }

        }

        /// <summary>
        /// Maps bill-level rows, one per client bill with its BO id, name and bill number. Unlike
        /// fillList, the base amounts keep whatever GetNullableDouble returns, so a null stays null
        /// here instead of becoming 0. These are volume, CDSL charges, the service taxes and DP
        /// charges. NCDSLCHARGESRATE is read only when vISGST is true here, whereas fillList always
        /// reads it.
        /// </summary>
        private List<ReportTransactionBreakupZoom> fillTransactionZoomList(System.Data.DataTable mDataTable,bool vISGST)
        {
            List<ReportTransactionBreakupZoom> vReportTransactionDetailBreakupSCList = null;
            if (mDataTable.Rows.Count == 0) return null;
            else
            {
                // The rate columns read here end in RATE, and the Kerala rate comes from
                // cdslnservicetaxratekerala. That is a different name from the
                // cdslnservicetaxkeralastaxrate used by fillList, so the zoom query and the
                // summary query must each expose the name their mapper expects. With vISGST false,
                // all GST, stamp duty and rate fields are 0 and none of those columns is read.
                vReportTransactionDetailBreakupSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportTransactionBreakupZoom()
                {
                    NVOLUME = BLLConverter.GetNullableDouble(dr, "VOLUME"),
                    NCDSLCHARGES = BLLConverter.GetNullableDouble(dr, "CDSLCHARGES"),
                    NCDSLSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX"),
                    NCDSLSWSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX"),
                    NCDSLKRUSHISERVICETAX = BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax"),
                    NDPCHARGES = BLLConverter.GetNullableDouble(dr, "DPCHARGES"),
                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                    NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                    
                    NCGST  = vISGST?BLLConverter.GetDouble(dr, "cdslncgststax"):0,
                    NSGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnsgststax"):0,
                    NIGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnigststax"):0,
                    NUGST  = vISGST?BLLConverter.GetDouble(dr, "cdslnugststax"):0,
                    nservicetaxkerala = vISGST?BLLConverter.GetDouble(dr, "cdslnservicetaxkerala"):0,
                    nstampduty = vISGST?BLLConverter.GetDouble(dr, "cdslnstampduty"):0,
                    NCDSLCHARGESRATE =vISGST? BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE"):0,
                    NCGSTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslncgststaxRATE"):0,
                    NSGSTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnsgststaxRATE"):0,
                    NIGSTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnigststaxRATE"):0,
                    NUGSTRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnugststaxRATE"):0,
                    nservicetaxkeralaRATE = vISGST?BLLConverter.GetDouble(dr, "cdslnservicetaxratekerala"):0


                }).ToList<ReportTransactionBreakupZoom>();

                // One element per bill row, kept in table order.
                return vReportTransactionDetailBreakupSCList;
            }

        }
        /// <summary>
        /// Maps individual transaction rows into entries holding the debit/credit flag, fee
        /// description, ISIN code and short name, transaction date and DP id. Each entry also holds
        /// quantity, rate applied, value and the CDSL charge. Quantity, rate and value use the
        /// non-nullable GetDouble, while the CDSL charge stays nullable. No field depends on ISGST.
        /// </summary>
        private List<ReportTransactionBreakupSubZoomSC> fillTransactionSubZoomList(System.Data.DataTable mDataTable)
        {
            List<ReportTransactionBreakupSubZoomSC> mReportTransactionBreakupZoomSCList = null;
            // Zero rows give null. The caller's own table check has already run before this point.
            if (mDataTable.Rows.Count == 0) return null;
            else
            {
                // Column names here carry their own prefixes, such as NCDSLCHARGES, where the
                // summary reads CDSLCHARGES. The sub-zoom query therefore has to supply these
                // exact names.
                mReportTransactionBreakupZoomSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new ReportTransactionBreakupSubZoomSC()
                {
          
                    NCDSLCHARGES =BLLConverter.GetNullableDouble(dr, "NCDSLCHARGES"),
                    CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                    CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                    NDPID = BLLConverter.GetInt32(dr, "NDPID"),
                    NQUANTITY =BLLConverter.GetDouble (dr, "NQUANTITY"),
                    NRATEAPPLIED =BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                    NVALUE =BLLConverter.GetDouble(dr, "NVALUE"),
                                      
                }).ToList<ReportTransactionBreakupSubZoomSC>();

                // One element per transaction row, kept in table order.
                return mReportTransactionBreakupZoomSCList;
            }

        }
        #endregion
    }
}
