/*
 * Builds bill-summary report payloads for the service layer. Each public method calls a report DAL
 * class with fields taken from a ReportBillSummaryParamSC, then maps the returned rows into model
 * lists or combo-box sources. The results go into a ListContainer, which is returned through
 * BLLCompressor.Serialize. The user passed to the constructor is kept and handed to every DAL
 * object the class creates, so each query runs for that user. GetDataForBillSummaryReport uses the
 * WindowType to pick both the query and the row mapping, and the private Fill methods share one
 * rule: an empty table yields a null list rather than an empty one.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Reports;
using DAL.Reports;
using BelmeRa.Model.Authentication;

namespace BLL.Reports
{
   public sealed class BillSummaryBLL
    {
        #region Properties
        /// <summary>
        /// Session user set once by the constructor; here it is only read to be passed into each
        /// DAL constructor, so working for a different user means creating a new BillSummaryBLL.
        /// </summary>
        private UserSC CurrUserObj
        {
            get;
            set;
        }
       #endregion
        #region Constructor
        public BillSummaryBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// One DAL call returns a DataSet: its first table holds the bill rows and its second holds
        /// month-wise amounts, so the container gets two entries, the bill list first and the combo
        /// source second. Unlike GetDataForBillSummaryReport, there is no empty-result check here,
        /// and an empty first table puts a null list into the container.
        /// </summary>
        public ServiceResponse GetReportDataForClientWiseBillSummary(ReportBillSummaryParamSC vReportBillSummaryParamSC)
        {
            ListContainer loListContainer = new ListContainer();
                                    
            ReportClientWiseBillSummaryDAL lobjReportClientWiseBillSummaryDAL = new ReportClientWiseBillSummaryDAL(CurrUserObj);
            DataSet ldsResult = lobjReportClientWiseBillSummaryDAL.GetReportDataForClientWiseBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFROMCLIENTID, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);
            List<ReportBillSummarySC> loreportBillSummarySCList = FillClientWiseBillSummaryList(ldsResult.Tables[0]);
            loListContainer.Add(loreportBillSummarySCList);

            // The second table becomes a ComboBoxSource built from its CYEAR, CMONTH and NAMOUNT
            // columns; the DataSet must carry at least two tables, or the Tables indexer throws.
            ComboBoxSource lobjListContainer = BLLHelper.FillComboBoxSource(ldsResult.Tables[1], "CYEAR", "CMONTH", "NAMOUNT");
            loListContainer.Add(lobjListContainer);
           return BLLCompressor.Serialize(ref loListContainer);
        }
        /// <summary>
        /// Chooses the BillSummaryDAL query from vWindowType, then chooses the row mapper.
        /// ClientBillTransactionWiseSummary rows go to FillClientFeeeTranBillSummaryList and every
        /// other type goes to FillBillSummaryList, which only knows the branch, family, fee and
        /// client layouts.
        /// </summary>
        public ServiceResponse GetDataForBillSummaryReport(ReportBillSummaryParamSC vReportBillSummaryParamSC, WindowType vWindowType)
        {
            ListContainer loListContainer = new ListContainer();
          
            BillSummaryDAL lobj = null;
            DataTable ldtTempResult = null;
            lobj = new BillSummaryDAL(CurrUserObj);          

            // A window type with no case here leaves ldtTempResult null, which the check after the
            // switch reports as no data.
            switch (vWindowType)
            {

                    
                case WindowType.BillSummaryBranch:
                    ldtTempResult = lobj.GetDataForBranchBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CBRANCHCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);

                    break;

                case WindowType.BillSummaryClient:
                    // The client query is the only one that also takes the bill date, financial
                    // year, output type (as its enum name), branch, holding date and market date.
                    // SHOWVALUATION is sent as "Y" or "N", and two arguments are fixed as null and
                    // an empty string.
                    ldtTempResult = lobj.GetDataForClientBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.DBILLDATE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE, null, vReportBillSummaryParamSC.CFINANCIALYEAR, vReportBillSummaryParamSC.REPORTOUTPUTTYPE.ToString(), vReportBillSummaryParamSC.CBRANCHCODE, vReportBillSummaryParamSC.SHOWVALUATION ? "Y" : "N", vReportBillSummaryParamSC.DHOLDINGDATE, vReportBillSummaryParamSC.DMARKETDATE, "");


                    break;

                case WindowType.BillSummaryFamily:
                    ldtTempResult = lobj.GetDataForFamilyBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFROMFAMILYCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);

                    break;

                case WindowType.BillSummaryFee:
                    ldtTempResult = lobj.GetDataForFeeBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFEESMAINCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE);

                    break;
                case WindowType.ClientBillTransactionWiseSummary:
                    // Transaction-level fee detail filters on branch, client BO id, fee main code
                    // and fee code together, and its rows have a different shape, handled after
                    // the switch.
                    ldtTempResult = lobj.GetDataForClientBillFeeTranDet(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CBRANCHCODE, vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE, vReportBillSummaryParamSC.CCLIENTBOID, vReportBillSummaryParamSC.CFEESMAINCODE,vReportBillSummaryParamSC.NFEESCODE);

                    break;
            }

            // A null table and a table with zero rows both get the same message through
            // DALException.SendMessage.
            if (ldtTempResult == null || ldtTempResult.Rows.Count == 0)
            {
                DAL.DALException.SendMessage("No Data found for this criteria.");
            }
            // Transaction-wise rows need their own model type, so this branch must stay in step
            // with the matching case in the switch above.
            if (vWindowType == WindowType.ClientBillTransactionWiseSummary)
            {

                List<ReportClientBillTranFeeSummarySC> loreportBillSummarySCList = FillClientFeeeTranBillSummaryList(ldtTempResult);
                loListContainer.Add(loreportBillSummarySCList);
            }
            else
            {
                List<ReportBillSummarySC> loreportBillSummarySCList = FillBillSummaryList(ldtTempResult, vWindowType);
                loListContainer.Add(loreportBillSummarySCList);
            }
                           
           return BLLCompressor.Serialize(ref loListContainer);
                      
        }

        /// <summary>
        /// Fills a fee drop-down. CFEESFLAG is passed to the DAL query and also decides which
        /// column supplies the value: "FEECODE" gives nfeescode through FillFeeComboBoxSource,
        /// while any other flag, including null, gives cfeesmaincode. The comparison is
        /// case-sensitive, so "feecode" takes the main-code path.
        /// </summary>
        public ServiceResponse GetFeesCodeListBillSummary(ReportBillSummaryParamSC vReportBillSummaryParamSC)
        {
            ListContainer loListContainer = new ListContainer();
            BillSummaryDAL lobj = null;
            DataTable ldtTempResult = null;
            ComboBoxSource lobjComboBoxSource = null;
            lobj = new BillSummaryDAL(CurrUserObj);

            ldtTempResult = lobj.GetFeesCodeListBillSummary(vReportBillSummaryParamSC.NFIRMNUMBER, vReportBillSummaryParamSC.CFEESMAINCODE,vReportBillSummaryParamSC.DFROMDATE, vReportBillSummaryParamSC.DTODATE,vReportBillSummaryParamSC.CFEESFLAG);

            if (vReportBillSummaryParamSC.CFEESFLAG == "FEECODE")
                lobjComboBoxSource = BLLHelper.FillFeeComboBoxSource(ldtTempResult, "cfeesdescription", "nfeescode");
            else
                lobjComboBoxSource = BLLHelper.FillComboBoxSource(ldtTempResult, "cfeesdescription" , "cfeesmaincode");
            // No empty-result check is made here; whatever the helper builds from the table
            // becomes the container's single entry.
            loListContainer.Add(lobjComboBoxSource);
            return BLLCompressor.Serialize(ref loListContainer);


        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Maps summary rows according to the window type. Branch, family and fee share one layout,
        /// and the client layout adds the CDSL amount, the difference, the closing value and the LD
        /// client code. An empty table, or a window type with no case, returns null.
        /// </summary>
        private List<ReportBillSummarySC> FillBillSummaryList(DataTable vDataTable, WindowType vWindowType)
        {
            List<ReportBillSummarySC> loclientBillSummarySCList = null;
            if (vDataTable.Rows.Count == 0) return null;
            switch (vWindowType)
            {

                case WindowType.BillSummaryBranch:
                case WindowType.BillSummaryFamily:
                case WindowType.BillSummaryFee:

                     // This layout reads the code and name columns with TryGetString, whereas the
                     // client case below reads CBRANCHCODE, CBRANCHNAME and CLDCLIENTCODE with
                     // GetString.
                     loclientBillSummarySCList = (from DataRow dr in vDataTable.Rows
                                        select new ReportBillSummarySC
                                        {
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                            DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                            NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                                            DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                            DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                            NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                            CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                                            CFAMILYCODE = BLLConverter.TryGetString(dr, "CFAMILYCODE"),
                                            CFEESMAINCODE = BLLConverter.TryGetString(dr, "CFEESMAINCODE"),
                                            CBSDAACCOUNT = BLLConverter.TryGetString(dr, "CBSDAACCOUNT"),
                                            CBRANCHNAME = BLLConverter.TryGetString(dr, "CBRANCHNAME"),                                          
                                           
                                        }).ToList();
                    break;

                case WindowType.BillSummaryClient:

                     loclientBillSummarySCList = (from DataRow dr in vDataTable.Rows
                                        select new ReportBillSummarySC
                                        {
                                            NBILLNUMBER = BLLConverter.GetInt32(dr, "NBILLNUMBER"),
                                            DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                            DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                            CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                            CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                            NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                            NCDSLAMOUNT = BLLConverter.GetNullableDouble(dr, "NCDSLAMOUNT"),
                                            NDIFF = BLLConverter.GetNullableDouble(dr, "NDIFF"),
                                            DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                            CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                                            CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                                            CBSDAACCOUNT = BLLConverter.TryGetString(dr, "CBSDAACCOUNT") ,
                                            CFAMILYCODE = BLLConverter.TryGetString(dr, "CFAMILYCODE"),
                                            CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                                            NCLOSINGVALUE = BLLConverter.GetNullableDouble(dr, "NCLOSINGVALUE"),
          
                                        }).ToList();

                    // This return and the break in the shared case end the same way: the list
                    // built for the matched case is returned.
                    return loclientBillSummarySCList;
                    


            }

            return loclientBillSummarySCList;    
            
        }

        /// <summary>
        /// Maps transaction-level fee rows. Several properties come from differently named columns:
        /// NFEESCHEMFIXEDAMOUNT from NFIXEDAMOUNT, NFEESCHEMAMCCODE from NAMCCODE and
        /// CFEESCHEMHOLDINGCHECK from CHOLDINGCHECK, so renaming a column in the query means
        /// changing it here too. NBILLNUMBER and the two CDSL numbers are read as 64-bit values,
        /// and empty input returns null.
        /// </summary>
        private List<ReportClientBillTranFeeSummarySC> FillClientFeeeTranBillSummaryList(DataTable vDataTable)
        {
            List<ReportClientBillTranFeeSummarySC> loReportClientBillTranFeeSummarySC  = null;
            if (vDataTable.Rows.Count == 0) return null;

            loReportClientBillTranFeeSummarySC = (from DataRow dr in vDataTable.Rows
                                select new ReportClientBillTranFeeSummarySC
                                {
                                    DFROMDATE = BLLConverter.GetDateTime(dr, "DFROMDATE"),
                                    DTODATE = BLLConverter.GetDateTime(dr, "DTODATE"),
                                    CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                    CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                    CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE"),
                                    NINSTRUCTIONOVER = BLLConverter.GetInt32(dr, "NINSTRUCTIONOVER"),
                                    DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                    NRATEAPPLIED = BLLConverter.GetNullableDouble(dr, "NRATEAPPLIED"),
                                    NBILLNUMBER = BLLConverter.GetInt64(dr, "NBILLNUMBER"),                                    
                                    CFREEINSTRUCTION= BLLConverter.GetString(dr, "CFREEINSTRUCTION"),
                                    NFEESCHEMFIXEDAMOUNT = BLLConverter.GetDouble(dr, "NFIXEDAMOUNT"),
                                    NFEESCHEMAMCCODE = BLLConverter.GetInt32(dr, "NAMCCODE"),
                                    NFEESCHEMFREEINSTRUCTIONS = BLLConverter.GetInt32(dr, "NFEESCHEMFREEINSTRUCTIONS"),
                                    CFEESCHEMHOLDINGCHECK = BLLConverter.GetString(dr, "CHOLDINGCHECK"),
                                    CFEESMAINCODEAUDIT = BLLConverter.GetString(dr, "CFEESMAINCODEAUDIT"),
                                    CTRANSACTIONTYPE = BLLConverter.GetString(dr,"cTRANSACTIONTYPE"),
                                    CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                                    NCDSLTRANSACTIONNO =  BLLConverter.GetInt64(dr, "NCDSLTRANSACTIONNO"),
                                    NCDSLTRADENO = BLLConverter.GetInt64(dr, "NCDSLTRADENO"),
                                    CTRANSACTIONSTATUSCODE = BLLConverter.GetString(dr, "CTRANSACTIONSTATUSCODE"),
                                    CTRANSACTIONCODE = BLLConverter.GetString(dr, "CTRANSACTIONCODE"),
                                    CCOUNTERSETTLEMENTID = BLLConverter.GetString(dr, "CCOUNTERSETTLEMENTID")
                                    
                                }).ToList();

            return loReportClientBillTranFeeSummarySC;
        }

        /// <summary>
        /// Maps the first table of the client-wise DataSet. Unlike FillBillSummaryList, it reads
        /// the bill number as a string into CBILLNUMBER instead of NBILLNUMBER. The account, branch
        /// and family columns use TryGetString, and empty input returns null.
        /// </summary>
        private List<ReportBillSummarySC> FillClientWiseBillSummaryList(DataTable vDataTable)
        {
            List<ReportBillSummarySC> loReportClientWiseBillSummarySC = null;
            if (vDataTable.Rows.Count == 0) return null;

            loReportClientWiseBillSummarySC = (from DataRow dr in vDataTable.Rows
                                          select new ReportBillSummarySC
                                                 {
                                                     CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                                                     CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                     DBILLDATE = BLLConverter.GetDateTime(dr, "DBILLDATE"),
                                                     CBILLNUMBER = BLLConverter.GetString(dr, "CBILLNUMBER"),
                                                     DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                                                     DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                                                     NBILLAMOUNT = BLLConverter.GetNullableDouble(dr, "NBILLAMOUNT"),
                                                     CBSDAACCOUNT = BLLConverter.TryGetString(dr, "CBSDAACCOUNT"),
                                                     CBRANCHCODE = BLLConverter.TryGetString(dr, "CBRANCHCODE"),
                                                     CBRANCHNAME = BLLConverter.TryGetString(dr, "CBRANCHNAME"),
                                                     CFAMILYCODE = BLLConverter.TryGetString(dr, "CFAMILYCODE"),
                                                                                                          
                                                 }).ToList();

            return loReportClientWiseBillSummarySC;
        }
        #endregion
    }
}
