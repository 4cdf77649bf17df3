/*
 * Turns holding query results into serialized responses, either for report output or for on-screen
 * grids. GetIsinBranchFamilyHold picks a DAL query by window type (ISIN, IPO, branch or family).
 * For text, Excel or PDF output it reshapes the rows through fillBranchFamilyPriview into one
 * shared row type with a sort key, and attaches report notes. For any other output type it maps
 * the rows into a list type specific to that window. GetBranchHoldingZoom runs a single-table
 * drill-down query and maps it into client rows. The only shared state is the user object given to
 * the constructor, and each call builds its own DAL and container, so calls need no particular
 * order.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;
using Model.Reports;
using DAL;
using DAL.Reports;
using Model.Admin;


namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// Stateless apart from the user object, so one instance can serve repeated calls with
    /// different parameter objects.
    /// </summary>
    public sealed class IsinBranchFamilyHoldBLL
    {
        #region Properties

        /// <summary>
        /// Set once by the constructor and handed to every DAL instance this class creates, so all
        /// queries run under the same user context.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public IsinBranchFamilyHoldBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            // Stored as given, with no null check; a null here reaches the DAL constructors
            // unchanged.
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// The output type on the parameter object decides the branch: TEXT, EXCEL and PDF take the
        /// report path, and anything else takes the on-screen path. Report output gets keyed
        /// entries ("BranchFamilySum" and "Notes"). Screen output gets a single unkeyed list whose
        /// element type depends on the window type. Both paths finish with BLLCompressor.Serialize.
        /// </summary>
        public ServiceResponse GetIsinBranchFamilyHold(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC, WindowType vWindowType)
        {
            ServiceResponse SResp = null;
            // Indexing is switched on here only; the zoom method builds its container without it.
            ListContainer SC_List = new ListContainer()
            {
                AllowIndexing = true
            };
            DataSet ds = null;
            // A fresh DAL per call, so nothing is cached between requests.
            IsinBranchFamilyHoldDAL _Dal = new IsinBranchFamilyHoldDAL(CurrUserObj);

            // Stays empty unless one of the four window types below matches; it names the table
            // read from the returned DataSet.
            string TableName = string.Empty;
            // Report path: only these three output types reach fillBranchFamilyPriview and the
            // notes table.
            if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.TEXT ||
                vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.EXCEL ||
                vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == Model.Reports.ReportOutputType.PDF)
            {

                // Window types are tested with separate ifs rather than else-if. Each compares
                // against a single value, so at most one block runs.
                if (vWindowType == WindowType.IsinClientholdingquery)
                {
                    TableName = "TblIsinHold";
                    ds = _Dal.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                // IPO holdings reuse the ISIN query and the same table name; only the IsIPOHold
                // flag set below tells the DAL to treat the request differently.
                if (vWindowType == WindowType.IpoClientHolding)
                {
                    TableName = "TblIsinHold";
                    // Writes to the caller's parameter object, so the flag stays true on that
                    // object after this method returns.
                    vIsinBranchFamilyHoldParamSC.IsIPOHold = true;
                    ds = _Dal.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                // Branch and family windows each have their own DAL query and their own result
                // table name, which must match what that query returns.
                if (vWindowType == WindowType.BranchClientholdingquery)
                {
                    TableName = "TblBranchHold";
                    ds = _Dal.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                if (vWindowType == WindowType.FamilyClientholdingquery)
                {
                    TableName = "TblFamilyHold";
                    ds = _Dal.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                // Checks both a missing DataSet and an empty table before the rows are shaped. The
                // table is looked up by the name chosen above, so each DAL call and its TableName
                // must stay paired.
                if (ds == null || ds.Tables[TableName].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

                // The sort order is passed through so each row carries its own CSORT value: code
                // when NSORTORDER is 0, name otherwise.
                List<BranchFAMISINHoldSC> objHold = fillBranchFamilyPriview(ds.Tables[TableName], vWindowType, vIsinBranchFamilyHoldParamSC.NSORTORDER);

                // The report path expects the same DataSet to also carry a "TblReportNote" table;
                // the on-screen path never reads it.
                string mergedNotes = BLLHelper.GetReportsNotes(ds.Tables["TblReportNote"], "");

                // Entries are added under fixed names here, unlike the on-screen path, which adds
                // its list without a key.
                SC_List.Add("BranchFamilySum", objHold);
                SC_List.Add("Notes", mergedNotes);

                // The container is passed by ref to BLLCompressor.Serialize, which produces the
                // ServiceResponse returned to the caller.
                SResp = BLLCompressor.Serialize(ref SC_List);

                return SResp;
            }
            else
            {
                // On-screen path: rows are mapped one to one into a window-specific list type,
                // with no sort key, no address joining and no notes. ISIN and IPO share
                // IsinHoldSC, branch uses BranchHoldingSC, and family uses FamilyHoldSC.
                if (vWindowType == WindowType.IsinClientholdingquery)
                {
                    ds = _Dal.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    // An empty table yields a null list, which is still added to the container.
                    List<IsinHoldSC> IsinHoldtList = fillISINHoldListScreen(ds.Tables["TblIsinHold"]);
                    SC_List.Add(IsinHoldtList);

                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.TEXT ||
                        vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                    {
                        ServiceResponse MySrv = new ServiceResponse()
                        {
                            DataStream = SerializationHelper.Serialize(SC_List)
                        };
                        return MySrv;
                    }
                    if (ds == null || ds.Tables["TblIsinHold"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                }

                if (vWindowType == WindowType.IpoClientHolding)
                {
                    // As on the report path, the flag is set on the caller's object before the
                    // shared ISIN query runs.
                    vIsinBranchFamilyHoldParamSC.IsIPOHold = true;
                    ds = _Dal.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    List<IsinHoldSC> IsinHoldtList = fillISINHoldListScreen(ds.Tables["TblIsinHold"]);
                    SC_List.Add(IsinHoldtList);

                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.TEXT ||
                        vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                    {
                        ServiceResponse MySrv = new ServiceResponse()
                        {
                            DataStream = SerializationHelper.Serialize(SC_List)
                        };

                        return MySrv;
                    }
                    if (ds == null || ds.Tables["TblIsinHold"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                }

                if (vWindowType == WindowType.BranchClientholdingquery)
                {
                    ds = _Dal.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    // The branch screen list keeps the raw branch address columns separate instead
                    // of joining them as the report preview does.
                    List<BranchHoldingSC> BranchHoldingtList = FillBranchHoldingScreen(ds.Tables["TblBranchHold"]);
                    SC_List.Add(BranchHoldingtList);

                    if (ds == null || ds.Tables["TblBranchHold"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                }

                if (vWindowType == WindowType.FamilyClientholdingquery)
                {
                    ds = _Dal.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC);

                    // Family rows carry both the family and the branch identifiers, so the grid
                    // can show which branch each family holding belongs to.
                    List<FamilyHoldSC> FamilyHoldtList = fillFamilyHoldListScreen(ds.Tables["TblFamilyHold"]);
                    SC_List.Add(FamilyHoldtList);

                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.TEXT ||
                        vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                    {
                        ServiceResponse MySrv = new ServiceResponse()
                        {
                            DataStream = SerializationHelper.Serialize(SC_List)
                        };
                        return MySrv;
                    }
                    if (ds == null || ds.Tables["TblFamilyHold"].Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");
                }

                // Shared exit for the on-screen path; the serializer and the container setup are
                // the same ones the report path uses.
                SResp = BLLCompressor.Serialize(ref SC_List);

                return SResp;
            }
        }

        /// <summary>
        /// Branch drill-down: one DataTable with no notes and no sort handling, mapped into
        /// client-level rows. Output type and window type play no part in choosing the query here.
        /// </summary>
        public ServiceResponse GetBranchHoldingZoom(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC, WindowType vWindowType)
        {
            ServiceResponse SResp = null;
            ListContainer SC_List = new ListContainer();
            DataTable dt = null;
            IsinBranchFamilyHoldDAL _Dal = new IsinBranchFamilyHoldDAL(CurrUserObj);
            List<BranchHoldZoomSC> BranchHoldingZoomtList = null;

            // The zoom query returns a DataTable directly rather than a DataSet, so there is no
            // table name to select.
            dt = _Dal.GetDataForBranchClientholdingZoomquery(vIsinBranchFamilyHoldParamSC);
            // An empty table yields a null list, which is what gets added to the container.
            BranchHoldingZoomtList = fillBranchHoldingZoomZoomList(dt);
            SC_List.Add(BranchHoldingZoomtList);

            if (dt == null || dt.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            // Serialized the same way as the main query, but from a container without indexing
            // enabled.
            SResp = BLLCompressor.Serialize(ref SC_List);

            return SResp;
        }
        #endregion Public Members

        #region Notes
        /// <summary>
        /// Static and independent of the user object, so it can be called without an instance. It
        /// returns null for an empty table; otherwise it returns the "noteDetails" text of the
        /// first row. Every row is projected, but only row 0 is used, so with three note rows only
        /// the first row's text comes back.
        /// </summary>
        public static string FillNotes(DataTable vDataTable)
        {
            List<ReportNotesSC> objNotesTypes = null;
            // An empty table gives null rather than an empty string, so callers must handle both
            // values.
            if (vDataTable.Rows.Count == 0)
                return null;

            objNotesTypes = (from DataRow dr in vDataTable.Rows
                             select new ReportNotesSC()
                             {
                                 MergedNotes = BLLConverter.GetString(dr, "noteDetails")
                             }).ToList();

            if (objNotesTypes != null && objNotesTypes.Count != 0)
                return objNotesTypes.ElementAt(0).MergedNotes;
            else
                return string.Empty;
        }
        #endregion

        #region Fill Methods
        private List<IsinHoldSC> fillList(DataSet mDataSet)
        {
            List<IsinHoldSC> __list = null;

            if (mDataSet.Tables.Count == 0) return null;

            __list = Enumerable.ToList(from DataRow dr in mDataSet.Tables
                                       select new IsinHoldSC()
                                       {

                                           NFIRMNUMBER                      = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CCLIENTBOID                      = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME                      = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           CBRANCHNAME                      = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                           CFAMILYCODE                      = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                           CFAMILYNAME                      = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                           CBRANCHCODE                      = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                           CISINCODE                        = BLLConverter.GetString(dr, "CISINCODE"),
                                           CISINSHORTNAME                   = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                           CSETTLEMENTID                    = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                           CHOLDINGTYPEDESCRIPTION          = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                           NHOLDINGQTY                      = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                           NRATE                            = BLLConverter.GetDouble(dr, "NRATE"),
                                           NAMT                             = BLLConverter.GetDouble(dr, "NAMT"),
                                           DMRKDATE                         = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                           NHOLDINGTYPE                     = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                           DHOLDINGDATE                     = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                       });
            return __list;
        }

        /// <summary>
        /// Screen projection for ISIN and IPO windows. It adds the client's telephone, email and
        /// "cldclientcode" column on top of the holding fields.
        /// </summary>
        private List<IsinHoldSC> fillISINHoldListScreen(DataTable mDataTable)
        {
            List<IsinHoldSC> __list = null;
            // No rows means a null result rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            __list = Enumerable.ToList(from DataRow dr in mDataTable.Rows
                                       select new IsinHoldSC()
                                       {
                                           // CCLIENTLDCODE is read from the lowercase column
                                           // "cldclientcode"; every other property reads a column
                                           // of its own name.
                                           NFIRMNUMBER                      = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CCLIENTBOID                      = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME                      = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           CBRANCHNAME                      = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                           CFAMILYCODE                      = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                           CFAMILYNAME                      = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                           CBRANCHCODE                      = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                           CCLIENTLDCODE                    = BLLConverter.GetString(dr, "cldclientcode"),
                                           CCLIENTTELEPHONENO               = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                                           CEMAILADDRESS                    = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                           CISINCODE                        = BLLConverter.GetString(dr, "CISINCODE"),
                                           CISINSHORTNAME                   = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                           CSETTLEMENTID                    = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                           CHOLDINGTYPEDESCRIPTION          = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                           NHOLDINGQTY                      = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                           NRATE                            = BLLConverter.GetDouble(dr, "NRATE"),
                                           NAMT                             = BLLConverter.GetDouble(dr, "NAMT"),
                                           DMRKDATE                         = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                           NHOLDINGTYPE                     = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                           DHOLDINGDATE                     = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                                       });
            return __list;
        }

        /// <summary>
        /// Builds report rows of one shared type for all four windows. The grouping key and its
        /// name always go into CBRFAMISINCODE and CBFAMISINNAME: branch code and name, family code
        /// and name, or ISIN code and short name. INDEX is derived from that same key through
        /// BLLHelper.ApplyIndex. CSORT takes the code when NSORTORDER is 0 and the name for any
        /// other value. For example, with NSORTORDER 1 a branch row sorts on CBRANCHNAME. A window
        /// type outside these four leaves the result null.
        /// </summary>
        private List<BranchFAMISINHoldSC> fillBranchFamilyPriview(DataTable mDataTable, WindowType vWindowType, int NSORTORDER)
        {
            List<BranchFAMISINHoldSC> __list = null;


            // An empty table returns null before any projection is chosen.
            if (mDataTable.Rows.Count == 0) return null;
            // Branch rows are the only ones whose address lines are assembled here from separate
            // columns. Family rows copy their address columns as they are, and ISIN rows blank
            // them out.
            if (vWindowType == WindowType.BranchClientholdingquery)
            {

                __list = (from DataRow dr in mDataTable.Rows
                          select new BranchFAMISINHoldSC()
                          {
                              INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CBRANCHCODE")),

                               NFIRMNUMBER                     = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               CBRFAMISINCODE                 = BLLConverter.GetString(dr, "CBRANCHCODE"),
                               CBFAMISINNAME                  = BLLConverter.GetString(dr, "CBRANCHNAME"),
                               CISINCODE                       = BLLConverter.GetString(dr, "CISINCODE"),
                               CISINSHORTNAME                  = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CSETTLEMENTID                   = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                               CHOLDINGTYPEDESCRIPTION         = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                               NHOLDINGQTY                     = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                               NRATE                           = BLLConverter.GetDouble(dr, "NRATE"),
                               NAMT                            = BLLConverter.GetDouble(dr, "NAMT"),
                               DMRKDATE                        = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                               NHOLDINGTYPE                    = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                               DHOLDINGDATE                    = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                               CADDRESS1                       = BLLConverter.GetString(dr, "CBRANCHADDRESS1"),
                               CADDRESS2                       = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHADDRESS2")) ? BLLConverter.GetString(dr, "CBRANCHADDRESS2").Trim() + "," : " ") + BLLConverter.GetString(dr, "CBRANCHADDRESS3").Trim(),
                               CADDRESS3                       = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHCITY")) ? BLLConverter.GetString(dr, "CBRANCHCITY").Trim() + ", " : " ") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHZIP")) ? "Pin : " + BLLConverter.GetString(dr, "CBRANCHZIP").Trim() + ", " : " ") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHSTATE")) ? BLLConverter.GetString(dr, "CBRANCHSTATE").Trim() + ", " : " "),
                               CCITY                           = BLLConverter.GetString(dr, "CBRANCHCITY"),
                               CSTATE                          = BLLConverter.GetString(dr, "CBRANCHSTATE"),
                               CCOUNTRY                        = BLLConverter.GetString(dr, "CBRANCHCOUNTRY"),
                               CZIP                            = BLLConverter.GetString(dr, "CBRANCHZIP"),
                               CPHONE1                         = BLLConverter.GetString(dr, "CBRANCHPHONE1"),
                               CFAX                            = BLLConverter.GetString(dr, "CBRANCHFAX"),
                               CEMAIL                          = BLLConverter.GetString(dr, "CBRANCHEMAIL"),
                               CCLIENTBOID                     = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME                     = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                               CSORT                             = NSORTORDER == 0 ? BLLConverter.GetString(dr, "CBRANCHCODE") : BLLConverter.GetString(dr, "CBRANCHNAME"),
                          }).ToList();
            }

            // The family projection takes its address fields from the family-level columns
            // unchanged. The zip comes from "CPIN", and phone, fax and email are set to a single
            // space, since the family table supplies none of them here.
            if (vWindowType == WindowType.FamilyClientholdingquery)
            {
                __list = (from DataRow dr in mDataTable.Rows
                          select new BranchFAMISINHoldSC()
                          {
                               // The sort index and CSORT both key on the family code or name,
                               // matching the grouping used for this window.
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CFAMILYCODE")),

                               NFIRMNUMBER                              = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               CBRFAMISINCODE                          = BLLConverter.GetString(dr, "CFAMILYCODE"),
                               CBFAMISINNAME                           = BLLConverter.GetString(dr, "CFAMILYNAME"),
                               CISINCODE                                = BLLConverter.GetString(dr, "CISINCODE"),
                               CISINSHORTNAME                           = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CSETTLEMENTID                            = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                               CHOLDINGTYPEDESCRIPTION                  = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                               NHOLDINGQTY                              = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                               NRATE                                    = BLLConverter.GetDouble(dr, "NRATE"),
                               NAMT                                     = BLLConverter.GetDouble(dr, "NAMT"),
                               DMRKDATE                                 = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                               NHOLDINGTYPE                             = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                               DHOLDINGDATE                             = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                               CADDRESS1                                = BLLConverter.GetString(dr, "CADDRESS1"),
                               CADDRESS2                                = BLLConverter.GetString(dr, "CADDRESS2"),
                               CADDRESS3                                = BLLConverter.GetString(dr, "CADDRESS3"),
                               CCITY                                    = BLLConverter.GetString(dr, "CCITY"),
                               CSTATE                                   = BLLConverter.GetString(dr, "CSTATE"),
                               CCOUNTRY                                 = BLLConverter.GetString(dr, "CCOUNTRY"),
                               CZIP                                     = BLLConverter.GetString(dr, "CPIN"),
                               CPHONE1                                  = " ",
                               CFAX                                     = " ",
                               CEMAIL                                   = " ",
                               CCLIENTBOID                              = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                               CCLIENTNAME                              = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                               CSORT                             = NSORTORDER == 0 ? BLLConverter.GetString(dr, "CFAMILYCODE") : BLLConverter.GetString(dr, "CFAMILYNAME"),

                          }).ToList();
            }

            // ISIN and IPO windows share one projection because both are fed by the same DAL query
            // and table. The ISIN code and short name appear twice: once as the grouping key and
            // name, and once in their own fields.
            if (vWindowType == WindowType.IsinClientholdingquery || vWindowType == WindowType.IpoClientHolding)
            {
                __list = (from DataRow dr in mDataTable.Rows
                          select new BranchFAMISINHoldSC()
                          {

                              // Every address and contact field below is a single space, since
                              // these rows are grouped by security and have no address of their
                              // own.
                              INDEX              = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CISINCODE")),

                              NFIRMNUMBER            = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                              CBRFAMISINCODE         = BLLConverter.GetString(dr, "CISINCODE"),
                              CBFAMISINNAME          = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              CISINCODE              = BLLConverter.GetString(dr, "CISINCODE"),
                              CISINSHORTNAME         = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                              CSETTLEMENTID          = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                              CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                              NHOLDINGQTY            = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                              NRATE                  = BLLConverter.GetDouble(dr, "NRATE"),
                              NAMT                   = BLLConverter.GetDouble(dr, "NAMT"),
                              DMRKDATE               = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                              NHOLDINGTYPE           = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                              DHOLDINGDATE           = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                              CADDRESS1              = " ",
                              CADDRESS2              = " ",
                              CADDRESS3              = " ",
                              CCITY                  = " ",
                              CSTATE                 = " ",
                              CCOUNTRY               = " ",
                              CZIP                   = " ",
                              CPHONE1                = " ",
                              CFAX                   = " ",
                              CEMAIL                 = " ",
                              CCLIENTBOID            = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                              CCLIENTNAME            = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                              CSORT                  = NSORTORDER == 0 ? BLLConverter.GetString(dr, "CISINCODE") : BLLConverter.GetString(dr, "CISINSHORTNAME"),
                          }).ToList();
            }

            return __list;
        }

        /// <summary>
        /// Screen projection for the branch window. All branch address and contact columns are
        /// copied one to one into BranchHoldingSC, and client BOID and name are read with
        /// TryGetString as in the report preview.
        /// </summary>
        private List<BranchHoldingSC> FillBranchHoldingScreen(DataTable mDataTable)
        {
            List<BranchHoldingSC> __list = null;
            // Empty input gives null, which the caller adds to the container as is.
            if (mDataTable.Rows.Count == 0) return null;

            __list = Enumerable.ToList(from DataRow dr in mDataTable.Rows
                                       select new BranchHoldingSC()
                                       {
                                           NFIRMNUMBER                      = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CBRANCHCODE                      = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                           CBRANCHNAME                      = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                           CISINCODE                        = BLLConverter.GetString(dr, "CISINCODE"),
                                           CISINSHORTNAME                   = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                           CSETTLEMENTID                    = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                           CHOLDINGTYPEDESCRIPTION          = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                           NHOLDINGQTY                      = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                           NRATE                            = BLLConverter.GetDouble(dr, "NRATE"),
                                           NAMT                             = BLLConverter.GetDouble(dr, "NAMT"),
                                           DMRKDATE                         = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                           NHOLDINGTYPE                     = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                           DHOLDINGDATE                     = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                                           CBRANCHADDRESS1                  = BLLConverter.GetString(dr, "CBRANCHADDRESS1"),
                                           CBRANCHADDRESS2                  = BLLConverter.GetString(dr, "CBRANCHADDRESS2"),
                                           CBRANCHADDRESS3                  = BLLConverter.GetString(dr, "CBRANCHADDRESS3"),
                                           CBRANCHCITY                      = BLLConverter.GetString(dr, "CBRANCHCITY"),
                                           CBRANCHSTATE                     = BLLConverter.GetString(dr, "CBRANCHSTATE"),
                                           CBRANCHCOUNTRY                   = BLLConverter.GetString(dr, "CBRANCHCOUNTRY"),
                                           CBRANCHZIP                       = BLLConverter.GetString(dr, "CBRANCHZIP"),
                                           CBRANCHPHONE1                    = BLLConverter.GetString(dr, "CBRANCHPHONE1"),
                                           CBRANCHFAX                       = BLLConverter.GetString(dr, "CBRANCHFAX"),
                                           CBRANCHEMAIL                     = BLLConverter.GetString(dr, "CBRANCHEMAIL"),
                                           CCLIENTBOID                      = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME                      = BLLConverter.TryGetString(dr, "CCLIENTNAME")
                                       });
            return __list;
        }

        /// <summary>
        /// Screen projection for the family window. It copies family address columns, including
        /// CPIN, under their own names, plus the branch code and name for each holding.
        /// </summary>
        private List<FamilyHoldSC> fillFamilyHoldListScreen(DataTable mDataTable)
        {
            List<FamilyHoldSC> __list = null;
            // Empty input gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0) return null;

            __list = Enumerable.ToList(from DataRow dr in mDataTable.Rows
                                       select new FamilyHoldSC()
                                       {
                                          INDEX                                    = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CBRANCHCODE")),

                                          NFIRMNUMBER                              = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                          CFAMILYCODE                              = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                          CFAMILYNAME                              = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                          CISINCODE                                = BLLConverter.GetString(dr, "CISINCODE"),
                                          CISINSHORTNAME                           = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                          CSETTLEMENTID                            = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                          CHOLDINGTYPEDESCRIPTION                  = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                          NHOLDINGQTY                              = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                          NRATE                                    = BLLConverter.GetDouble(dr, "NRATE"),
                                          NAMT                                     = BLLConverter.GetDouble(dr, "NAMT"),
                                          DMRKDATE                                 = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                          NHOLDINGTYPE                             = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                          DHOLDINGDATE                             = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                          CBRANCHCODE                              = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                          CBRANCHNAME                              = BLLConverter.GetString(dr, "CBRANCHNAME"),

                                          CADDRESS1                                = BLLConverter.GetString(dr, "CADDRESS1"),
                                          CADDRESS2                                = BLLConverter.GetString(dr, "CADDRESS2"),
                                          CADDRESS3                                = BLLConverter.GetString(dr, "CADDRESS3"),
                                          CCOUNTRY                                 = BLLConverter.GetString(dr, "CCOUNTRY"),
                                          CSTATE                                   = BLLConverter.GetString(dr, "CSTATE"),
                                          CCITY                                    = BLLConverter.GetString(dr, "CCITY"),
                                          CPIN                                     = BLLConverter.GetString(dr, "CPIN")
                                       });
            return __list;
        }

        /// <summary>
        /// Drill-down rows hold only settlement, holding type, quantity, rate, amount and client
        /// identity. Unlike the other projections, they carry no ISIN, branch or date fields.
        /// </summary>
        private List<BranchHoldZoomSC> fillBranchHoldingZoomZoomList(DataTable mDataTable)
        {
            List<BranchHoldZoomSC> __list = null;
            // A zero-row table returns null here.
            if (mDataTable.Rows.Count == 0) return null;

            __list = Enumerable.ToList(from DataRow dr in mDataTable.Rows
                                       select new BranchHoldZoomSC()
                                       {
                                           // Client BOID and name are read with GetString here,
                                           // whereas the other projections use TryGetString for
                                           // the same two columns.
                                           NFIRMNUMBER                             = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CSETTLEMENTID                            = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                           CHOLDINGTYPEDESCRIPTION                  = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                           NHOLDINGQTY                              = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                           NRATE                                    = BLLConverter.GetDouble(dr, "NRATE"),
                                           NAMT                                     = BLLConverter.GetDouble(dr, "NAMT"),
                                           CCLIENTBOID                              = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME                              = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           NHOLDINGTYPE                             = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                       });
            return __list;
        }
        #endregion Fill Method
    }
}
