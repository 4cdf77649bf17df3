/*
 * Builds holding reports for the current user, grouped by ISIN, IPO holding, branch or family,
 * plus a client-level zoom for branch holdings. Each public method creates an
 * IsinBranchFamilyHoldDAL with the stored user object and fetches a DataSet or DataTable for the
 * chosen window type. It maps the rows into model lists through the private fill helpers and packs
 * them into a ListContainer, which BLLCompressor.Serialize turns into the returned
 * ServiceResponse. GetIsinBranchFamilyHold splits on the output type: XBRL, XML and HTML take a
 * preview path that builds one combined BranchFAMISINHoldSC list plus report notes, and every
 * other type takes a screen path with a model per window type. The user object set in the
 * constructor is the only state the class keeps between calls.
 */
using BelmeRa.Model.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL;
using DAL;
using DAL.Reports;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Common;
namespace BLL.Reports.Main_Reports
{
    /// <summary>
    /// This class has methods to generate ISIN/BRANCH/FAMILY wise holding
    /// </summary>
    public sealed class IsinBranchFamilyHoldBLL
    {

        #region PROPERTIES

        //THIS PROPERTY IS USED IN THIS CLASS  TO RETURN THE CURRENT SESSIONS USER OBJECT
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructor to intialise the property which is used in this class
        /// </summary>
        public IsinBranchFamilyHoldBLL(UserSC vCurrUserObj)
        {
            // The user object is kept for the life of this instance and passed to every
            // IsinBranchFamilyHoldDAL that the two public methods create, so both the report query
            // and the zoom query run for this same user.
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region METHODS

        #region Preview or Print or export

        /// <summary>
        /// To get records for branch family wise holding report,isinwise holding and family wise holding.
        /// </summary>
        /// <param name="vIsinBranchFamilyHoldParamSC">Filter parameter</param>
        /// <param name="vWindowType">Window Type</param>
        /// <returns>Service Response</returns>
        public ServiceResponse GetIsinBranchFamilyHold(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC, WindowType vWindowType)
        {

            ServiceResponse lServiceResponse = null;
            // AllowIndexing is set here but not in GetBranchHoldingZoom. The preview path adds its
            // entries under the fixed names "BranchFamilySum" and "Notes", and the screen path
            // adds its list without a name, so whoever reads the serialized container must know
            // which path produced it.
            ListContainer lListContainer = new ListContainer { AllowIndexing = true };
            DataSet lDataSet = null;
            // A new data-access object is created on every call rather than shared across calls,
            // so nothing from a previous report request carries over except the user object it is
            // given.
            IsinBranchFamilyHoldDAL lIsinBranchFamilyHoldDAL = new IsinBranchFamilyHoldDAL(CurrUserObj);
            // This is the name of the table to read from the returned DataSet. It stays empty when
            // the window type matches none of the four preview cases below, and lDataSet then also
            // stays null.
            string lStrDataTableName = string.Empty;

            // The test is true for XBRL, XML or HTML. For XML, the inner "not XBRL and not XML" is
            // false, its negation is true, and the preview path runs. For HTML, the second operand
            // is true. Any other output type makes both operands false and falls to the screen
            // path in the else branch.
            if (!(vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE != ReportOutputType.XBRL && vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE != ReportOutputType.XML)
                || vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.HTML)
            {
                // Each window type picks both the DAL query and the table name. The ISIN and IPO
                // lists share one query and one table, and the only difference between them is the
                // IsIPOHold flag.
                if (vWindowType == WindowType.ISINholdingList)
                {
                    lStrDataTableName = "TBLCDSLISINHold";
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                if (vWindowType == WindowType.IPOholdingList)
                {
                    lStrDataTableName = "TBLCDSLISINHold";
                    // The flag is set on the caller's own parameter object before the query runs,
                    // so it is still true on that object after this method returns. It is the only
                    // difference from the ISIN case above.
                    vIsinBranchFamilyHoldParamSC.IsIPOHold = true;
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }


                // Branch and family holdings each have their own query and result table. Their
                // names must match exactly, because the table is looked up by name in the DataSet
                // after the query returns.
                if (vWindowType == WindowType.BranchHolding)
                {
                    lStrDataTableName = "TblBranchHold";
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                if (vWindowType == WindowType.FamilyHolding)
                {
                    lStrDataTableName = "TBLCDSLFAMILYHold";
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC);
                }

                // The "No Data found" message goes through DALException.SendMessage in two cases:
                // no window type matched, so lDataSet is still null, or the selected table came
                // back with zero rows.
                if (lDataSet == null || lDataSet.Tables[lStrDataTableName].Rows.Count == 0)
                    DALException.SendMessage("No Data found for this criteria.");
                List<BranchFAMISINHoldSC> lBranchFAMISINHoldSCLIST = null;

                // The selected table is mapped into the shared preview model. NSORTORDER decides
                // whether each row's CSORT carries the code or the name of its group: branch,
                // family or ISIN.
                lBranchFAMISINHoldSCLIST = fillBranchFamilyPriview(lDataSet.Tables[lStrDataTableName], vWindowType, vIsinBranchFamilyHoldParamSC.NSORTORDER);


                // The notes text is built by BLLHelper.GetReportsNotes from a second table,
                // TBLCDSLREPORTNote, that comes back in the same DataSet as the holdings table.
                string lStrNotes = BLLHelper.GetReportsNotes(lDataSet.Tables["TBLCDSLREPORTNote"], string.Empty);
                // Both entries are stored under fixed names, and the receiving side looks them up
                // by those names.
                lListContainer.Add("BranchFamilySum", lBranchFAMISINHoldSCLIST);
                lListContainer.Add("Notes", lStrNotes);
                return BLLCompressor.Serialize(ref lListContainer);
            }
            else
            {

                // On the screen path each window type gets its own model and fill helper instead
                // of the combined preview model. There is no table-name variable here, so each
                // branch names its table directly.
                if (vWindowType == WindowType.ISINholdingList)
                {
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    // Rows are mapped before the empty-table check below. An empty table makes
                    // fillISINHoldListScreen return null, and that null is what gets added to the
                    // container.
                    var lIsinholdListSC = fillISINHoldListScreen(lDataSet.Tables["TBLCDSLISINHold"]);
                    lListContainer.Add(lIsinholdListSC);

                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XBRL || vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XML)
                    {
                        ServiceResponse lSerResp = new ServiceResponse
                        {
                            DataStream = SerializationHelper.Serialize(lListContainer)
                        };
                        return lSerResp;
                    }

                    if (lDataSet == null || lDataSet.Tables["TBLCDSLISINHold"].Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                }

                if (vWindowType == WindowType.IPOholdingList)
                {
                    // This is the same IPO flag as on the preview path, set on the caller's
                    // parameter object before the shared ISIN query runs.
                    vIsinBranchFamilyHoldParamSC.IsIPOHold = true;
                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForIsinClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    var lIsinholdListSC = fillISINHoldListScreen(lDataSet.Tables["TBLCDSLISINHold"]);
                    lListContainer.Add(lIsinholdListSC);


                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XBRL || vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XML)
                    {
                        ServiceResponse lSerResp = new ServiceResponse
                        {
                            DataStream = SerializationHelper.Serialize(lListContainer)
                        };
                        return lSerResp;
                    }

                    if (lDataSet == null || lDataSet.Tables["TBLCDSLISINHold"].Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                }


                if (vWindowType == WindowType.BranchHolding)
                {

                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForBranchClientholdingquery(vIsinBranchFamilyHoldParamSC);

                    // FillBranchHoldingScreen keeps each branch address column under its own
                    // property. The preview mapping instead joins those columns into CADDRESS2 and
                    // CADDRESS3.
                    var lBranchHoldLST = FillBranchHoldingScreen(lDataSet.Tables["TblBranchHold"]);

                    lListContainer.Add(lBranchHoldLST);

                    // As with the other screen cases, the list is already in the container when
                    // this check runs, so an empty table has left a null entry in it.
                    if (lDataSet == null || lDataSet.Tables["TblBranchHold"].Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");
                }

                if (vWindowType == WindowType.FamilyHolding)
                {

                    lDataSet = lIsinBranchFamilyHoldDAL.GetDataForFamilyClientholdingquery(vIsinBranchFamilyHoldParamSC);
                    // The family screen list comes from fillFamilyHoldListScreen, which also
                    // carries each row's branch code and name next to the family fields.
                    var lFamilyHoldLst = fillFamilyHoldListScreen(lDataSet.Tables["TBLCDSLFAMILYHold"]);
                    lListContainer.Add(lFamilyHoldLst);

                    if (vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XBRL || vIsinBranchFamilyHoldParamSC.REPORTOUTPUTTYPE == ReportOutputType.XML)
                    {
                        ServiceResponse lSerResp = new ServiceResponse
                        {
                            DataStream = SerializationHelper.Serialize(lListContainer)
                        };
                        return lSerResp;
                    }

                    if (lDataSet == null || lDataSet.Tables["TBLCDSLFAMILYHold"].Rows.Count == 0)
                        DALException.SendMessage("No Data found for this criteria.");


                }


                // This point is reached for screen output of any window type. If vWindowType
                // matches none of the four cases, nothing is added and an empty container is
                // serialized with no "No Data" message.
                lServiceResponse = BLLCompressor.Serialize(ref lListContainer);

                return lServiceResponse;

            }


        }

        #endregion

        #region Zoom

        /// <summary>
        /// Get Branch holding zoom records
        /// </summary>
        /// <param name="vIsinBranchFamilyHoldParamSC">Filter Parameter</param>
        /// <param name="vWindowType">Window Type</param>
        /// <returns>Service Response</returns>
        public ServiceResponse GetBranchHoldingZoom(IsinBranchFamilyHoldParamSC vIsinBranchFamilyHoldParamSC, WindowType vWindowType)
        {

            ServiceResponse lServiceResponse = null;
            ListContainer lListContainer = new ListContainer();
            DataTable lDataTable = null;
            IsinBranchFamilyHoldDAL lIsinBranchFamilyHoldDAL = new IsinBranchFamilyHoldDAL(CurrUserObj);


            List<BranchHoldZoomSC> lBranchHoldZoomSCList = null;

            // The zoom query returns a single DataTable rather than a DataSet, so no table name is
            // looked up. The window type passed in is not used to choose the query.
            lDataTable = lIsinBranchFamilyHoldDAL.GetDataForBranchClientholdingZoomquery(vIsinBranchFamilyHoldParamSC);

            // Mapping runs before the empty check, so a table with no rows gives a null list, and
            // that null is added to the container before the message is raised.
            lBranchHoldZoomSCList = fillBranchHoldingZoomZoomList(lDataTable);

            lListContainer.Add(lBranchHoldZoomSCList);

            if (lDataTable == null || lDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // This container is created without AllowIndexing and holds one unnamed list, unlike
            // the named entries on the preview path.
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);

            return lServiceResponse;
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// To Fill Notes
        /// </summary>
        /// <param name="vDataTable">Data Table</param>
        /// <returns>Note</returns>
        public static string FillNotes(DataTable vDataTable)
        {
            List<ReportNotesSC> lReportNotesSC = null;
           
            

            // A table with no rows gives null, while a table with rows but an empty first note
            // gives whatever GetString returns for it. Callers have to handle both results.
            if (vDataTable.Rows.Count == 0)
                return null;

            // Every row is turned into a ReportNotesSC, but only the first one's noteDetails value
            // is returned. Notes in later rows are dropped rather than joined.
            lReportNotesSC = (from DataRow dr in vDataTable.Rows
                              select new ReportNotesSC
                              {
                                  MergedNotes = BLLConverter.GetString(dr, "noteDetails"),
                              }).ToList();

            if (lReportNotesSC != null && lReportNotesSC.Count != 0)
            {
                return lReportNotesSC.ElementAt(0).MergedNotes;
            }
            else
                return string.Empty;

        }

        /// <summary>
        /// Maps each row of the ISIN or IPO holdings table into one IsinHoldSC, in table order,
        /// with no grouping, sorting or filtering. Client, branch and family details sit on every
        /// row next to the holding quantity, rate, amount and dates.
        /// </summary>
        private List<IsinHoldSC> fillISINHoldListScreen(DataTable mDataTable)
        {
            List<IsinHoldSC> lIsinholdLST = null;

            // An empty table gives null rather than an empty list. The caller adds the result to
            // the container either way, so a null entry there means there were no rows.
            if (mDataTable.Rows.Count == 0)
                return null;

            lIsinholdLST = (from DataRow dr in mDataTable.Rows
                            select new IsinHoldSC
                            {
                                // Each property reads the column of the same name, except
                                // CCLIENTLDCODE, which is filled from the column cldclientcode.
                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                CCLIENTLDCODE = BLLConverter.GetString(dr, "cldclientcode"),
                                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),

                            }).ToList();
            return lIsinholdLST;
        }


        /// <summary>
        /// Turns a branch, family, ISIN or IPO holdings table into the one preview model used by
        /// all of them. CBRFAMISINCODE and CBFAMISINNAME hold the grouping key and its label, so
        /// the rest of the report can treat every window type alike. Only the source columns for
        /// code, name, address and contact details change between the branches.
        /// </summary>
        private List<BranchFAMISINHoldSC> fillBranchFamilyPriview(DataTable mDataTable, WindowType vWindowType, int NSORTORDER)
        {
            List<BranchFAMISINHoldSC> lBranchFAMISINHoldSCLIST = null;

            // An empty table returns null before any mapping. The caller has normally raised the
            // "No Data" message by this point.
            if (mDataTable.Rows.Count == 0)
                return null;

            // The three window cases are separate if statements, each assigning the whole list. A
            // window type outside the four handled here leaves the result null.
            if (vWindowType == WindowType.BranchHolding)
            {
                lBranchFAMISINHoldSCLIST = (from DataRow dr in mDataTable.Rows

                                            select new BranchFAMISINHoldSC
                                            {
                                                // INDEX comes from BLLHelper.ApplyIndex on the
                                                // branch code. CSORT holds the branch code when
                                                // NSORTORDER is 0 and the branch name for any other
                                                // value, such as 1. CCLIENTBOID and CCLIENTNAME are
                                                // read with TryGetString, while all other columns
                                                // use GetString.
                                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CBRANCHCODE")),
                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                CBRFAMISINCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                                CBFAMISINNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                                CADDRESS1 = BLLConverter.GetString(dr, "CBRANCHADDRESS1"),
                                                CADDRESS2 = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHADDRESS2")) ? BLLConverter.GetString(dr, "CBRANCHADDRESS2").Trim() + "," : " ") + BLLConverter.GetString(dr, "CBRANCHADDRESS3").Trim(),
                                                CADDRESS3 = (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHCITY")) ? BLLConverter.GetString(dr, "CBRANCHCITY").Trim() + ", " : " ") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHZIP")) ? "Pin : " + BLLConverter.GetString(dr, "CBRANCHZIP").Trim() + ", " : " ") + (!string.IsNullOrWhiteSpace(BLLConverter.GetString(dr, "CBRANCHSTATE")) ? BLLConverter.GetString(dr, "CBRANCHSTATE").Trim() + ", " : " "),
                                                CCITY = BLLConverter.GetString(dr, "CBRANCHCITY"),
                                                CSTATE = BLLConverter.GetString(dr, "CBRANCHSTATE"),
                                                CCOUNTRY = BLLConverter.GetString(dr, "CBRANCHCOUNTRY"),
                                                CZIP = BLLConverter.GetString(dr, "CBRANCHZIP"),
                                                CPHONE1 = BLLConverter.GetString(dr, "CBRANCHPHONE1"),
                                                CFAX = BLLConverter.GetString(dr, "CBRANCHFAX"),
                                                CEMAIL = BLLConverter.GetString(dr, "CBRANCHEMAIL"),
                                                CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                                                CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                                                CSORT = (NSORTORDER == 0? BLLConverter.GetString(dr, "CBRANCHCODE"): BLLConverter.GetString(dr, "CBRANCHNAME")),
                                            }).ToList();
            }

            if (vWindowType == WindowType.FamilyHolding)
            {
                // Family rows copy their address columns as stored, without the trimming and
                // joining used for branches. CZIP is read from the CPIN column, and phone, fax and
                // email are fixed to a single space because the family table provides no contact
                // columns here.
                lBranchFAMISINHoldSCLIST = (from DataRow dr in mDataTable.Rows

                                            select new BranchFAMISINHoldSC
                                            {
                                                // INDEX and CSORT use the family code and family
                                                // name in the same way the branch case uses branch
                                                // code and branch name. NSORTORDER 0 sorts by code,
                                                // and any other value sorts by name.
                                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CFAMILYCODE")),
                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                CBRFAMISINCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                                                CBFAMISINNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                                CADDRESS1 = BLLConverter.GetString(dr, "CADDRESS1"),
                                                CADDRESS2 = BLLConverter.GetString(dr, "CADDRESS2"),
                                                CADDRESS3 = BLLConverter.GetString(dr, "CADDRESS3"),
                                                CCITY = BLLConverter.GetString(dr, "CCITY"),
                                                CSTATE = BLLConverter.GetString(dr, "CSTATE"),
                                                CCOUNTRY = BLLConverter.GetString(dr, "CCOUNTRY"),
                                                CZIP = BLLConverter.GetString(dr, "CPIN"),

                                                CPHONE1 = " ",
                                                CFAX = " ",
                                                CEMAIL = " ",
                                                CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                                                CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                                                CSORT = (NSORTORDER == 0 ? BLLConverter.GetString(dr, "CFAMILYCODE") : BLLConverter.GetString(dr, "CFAMILYNAME")),
                                            }).ToList();
            }

            if (vWindowType == WindowType.ISINholdingList || vWindowType == WindowType.IPOholdingList)
            {
                // ISIN and IPO windows share this mapping. The group code and label are the ISIN
                // code and short name, which also fill CISINCODE and CISINSHORTNAME, so the same
                // value appears twice on each item.
                lBranchFAMISINHoldSCLIST = (from DataRow dr in mDataTable.Rows

                                            select new BranchFAMISINHoldSC
                                            {
                                                // Every address and contact field is a single space,
                                                // since ISIN rows carry no location. CSORT is the
                                                // ISIN code when NSORTORDER is 0 and the short name
                                                // otherwise.
                                                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CISINCODE")),
                                                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                                CBRFAMISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                CBFAMISINNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                                CADDRESS1 = " ",
                                                CADDRESS2 = " ",
                                                CADDRESS3 = " ",
                                                CCITY = " ",
                                                CSTATE = " ",
                                                CCOUNTRY = " ",
                                                CZIP = " ",
                                                CPHONE1 = " ",
                                                CFAX = " ",
                                                CEMAIL = " ",
                                                CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                                                CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                                                CSORT = (NSORTORDER == 0 ? BLLConverter.GetString(dr, "CISINCODE") : BLLConverter.GetString(dr, "CISINSHORTNAME")),
                                            }).ToList();
            }


            // The result is null when the table was empty or the window type matched none of the
            // three cases. Otherwise it holds one item per row, in table order.
            return lBranchFAMISINHoldSCLIST;
        }

        /// <summary>
        /// Maps each row of the branch holdings table into one BranchHoldingSC for the screen view.
        /// Every branch address and contact column is kept under its own property with no joining
        /// or trimming, and no INDEX is set, unlike the preview mapping for the same table.
        /// </summary>
        private List<BranchHoldingSC> FillBranchHoldingScreen(DataTable mDataTable)
        {
            List<BranchHoldingSC> lBranchHoldinglLST = null;

            // An empty table gives null, which the caller adds to the container before it raises
            // its "No Data" message.
            if (mDataTable.Rows.Count == 0)
                return null;

            // CCLIENTBOID and CCLIENTNAME use TryGetString, as in the preview mapping. All other
            // columns use GetString, GetInt32, GetDouble or GetDateTime to match the property
            // type.
            lBranchHoldinglLST = (from DataRow dr in mDataTable.Rows
                                  select new BranchHoldingSC
                                {
                                    NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                    CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                    CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                    CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                    CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                    CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                    NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                    NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                    NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                    DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                                    NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                                    DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                                    CBRANCHADDRESS1 = BLLConverter.GetString(dr, "CBRANCHADDRESS1"),
                                    CBRANCHADDRESS2 = BLLConverter.GetString(dr, "CBRANCHADDRESS2"),
                                    CBRANCHADDRESS3 = BLLConverter.GetString(dr, "CBRANCHADDRESS3"),
                                    CBRANCHCITY = BLLConverter.GetString(dr, "CBRANCHCITY"),
                                    CBRANCHSTATE = BLLConverter.GetString(dr, "CBRANCHSTATE"),
                                    CBRANCHCOUNTRY = BLLConverter.GetString(dr, "CBRANCHCOUNTRY"),
                                    CBRANCHZIP = BLLConverter.GetString(dr, "CBRANCHZIP"),
                                    CBRANCHPHONE1 = BLLConverter.GetString(dr, "CBRANCHPHONE1"),
                                    CBRANCHFAX = BLLConverter.GetString(dr, "CBRANCHFAX"),
                                    CBRANCHEMAIL = BLLConverter.GetString(dr, "CBRANCHEMAIL"),
                                    CCLIENTBOID = BLLConverter.TryGetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = BLLConverter.TryGetString(dr, "CCLIENTNAME"),
                                }).ToList();

            return lBranchHoldinglLST;
        }

        /// <summary>
        /// Maps each row of the family holdings table into one FamilyHoldSC for the screen view.
        /// INDEX is computed from the row's CBRANCHCODE, and the branch code and name are copied
        /// alongside the family code, family name and the family address columns as stored. CPIN
        /// keeps its own name here instead of being moved into a zip field.
        /// </summary>
        private List<FamilyHoldSC> fillFamilyHoldListScreen(DataTable mDataTable)
        {
            List<FamilyHoldSC> lFamilyHoldlLST = null;

            // An empty table gives null rather than an empty list.
            if (mDataTable.Rows.Count == 0)
                return null;


            lFamilyHoldlLST = (from DataRow dr in mDataTable.Rows
                               select new FamilyHoldSC
                           {
                               INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CBRANCHCODE")),
                               NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                               CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                               CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                               CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                               CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                               CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                               NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                               NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                               NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                               DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                               NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                               DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                               CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                               CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                               CADDRESS1 = BLLConverter.GetString(dr, "CADDRESS1"),
                               CADDRESS2 = BLLConverter.GetString(dr, "CADDRESS2"),
                               CADDRESS3 = BLLConverter.GetString(dr, "CADDRESS3"),
                               CCOUNTRY = BLLConverter.GetString(dr, "CCOUNTRY"),
                               CSTATE = BLLConverter.GetString(dr, "CSTATE"),
                               CCITY = BLLConverter.GetString(dr, "CCITY"),
                               CPIN = BLLConverter.GetString(dr, "CPIN"),

                           }).ToList();

            return lFamilyHoldlLST;
        }

        /// <summary>
        /// Maps the client-level zoom rows into BranchHoldZoomSC, one item per row. Only the
        /// quantity, rate, amount, holding type, settlement and client columns are read, and there
        /// are no ISIN, branch or date columns. Here CCLIENTBOID and CCLIENTNAME use GetString,
        /// while the other helpers read them with TryGetString.
        /// </summary>
        private List<BranchHoldZoomSC> fillBranchHoldingZoomZoomList(DataTable mDataTable)
        {
            List<BranchHoldZoomSC> lBranchHoldinglZoomlLST = null;

            // An empty table gives null. GetBranchHoldingZoom adds that null to its container
            // before raising the "No Data" message.
            if (mDataTable.Rows.Count == 0)
                return null;

            lBranchHoldinglZoomlLST = (from DataRow dr in mDataTable.Rows
                                       select new BranchHoldZoomSC
                                       {
                                           NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                                           CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                                           CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                                           NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                                           NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                                           NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                           NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),

                                       }).ToList();

            return lBranchHoldinglZoomlLST;
        }
        #endregion
    }
}
