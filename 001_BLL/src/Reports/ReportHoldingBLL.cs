/*
 * Turns report queries into client-ready data. Each public report method builds a ReportHoldingDAL
 * with the current user, loads a DataTable or DataSet, maps the rows into model lists through the
 * static Fill helpers, and returns them compressed by BLLCompressor, often inside a ListContainer
 * whose entry order is fixed for that method. Phone, tax-ID and e-mail values pass through the
 * static getmobile, getpan and getemail helpers, which mask unless the flag is exactly "Y".
 * SchedulerHolding runs without a logged-in user: it creates statement files through the DAL, zips
 * them with ZipFiles and AddFilesToZip, logs through WriteMessageLog and sends a '~'-separated
 * message through SocketClient. Layout save and load go straight through to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model.Reports;
using DAL;
using System.Data;
using Model;
using DAL.Reports;
using Ionic.Zip;
using System.ServiceModel;
using System.IO;
using Model.Authentication;
using System.Net.Sockets;
using System.Net;
using System.Xml.Linq;
using System.Configuration;

namespace BLL.Reports
{
    /// <summary>
    /// Every instance method except SchedulerHolding and SocketClient hands CurrUserObj to
    /// ReportHoldingDAL or reads its CISDISABLEMASK. An instance made with the parameterless
    /// constructor leaves it null, so only those two methods and the static helpers work on such an
    /// instance.
    /// </summary>
    public sealed  class ReportHoldingBLL
    {

       /// <summary>
       /// User context passed to every ReportHoldingDAL built here; its CISDISABLEMASK value
       /// decides whether phone, PAN and e-mail columns are masked in the report lists.
       /// </summary>
       private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ReportHoldingBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Leaves CurrUserObj unset; SchedulerHolding builds its own user from configuration and
        /// does not need it.
        /// </summary>
        public ReportHoldingBLL()
        {
        }

        /// <summary>
        /// Masks the phone part of a combined phone/fax string that starts with the 8-character
        /// prefix "Tel No. " (the label plus one space). Only the last four characters of the
        /// number stay visible, and any text from " Fax :  " onward is left as it is. Null, blank,
        /// the bare label and strings without the label are returned as given.
        /// </summary>
        public static string getmobile(string cmobile, string ISDISABLEMASK)
        {
            try
            {
                string cmobilecode=cmobile;
                // Only the exact, case-sensitive value "Y" turns masking off; null, " " or any
                // other flag value keeps it on.
                if (ISDISABLEMASK == "Y")
                {
                    return cmobile;
                }

                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile;
                if (cmobile == "Tel No.")
                    return cmobile;
                // Cuts the phone number out after the 8-character prefix. With a fax part the
                // length is IndexOf('F') - 9, which stops just before the space that precedes
                // "Fax". For "Tel No. 1234567890 Fax :  022" the 'F' is at index 19, so
                // Substring(8, 10) gives "1234567890". Without a fax part the rest of the string
                // is taken.
                if (cmobile.Contains("Tel No."))
                    cmobilecode = cmobile.Substring(8, cmobile.Contains(" Fax :  ") ? cmobile.IndexOf('F') - 9 : cmobile.Length - 8);
                string cmobil = string.Empty;
                // Numbers of four characters or fewer are too short to mask and are returned
                // whole.
                if (cmobilecode.Length > 4 && cmobile.Contains("Tel No."))
                {
                    // Rebuilds the value as label, stars, last four characters and tail. For "Tel
                    // No. 1234567890" the trimmed length is 10, giving six stars, then "7890",
                    // then the tail from index 18 (empty here), so the result is "Tel
                    // No.******7890". The space after the label is not kept, and a fax tail such
                    // as " Fax :  022" is appended unchanged.
                    cmobil = "Tel No." + String.Empty.PadLeft(cmobilecode.Trim().Count() - 4, '*') + cmobilecode.Substring(cmobilecode.Trim().Length - 4) + cmobile.Substring(cmobilecode.Trim().Length + 8);
                }
                else
                    cmobil = cmobile;
                return cmobil;
            }
            catch (Exception ex)
            {
                // Any exception, for example an out-of-range Substring when the text around the
                // label has another layout, is rethrown as a WCF FaultException whose reason is
                // the full exception text, so it reaches the service client as a fault.
                throw new FaultException(string.Empty + ex);
            }
        }

        /// <summary>
        /// Masks like getmobile, but the fax arrives as its own argument and is appended unmasked
        /// after the phone part. Example: ("Tel No. 1234567890", " Fax 022") gives "Tel
        /// No.******7890 Fax 022". Every early return also appends cfax, and a null on either side
        /// concatenates as empty.
        /// </summary>
        public static string getmobilefax(string cmobile, string cfax, string ISDISABLEMASK)
        {
            try
            {
                string cmobilecode = cmobile;
                string cfaxcode = cfax;
                if (ISDISABLEMASK == "Y")
                {
                    return cmobile + cfax;
                }

                if (string.IsNullOrWhiteSpace(cmobile))
                    return cmobile + cfax;
                if (cmobile == "Tel No.")
                    return cmobile + cfax;
                if (cmobile.Contains("Tel No."))
                {
                    // No fax marker is searched for here, so everything after "Tel No. " counts as
                    // the number.
                    cmobilecode = cmobile.Substring(8);
                }
                string cmobil = string.Empty;
                if (cmobilecode.Length > 4 && cmobile.Contains("Tel No."))
                {
                    cmobil = "Tel No." + String.Empty.PadLeft(cmobilecode.Trim().Count() - 4, '*') + cmobilecode.Substring(cmobilecode.Trim().Length - 4) + cmobile.Substring(cmobilecode.Trim().Length + 8);
                }
                else
                    cmobil = cmobile;
                return cmobil + cfax;
            }
            catch (Exception ex)
            {
                throw new FaultException(string.Empty + ex);
            }
        }


        /// <summary>
        /// Keeps the first two and last four characters of a tax ID and stars the middle, so a
        /// ten-character "ABCDEFGHIJ" becomes "AB****GHIJ". A six-character value comes back
        /// unchanged because no middle remains. Values of four characters or fewer, null or blank
        /// input, and a "Y" flag are returned as given. There is no try/catch here, so exceptions
        /// propagate unwrapped, unlike in the phone helpers.
        /// </summary>
        public static string getpan(string cpan , string ISDISABLEMASK)
        {
            string cpancode = cpan;
            if (ISDISABLEMASK == "Y")
            {
                return cpan;
            }

            if (string.IsNullOrWhiteSpace(cpan))
            {
                return cpan;
            }
            else
            {
                string cpa = string.Empty;
                if (!string.IsNullOrWhiteSpace(cpancode) && cpancode.Length >= 6)
                {
                    // Count() on a string counts its characters, so it equals Length here.
                    cpa = cpancode.Substring(0, 2) + String.Empty.PadLeft(cpancode.Count() - 6, '*') + cpancode.Substring(cpancode.Length - 4);
                }
                else
                    cpa=cpan;
                return cpa;
            }
        }


        public static string getemail(string cemail, string ISDISABLEMASK)
        {
            string cemailcode = cemail;
            string cemai = string.Empty;
            if (ISDISABLEMASK == "Y")
            {
                return cemail;
            }

            if (string.IsNullOrWhiteSpace(cemail))
            {
                return cemail;
            }
            else
            {
                
                if (cemailcode.Length > 4)
                {
                     if (cemailcode.Contains("@"))
                    {
                            // Local parts shorter than three characters are fully starred, since
                            // keeping two would leave at most one hidden character.
                            if (cemailcode.IndexOf('@')<3)
                            {
                                cemai = cemai + ((String.Empty.PadLeft(cemailcode.IndexOf('@'),'*')) + cemailcode.Substring(cemailcode.IndexOf('@')));
                            }
                            else
                            {
                                cemai = cemailcode.Substring(0, 2) + String.Empty.PadLeft(cemailcode.IndexOf('@')-2, '*') + cemailcode.Substring(cemailcode.IndexOf('@'));
                            }                            
                    }
                    else
                    {
                        // Length is already over four here, so the first branch of the conditional
                        // always applies and the two leading characters are kept.
                        cemai = cemailcode.Length > 2 ? cemailcode.Substring(0, 2) + String.Empty.PadRight(cemailcode.Length - 2, '*') : String.Empty.PadRight(cemailcode.Length, '*');
                    }
                }
                else
                    cemai = cemail;

                return cemai;
            }
        }

        /// <summary>
        /// Get Bo's Wise Holding report compressed binary stream.
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetGlobBoHolding(Model.Reports.HoldingSC vHoldingSC)
        {

             // The response is null, not an empty list, when FillBoGlobHolding finds no rows;
             // otherwise the list is compressed by BLLCompressor.Serialize, which takes it by ref.
             List<Model.Reports.ReportGlobHoldSC> ReportGlobHoldSC = null;
            var  vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            System.Data.DataTable mDbDataReader = null;
           
                mDbDataReader = vReportHoldingDAL.GetGlobBoHolding(vHoldingSC);

            // A missing or empty table is reported through DALException.SendMessage with the
            // no-data text before any mapping.
            if (mDbDataReader == null || mDbDataReader.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            ReportGlobHoldSC = FillBoGlobHolding(mDbDataReader);

            if (ReportGlobHoldSC != null)
                return BLLCompressor.Serialize<List<Model.Reports.ReportGlobHoldSC>>(ref ReportGlobHoldSC);
            else
                return null;

        }

        public Model.ServiceResponse GetBoHoldingSingle(string vHoldingDate, string vBoCode, int vFirmnumber,bool vBranchLogin,string vUsername,string vFinancialyear)
        {
            List<Model.Reports.SelectedClientSC> SelectedClientSC = null;
            System.Data.DataTable vSelectedClientSC = null;

            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            {
                vSelectedClientSC = vReportHoldingDAL.GetBoHoldingSingle(vHoldingDate, vBoCode, vFirmnumber, vBranchLogin, vUsername, vFinancialyear);
            }

            // FillBoHoldingSingle turns an empty table into null, so the caller gets a null
            // response instead of an empty serialized list.
            SelectedClientSC = FillBoHoldingSingle(vSelectedClientSC);

            if (SelectedClientSC != null)
                return BLLCompressor.Serialize<List<Model.Reports.SelectedClientSC>>(ref SelectedClientSC);
            else
                return null;
        }

        /// <summary>
        /// Get ISIN dropdown for user.
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetISIN(string vISIN)
        {

            System.Collections.Generic.List<Model.Reports.IsinSC> m_IsinSC = null;
            DataSet lmDataSet = null;
            string lcDuringInf = string.Empty;

            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
                lmDataSet = vReportHoldingDAL.GetISIN(vISIN);
            // A result with zero rows gives a null response rather than an empty compressed list.
            if (lmDataSet.Tables[0].Rows.Count == 0)
                return null;
            // AcceptChanges marks the loaded rows as unchanged; the projection below reads only
            // the current values.
            lmDataSet.Tables[0].AcceptChanges();

            // The name shown for each code is the cisinshortname column.
            m_IsinSC = lmDataSet.Tables[0].Rows.Cast<DataRow>().Select(dr => new Model.Reports.IsinSC
            {
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINNAME = BLLConverter.GetString(dr, "cisinshortname")
            }).ToList();
            
            return BLLCompressor.Serialize<List<Model.Reports.IsinSC>>(ref m_IsinSC);
           

        }
        /// <summary>
        /// Get Holding list with layout.
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetHoldingForPreview(Model.ServiceRequest vHoldingSC)
        {
            // The container carries two entries in this order: the holding list, then the notes
            // string.
            ListContainer mListContainer = new ListContainer();
                       
            // The compressed request is unpacked into the HoldingSC that drives the DAL query.
            Model.Reports.HoldingSC HoldingSC = BLLCompressor.DeSerialize<Model.Reports.HoldingSC>(vHoldingSC);
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            // The DataSet is read by position: table 1 holds the holding rows and table 3 the
            // report notes. A change in the DAL's table order therefore affects this method, the
            // non-print branch of GetHoldingReportDataPrint and SchedulerHolding alike.
            DataSet lmDataSet = vReportHoldingDAL.GetClientHoldingReport(HoldingSC);
            if (lmDataSet == null || lmDataSet.Tables[1].Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Masking follows the logged-in user's CISDISABLEMASK flag. The financial year stamped
            // on every row comes from the request, not from the data.
            List<Model.Reports.ReportHoldingSC> mReportHoldingSCList = FillReportHoldingSC(lmDataSet.Tables[1], HoldingSC.FinancialYear,CurrUserObj.CISDISABLEMASK);
            string mReportNotes = BLLHelper.GetReportsNotes(lmDataSet.Tables[3], "");
            mListContainer.Add(mReportHoldingSCList);
            mListContainer.Add(mReportNotes);



            return BLLCompressor.Serialize<ListContainer>(ref mListContainer);

        }
        #region fillmethods

        /// <summary>
        /// Maps holding rows to ReportHoldingSC and masks phone, e-mail and PAN. The parameter
        /// vuser is the mask flag; its default " " keeps masking on because only "Y" disables it. A
        /// null or empty table gives null, which callers put into their containers as is.
        /// </summary>
        private static List<ReportHoldingSC> FillReportHoldingSC(DataTable vDataTable, string vFinanacialYear,string vuser=" ")
        {
            var ReportHoldingSC = new List<ReportHoldingSC>();

            if (vDataTable == null)
                return null;
            if (vDataTable.Rows.Count == 0)
                return null;

            // INDEX is derived from the BO id through BLLHelper.ApplyIndex. E-mail and PAN keep an
            // unmasked copy in their ORIGINAL fields beside the masked value, while the phone/fax
            // column has only the masked form. NBAL, NRATE and NAMT are nullable; NHOLDINGQTY is
            // read as a plain double.
            ReportHoldingSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.ReportHoldingSC
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CBRANCHNAME = BLLConverter.GetString(dr,"CBRANCHNAME"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                CCLIENTSTATECOUNTRYPIN = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRYPIN"),
                CCLIENTPHONEFAXNO = (ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"),vuser)),


                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                NBAL = BLLConverter.GetNullableDouble(dr, "NBAL"),
                CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
                CCUSTOMERCATEGORY=BLLConverter.GetString(dr,"CCUSTOMERCATEGORY"),
                CEMAILADDRESS = (ReportHoldingBLL.getemail( BLLConverter.GetString(dr, "CEMAILADDRESS"),vuser)),
                CEMAILADDRESSORIGINAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CEMAILADDRESSCC=BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                CEMAILADDRESSBCC= BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),

                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
                NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
                NRATE = BLLConverter.GetNullableDouble(dr, "NRATE"),
                NAMT = BLLConverter.GetNullableDouble(dr, "NAMT"),
                NHOLDINGTYPE = BLLConverter.GetInt32(dr, "NHOLDINGTYPE"),
                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                CFINANCIALYEAR = vFinanacialYear,

                CITPANNUMBER = (ReportHoldingBLL.getpan(BLLConverter.GetString(dr, "CITPANNUMBER"),vuser)),
                CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBER")
                

            }).ToList();
            return ReportHoldingSC;
        }

        /// <summary>
        /// Get the calculated holding data ready to export in PDF/Printer
        /// as DataSet.
        /// </summary>
        /// <param name="vHoldingSC"></param>
        /// <returns></returns>
        public System.Data.DataSet GetHoldingReportDataPreview(Model.Reports.HoldingSC vHoldingSC)
        {

            // Builds a DataSet with relations for report binding. Only the Printer and PDF output
            // types load data here, so the relation steps below need one of them.
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            System.Data.DataSet resultDataset = null;
           
                if (vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.Printer || vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
                {
                    resultDataset = vReportHoldingDAL.GetClientHoldingReport(vHoldingSC);
                    // Unlike the methods that read by position, this method tests table 0 for
                    // emptiness.
                    if (resultDataset.Tables[0].Rows.Count == 0)
                    {
                        DALException.SendMessage("No data found for this criteria.");
                    }
                }


                // The relations tie TblClientHolding to the address and ledger tables by BO id,
                // where the ledger's key column is cAccountcode, and to the report notes by firm
                // number. Passing false for createConstraints adds no unique or foreign-key
                // constraints, so repeated BO ids in the holding table are allowed. All four named
                // tables must be present, since Tables[...] returns null for a missing name.
                resultDataset.Relations.Add("clientdetails_clientAddress", resultDataset.Tables["TblClientHolding"].Columns["CCLIENTBOID"], resultDataset.Tables["TblAdress"].Columns["CCLIENTBOID"], false);
                resultDataset.Relations.Add("clientdetails_ClientLedger", resultDataset.Tables["TblClientHolding"].Columns["CCLIENTBOID"], resultDataset.Tables["TblLedger"].Columns["cAccountcode"], false);

                resultDataset.Relations.Add("clientdetails_ReportNote", resultDataset.Tables["TblClientHolding"].Columns["NFIRMNUMBER"], resultDataset.Tables["TblReportNote"].Columns["NFIRMNUMBER"], false);
            return resultDataset;
        
        }

        /// <summary>
        /// Printer and PDF outputs get five typed lists, read from the DataSet by table name. Every
        /// other output type gets the same list-plus-notes pair as GetHoldingForPreview, read by
        /// table position.
        /// </summary>
        public Model.ServiceResponse GetHoldingReportDataPrint(Model.ServiceRequest vServiceRequest)
        {
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            var vHoldingSC = BLLCompressor.DeSerialize<Model.Reports.HoldingSC>(vServiceRequest);
            DataSet resultDataset = null;
            var vListContainer = new ListContainer();
            List<vwRptClientAddrSC> vRptClientAddrSC;
            List<vwRptClHoldingReportSC> vRptClHoldingReportSC;
            List<vwRptBoHoldLedgerSC> vwRptBoHoldLedgerSC;
            List<vwRptReportNoteSC> vwRptReportNoteSC;
            List<vwRptGlobBillClientListSC> vmRptGlobBillClientListSC;

            if (vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.Printer || vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.PDF)
            {
                vRptClientAddrSC = null;
                vRptClHoldingReportSC = null;
                vwRptBoHoldLedgerSC = null;
                vwRptReportNoteSC = null;
                vmRptGlobBillClientListSC = null;

                resultDataset = vReportHoldingDAL.GetClientHoldingReport(vHoldingSC);

                // Only the address list is masked, with the current user's flag; the client list
                // built from TblClientList copies its phone column as stored.
                vRptClientAddrSC = FillvwRptClientAddrSC(resultDataset.Tables["TblAdress"],CurrUserObj.CISDISABLEMASK);
                vRptClHoldingReportSC = FillvwClHoldingReportSC(resultDataset.Tables["TblClientHolding"]);
                vwRptBoHoldLedgerSC = FillvwBoHoldLedgerSC(resultDataset.Tables["TblLedger"]);
                vwRptReportNoteSC = FillvwRptReportNote(resultDataset.Tables["TblReportNote"]);
                vmRptGlobBillClientListSC = FillvwRptGlobClientList(resultDataset.Tables["TblClientList"], vmRptGlobBillClientListSC);
                // Container order is address, holding, ledger, notes, client list.
                vListContainer.AddCollection(new object[] { vRptClientAddrSC, vRptClHoldingReportSC, vwRptBoHoldLedgerSC, vwRptReportNoteSC,vmRptGlobBillClientListSC });
                // The no-data check runs after the container is built but before serialization.
                // FillvwClHoldingReportSC returns an empty list, never null, for a missing
                // TblClientHolding, so the count test also covers that case.
                if (vRptClHoldingReportSC == null || vRptClHoldingReportSC.Count == 0)
                    DALException.SendMessage("No data for this criteria");
                if (vListContainer == null)
                { return null; }
                else
                {
                    return BLLCompressor.Serialize<ListContainer>(ref vListContainer);
                }
            }
            else
            {
           
          // Same table-position rule as GetHoldingForPreview: table 1 holds the holdings and table
          // 3 the notes.
          resultDataset = vReportHoldingDAL.GetClientHoldingReport(vHoldingSC);
          if (resultDataset == null || resultDataset.Tables[1].Rows.Count == 0)
              DALException.SendMessage("No Data found for this criteria.");

          List<Model.Reports.ReportHoldingSC> mReportHoldingSCList = FillReportHoldingSC(resultDataset.Tables[1], vHoldingSC.FinancialYear, CurrUserObj.CISDISABLEMASK);
          string mReportNotes = BLLHelper.GetReportsNotes(resultDataset.Tables[3], "");
            vListContainer.AddCollection(new object[] { mReportHoldingSCList, mReportNotes });



            return BLLCompressor.Serialize<ListContainer>(ref vListContainer);
            }
        }

        public Model.ServiceResponse GetClHoldingReport(Model.Reports.HoldingSC vHoldingSC)
        {
            ListContainer vListContainer = null;
            List<Model.Reports.vwRptClHoldingReportSC> vmReportHoldingSCList = null;
            List<Model.Reports.vwRptBoHoldLedgerSC> vmBoHoldingbalanceSC = null;
            ReportHoldingDAL vReportHoldingDal = null;

           
                vListContainer = new ListContainer();
                vReportHoldingDal = new ReportHoldingDAL(CurrUserObj);

                DataSet mDataSet = new DataSet();
                // Takes criteria that are already unpacked, unlike the print method, and reads
                // TblClientHolding, TblLedger and TblReportNote by name.
                DataSet mReportHoldingDataSet = vReportHoldingDal.GetClientHoldingReport(vHoldingSC);
                vmReportHoldingSCList = new List<Model.Reports.vwRptClHoldingReportSC>();
                // Holding rows here carry no BO id, POA or NBAL, and nRate and nAmt go through
                // GetDouble rather than GetNullableDouble, unlike FillvwClHoldingReportSC.
                vmReportHoldingSCList = mReportHoldingDataSet.Tables["TblClientHolding"].Rows.Cast<DataRow>().Select(dr => new Model.Reports.vwRptClHoldingReportSC
                {


                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cIsincode = BLLConverter.GetString(dr, "cIsincode"),
                    cIsinshortname = BLLConverter.GetString(dr, "cIsinshortname"),
                    cSettlementId = BLLConverter.GetString(dr, "cSettlementId"),
                    cHoldingtypeDescription = BLLConverter.GetString(dr, "cHoldingtypeDescription"),
                    nHoldingQty = BLLConverter.GetDouble(dr, "nHoldingQty"),
                    nRate = BLLConverter.GetDouble(dr, "nRate"),
                    nAmt = BLLConverter.GetDouble(dr, "nAmt"),
                    nHoldingtype = BLLConverter.GetInt32(dr, "nHoldingtype"),
                    dholdingdate = BLLConverter.GetDateTime(dr, "dholdingdate")
                }).ToList();

                vmBoHoldingbalanceSC = new List<Model.Reports.vwRptBoHoldLedgerSC>();
                // Ledger rows leave out cClientPOA, which FillvwBoHoldLedgerSC would include.
                vmBoHoldingbalanceSC = mReportHoldingDataSet.Tables["TblLedger"].Rows.Cast<DataRow>().Select(dr => new Model.Reports.vwRptBoHoldLedgerSC
                {

                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cAccountcode = BLLConverter.GetString(dr, "cAccountcode"),
                    nBal = BLLConverter.GetDouble(dr, "nBal"),


                }).ToList();

                List<vwRptReportNoteSC> vwRptReportNoteSC = FillvwRptReportNote(mReportHoldingDataSet.Tables["TblReportNote"]);

                // No emptiness check is made, so empty tables come back as empty lists; container
                // order is holdings, ledger, notes.
                vListContainer.AddCollection(new object[] { vmReportHoldingSCList, vmBoHoldingbalanceSC, vwRptReportNoteSC });

                if (vListContainer == null)
                { return null; }
                else
                {
                    return BLLCompressor.Serialize<ListContainer>(ref vListContainer);


                }

            
        }

        /// <summary>
        /// Builds a transaction statement from addresses masked with the user's flag, all
        /// transactions through ReportTranBLL.FillvwTranAllSC with the CPRINTZERO option, ledger
        /// balances, notes and the client list, in that container order.
        /// </summary>
        public Model.ServiceResponse GetTranStReportZoom(Model.ServiceRequest vServiceRequest)
        {
            var vTransactionSC = BLLCompressor.DeSerialize<Model.Reports.TransactionSC>(vServiceRequest);

            DataSet resultDataset = null;
            List<vwRptClientAddrSC> vRptClientAddrSC = null;
            List<vwRptTranAllSC> vwRptTranAllSC = null;
            List<vwRptBoHoldLedgerSC> vwRptBoHoldLedgerSC = null;
            List<vwRptReportNoteSC> vwRptReportNoteSC = null;
            List<vwRptClientListSC> vwRptClientListSC = null;
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            // Tables are looked up by name, so all five named tables must be present in the DAL
            // result.
            resultDataset = vReportHoldingDAL.GetClientTranStReportZoom(vTransactionSC);
            vRptClientAddrSC = FillvwRptClientAddrSC(resultDataset.Tables["TblAdress"],CurrUserObj.CISDISABLEMASK);
            vwRptTranAllSC = ReportTranBLL.FillvwTranAllSC(resultDataset.Tables["TblAllTran"], vwRptTranAllSC, vTransactionSC.CPRINTZERO);
            vwRptBoHoldLedgerSC = FillvwBoHoldLedgerSC(resultDataset.Tables["TblLedger"]);
            vwRptReportNoteSC = FillvwRptReportNote(resultDataset.Tables["TblReportNote"]);
            vwRptClientListSC = FillvwRptClientList(resultDataset.Tables["TblClientList"]);
            ListContainer vListContainer = new ListContainer();
            vListContainer.AddCollection(new object[] { vRptClientAddrSC, vwRptTranAllSC, vwRptBoHoldLedgerSC, vwRptReportNoteSC, vwRptClientListSC });
            // The checks run after the container is built. No address rows, and a null or empty
            // transaction list, each produce their own message through DALException.SendMessage.
            if (vRptClientAddrSC.Count == 0)
            {
                DALException.SendMessage("No data for this criteria");
            }
            if (vwRptTranAllSC == null)
            {
                DALException.SendMessage("No Transaction data for this criteria");
            }
            if (vwRptTranAllSC.Count == 0)
            {
                DALException.SendMessage("No Transaction data for this criteria");
            }
            return vListContainer == null ? null : BLLCompressor.Serialize<ListContainer>(ref vListContainer);
        }
       
       
        #endregion fillmethods
        #region GLOB Holding with Value

        /// <summary>
        /// Get Bo's Wise Holding  With Value report compressed binary stream.
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetGlobBoHoldingwithvalue(Model.Reports.HoldingSC vHoldingSC)
        {

            List<Model.Reports.ReportGlobHoldSC> ReportGlobHoldSC = null;
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            System.Data.DataTable mDbDataReader = null;
          
                mDbDataReader = vReportHoldingDAL.GetGlobBoHoldingwithvalue(vHoldingSC);

            if (mDbDataReader == null || mDbDataReader.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Same flow as GetGlobBoHolding, but the value columns fill the same ReportGlobHoldSC
            // properties that the plain method fills from its quantity columns.
            ReportGlobHoldSC = FillGlobBoHoldingwithvalue(mDbDataReader);

            if (ReportGlobHoldSC != null)
                return BLLCompressor.Serialize<List<Model.Reports.ReportGlobHoldSC>>(ref ReportGlobHoldSC);
            else
                return null;

        }



        #endregion

        /// <summary>
        /// Call Scheduler Holding Report
        /// </summary>
        public string SchedulerHolding(int vNFIRMNUMBER, DateTime VHoldingDate,string tcDownloadurl)
        {
            // Runs without a logged-in user. It builds a UserSC from the DBName, username and
            // password application settings, encrypting the password through EncryptionUtility
            // before it reaches the DAL. It sets CISDISABLEMASK to "Y", so the generated files
            // carry unmasked phone, PAN and e-mail values.
            UserSC User = new UserSC();
            string lcFinancialYear = string.Empty;
            string mUsername = string.Empty;
            string mPassword = string.Empty;
            // The financial year comes from the server clock, not from VHoldingDate, and runs
            // April to March. In any month from April to December of year Y it is "Y-(Y+1)"; from
            // January to March it is "(Y-1)-Y".
            if (System.DateTime.Now.Month >= 4 && System.DateTime.Now.Month <= 12)
                lcFinancialYear = Convert.ToString(System.DateTime.Now.Year) + "-" + Convert.ToString(System.DateTime.Now.Year + 1);
            else
                lcFinancialYear = Convert.ToString(System.DateTime.Now.Year - 1) + "-" + Convert.ToString(System.DateTime.Now.Year);
            User.DataString = System.Configuration.ConfigurationManager.AppSettings["DBName"];
            mUsername = System.Configuration.ConfigurationManager.AppSettings["username"];
            mPassword = System.Configuration.ConfigurationManager.AppSettings["password"];
            User.LoginName = mUsername;
            User.Password = EncryptionUtility.Encrypt(mPassword);
            User.CISDISABLEMASK = "Y";
            ListContainer vArraylistResponse = new ListContainer();

            ReportHoldingDAL vBoHoldingDal = new ReportHoldingDAL(User);

            DataSet ms_DataSet = new DataSet();
            // A null DataSet ends the run with an "ERROR" string instead of a socket reply;
            // otherwise tables 1 and 3 are read by position, as in GetHoldingForPreview.
            DataSet vMobileBoHoldingDataSet = vBoHoldingDal.SchedulerHolding(vNFIRMNUMBER, Convert.ToDateTime(VHoldingDate), lcFinancialYear);
            if (vMobileBoHoldingDataSet == null)
                return "ERROR No data in User layout ";
 
            else
            {
                // The computed financial year is stamped on every row and passed again to the PDF
                // step.
                List<Model.Reports.ReportHoldingSC> mReportHoldingSCList = FillReportHoldingSC(vMobileBoHoldingDataSet.Tables[1], lcFinancialYear, User.CISDISABLEMASK);
                string mReportNotes = BLLHelper.GetReportsNotes(vMobileBoHoldingDataSet.Tables[3], "");

                string mgenerateholding = string.Empty;
                string mfilelocation = string.Empty;
                string mfilenm = string.Empty;
                string mFilenmList = string.Empty;
                {
                    
                // The DAL's result is turned into a string and split on '~'. It must have at least
                // three parts, read as the output folder, the list-file name and a file-name list.
                string[] mgenerateholdingfile = System.Convert.ToString(vBoHoldingDal.SchedulerHoldingpdf(vNFIRMNUMBER, Convert.ToDateTime(VHoldingDate), lcFinancialYear, mReportHoldingSCList, mReportNotes)).Split('~');
                if (mgenerateholdingfile != null && mgenerateholdingfile.Count() > 2)
                {
                    mfilelocation = mgenerateholdingfile[0];
                    mfilenm = mgenerateholdingfile[1];
                    mFilenmList = mgenerateholdingfile[2];
                }
                else
                    return "ERROR " + mgenerateholdingfile[0];
                }

                // ZipFiles reads the list file in that folder and writes the statements, plus the
                // list file itself, into log\Uploads\data.zip under the application directory.
                ZipFiles(mfilelocation, mfilenm);

                string lclDatFileCodeIpAddress = string.Empty;

                short lncounter = 0;

                // getHostType fills the outgoing message, the server IP address and lncounter,
                // which is used as the TCP port. "Remote" replaces the message with one that
                // points at data.zip and the download URL, and "Local" keeps the message
                // getHostType supplied. Any other result is returned to the caller without
                // sending.
                string lcGetHostType = BLLHelper.getHostType(User, out mgenerateholding, out lclDatFileCodeIpAddress, out lncounter);

                if (lcGetHostType == "Remote")
                {
                    string filenm = "data";

                    // The message fields are '~'-separated: zip name, list-file name, file-name
                    // list, download URL, two empty fields, CD-01, and the <EOF> marker. The zip
                    // name "data.zip" matches the fixed archive name that ZipFiles writes.
                    mgenerateholding = filenm + ".zip~" + mfilenm + "~" + mFilenmList + "~" + tcDownloadurl + "~~~CD-01~<EOF>";
                }
                else if (lcGetHostType != "Local")
                    return lcGetHostType;


                // The full message is written to the MobileHoldingcllist log before sending.
                WriteMessageLog("WPF", "MobileHoldingcllist", "Path" + mgenerateholding);
                
               
                // The scheduler's result is the socket outcome: "99~" plus the server reply, or
                // "01~" plus error text.
                string vResultSocket = SocketClient(mgenerateholding, lclDatFileCodeIpAddress, lncounter);
                return vResultSocket;
            }

        }


        /// <summary>
        /// Makes one synchronous TCP request and reads one reply. The message is encoded as ASCII,
        /// so any non-ASCII character goes out as '?'. The reply comes from a single Receive into a
        /// 1024-byte buffer, so only what arrives in that first read, at most 1024 bytes, is
        /// returned. Failures come back as "01~" strings rather than exceptions.
        /// </summary>
        public string SocketClient(string lcMessage, string lcIPAddress, int lnPort)
        {
            string lcResponse = string.Empty;
            try
            {


                // Data buffer for incoming data.
                byte[] lcBytes = new byte[1024];


                // Establish the remote endpoint for the socket.
                IPAddress lclpAdr = IPAddress.Parse(lcIPAddress);
                // lcIPAddress must be a literal IP address, since IPAddress.Parse does not resolve
                // host names. A FormatException or an out-of-range port is caught by the outer
                // catch and returned as "01~" plus its message.
                IPEndPoint ipEndPoint = new IPEndPoint(lclpAdr, lnPort);

                // Create a TCP/IP  socket.
                Socket sender = new Socket(lclpAdr.AddressFamily,
                    SocketType.Stream, ProtocolType.Tcp);

                // Connect the socket to the remote endpoint. Catch any errors.
                try
                {
                    sender.Connect(ipEndPoint);
                    // Encode the data string into a byte array.
                    byte[] msg = System.Text.Encoding.ASCII.GetBytes(lcMessage);

                    // Send the data through the socket.
                    int bytesSent = sender.Send(msg);
                    // Receive the response from the remote device.
                    int bytesRec = sender.Receive(lcBytes);
                    // A peer that closes without replying makes Receive return 0, so the result is
                    // just "99~".
                    lcResponse = System.Text.Encoding.ASCII.GetString(lcBytes, 0, bytesRec);
                    // Release the socket.
                    sender.Shutdown(SocketShutdown.Both);

                }
                catch (SocketException socketEx)
                {
                    // Socket failures report only the SocketErrorCode name after the fixed text.
                    return "01~" + "An error occurred when attempting to access the socket. " + socketEx.SocketErrorCode;

                }
                catch (ObjectDisposedException)
                {
                    return "01~" + "The Socket has been closed.";

                }
                catch (System.Security.SecurityException)
                {
                    return ("01~" + "A caller higher in the call stack does not have permission for the requested operation.");

                }
                catch (Exception exMessage)
                {
                    return "01~" + exMessage.Message;
                }
                finally
                {
                    sender.Close();
                }

            }
            catch (Exception ex)
            {
                return "01~" + ex.Message;
            }

            return "99~" + lcResponse;
        }
        /// <summary>
        /// Reads the '~'-delimited list file, taking field 2 of each non-blank line as the client
        /// id and field 9 as the file name. It zips one statement path per file row plus the
        /// list file itself. It returns false when the list file is missing or ReadXml infers no
        /// table, and true after the zip is written. Lines with fewer than ten fields make
        /// fields[9] throw.
        /// </summary>
        private bool ZipFiles(string lcFileLocation, string lcDatFileName)
        {
            Dictionary<string, string> mLoGinValues = null;
            DataSet vDataSet = new DataSet();
            FileInfo fileInf1 = new FileInfo(lcFileLocation + lcDatFileName);

            if (fileInf1.Exists)
            {
                string lcfilelocation = lcFileLocation;
                DataTable vDataTable = new DataTable();
                string[] lines = File.ReadAllLines(lcfilelocation + lcDatFileName);
                // Routing the pairs through XML lets DataSet.ReadXml infer a "rows" table with
                // ClientId and FileName columns, which the distinct view and the Select filter
                // below then work on.
                var lXMLItems = new XElement("Test",
                                from items in lines
                                let fields = items.Split('~')
                                where !string.IsNullOrWhiteSpace(items.Trim())
                                select
                                    new XElement("rows",
                                        new XElement("ClientId", fields[2]),
                                        new XElement("FileName", fields[9])
                                        )
                        );
                vDataSet.ReadXml(new StringReader(lXMLItems.ToString()));
                if (vDataSet.Tables.Count == 0)
                    return false;
                vDataTable = vDataSet.Tables[0];

                // The array is sized to the row count plus one. That leaves room for one path per
                // row, and for the list file in the last slot.
                string[] filearraylist = new string[1];
                filearraylist[0] = @"";
                Array.Clear(filearraylist, 0, filearraylist.Length);
                Array.Resize(ref filearraylist, vDataTable.Rows.Count+1);


                string mfilecodeOrignal = " ";
                int filearrayorder = 0;
                // Distinct client ids come from DefaultView.ToTable(true, ...); each id's rows are
                // found with a Select filter that puts the id in single quotes.
                foreach (DataRow mClient in vDataTable.DefaultView.ToTable(true, "ClientId").Rows)
                {
                    DataRow[] mfilesnm = vDataTable.Select("ClientId='" + mClient.Field<string>("ClientId") + "'");

                    // The client code drops the first and last characters of the stored id, so a
                    // value of length n yields its middle n-2 characters.
                    mfilecodeOrignal = mClient.Field<string>("ClientId").Substring(1);
                    WriteMessageLog("WPF", "MobileHoldingcllist", "mfilecodeOrignal" + mfilecodeOrignal);

                    mfilecodeOrignal = mfilecodeOrignal.Substring(0, mfilecodeOrignal.Length - 1);
                    WriteMessageLog("WPF", "MobileHoldingcllist", "mfilecodeOrignal-1" + mfilecodeOrignal);

                    for (int k = 0; k < mfilesnm.Length; k++)
                    {
                        // File names are trimmed the same way, losing their first and last
                        // characters.
                        string Filename = mfilesnm[k].Field<string>("FileName").Substring(1);

                        WriteMessageLog("WPF", "MobileHoldingcllist", "mfilenm1" + mfilesnm[k].Field<string>("FileName"));
                        WriteMessageLog("WPF", "MobileHoldingcllist", "mfilenm2" + Filename);

                        Filename = Filename.Substring(0, Filename.Length - 1);

                        WriteMessageLog("WPF", "MobileHoldingcllist", "mfileNM3" + Filename);

                        // The cleaned name is cut to start at the first occurrence of the client
                        // code, so any folder prefix before it is discarded. With code "ABC",
                        // "dir\ABC_1.pdf" becomes "ABC_1.pdf", and lcFileLocation is then put in
                        // front. If the code does not occur, IndexOf gives -1 and Substring
                        // throws.
                        Filename = Filename.Substring(Filename.IndexOf(mfilecodeOrignal));
                        WriteMessageLog("WPF", "MobileHoldingcllist", "mfilenm3" + Filename);
                        Filename = lcFileLocation + Filename;
                        // Collapses every doubled backslash to one, covering joins where both the
                        // folder and the name supply a backslash.
                        Filename = Filename.Replace(@"\\",@"\");
                        filearraylist[filearrayorder] = @Filename;
                        // The slot index advances once per file row.
                        filearrayorder = filearrayorder + 1;
                    }
                }
                string DatFileNM = (lcFileLocation + lcDatFileName).Replace(@"\\",@"\");
                // The list file goes after the client files, so the archive carries it too.
                filearraylist[filearrayorder] = @DatFileNM;

                // The archive path is fixed under the application's base directory, so each run
                // writes to the same data.zip.
                AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\data.zip", filearraylist);
            }
            else
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Adds all the given files at the archive root (an empty directory-in-archive), sets the
        /// fastest compression level and saves to vZipPath. Any DotNetZip or I/O exception is
        /// rethrown unchanged to ZipFiles and from there to SchedulerHolding.
        /// </summary>
        private  void AddFilesToZip(string vZipPath, string[] vFilePath)
        {
            try
            {
                using (ZipFile mZipFile = new ZipFile())
                {
                    mZipFile.AddFiles(vFilePath, string.Empty);
                    mZipFile.CompressionLevel = Ionic.Zlib.CompressionLevel.BestSpeed;
                    mZipFile.Save(vZipPath);
                    mZipFile.Dispose();
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Fills

        /// <summary>
        /// Fill the List with all BO
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        private static List<ReportGlobHoldSC> FillGlobBoHoldingwithvalue(DataTable vDataTable)
        {
            // Reads the columns whose names end in VALUE into the ReportGlobHoldSC properties, and
            // sets only firm number and BO id besides. Column and property names do not mirror
            // each other: NREMATLOCK comes from NLOCKINREMATVALUE and NPLEDGEESETUP from
            // NPLSETUPVALUE. An empty table gives null.
            List<ReportGlobHoldSC> lmReportGlobHoldSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            lmReportGlobHoldSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportGlobHoldSC
            {
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                NFREE = BLLConverter.GetDouble(dr, "NFREEVALUE"),
                NLOCKIN = BLLConverter.GetDouble(dr, "NLOCKINVALUE"),
                NPLEDGE = BLLConverter.GetDouble(dr, "NPLEDGEVALUE"),
                NEARMARKED = BLLConverter.GetDouble(dr, "NEARMARKEDVALUE"),
                NSAFEKEEP = BLLConverter.GetDouble(dr, "SAFEKEEPVALUE"),
                NREMATPEND = BLLConverter.GetDouble(dr, "NREMATPENDVALUE"),
                NPLEDGORSETUP = BLLConverter.GetDouble(dr, "NPLEDGEORVALUE"),
                NREMATLOCK = BLLConverter.GetDouble(dr, "NLOCKINREMATVALUE"),
                NDEMATPENDVAR = BLLConverter.GetDouble(dr, "NDEMATPENDVALUE"),
                NDEMATCLOSE = BLLConverter.GetDouble(dr, "NDEMATCLOSEVALUE"),
                NLENDING = BLLConverter.GetDouble(dr, "NLENDINGVALUE"),
                NPLEDGEESETUP = BLLConverter.GetDouble(dr, "NPLSETUPVALUE"),
               

            }).ToList();

            return lmReportGlobHoldSC;
        }
        /// <summary>
        /// Fill the List with all BO
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        private static List<ReportGlobHoldSC> FillBoGlobHolding(DataTable vDataTable)
        {
            // Maps the full BO holding row, address and status columns included, with no masking
            // helper applied, so e-mail and telephone go out as stored. An empty table gives null,
            // which GetGlobBoHolding turns into a null response.
            List<ReportGlobHoldSC> lmReportGlobHoldSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            lmReportGlobHoldSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new ReportGlobHoldSC
            {
                CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                CCLIENTCOUNTRY = BLLConverter.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTFAXNO = BLLConverter.GetString(dr, "CCLIENTFAXNO"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                CGROUPCODE = BLLConverter.GetString(dr, "CGROUPCODE"),
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                CSETTLEMENTID = BLLConverter.GetString(dr, "CSETTLEMENTID"),
                DHOLDINGDATE = BLLConverter.GetDateTime(dr, "DHOLDINGDATE"),
                DMRKDATE = BLLConverter.GetDateTime(dr, "DMRKDATE"),
                NAMT = BLLConverter.GetDouble(dr, "NAMT"),
                NBAL = BLLConverter.GetDouble(dr, "NBAL"),
                NCURRENTBAL = BLLConverter.GetDouble(dr, "NCURRENTBAL"),
                NDEMATCLOSE = BLLConverter.GetDouble(dr, "NDEMATCLOSE"),
                NDEMATPENDVAR = BLLConverter.GetDouble(dr, "NDEMATPENDVAR"),
                NEARMARKED = BLLConverter.GetDouble(dr, "NEARMARKED"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NFREE = BLLConverter.GetDouble(dr, "NFREE"),
                NLENDING = BLLConverter.GetDouble(dr, "NLENDING"),
                NLOCKIN = BLLConverter.GetDouble(dr, "NLOCKIN"),
                NPLEDGE = BLLConverter.GetDouble(dr, "NPLEDGE"),
                NPLEDGEESETUP = BLLConverter.GetDouble(dr, "NPLEDGEESETUP"),
                NPLEDGORSETUP = BLLConverter.GetDouble(dr, "NPLEDGORSETUP"),
                NRATE = BLLConverter.GetDouble(dr, "NRATE"),
                NREMATLOCK = BLLConverter.GetDouble(dr, "NREMATLOCK"),
                NREMATPEND = BLLConverter.GetDouble(dr, "NREMATPEND"),
                NSAFEKEEP = BLLConverter.GetDouble(dr, "NSAFEKEEP"),
                CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                CDIGITALSTATUS=BLLConverter.GetString (dr,"CDIGITALSTATUS"),
                CEASIFACILITY=BLLConverter.GetString (dr,"CEASIFACILITY"),              
                COMITBOHOLDINGSTATEMENT=BLLConverter.GetString (dr,"COMITBOHOLDINGSTATEMENT"),

            }).ToList();

            return lmReportGlobHoldSC;
        }

        /// <summary>
        /// Fill the detail of BO holding from datatabse.
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        private static List<SelectedClientSC> FillBoHoldingSingle(DataTable vDataTable)
        {
            // An empty table gives null; otherwise each row becomes one SelectedClientSC with its
            // identity, address and status columns copied as strings.
            List<SelectedClientSC> SelectedClientSC = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            SelectedClientSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new SelectedClientSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                cNoHolding = BLLConverter.GetString(dr, "cNoHolding"),
                cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                cPClientAddress1 = BLLConverter.GetString(dr, "cPClientAddress1"),
                cEasiFacility = BLLConverter.GetString(dr, "cEasiFacility"),
                cOmitBoHoldingStatement = BLLConverter.GetString(dr, "cOmitBoHoldingStatement"),
                cDigitalStatus = BLLConverter.GetString(dr, "cDigitalStatus"),
                cdpinternalreferenceno = BLLConverter.GetString(dr, "cdpinternalreferenceno")
            }).ToList();

            return SelectedClientSC;
        }

        public static List<vwRptReportNoteSC> FillvwRptReportNote(DataTable vDataTable)
        {
            // Never returns null for a table with no rows: an empty table gives an empty list.
            // Each row carries up to six note lines, cNotes1 to cNotes6, keyed by firm number and
            // nCode.
            List<vwRptReportNoteSC> vRptReportNoteSC = new List<vwRptReportNoteSC>();
            vRptReportNoteSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.vwRptReportNoteSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                nCode = BLLConverter.GetInt32(dr, "nCode"),
                cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                cNotes2 = BLLConverter.GetString(dr, "cNotes2"),
                cNotes3 = BLLConverter.GetString(dr, "cNotes3"),
                cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                cNotes6 = BLLConverter.GetString(dr, "cNotes6"),
            }).ToList();

            return vRptReportNoteSC;


        }
        /// <summary>
        /// Get Client List to be shown to print on output like Printer , Pdf etc.
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public static List<vwRptClientListSC> FillvwRptClientList(DataTable vDataTable)
        {
            // Copies client identity, address and status columns as stored; unlike
            // FillvwRptClientAddrSC, no masking helper is applied to e-mail or phone. An empty
            // table gives an empty list.
            List<vwRptClientListSC> mRptGlobBillClientListSC = new List<vwRptClientListSC>();

            mRptGlobBillClientListSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new vwRptClientListSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cEmailAddress = BLLConverter.GetString(dr, "cEmailAddress"),
                cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                cLDClientCode = BLLConverter.GetString(dr, "cLDClientCode"),
                cClientCityPin = BLLConverter.GetString(dr, "cClientCityPin"),
                cClientStateCountry = BLLConverter.GetString(dr, "cClientStateCountry"),
                cClientPhoneFaxno = BLLConverter.GetString(dr, "cClientPhoneFaxno"),
                cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                cCustomerStatus = BLLConverter.GetString(dr, "cCustomerStatus"),
                cCustomerSubStatus = BLLConverter.GetString(dr, "cCustomerSubStatus"),
                cDpStatusDescription = BLLConverter.GetString(dr, "cDpStatusDescription"),
                cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
            }).ToList();

            return mRptGlobBillClientListSC;
        }
        public static List<vwRptGlobBillClientListSC> FillvwRptGlobClientList(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
            // Fits the combined columns into the split-field vwRptGlobBillClientListSC shape. City
            // takes cClientCityPin, state takes cClientStateCountry, and telephone takes the
            // combined cClientPhoneFaxno. Country, pin code and fax are set to a single space.
            mRptGlobBillClientListSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new vwRptGlobBillClientListSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                cClientCity = BLLConverter.GetString(dr, "cClientCityPin"),
                cClientState = BLLConverter.GetString(dr, "cClientStateCountry"),
                cClientCountry = " ",
                cClientPinCode = " ",
                cClientTelePhoneno = BLLConverter.GetString(dr, "cClientPhoneFaxno"),
                cClientFaxno =" ",
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                cFamilyName = BLLConverter.GetString(dr, "cFamilyName")
            }).ToList();
            return mRptGlobBillClientListSC;
        }
        /// <summary>
        /// Populate client address data from the data table.
        /// </summary>
        /// <param name="vDataTable"></param>
        /// <returns></returns>
        public static List<vwRptClientAddrSC> FillvwRptClientAddrSC(DataTable vDataTable, string vUser)
        {
            // vUser is the mask flag passed to getemail, getpan and getmobile. E-mail and PAN keep
            // unmasked copies in their Original fields, while the phone/fax value has only the
            // masked form. Firm number and PAN go through the Try readers; the other columns use
            // the plain ones.
            List<vwRptClientAddrSC> vRptClientAddrSC = new List<vwRptClientAddrSC>();
            vRptClientAddrSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.vwRptClientAddrSC
            {
                nFirmnumber = BLLConverter.TryGetInt32(dr, "nFirmnumber"),
                cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                cFamilyName = BLLConverter.GetString(dr, "cFamilyNAME"),
                cClientName = BLLConverter.GetString(dr, "cClientName"),
                cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                cEmailAddress = ReportHoldingBLL.getemail(BLLConverter.GetString(dr, "cEmailAddress"),vUser),
                cEmailAddressOriginal = BLLConverter.GetString(dr, "cEmailAddress"),
                cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                cLDClientCode = BLLConverter.GetString(dr, "cLDClientCode"),
                cClientItPan = ReportHoldingBLL.getpan(BLLConverter.TryGetString(dr, "cITPanNumber"),vUser),
                cClientItPanOriginal = BLLConverter.TryGetString(dr, "cITPanNumber"),
                cClientCityPin = BLLConverter.GetString(dr, "cClientCityPin"),
                cClientStateCountry = BLLConverter.GetString(dr, "cClientStateCountry"),
                cClientPhoneFaxno = ReportHoldingBLL.getmobile(BLLConverter.GetString(dr, "cClientPhoneFaxno"),vUser),
                cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                cCustomerStatus = BLLConverter.GetString(dr, "cCustomerStatus"),
                cCustomerSubStatus = BLLConverter.GetString(dr, "cCustomerSubStatus"),
                cDpStatusDescription = BLLConverter.GetString(dr, "cDpStatusDescription"),
                cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                ccustomercategory= BLLConverter.GetString(dr,"ccustomercategory"),
                cguardianname=BLLConverter.GetString(dr,"cguardianname"),
                cEmailAddressCC = BLLConverter.GetString(dr, "cEmailAddressCC"),
                cEmailAddressBCC = BLLConverter.GetString(dr, "cEmailAddressBCC")
                

            }).ToList();

            return vRptClientAddrSC;
        }

        public static List<vwRptClHoldingReportSC> FillvwClHoldingReportSC(DataTable vDataTable)
        {
            List<vwRptClHoldingReportSC> vRptClHoldingReportSC = new List<vwRptClHoldingReportSC>();
            // A null table gives an empty list rather than null.
            if (vDataTable != null)
            {
                // The column names are read once, before the per-row projection, and passed to
                // TryGetNullableDouble for NBAL; cisinlisteddescription goes through TryGetString.
                string[] mColumnNames = BLLConverter.GetColumnNames(vDataTable);
                vRptClHoldingReportSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new Model.Reports.vwRptClHoldingReportSC
                {
                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                    cIsincode = BLLConverter.GetString(dr, "cIsincode"),
                    cIsinshortname = BLLConverter.GetString(dr, "cIsinshortname"),
                    cSettlementId = BLLConverter.GetString(dr, "cSettlementId"),
                    cHoldingtypeDescription = BLLConverter.GetString(dr, "cHoldingtypeDescription"),
                    nHoldingQty = BLLConverter.GetDouble(dr, "nHoldingQty"),
                    nRate = BLLConverter.GetNullableDouble(dr, "nRate"),
                    nAmt = BLLConverter.GetNullableDouble(dr, "nAmt"),
                    nHoldingtype = BLLConverter.GetInt32(dr, "nHoldingtype"),
                    cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                    dholdingdate = BLLConverter.GetDateTime(dr, "dholdingdate"),
                    NBAL = BLLConverter.TryGetNullableDouble(dr, "NBAL", mColumnNames),
                    cisinlisteddescription = BLLConverter.TryGetString(dr, "cisinlisteddescription"),


                }).ToList();
            }
            return vRptClHoldingReportSC;
        }

        public static List<vwRptBoHoldLedgerSC> FillvwBoHoldLedgerSC(DataTable vDataTable)
        {
            // Builds one ledger balance per account code, with POA; an empty table gives an empty
            // list.
            List<vwRptBoHoldLedgerSC> vwRptBoHoldLedgerSC = new List<vwRptBoHoldLedgerSC>();
            vwRptBoHoldLedgerSC = vDataTable.Rows.Cast<DataRow>().Select(dr => new vwRptBoHoldLedgerSC
            {
                nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                cAccountcode = BLLConverter.GetString(dr, "cAccountcode"),
                nBal = BLLConverter.GetDouble(dr, "nBal"),
                cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
            }).ToList();

            return vwRptBoHoldLedgerSC;


        }
        #endregion

       
        /// <summary>
        /// Save reprot layout as file 
        /// </summary>
        /// <returns></returns>
        public string SaveLayoutDetails(string vReportCode,string vReportName, string vfile)
        {
            string returnValue=null;
           
            // Hands the code, name and layout content to the DAL under the current user and
            // returns the DAL's string unchanged; no checks are made here.
            returnValue = new ReportHoldingDAL(CurrUserObj).SaveLayoutDetails(vReportCode,vReportName, vfile);
            

            return returnValue;
        }

        public Model.ServiceResponse GetLayoutDetails(int vFirmNumber)
        {            
            Model.ServiceResponse vServiceRequest = null;
            ListContainer vListContainer = null;

            System.Data.DataTable vDbDataReader = new System.Data.DataTable();
            List<LayoutImageSC> LayoutImageSCList = new List<LayoutImageSC>();
            vListContainer = new ListContainer();


            ReportHoldingDAL vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            
                vDbDataReader = vReportHoldingDAL.GetLayoutDetails(vFirmNumber);
                // The response always holds exactly one container entry, the layout list, which
                // stays empty rather than null when the firm has no layouts.
                if (vDbDataReader.Rows.Count > 0)
                {

                    LayoutImageSCList = FillLayoutImages(vDbDataReader);
                }
                vListContainer.AddCollection(new object[] { LayoutImageSCList });

           
           
            vServiceRequest = BLLCompressor.Serialize<ListContainer>(ref vListContainer);
                return vServiceRequest;
        }


        private static List<LayoutImageSC> FillLayoutImages(DataTable mDbDataReader)
        {
            List<LayoutImageSC> vLayoutImageSCList = null;

            // PBLOBIMAGE is cast directly to byte[], so a DBNull image makes the cast throw
            // InvalidCastException; the other columns go through BLLConverter.
            vLayoutImageSCList = mDbDataReader.Rows.Cast<DataRow>().Select(dr => new LayoutImageSC
            {
                ReportCode = BLLConverter.GetInt32(dr, "NREPORTID"),
                ReportName = BLLConverter.GetString(dr, "CREPORTNAME"),
                ImageData = (Byte[])dr["PBLOBIMAGE"],
                PBLOBSTRING = BLLConverter.GetString(dr, "PBLOBSTRING")
            }).ToList();

            return vLayoutImageSCList;
        }
        private void WriteMessageLog(string lcExchange, string lcFileCode, string lcMessage)
        {
            // The time uses "hh", a 12-hour clock with no AM/PM marker, and lcExchange is joined
            // to "Date :" without a space.
            string lcLogMessage = lcExchange + "Date : " + System.DateTime.Today.ToString("dd/MM/yyyy") +
                " Time : " + System.DateTime.Now.ToString("hh:mm:ss") + " Message : " + lcMessage;

            // Gives one log file per file code per day under log\Err in the application directory,
            // named SendMailMessageLog, then the code, then the day as ddMMyyyy. The folder must
            // already exist, since File.Open does not create directories.
            string lcFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\log\\Err\\SendMailMessageLog" + lcFileCode + System.DateTime.Today.ToString("ddMMyyyy") + ".log";
            // Append mode adds to the end of the day's file, and FileShare.ReadWrite lets other
            // writers open the same file at the same time.
            FileStream fileStream = File.Open(lcFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
            using (var mStreamWriter = new StreamWriter(fileStream))
            {
                mStreamWriter.WriteLine(lcLogMessage);
                mStreamWriter.Close();
            }
        }
   }
}
