/*
 * Turns rows of a transaction breakup report, at three levels (summary, zoom and sub-zoom), into
 * lists of report model objects and returns them packed into a serialized ServiceResponse. Each
 * public method creates a ReportTransactionBreakupDAL for the stored user, fetches a DataSet or
 * DataTable, and maps its rows through a private fill method built on BLLConverter. When nothing
 * is found it passes a no-data message to DALException.SendMessage. It then adds the lists to a
 * ListContainer in a fixed order and hands the container to BLLCompressor.Serialize. The ISGST
 * flag on the parameter object decides whether the GST and stamp-duty columns are read or set to
 * zero, and whether the summary call adds two more lists. Apart from the user, the only instance
 * state is the srno counter, which fillList resets on every call.
 */
using System.Data;
using DAL;
using DAL.MISReport;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#pragma warning disable 1591

namespace BLL.MISReports
{
    /// <summary>
    /// Class ReportTransactionBreakupBLL
    /// </summary>
    public sealed class ReportTransactionBreakupBLL
    {
        #region Property Declaration
        /// <summary>
        /// The user context given to the constructor. Each public method passes it unchanged to a
        /// new ReportTransactionBreakupDAL, so every query made through one instance runs for the
        /// same user.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Running serial number for the rows built by fillList, which sets it back to 0 before
        /// mapping, so every list built by the same instance numbers its rows from 1.
        /// </summary>
        int srno = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportTransactionBreakupBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v curr user object.</param>
        public ReportTransactionBreakupBLL(UserSC vCurrUserObj)
        {
            // The user object is stored as given and is never checked here. Any use of it happens
            // in the DAL calls that receive it.
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Methods
        #region Public Methods
        /// <summary>
        /// Gets the data for tran breakup.
        /// </summary>
        /// <param name="vReportTransactionBreakupParamSC">The v report transaction breakup parameter sc.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetDataForTranBreakup(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            // Builds the summary response. The summary list always goes first in the container. On
            // the GST path, a detail list and a posting list follow it in slots 1 and 2.
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportTransactionBreakupSC> vReportTransactionBreakupSC = null;
            List<ReportTransactionBreakupDetSC> vReportTransactionBreakupDetSC = null;
            List<ReportTransactionBreakupDetJoindreSC> vReportTransactionBreakupDetJoindreSC = null;
            DataTable _TblTemp = null;
            DataSet dataset = null;
            // A new DAL object is created for each call. No connection or DAL state is kept on
            // this class between calls.
            ReportTransactionBreakupDAL vReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(CurrUserObj);

            // The returned DataSet must contain a table named TblServiceTax. On the GST path it
            // must also contain TblServiceAllTax and TblServiceAllTaxJoindre. The fill methods
            // read Rows from the looked-up tables with no null check.
            dataset = vReportTransactionBreakupDAL.GetDataForTranBreakup(vReportTransactionBreakupParamSC);
            // fillList returns null, not an empty list, when TblServiceTax has no rows. The
            // emptiness check further down covers both null and an empty list.
            vReportTransactionBreakupSC = fillList(dataset.Tables["TblServiceTax"], vReportTransactionBreakupParamSC.ISGST);
            // The per-client detail mapping runs only for GST reports. For non-GST reports
            // vReportTransactionBreakupDetSC stays null and is never added to the container.
            if (vReportTransactionBreakupParamSC.ISGST)
                vReportTransactionBreakupDetSC = fillTransactionBreakupDet(dataset.Tables["TblServiceAllTax"], vReportTransactionBreakupParamSC.ISGST);
            // The ledger posting rows are built only on the GST path.
            // fillTransactionBreakupDetJondre gives null for a table with no rows, so
            // a GST response can carry null in its third slot.
            if (vReportTransactionBreakupParamSC.ISGST)
                vReportTransactionBreakupDetJoindreSC = fillTransactionBreakupDetJondre(dataset.Tables["TblServiceAllTaxJoindre"], vReportTransactionBreakupParamSC.ISGST);

            // This check comes after all three tables have been mapped. On the GST path, the
            // detail and posting tables are therefore already read and converted even when the
            // summary table turns out to be empty.
            if (vReportTransactionBreakupSC == null || vReportTransactionBreakupSC.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // The container slots are filled in the order the Add calls run: the summary list at
            // index 0 and, for GST, the detail list at 1 and the posting list at 2. A non-GST
            // response holds one list only.
            vListContainer.Add(vReportTransactionBreakupSC);
            // The same ISGST test as above decides the container shape. Changing one of these
            // conditions without the others would leave a slot holding a list that was never
            // built, or a built list that is never sent.
            if (vReportTransactionBreakupParamSC.ISGST)
            {
                vListContainer.Add(vReportTransactionBreakupDetSC);
                vListContainer.Add(vReportTransactionBreakupDetJoindreSC);
            }
            // The container is passed by ref to BLLCompressor.Serialize. Whatever ServiceResponse
            // comes back is returned to the caller as is.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Gets the data for tran breakup zoom.
        /// </summary>
        /// <param name="vReportTransactionBreakupParamSC">The v report transaction breakup parameter sc.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetDataForTranBreakupZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            // Builds the zoom response, which holds exactly one list of
            // ReportTransactionBreakupZoom rows.
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportTransactionBreakupZoom> vReportTransactionBreakupSC = null;
            DataTable _TblTemp = null;
            ReportTransactionBreakupDAL vReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(CurrUserObj);
            // Here the DAL returns a single DataTable, not a DataSet, so no table name has to
            // match.
            _TblTemp = vReportTransactionBreakupDAL.GetDataForTranBreakupZoom(vReportTransactionBreakupParamSC);

            // Unlike the summary method, this one tests for no data before mapping: a null table
            // or zero rows. This way fillTransactionZoomList is not handed a null table when
            // SendMessage is reached.
            if (_TblTemp == null || _TblTemp.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // ISGST is passed through so the zoom rows read the GST and rate columns only for GST
            // reports. For non-GST reports those fields are set to zero.
            vReportTransactionBreakupSC = fillTransactionZoomList(_TblTemp, vReportTransactionBreakupParamSC.ISGST);

            // The container has one slot here: index 0 is the zoom list.
            vListContainer.Add(vReportTransactionBreakupSC);
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        /// <summary>
        /// Gets the data for tran breakup sub zoom.
        /// </summary>
        /// <param name="vReportTransactionBreakupParamSC">The v report transaction breakup parameter sc.</param>
        /// <returns>ServiceResponse.</returns>
        public ServiceResponse GetDataForTranBreakupSubZoom(ReportTransactionBreakupParam vReportTransactionBreakupParamSC)
        {
            // Builds the sub-zoom response. It follows the zoom method step for step, but the
            // mapping takes no GST flag.
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();
            List<ReportTransactionBreakupSubZoomSC> vReportTransactionBreakupSC = null;
            DataTable _TblTemp = null;
            ReportTransactionBreakupDAL vReportTransactionBreakupDAL = new ReportTransactionBreakupDAL(CurrUserObj);
            _TblTemp = vReportTransactionBreakupDAL.GetDataForTranBreakupSubZoom(vReportTransactionBreakupParamSC);

            // Null or zero rows send the no-data message before any mapping is tried, as in the
            // zoom method.
            if (_TblTemp == null || _TblTemp.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // The sub-zoom mapping reads the same columns whatever the report's GST setting is.
            vReportTransactionBreakupSC = fillTransactionSubZoomList(_TblTemp);

            vListContainer.Add(vReportTransactionBreakupSC);
            // The single sub-zoom list sits at index 0 of the serialized container.
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }
        #endregion Public Methods


        #region Private Methods
        /// <summary>
        /// Fills the list.
        /// </summary>
        /// <param name="mDataTable">The m data table.</param>
        /// <param name="vISGST">if set to <c>true</c> [v isgst].</param>
        /// <returns>List&lt;ReportTransactionBreakupSC&gt;.</returns>
        private List<ReportTransactionBreakupSC> fillList(DataTable mDataTable, bool vISGST)
        {
            // Maps TblServiceTax rows to summary objects. Missing amounts become 0 rather than
            // null, and each row gets a running serial number.
            List<ReportTransactionBreakupSC> _vTempList = null;
            // A table with no rows gives null. The caller treats null and an empty list the same
            // way.
            if (mDataTable.Rows.Count == 0)
                return null;
            // The counter is reset here, so numbering starts again for each call on the same
            // instance. Without the reset, a second call would continue from the last number of
            // the first call.
            srno = 0;
            // ToList runs the query at once and in row order. The ++srno in each select therefore
            // gives the rows 1, 2, 3 and so on in table order. For example, a three-row table
            // gives SRNO 1, 2 and 3.
            _vTempList = (from DataRow dr in mDataTable.Rows
                          select new ReportTransactionBreakupSC()
                          {
                              // Each nullable amount is read with GetNullableDouble, and a null
                              // result is replaced by 0. For example, a VOLUME cell that gives
                              // null becomes 0, and 12.5 stays 12.5. The nullable field is called
                              // twice per column: once for the test and once for the value.
                              NVOLUME = BLLConverter.GetNullableDouble(dr, "VOLUME") == null ? 0 : BLLConverter.GetNullableDouble(dr, "VOLUME"),
                              CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                              NCDSLCHARGES = BLLConverter.GetNullableDouble(dr, "CDSLCHARGES") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CDSLCHARGES"),
                              NCDSLSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX"),
                              NCDSLSWSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX"),
                              NCDSLKRUSHISERVICETAX = BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax") == null ? 0 : BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax"),
                              NCDSLKERALASERVICETAX = vISGST == false ? 0 : (BLLConverter.GetNullableDouble(dr, "cdslnservicetaxkerala") == null ? 0 : BLLConverter.GetNullableDouble(dr, "cdslnservicetaxkerala")),
                              NDPCHARGES = BLLConverter.GetNullableDouble(dr, "DPCHARGES") == null ? 0 : BLLConverter.GetNullableDouble(dr, "DPCHARGES"),
                              NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                              NFEESCODE = BLLConverter.GetInt64(dr, "NFEESCODE"),
                              NGAINLOSS = BLLConverter.GetNullableDouble(dr, "GAINLOSS") == null ? 0 : BLLConverter.GetNullableDouble(dr, "GAINLOSS"),
                              NCGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslncgststax"),
                              NSGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnsgststax"),
                              NIGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnigststax"),
                              NUGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnugststax"),
                              NCDSLNSTAMPDUTY = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnstampduty"),
                              NCDSLCHARGESRATE = BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE") == null ? 0 : BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE"),
                              NCGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslncgststaxrate"),
                              NSGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnsgststaxrate"),
                              NIGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnigststaxrate"),
                              NUGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnugststaxrate"),
                              NKERALASTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnservicetaxkeralastaxrate"),
                              SRNO = ++srno
                          }).ToList();

            // The returned list holds newly built objects whose values were copied out of the
            // rows. Changing the DataTable afterwards does not change the list.
            return _vTempList;
        }

        /// <summary>
        /// Fills the list.
        /// </summary>
        /// <param name="mDataTable">The m data table.</param>
        /// <param name="vISGST">if set to <c>true</c> [v isgst].</param>
        /// <returns>List&lt;ReportTransactionBreakupDetSC&gt;.</returns>
        private List<ReportTransactionBreakupDetSC> fillTransactionBreakupDet(DataTable mDataTable, bool vISGST)
        {
            // Maps TblServiceAllTax rows to one detail object per row. Each object holds client
            // identity fields and a long set of named charge columns.
            List<ReportTransactionBreakupDetSC> _vTempList = null;
            // Zero rows give null. On the GST path that null is put into container slot 1 as it
            // is.
            if (mDataTable.Rows.Count == 0)
                return null;
            // Every charge column from NBILLAMOUNT onward uses the same rule as fillList: a null
            // value becomes 0, and any other value is kept. For example, a POSTALCHGS cell with no
            // value becomes 0. The vISGST argument is not used in this mapping, and no serial
            // number is set.
            _vTempList = (from DataRow dr in mDataTable.Rows
                          select new ReportTransactionBreakupDetSC()
                          {
                              // The identity fields are read without null-to-zero handling.
                              // NFIRMNUMBER goes through GetInt16, and the code and name columns
                              // go through GetString.
                              NFIRMNUMBER = BLLConverter.GetInt16(dr, "NFIRMNUMBER"),
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                              CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                              CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                              NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT") == null ? 0 : BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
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
                              marplcreationchgs = BLLConverter.GetNullableDouble(dr, "marplcreationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marplcreationchgs"),
                              marreplcreationchgs = BLLConverter.GetNullableDouble(dr, "marreplcreationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marreplcreationchgs"),
                              marplclosechgs = BLLConverter.GetNullableDouble(dr, "marplclosechgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marplclosechgs"),
                              marreplclosechgs = BLLConverter.GetNullableDouble(dr, "marreplclosechgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marreplclosechgs"),
                              MTFcreationchgs = BLLConverter.GetNullableDouble(dr, "MTFcreationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "MTFcreationchgs"),
                              MTFplclosechgs = BLLConverter.GetNullableDouble(dr, "MTFplclosechgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "MTFplclosechgs"),
                              marplcloseconfirmchgs = BLLConverter.GetNullableDouble(dr, "marplcloseconfirmchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marplcloseconfirmchgs"),
                              marreplinvocationchgs = BLLConverter.GetNullableDouble(dr, "marreplinvocationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marreplinvocationchgs"),
                              marplinvocationchgs = BLLConverter.GetNullableDouble(dr, "marplinvocationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marplinvocationchgs"),
                              MTFinvocationchgs = BLLConverter.GetNullableDouble(dr, "MTFinvocationchgs") == null ? 0 : BLLConverter.GetNullableDouble(dr, "MTFinvocationchgs"),
                              casmodephyschg = BLLConverter.GetNullableDouble(dr, "casmodephyschg") == null ? 0 : BLLConverter.GetNullableDouble(dr, "casmodephyschg"),
                              casmodeelecchg = BLLConverter.GetNullableDouble(dr, "casmodeelecchg") == null ? 0 : BLLConverter.GetNullableDouble(dr, "casmodeelecchg"),
                              cdslamcchg = BLLConverter.GetNullableDouble(dr, "cdslamcchg") == null ? 0 : BLLConverter.GetNullableDouble(dr, "cdslamcchg"),
                              unplautocachg = BLLConverter.GetNullableDouble(dr, "unplautocachg") == null ? 0 : BLLConverter.GetNullableDouble(dr, "unplautocachg"),
                              ddpichg = BLLConverter.GetNullableDouble(dr, "ddpichg") == null ? 0 : BLLConverter.GetNullableDouble(dr, "ddpichg"),
                              marreplcreatepledger = BLLConverter.GetNullableDouble(dr, "marreplcreatepledger") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marreplcreatepledger"),
                              marreplclospledger = BLLConverter.GetNullableDouble(dr, "marreplclospledger") == null ? 0 : BLLConverter.GetNullableDouble(dr, "marreplclospledger"),
                              plcreatcuspa = BLLConverter.GetNullableDouble(dr, "plcreatcuspa") == null ? 0 : BLLConverter.GetNullableDouble(dr, "plcreatcuspa"),
                              unplcreatcuspa = BLLConverter.GetNullableDouble(dr, "unplcreatcuspa") == null ? 0 : BLLConverter.GetNullableDouble(dr, "unplcreatcuspa"),
                              confcreatcuspa = BLLConverter.GetNullableDouble(dr, "confcreatcuspa") == null ? 0 : BLLConverter.GetNullableDouble(dr, "confcreatcuspa"),

                          }).ToList();

            // Every column named in the initializer must exist in the table the DAL returns. A new
            // charge field needs a matching column in TblServiceAllTax.
            return _vTempList;
        }
        /// <summary>
        /// Fills the list.
        /// </summary>
        /// <param name="mDataTable">The m data table.</param>
        /// <param name="vISGST">if set to <c>true</c> [v isgst].</param>
        /// <returns>List&lt;ReportTransactionBreakupDetJoindreSC&gt;.</returns>
        private List<ReportTransactionBreakupDetJoindreSC> fillTransactionBreakupDetJondre(DataTable mDataTable, bool vISGST)
        {
            // Maps TblServiceAllTaxJoindre rows to code, account name, amount, invoice number and
            // order values.
            List<ReportTransactionBreakupDetJoindreSC> _vTempList = null;
            // This mapping needs at least one row. With zero rows it returns null. The
            // vISGST flag is accepted but not used in this mapping.
            if (mDataTable.Rows.Count == 0)
                return null;
            // Every row becomes one object, in table order. Nothing here sorts by NORDER or groups
            // rows by invoice.
            _vTempList = (from DataRow dr in mDataTable.Rows
                          select new ReportTransactionBreakupDetJoindreSC()
                          {
                              CCODE = BLLConverter.GetString(dr, "CCODE"),
                              CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                              NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                              NINVOICENUMBER = BLLConverter.GetInt64(dr, "NINVOICENUMBER"),
                              NORDER = BLLConverter.GetInt16(dr, "NORDER"),
                          }).ToList();

            // The list goes straight into container slot 2 on the GST path.
            return _vTempList;
        }

        /// <summary>
        /// Fills the transaction zoom list.
        /// </summary>
        /// <param name="mDataTable">The m data table.</param>
        /// <param name="vISGST">if set to <c>true</c> [v isgst].</param>
        /// <returns>List&lt;ReportTransactionBreakupZoom&gt;.</returns>
        private List<ReportTransactionBreakupZoom> fillTransactionZoomList(DataTable mDataTable, bool vISGST)
        {
            // Maps zoom rows. Unlike fillList, the base charge amounts keep their nullable value,
            // so a missing VOLUME or CDSLCHARGES arrives as null rather than 0.
            List<ReportTransactionBreakupZoom> _vTempList = null;
            // Zero rows give null. The zoom method has already tested for this before calling.
            if (mDataTable.Rows.Count == 0)
                return null;
            _vTempList = (from DataRow dr in mDataTable.Rows
                          select new ReportTransactionBreakupZoom()
                          {
                              // These six nullable amount fields take GetNullableDouble as it is.
                              // A null value stays null in the model.
                              NVOLUME = BLLConverter.GetNullableDouble(dr, "VOLUME"),
                              NCDSLCHARGES = BLLConverter.GetNullableDouble(dr, "CDSLCHARGES"),
                              NCDSLSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSERVICETAX"),
                              NCDSLSWSERVICETAX = BLLConverter.GetNullableDouble(dr, "CDSLSWSERVICETAX"),
                              NCDSLKRUSHISERVICETAX = BLLConverter.GetNullableDouble(dr, "cdslkrushiservicetax"),
                              NDPCHARGES = BLLConverter.GetNullableDouble(dr, "DPCHARGES"),
                              CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                              NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                              CADDCHG = BLLConverter.GetString(dr, "CADDCHG"),
                              NCGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslncgststax"),
                              NSGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnsgststax"),
                              NIGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnigststax"),
                              NUGST = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnugststax"),
                              nservicetaxkerala = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnservicetaxkerala"),
                              nstampduty = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnstampduty"),
                              NCDSLCHARGESRATE = vISGST == false ? 0 : BLLConverter.GetNullableDouble(dr, "CDSLCHARGESRATE"),
                              NCGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslncgststaxRATE"),
                              NSGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnsgststaxRATE"),
                              NIGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnigststaxRATE"),
                              NUGSTRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnugststaxRATE"),
                              nservicetaxkeralaRATE = vISGST == false ? 0 : BLLConverter.GetDouble(dr, "cdslnservicetaxratekerala"),

                          }).ToList();
            // Returns one zoom object per row, in table order. No serial number is set at this
            // level.
            return _vTempList;
        }

        /// <summary>
        /// Fills the transaction sub zoom list.
        /// </summary>
        /// <param name="mDataTable">The m data table.</param>
        /// <returns>List&lt;ReportTransactionBreakupSubZoomSC&gt;.</returns>
        private List<ReportTransactionBreakupSubZoomSC> fillTransactionSubZoomList(DataTable mDataTable)
        {
            // Maps sub-zoom rows to per-transaction values: ISIN, date, debit or credit marker,
            // quantity, applied rate and value.
            List<ReportTransactionBreakupSubZoomSC> _vTempList = null;
            // An empty table gives null, but the caller has already stopped on zero rows before
            // reaching this point.
            if (mDataTable.Rows.Count == 0)
                return null;
            _vTempList = (from DataRow dr in mDataTable.Rows
                          select new ReportTransactionBreakupSubZoomSC()
                          {
                              // Only NCDSLCHARGES keeps a nullable value. Quantity, rate and value
                              // go through GetDouble, the date through GetDateTime and NDPID
                              // through GetInt64, with no null-to-zero replacement in this method.
                              NCDSLCHARGES = BLLConverter.GetNullableDouble(dr, "NCDSLCHARGES"),
                              CDRCR = BLLConverter.GetString(dr, "CDRCR"),
                              CFEESDESCRIPTION = BLLConverter.GetString(dr, "CFEESDESCRIPTION"),
                              CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                              NDPID = BLLConverter.GetInt64(dr, "NDPID"),
                              NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                              NRATEAPPLIED = BLLConverter.GetDouble(dr, "NRATEAPPLIED"),
                              NVALUE = BLLConverter.GetDouble(dr, "NVALUE"),
                          }).ToList();

            // The list keeps the table's row order. Any ordering by date or ISIN has to come from
            // the DAL query.
            return _vTempList;
        }
        #endregion Private Methods
        #endregion Methods
    }
}
#pragma warning restore 1591
