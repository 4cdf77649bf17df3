/*
 * Builds holding, transaction-statement and layout report data for the service layer. Most data
 * methods create a ReportHoldingDAL from the current user, read a DataTable or DataSet, map its
 * rows into model lists through BLLConverter and pack them with BLLCompressor.Serialize, often
 * inside a ListContainer whose add order sets the order of the lists. The static get* helpers mask
 * phone numbers, emails and tax IDs unless the mask-disable flag is "Y". The row mappers call them
 * with the user's CISDISABLEMASK and keep unmasked copies in *Original fields where those exist.
 * Empty results are reported through DAL.DALException.SendMessage. SchedulerHolding works apart
 * from the stored user: it builds its own user from app settings, has the DAL write report files,
 * zips them with ZipFiles and AddFilesToZip, and mostly returns the reply that SocketClient gets
 * back.
 */
using BelmeRa.Model.Reports;
using BelmeRa.Model;
using DAL.Reports;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using System;
using System.Configuration;
using BelmeRa.Model.Authentication;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using Ionic.Zlib;
using Ionic.Zip;
using System.Xml.Linq;


namespace BLL.Reports
{
    /// <summary>
    /// The only state is CurrUserObj; the masking helpers and row mappers are static and read only
    /// their arguments.
    /// </summary>
    public sealed class ReportHoldingBLL
    {
        /// <summary>
        /// Set only by the one-argument constructor. Each ReportHoldingDAL made here receives it,
        /// and its CISDISABLEMASK chooses masking in the preview and print paths. SchedulerHolding
        /// is the exception, because its local variable of the same name hides this property.
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }
        public ReportHoldingBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Leaves CurrUserObj null. That suits the static helpers, SocketClient and
        /// SchedulerHolding, but methods that pass the user to the DAL or read its mask flag need
        /// the other constructor.
        /// </summary>
        public ReportHoldingBLL()
        {
        }

        /// <summary>
        /// Masks only values that contain "Tel No.". The number after the 8-character prefix "Tel
        /// No. " keeps its last four characters and the rest become stars, while text after the
        /// number, such as a fax part, is kept. Values without the prefix, blank values, the bare
        /// "Tel No." and any call with ISDISABLEMASK "Y" come back unchanged.
        /// </summary>
        public static string getmobile(string cmobile, string ISDISABLEMASK)
        {

            try
            {
                string cclientmobile = cmobile;
                if (ISDISABLEMASK == "Y")
                    return cmobile;
                if (String.IsNullOrWhiteSpace(cmobile))
                    return cmobile;
                if (cmobile == "Tel No.")
                    return cmobile;
                // Substring starts at 8, just past "Tel No. " including its space. With " Fax :  "
                // present, the length is IndexOf('F') - 9, which ends before the space in front of
                // the first capital F. For "Tel No. 9876543210 Fax :  1234" the F is at 19, so the
                // length is 10 and the number is "9876543210". Without a fax part, the rest of the
                // string is taken.
                if (cmobile.Contains("Tel No."))
                    cclientmobile = cmobile.Substring(8, cmobile.Contains(" Fax :  ") ? cmobile.IndexOf('F') - 9 : cmobile.Length - 8);
                string mclientmobile = string.Empty;
                if (cclientmobile.Length > 4 && cmobile.Contains("Tel No."))
                {
                    // Trace: "9876543210" has trimmed length 10, which gives six stars plus
                    // "3210". Then cmobile.Substring(18) appends " Fax :  1234", so the result is
                    // "Tel No.******3210 Fax :  1234". The space after "Tel No." is not carried
                    // over.
                    mclientmobile = "Tel No." + "".PadLeft(cclientmobile.Trim().Count() - 4, '*') + cclientmobile.Substring(cclientmobile.Trim().Length - 4)
                        + cmobile.Substring(cclientmobile.Trim().Length + 8);
                }
                else
                    mclientmobile = cmobile;
                return mclientmobile;
            }
            catch (Exception ex)
            {
                // Any exception raised while slicing the string is rethrown as a FaultException
                // whose text is the full ToString output of the original exception.
                throw new FaultException(string.Empty.ToString() + ex);
            }
        }

        /// <summary>
        /// Applies the same rules as getmobile to "Tel No." values. In addition, a value without
        /// the prefix that is longer than four characters is masked down to its last four
        /// characters.
        /// </summary>
        public static string getOnlymobile(string cmobile, string ISDISABLEMASK)
        {

            try
            {
                string cclientmobile = cmobile;
                if (ISDISABLEMASK == "Y")
                    return cmobile;
                if (String.IsNullOrWhiteSpace(cmobile))
                    return cmobile;
                if (cmobile == "Tel No.")
                    return cmobile;
                if (cmobile.Contains("Tel No."))
                    cclientmobile = cmobile.Substring(8, cmobile.Contains(" Fax :  ") ? cmobile.IndexOf('F') - 9 : cmobile.Length - 8);
                string mclientmobile = string.Empty;
                if (cclientmobile.Length > 4 && cmobile.Contains("Tel No."))
                {
                    mclientmobile = "Tel No." + "".PadLeft(cclientmobile.Trim().Count() - 4, '*') + cclientmobile.Substring(cclientmobile.Trim().Length - 4)
                        + cmobile.Substring(cclientmobile.Trim().Length + 8);
                }
                else if (cclientmobile.Length > 4)
                {
                    // Example: "9876543210" becomes "******3210". Unlike the "Tel No." branch, the
                    // untrimmed length is used for both the stars and the kept tail.
                    mclientmobile = "".PadLeft(cclientmobile.Count() - 4, '*') + cclientmobile.Substring(cclientmobile.Length - 4);
                }
                return mclientmobile;
            }
            catch (Exception ex)
            {
                throw new FaultException(string.Empty.ToString() + ex);
            }
        }

        /// <summary>
        /// Masks the phone part like getmobile and then appends cfax untouched. A blank phone, the
        /// bare "Tel No." or ISDISABLEMASK "Y" returns the plain concatenation cmobile + cfax.
        /// </summary>
        public static string getmobilefax(string cmobile, string cfax, string ISDISABLEMASK)
        {
            try
            {
                string cclientmobile = cmobile;
                string cclientfax = cfax;
                if (ISDISABLEMASK == "Y")
                    return cmobile + cfax;
                if (String.IsNullOrWhiteSpace(cmobile))
                    return cmobile + cfax;
                if (cmobile == "Tel No.")
                    return cmobile + cfax;
                if (cmobile.Contains("Tel No."))
                {
                    // Everything after "Tel No. " counts as the number here, with no search for a
                    // fax part, so the fax is read from cfax rather than from inside cmobile.
                    cclientmobile = cmobile.Substring(8);
                }
                string mclientmobile = string.Empty;
                if (cclientmobile.Length > 4 && cmobile.Contains("Tel No."))
                {
                    mclientmobile = "Tel No." + "".PadLeft(cclientmobile.Trim().Count() - 4, '*') + cclientmobile.Substring(cclientmobile.Trim().Length - 4)
                        + cmobile.Substring(cclientmobile.Trim().Length + 8);
                }
                else
                    mclientmobile = cmobile;
                // Example: "Tel No. 9876543210" with cfax " Fax : 1234" gives "Tel No.******3210
                // Fax : 1234". The suffix taken from cmobile is empty because the number runs to
                // the end of the string.
                return mclientmobile + cfax;
            }
            catch (Exception ex)
            {
                throw new FaultException(string.Empty.ToString() + ex);
            }
        }

        /// <summary>
        /// Masks a tax ID by keeping the first two and last four characters. Values of six
        /// characters or fewer are returned unchanged.
        /// </summary>
        public static string getpan(string cpan, string ISDISABLEMASK)
        {
            string clientpan = cpan;
            if (ISDISABLEMASK == "Y")
                return cpan;
            else if (string.IsNullOrWhiteSpace(cpan))
                return cpan;
            else
            {
                string mclientpan = string.Empty;
                if (!string.IsNullOrWhiteSpace(clientpan) && clientpan.Length > 5)
                {
                    // Example: "ABCDEFGHIJ" (10 characters) keeps "AB", adds 10 - 6 = 4 stars and
                    // ends with "GHIJ", giving "AB****GHIJ". At exactly six characters zero stars
                    // are added, so the value is rebuilt unchanged.
                    mclientpan = clientpan.Substring(0, 2) + "".PadLeft(clientpan.Count() - 6, '*') + clientpan.Substring(clientpan.Length - 4);
                }
                else
                    mclientpan = cpan;
                return mclientpan;
            }
        }

        /// <summary>
        /// Masks the part of an email before '@' and keeps the domain from '@' onward. Values of
        /// four characters or fewer, blank values and ISDISABLEMASK "Y" return unchanged.
        /// </summary>
        public static string getemail(string cemail, string ISDISABLEMASK)
        {
            string clientemail = cemail;
            string email = string.Empty;
            if (ISDISABLEMASK == "Y")
                return cemail;
            else if (string.IsNullOrWhiteSpace(cemail))
                return cemail;
            else
            {
                if (clientemail.Length > 4)
                {
                    if (clientemail.Contains("@"))
                    {
                        if (clientemail.IndexOf('@') < 3)
                        {
                            email = email = "".PadLeft(clientemail.IndexOf('@'), '*') + clientemail.Substring(clientemail.IndexOf('@'));
                        }
                        else
                        {
                            email = clientemail.Substring(0, 2) + "".PadLeft(clientemail.IndexOf('@') - 2, '*') + clientemail.Substring(clientemail.IndexOf('@'));
                        }
                    }
                    else
                    {
                        // With no '@', the first two characters are kept and followed by stars to
                        // the original length. "abcdef" becomes "ab****".
                        email = clientemail.Length > 2 ? clientemail.Substring(0, 2) + "".PadRight(clientemail.Length - 2, '*') : "".PadRight(clientemail.Length, '*');
                    }
                }
                else
                    email = cemail;
                return email;
            }
        }


        /// <summary>
        /// Returns the global BO holding list for the criteria, or null when FillBoGlobHolding
        /// yields no list. Rows are copied as they come, with no masking of email or phone fields.
        /// </summary>
        public ServiceResponse GetGlobBoHolding(HoldingSC vHoldingSC)
        {

            List<ReportGlobHoldSC> mReportGlobHoldSCList = null;
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            DataTable tbl = null;
            tbl = TmpReportHoldingDal.GetGlobBoHolding(vHoldingSC);
            // A null or empty table goes to DALException.SendMessage before mapping.
            // FillBoGlobHolding reads tbl.Rows directly, so the mapping step needs a non-null
            // table.
            if (tbl == null || tbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mReportGlobHoldSCList = FillBoGlobHolding(tbl);
            if (mReportGlobHoldSCList != null)
                return BLLCompressor.Serialize<List<ReportGlobHoldSC>>(ref mReportGlobHoldSCList);
            else
                return null;
        }

        /// <summary>
        /// Reads the single-client holding rows for one BO code and date and returns them as a
        /// SelectedClientSC list. When the table has no rows there is no no-data message; the
        /// caller gets null instead.
        /// </summary>
        public ServiceResponse GetBoHoldingSingle(string vHoldingDate, string vBoCode, int vFirmnumber, bool vBranchLogin, string vUsername, string vFinancialyear)
        {
            List<SelectedClientSC> mSelectedClientSCList = null;
            DataTable tbl = null;
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            tbl = TmpReportHoldingDal.GetBoHoldingSingle(vHoldingDate, vBoCode, vFirmnumber, vBranchLogin, vUsername, vFinancialyear);
            mSelectedClientSCList = FillBoHoldingSingle(tbl);
            if (mSelectedClientSCList != null)
                return BLLCompressor.Serialize<List<SelectedClientSC>>(ref mSelectedClientSCList);
            else
                return null;
        }

        /// <summary>
        /// Returns the ISIN code and short-name list, or null when table 0 has no rows.
        /// </summary>
        public ServiceResponse GetISIN(string vISIN)
        {
            List<IsinSC> mIsinSCList = null;
            DataSet ds = null;
            string mIsin = string.Empty; // Default to Empty

            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            ds = TmpReportHoldingDal.GetISIN(mIsin);
            if (ds.Tables[0].Rows.Count == 0)
                return null;
            else
            {
                // AcceptChanges commits any pending row states. The mapping below reads only
                // values, so this does not change what is returned.
                ds.Tables[0].AcceptChanges();
                // The column cisinshortname, not an ISIN name column, fills CISINNAME.
                mIsinSCList = ds.Tables[0].Rows.Cast<DataRow>()
                    .Select(dr => new IsinSC
                    {
                        CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                        CISINNAME = BLLConverter.GetString(dr, "cisinshortname"),

                    }).ToList<IsinSC>();
                return BLLCompressor.Serialize<List<IsinSC>>(ref mIsinSCList);
            }
        }

        /// <summary>
        /// Deserialises the HoldingSC from the request and returns a ListContainer with the mapped
        /// rows of table 1 followed by the notes text built from table 3. Tables are read by
        /// position, so the DataSet from the DAL must have holding rows at index 1 and notes at
        /// index 3.
        /// </summary>
        public ServiceResponse GetHoldingForPreview(ServiceRequest vHoldingSC)
        {
            ListContainer container = new ListContainer();
            HoldingSC vHoldingSCLocal = BLLCompressor.DeSerialize<HoldingSC>(vHoldingSC);
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            DataSet ds = TmpReportHoldingDal.GetClientHoldingReport(vHoldingSCLocal);
            if (ds == null || ds.Tables[1].Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            // Masking follows the current user's CISDISABLEMASK, so this method needs a user from
            // the one-argument constructor.
            List<ReportHoldingSC> reportHoldingSC = FillReportHoldingSC(ds.Tables[1], vHoldingSCLocal.FinancialYear, CurrUserObj.CISDISABLEMASK);
            String NotesMessage = BLLHelper.GetReportsNotes(ds.Tables[3]);
            // The holding list is added before the notes string, and a reader of the container
            // finds them in that order.
            container.Add(reportHoldingSC);
            container.Add(NotesMessage);
            return BLLCompressor.Serialize<ListContainer>(ref container);
        }

        /// <summary>
        /// Maps holding rows into ReportHoldingSC and returns null for a null or empty table. vuser
        /// carries the mask-disable flag, not a user name. Its default " " is not "Y", so masking
        /// applies when a caller omits it.
        /// </summary>
        private static List<ReportHoldingSC> FillReportHoldingSC(DataTable vDataTable, String vFinanacialYear, String vuser = " ")
        {
            List<ReportHoldingSC> mReportHoldingSCList = null;
            if (vDataTable == null)
                return null;
            else if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // Phone, email and tax ID are masked through getmobile, getemail and getpan.
                // CEMAILADDRESSORIGINAL and CITPANNUMBERORIGINAL keep the raw email and tax ID;
                // the phone has no raw copy. INDEX comes from BLLHelper.ApplyIndex over the BO id,
                // and CFINANCIALYEAR is the year passed in, the same for every row.
                mReportHoldingSCList = vDataTable.Rows.Cast<DataRow>()
                   .Select(dr => new ReportHoldingSC
                   {
                       INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CCLIENTBOID")),
                       NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                       CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                       CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                       CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                       CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                       CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                       CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                       CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                       CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                       CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                       CCLIENTCITYPIN = BLLConverter.GetString(dr, "CCLIENTCITYPIN"),
                       CCLIENTSTATECOUNTRY = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRY"),
                       CCLIENTSTATECOUNTRYPIN = BLLConverter.GetString(dr, "CCLIENTSTATECOUNTRYPIN"),
                       CCLIENTPHONEFAXNO = getmobile(BLLConverter.GetString(dr, "CCLIENTPHONEFAXNO"), vuser),
                       CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                       CCLIENTSHNAME = BLLConverter.GetString(dr, "CCLIENTSHNAME"),
                       CCLIENTTHNAME = BLLConverter.GetString(dr, "CCLIENTTHNAME"),
                       CCUSTOMERSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSTATUS"),
                       CCUSTOMERSUBSTATUS = BLLConverter.GetString(dr, "CCUSTOMERSUBSTATUS"),
                       CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                       NBAL = BLLConverter.GetNullableDouble(dr, "NBAL"),
                       CCLIENTPOA = BLLConverter.GetString(dr, "CCLIENTPOA"),
                       CGUARDIANNAME = BLLConverter.GetString(dr, "CGUARDIANNAME"),
                       CCUSTOMERCATEGORY = BLLConverter.GetString(dr, "CCUSTOMERCATEGORY"),
                       CEMAILADDRESS = getemail(BLLConverter.GetString(dr, "CEMAILADDRESS"), vuser),
                       CEMAILADDRESSORIGINAL = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                       CEMAILADDRESSCC = BLLConverter.GetString(dr, "CEMAILADDRESSCC"),
                       CEMAILADDRESSBCC = BLLConverter.GetString(dr, "CEMAILADDRESSBCC"),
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
                       CITPANNUMBER = getpan(BLLConverter.GetString(dr, "CITPANNUMBER"), vuser),
                       CITPANNUMBERORIGINAL = BLLConverter.GetString(dr, "CITPANNUMBER"),
                       CFEESMAINCODE = BLLConverter.GetString(dr, "CFEESMAINCODE")

                   }).ToList();
                return mReportHoldingSCList;
            }
        }

        /// <summary>
        /// Get the calculated holding data ready to export in PDF/Printer
        /// as DataSet.
        /// </summary>
        /// <param name="vHoldingSC"></param>
        /// <returns></returns>
        public System.Data.DataSet GetHoldingReportDataPreview(HoldingSC vHoldingSC)
        {

            // Builds a DataSet with relations for report binding. Only the Preview output type
            // loads data here, so the relation steps below need REPORTOUTPUTTYPE set to Preview.
            var vReportHoldingDAL = new ReportHoldingDAL(CurrUserObj);
            System.Data.DataSet resultDataset = null;
           
                if (vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.Preview)
                {
                    // This is the same GetClientHoldingReport call the print paths use, but here
                    // the whole DataSet is returned for report binding instead of being mapped
                    // into lists.
                    resultDataset = vReportHoldingDAL.GetClientHoldingReport(vHoldingSC);
                    // Unlike the methods that read by position, this method tests table 0 for
                    // emptiness.
                    if (resultDataset.Tables[0].Rows.Count == 0)
                    {
                        DAL.DALException.SendMessage("No data found for this criteria.");
                    }
                }


                // The relations tie TblClientHolding to the address and ledger tables by BO id,
                // where the ledger's key column is cAccountcode, and to the report notes by firm
                // number. Passing false for createConstraints adds no unique or foreign-key
                // constraints, so repeated BO ids in the holding table are allowed. All four named
                // tables must be present, since Tables[...] returns null for a missing name.
                resultDataset.Relations.Add("clientdetails_clientAddress", resultDataset.Tables["TblClientHolding"].Columns["CCLIENTBOID"], resultDataset.Tables["TblAdress"].Columns["CCLIENTBOID"], false);
                resultDataset.Relations.Add("clientdetails_ClientLedger", resultDataset.Tables["TblClientHolding"].Columns["CCLIENTBOID"], resultDataset.Tables["TBLCDSLLEDGER"].Columns["cAccountcode"], false);

                resultDataset.Relations.Add("clientdetails_ReportNote", resultDataset.Tables["TblClientHolding"].Columns["NFIRMNUMBER"], resultDataset.Tables["TBLCDSLREPORTNote"].Columns["NFIRMNUMBER"], false);
            // The caller receives the DataSet with its three relations added; the rows stay in the
            // tables the DAL filled.
            return resultDataset;
        
        }

        /// <summary>
        /// Print and Email outputs read the named tables and return five lists in a fixed order.
        /// Every other output type reads tables 1 and 3 by index and returns the holding list plus
        /// the notes text.
        /// </summary>
        public ServiceResponse GetHoldingReportDataPrint(ServiceRequest vServiceRequest)
        {
            // The DAL is created once for either branch, and both branches call
            // GetClientHoldingReport with the same deserialised criteria.
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            HoldingSC vHoldingSC = BLLCompressor.DeSerialize<HoldingSC>(vServiceRequest);
            DataSet ds = null;
            ListContainer container = new ListContainer();
            if (vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.Print || vHoldingSC.REPORTOUTPUTTYPE == ReportOutputType.Email)
            {
                List<vwRptClientAddrSC> mRptClientAddrSCList = null;
                List<vwRptClHoldingReportSC> mRptClHoldingReportSCList = null;
                List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSCList = null;
                List<vwRptReportNoteSC> mvwRptReportNoteSC = null;
                List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC = null;
                ds = TmpReportHoldingDal.GetClientHoldingReport(vHoldingSC);
                // Address rows receive the user's mask flag, so emails, phones and tax IDs in this
                // list are masked unless the flag is "Y". The holding, ledger, note and client
                // lists carry their columns unmasked.
                mRptClientAddrSCList = FillvwRptClientAddrSC(ds.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);
                mRptClHoldingReportSCList = FillvwClHoldingReportSC(ds.Tables["TblClientHolding"]);
                mRptBoHoldLedgerSCList = FillvwBoHoldLedgerSC(ds.Tables["TBLCDSLLEDGER"]);
                mvwRptReportNoteSC = FillvwRptReportNote(ds.Tables["TBLCDSLREPORTNote"]);
                // The null list passed in is not read. FillvwRptGlobClientList builds and returns
                // a new list.
                mRptGlobBillClientListSC = FillvwRptGlobClientList(ds.Tables["TblClientList"], mRptGlobBillClientListSC);
                // The lists are added in the order address, holding, ledger, notes, client list.
                // This is the fixed order the summary refers to.
                container.AddCollection(mRptClientAddrSCList, mRptClHoldingReportSCList, mRptBoHoldLedgerSCList, mvwRptReportNoteSC, mRptGlobBillClientListSC);
                // The no-data test runs after the container is filled and looks only at the
                // holding list. Empty address or ledger lists do not trigger it.
                if (mRptClHoldingReportSCList == null || mRptClHoldingReportSCList.Count == 0)
                    DAL.DALException.SendMessage("No data for this criteria");
                if (container == null)
                {
                    return null;
                }
                else
                {
                    return BLLCompressor.Serialize<ListContainer>(ref container);

                }

            }
            else
            {
                // This branch matches GetHoldingForPreview: holding rows are read at index 1 and
                // notes at index 3. The difference is that both are added in one AddCollection
                // call.
                ds = TmpReportHoldingDal.GetClientHoldingReport(vHoldingSC);

                if (ds == null || ds.Tables[1].Rows.Count == 0)
                    DAL.DALException.SendMessage("No Data found for this criteria.");
                List<ReportHoldingSC> reportHoldingSC = FillReportHoldingSC(ds.Tables[1], vHoldingSC.FinancialYear, CurrUserObj.CISDISABLEMASK);
                String NotesMessage = BLLHelper.GetReportsNotes(ds.Tables[3]);
                container.AddCollection(reportHoldingSC, NotesMessage);
                return BLLCompressor.Serialize<ListContainer>(ref container);
            }
        }



        /// <summary>
        /// Returns holding, ledger and note lists for a HoldingSC passed directly rather than as a
        /// serialized request. Holding rows are mapped inline with GetDouble for rate and amount,
        /// and without the BO id, POA, balance and listed-description columns that
        /// FillvwClHoldingReportSC reads. Ledger rows likewise omit cClientPOA. There is no no-data
        /// message, so empty tables give empty lists.
        /// </summary>
        public ServiceResponse GetClHoldingReport(HoldingSC vHoldingSC)
        {
            ListContainer mClientHoldingReportContainer = null;
            List<vwRptClHoldingReportSC> mRptClHoldingReportSCList = null;
            List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSCList = null;
            ReportHoldingDAL TmpReportHoldingDal = null;
            mClientHoldingReportContainer = new ListContainer();
            TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            DataSet TmpDataSet = new DataSet();
            DataSet TmpDataSetOut = TmpReportHoldingDal.GetClientHoldingReport(vHoldingSC);
            mRptClHoldingReportSCList = new List<vwRptClHoldingReportSC>();
            mRptClHoldingReportSCList = TmpDataSetOut.Tables["TblClientHolding"].Rows.Cast<DataRow>()
                  .Select(dr => new vwRptClHoldingReportSC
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

                  }).ToList<vwRptClHoldingReportSC>();


            mRptBoHoldLedgerSCList = new List<vwRptBoHoldLedgerSC>();
            mRptBoHoldLedgerSCList = TmpDataSetOut.Tables["TBLCDSLLEDGER"].Rows.Cast<DataRow>()
                .Select(dr => new vwRptBoHoldLedgerSC
                {
                    nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                    cAccountcode = BLLConverter.GetString(dr, "cAccountcode"),
                    nBal = BLLConverter.GetDouble(dr, "nBal")
                }).ToList<vwRptBoHoldLedgerSC>();

            List<vwRptReportNoteSC> mvwRptReportNoteSC = FillvwRptReportNote(TmpDataSetOut.Tables["TBLCDSLREPORTNote"]);
            // The lists are added in the order holding, ledger, notes.
            mClientHoldingReportContainer.AddCollection(mRptClHoldingReportSCList, mRptBoHoldLedgerSCList, mvwRptReportNoteSC);

            if (mClientHoldingReportContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize<ListContainer>(ref mClientHoldingReportContainer);

            }
        }
        /// <summary>
        /// Builds the transaction statement zoom data. It deserialises a TransactionSC, reads the
        /// DataSet from the DAL by table name and returns five lists in the order address,
        /// transactions, ledger, notes, client list.
        /// </summary>
        public ServiceResponse GetTranStReportZoom(ServiceRequest vServiceRequest)
        {
            TransactionSC vTranSC = BLLCompressor.DeSerialize<TransactionSC>(vServiceRequest);
            DataSet ds = null;

            List<vwRptClientAddrSC> mRptClientAddrSCList = null;
            List<vwRptTranAllSC> mRptTranAllSCList = null;
            List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSCList = null;
            List<vwRptReportNoteSC> mvwRptReportNoteSC = null;
            List<vwRptClientListSC> mRptRptClientListSCList = null;
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);

            ds = TmpReportHoldingDal.GetClientTranStReportZoom(vTranSC);
            mRptClientAddrSCList = FillvwRptClientAddrSC(ds.Tables["TblAdress"], CurrUserObj.CISDISABLEMASK);
            // Transactions are mapped by ReportTranBLL.FillvwTranAllSC, which receives the
            // statement's CPRINTZERO setting. The null check further down handles a null result.
            mRptTranAllSCList = ReportTranBLL.FillvwTranAllSC(ds.Tables["TblAllTran"], mRptTranAllSCList, vTranSC.CPRINTZERO);
            mRptBoHoldLedgerSCList = FillvwBoHoldLedgerSC(ds.Tables["TBLCDSLLEDGER"]);
            mvwRptReportNoteSC = FillvwRptReportNote(ds.Tables["TBLCDSLREPORTNote"]);
            // Client list rows are mapped without masking, unlike the address list above.
            mRptRptClientListSCList = FillvwRptClientList(ds.Tables["TblClientList"]);
            ListContainer Container = new ListContainer();
            Container.AddCollection(mRptClientAddrSCList, mRptTranAllSCList, mRptBoHoldLedgerSCList, mvwRptReportNoteSC, mRptRptClientListSCList);
            // The checks run after the container is built. An empty address list sends one no-data
            // message, and a null or empty transaction list sends another.
            if (mRptClientAddrSCList.Count == 0)
            {
                DAL.DALException.SendMessage("No data for this criteria");
            }
            if (mRptTranAllSCList == null)
            {
                DAL.DALException.SendMessage("No Transaction data for this criteria");
            }
            if (mRptTranAllSCList.Count == 0)
            {
                DAL.DALException.SendMessage("No Transaction data for this criteria");
            }

            return Container == null ? null : BLLCompressor.Serialize<ListContainer>(ref Container);
        }

        /// <summary>
        /// Follows the same flow as GetGlobBoHolding, but the DAL returns value columns and
        /// FillGlobBoHoldingwithvalue maps them.
        /// </summary>
        public ServiceResponse GetGlobBoHoldingwithvalue(HoldingSC vHoldingSC)
        {
            List<ReportGlobHoldSC> mReportGlobHoldSCList = null;
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);
            DataTable tbl = null;
            tbl = TmpReportHoldingDal.GetGlobBoHoldingwithvalue(vHoldingSC);
            if (tbl == null || tbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this criteria.");
            mReportGlobHoldSCList = FillGlobBoHoldingwithvalue(tbl);
            if (mReportGlobHoldSCList != null)
                return BLLCompressor.Serialize<List<ReportGlobHoldSC>>(ref mReportGlobHoldSCList);
            else
                return null;
        }

        /// <summary>
        /// Runs the holding report for a firm and date outside a user session. It builds its own
        /// UserSC from app settings, so the instance's CurrUserObj is not used. The DAL writes the
        /// report and a listing file, ZipFiles packs them, and the host type decides what goes to
        /// SocketClient. Returns "ERROR ..." for a null DataSet, the host type string when it is
        /// neither Remote nor Local, or SocketClient's reply.
        /// </summary>
        public string SchedulerHolding(int vNFIRMNUMBER, DateTime VHoldingDate, string tcDownloadurl)
        {
            UserSC CurrUserObj = new UserSC();
            String mfinancial = string.Empty;
            String username = string.Empty;
            String password = string.Empty;
            // The financial year runs April to March. In months 4 to 12 of year Y it is "Y-(Y+1)";
            // in months 1 to 3 it is "(Y-1)-Y".
            if (((DateTime.Now.Month) >= 4) && !((DateTime.Now.Month > 12)))
                mfinancial = Convert.ToString(DateTime.Now.Year) + "-" + Convert.ToString(DateTime.Now.Year + 1);
            else
                mfinancial = Convert.ToString(DateTime.Now.Year - 1) + "-" + Convert.ToString(DateTime.Now.Year);
            // The database name, login and password come from the appSettings keys DBName,
            // username and password. The password is passed through EncryptionUtility.Encrypt
            // before it is stored on the user.
            CurrUserObj.DataString = ConfigurationManager.AppSettings["DBName"];
            username = ConfigurationManager.AppSettings["username"];
            password = ConfigurationManager.AppSettings["password"];
            CurrUserObj.LoginName = username;
            CurrUserObj.Password = EncryptionUtility.Encrypt(password);
            // "Y" disables masking, so scheduled output carries full phone numbers, emails and tax
            // IDs.
            CurrUserObj.CISDISABLEMASK = "Y";

            ListContainer mClientHoldingReportContainer = new ListContainer();
            ReportHoldingDAL TmpReportHoldingDal = new ReportHoldingDAL(CurrUserObj);

            DataSet TmpDataSetOut = new DataSet();
            TmpDataSetOut = TmpReportHoldingDal.SchedulerHolding(vNFIRMNUMBER, Convert.ToDateTime(VHoldingDate), mfinancial);

            if (TmpDataSetOut == null)
                return "ERROR No data in User layout ";
            else
            {
                // As in the preview path, holding rows are read from table 1 and notes from table
                // 3.
                List<ReportHoldingSC> mRptHoldingSCList = FillReportHoldingSC(TmpDataSetOut.Tables[1], mfinancial, CurrUserObj.CISDISABLEMASK);
                string NotesMessage = BLLHelper.GetReportsNotes(TmpDataSetOut.Tables[3]);
                // SchedulerHoldingpdf returns a '~'-separated string. Part 0 is read as the
                // folder, part 1 as the listing file name and part 2 as that file's full path, so
                // at least three parts are needed.
                string xmlFileLocation = TmpReportHoldingDal.SchedulerHoldingpdf(vNFIRMNUMBER, Convert.ToDateTime(VHoldingDate), mfinancial, mRptHoldingSCList, NotesMessage);
                string datFileName = string.Empty;
                string fileLocation = string.Empty;
                string datFileNamewithpath = string.Empty;
                string[] fileArray = Convert.ToString(xmlFileLocation).Split('~');
                if (fileArray != null && fileArray.Count() > 0)
                {
                    fileLocation = fileArray[0];
                    datFileName = fileArray[1];
                    datFileNamewithpath = fileArray[2];
                }
                // ZipFiles writes data.zip under the application's log\Uploads folder, and the
                // Remote message below names that same data.zip.
                ZipFiles(fileLocation, datFileName);
                string IpAddress = string.Empty;
                string Port = string.Empty;
                short identifier = 0;

                // Get DBs HostType to decide about download type
                string mhosttypestring = BLLHelper.getHostType(CurrUserObj, out IpAddress, out Port, out identifier);
                // getHostType fills IpAddress, Port and identifier. For "Remote", the IpAddress
                // variable is reused to hold the outgoing message. For "Local", it keeps what
                // getHostType returned. Any other value is returned to the caller at once.
                if (mhosttypestring == "Remote")
                {
                    string downoad = "data";
                    // The message layout is "data.zip", the listing file name, its full path, the
                    // download URL, two empty fields, the code CD-01 and the terminator <EOF>, all
                    // joined by '~'.
                    string newstr = downoad + ".zip~" + datFileName + "~" + datFileNamewithpath + "~" + tcDownloadurl + "~~~CD-01~<EOF>";
                    IpAddress = newstr;
                }
                else if (mhosttypestring != "Local")
                    return mhosttypestring;

                // Arguments bind by position to SocketClient(lcMessage, lcIPAddress, lnPort).
                // IpAddress goes out as the message, Port is parsed as the server address, and
                // identifier is used as the port number.
                string socketresult = SocketClient(IpAddress, Port, identifier);
                return socketresult;
            }
        }

        /// <summary>
        /// Sends one ASCII message over a new TCP connection. Returns "99~" plus the reply, or
        /// "01~" plus an error text. Characters outside ASCII are sent as '?', as Encoding.ASCII
        /// does.
        /// </summary>
        public string SocketClient(string lcMessage, string lcIPAddress, int lnPort)
        {
            string lcPBoxData = string.Empty;
            try
            {
                // The reply buffer holds 1024 bytes and Receive is called once, so only the first
                // chunk that arrives, at most 1024 bytes, is kept.
                byte[] bytes = new byte[1024];
                // A malformed address makes IPAddress.Parse throw FormatException. It reaches the
                // outer catch, since it happens before the inner try.
                IPAddress vServerIpAddress = IPAddress.Parse(lcIPAddress);

                IPEndPoint remoteEP = new IPEndPoint(vServerIpAddress, lnPort);

                // Create a TCP/IP  socket.   
                Socket sender = new Socket(vServerIpAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                // Connect, Send and Receive all run inside this try, so any failure among them is
                // turned into an "01~" string rather than thrown.
                try
                {
                    // Connect to Remote EndPoint  
                    sender.Connect(remoteEP);

                    // Encode the data string into a byte array.  
                    byte[] msg = Encoding.ASCII.GetBytes(lcMessage);

                    // Send the data through the socket.  
                    int bytesSent = sender.Send(msg);

                    // Receive the response from the remote device.  
                    int bytesRec = sender.Receive(bytes);
                    lcPBoxData = Encoding.ASCII.GetString(bytes, 0, bytesRec);
                    // Release the socket.  
                    sender.Shutdown(SocketShutdown.Both);

                }
                catch (SocketException SocketExcep)
                {
                    // Socket errors report the SocketError code name after the "01~" prefix. The
                    // other catches below return fixed texts or the exception message.
                    return "01~" + "An error occurred when attempting to access the socket. " + SocketExcep.SocketErrorCode;
                }
                catch (ObjectDisposedException)
                {
                    return "01~" + "The Socket has been closed.";
                }
                catch (System.Security.SecurityException)
                {
                    return "01~" + "A caller higher in the call stack does not have permission for the requested operation.";
                }
                catch (System.Exception Ex)
                {
                    return "01~" + Ex.Message;
                }
                finally
                {
                    // Close runs after success and after each handled error, releasing the socket
                    // before the return value leaves the method.
                    sender.Close();
                }

            }
            catch (System.Exception ex)
            {
                // Catches failures from building the address, endpoint or socket, which happen
                // before the inner try exists.
                return "01~" + ex.Message;
            }
            // This line is reached only when the inner try finished without an exception, because
            // every catch above returns.
            return "99~" + lcPBoxData;
            
        }

        /// <summary>
        /// Packs the report files named in the '~'-separated listing file, plus the listing file
        /// itself, into data.zip. Returns false when the listing file does not exist or the parsed
        /// XML gives no table, and true after the zip is written.
        /// </summary>
        private bool ZipFiles(string lcFileLocation, string lcDatFileName)

        {
            DataSet dsTmp = new DataSet();
            FileInfo lcfileinfo = new FileInfo((lcFileLocation + lcDatFileName));
            if (lcfileinfo.Exists)
            {
                string folder = lcFileLocation;
                DataTable dt = new DataTable();
                // The listing file is read whole into memory, one array entry per line, before any
                // parsing.
                string[] readText = System.IO.File.ReadAllLines(folder + lcDatFileName);

                // Each non-blank line is split on '~'. Field 2 becomes ClientId and field 9
                // becomes FileName, so every line needs at least ten fields or the index throws.
                // The elements form a <Test> root with one <rows> child per line.
                var xml = new XElement("Test",
              from items in readText
              let fields = items.Split('~')
              where !string.IsNullOrWhiteSpace(items)
              select new XElement("rows",
                          new XElement("ClientId", fields[2]),
                          new XElement("FileName", fields[9])
                          ));
                // DataSet.ReadXml infers a table from the <rows> elements, with ClientId and
                // FileName as its columns.
                dsTmp.ReadXml(new StringReader(xml.ToString()));
                // When no table is inferred, the method returns false before touching any file.
                if (dsTmp.Tables.Count == 0)
                    return false;
                else
                {
                    dt = dsTmp.Tables[0];
                    string[] fileNameArr = new String[] { "" };

                    Array.Clear(fileNameArr, 0, fileNameArr.Length);
                    // The array gets one slot per row plus one. Rows across all distinct client
                    // ids add up to dt.Rows.Count, so the extra final slot is left for the listing
                    // file itself.
                    Array.Resize(ref fileNameArr, dt.Rows.Count + 1);

                    string group = " ";
                    int count = 0;
                    // Walks the distinct ClientId values. Single quotes are doubled before going
                    // into the Select filter so that a quote inside an id does not break the
                    // expression.
                    foreach (DataRow dr in dt.DefaultView.ToTable(true, "ClientId").Rows)
                    {
                        DataRow[] drResults = dt.Select("ClientId=" + "'" + dr.Field<string>("ClientId").Replace("'", "''") + "'");
                        // The first and last characters of ClientId are dropped, as is done for
                        // FileName below. For example, "123" written with its quote marks becomes
                        // 123.
                        group = (dr.Field<string>("ClientId")).Substring(1);
                        group = group.Substring(0, group.Length - 1);
                        for (int i = 0; i < drResults.Length; i++)
                        {
                            string fileName = (drResults[i].Field<string>("FileName")).Substring(1); ;
                            fileName = fileName.Substring(0, fileName.Length - 1);

                            // The file name is cut to start at the first occurrence of the client
                            // id and then prefixed with lcFileLocation. For example, out\123\a.pdf
                            // with id 123 becomes lcFileLocation + 123\a.pdf. A name that does not
                            // contain the id gives IndexOf -1, and Substring then throws.
                            fileName = fileName.Substring(fileName.IndexOf(group));

                            fileName = lcFileLocation + fileName;

                            // Joining the folder and the name can produce a doubled backslash;
                            // Replace collapses each doubled backslash to one.
                            fileName = fileName.Replace("\\\\", "\\");
                            fileNameArr[count] = fileName;
                            count++;
                        }
                    }
                    string datFileName = (lcFileLocation + lcDatFileName).Replace("\\\\", "\\");
                    // The listing file fills the final slot, so it is zipped together with the
                    // report files it names.
                    fileNameArr[count] = datFileName;

                    // The zip goes to log\Uploads\data.zip under the application base directory,
                    // matching the data.zip named in SchedulerHolding's Remote message.
                    AddFilesToZip(AppDomain.CurrentDomain.BaseDirectory + "log\\Uploads\\data.zip", fileNameArr);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the given files into a new zip at vZipPath using DotNetZip. The empty
        /// directoryPathInArchive puts every file at the root of the archive, dropping their
        /// folders.
        /// </summary>
        private void AddFilesToZip(string vZipPath, string[] vFilePath)
        {
            try
            {
                using (ZipFile zip = new ZipFile())
                {
                    zip.AddFiles(vFilePath, string.Empty);


                    // Save and close the Zip File

                    zip.CompressionLevel = CompressionLevel.BestSpeed;

                    zip.Save(vZipPath);
                    zip.Dispose();
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the same exception with its stack trace intact, so ZipFiles and
                // its callers see the original failure.
                throw;
            }
        }

        #region Private Methods
        /// <summary>
        /// Maps the value variant of the global holding table. Each *VALUE column fills the
        /// property of the matching quantity, for example NFREEVALUE into NFREE, so the same
        /// ReportGlobHoldSC shape carries amounts instead of quantities. The safe-keep column is
        /// read as SAFEKEEPVALUE, without the N prefix. Returns null for zero rows.
        /// </summary>
        private static List<ReportGlobHoldSC> FillGlobBoHoldingwithvalue(DataTable vDataTable)
        {

            List<ReportGlobHoldSC> mReportGlobHoldSCList = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mReportGlobHoldSCList = vDataTable.Rows.Cast<DataRow>()
                              .Select(dr => new ReportGlobHoldSC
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
                                  NPLEDGEESETUP = BLLConverter.GetDouble(dr, "NPLSETUPVALUE") 

                              }).ToList<ReportGlobHoldSC>();
                return mReportGlobHoldSCList;
            }


        }

        /// <summary>
        /// Maps every column of the global holding table into ReportGlobHoldSC without masking,
        /// including the digital-status, facility and omit-statement flags. Returns null for zero
        /// rows.
        /// </summary>
        private static List<ReportGlobHoldSC> FillBoGlobHolding(DataTable vDataTable)
        {

            List<ReportGlobHoldSC> mReportGlobHoldSCList = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mReportGlobHoldSCList = vDataTable.Rows.Cast<DataRow>()
                              .Select(dr => new ReportGlobHoldSC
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

                                  CDIGITALSTATUS = BLLConverter.GetString(dr, "CDIGITALSTATUS"),
                                  CEASIFACILITY = BLLConverter.GetString(dr, "CEASIFACILITY"),
                                  COMITBOHOLDINGSTATEMENT = BLLConverter.GetString(dr, "COMITBOHOLDINGSTATEMENT"),

                              }).ToList<ReportGlobHoldSC>();
                return mReportGlobHoldSCList;
            }
        }




        /// <summary>
        /// Maps single-client rows into SelectedClientSC, including the no-holding flag and both
        /// address lines. Returns null for zero rows, which GetBoHoldingSingle passes on as a null
        /// response.
        /// </summary>
        private static List<SelectedClientSC> FillBoHoldingSingle(DataTable vDataTable)
        {

            List<SelectedClientSC> mSelectedClientSCList = null;

            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                mSelectedClientSCList = vDataTable.Rows.Cast<DataRow>()
                        .Select(dr => new SelectedClientSC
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
                            cdpinternalreferenceno = BLLConverter.GetString(dr, "cdpinternalreferenceno"),
                            CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE")
                        }).ToList<SelectedClientSC>();
                return mSelectedClientSCList;
            }


        }

        /// <summary>
        /// Maps report note rows into six note lines per firm and code. Unlike the private Fill
        /// methods, an empty table gives an empty list, not null. A null table throws when Rows is
        /// read.
        /// </summary>
        public static List<vwRptReportNoteSC> FillvwRptReportNote(DataTable vDataTable)
        {
            List<vwRptReportNoteSC> mRptReportNoteSCList = new List<vwRptReportNoteSC>();
            mRptReportNoteSCList = vDataTable.Rows.Cast<DataRow>()
                              .Select(dr => new vwRptReportNoteSC
                              {
                                  nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                  nCode = BLLConverter.GetInt32(dr, "nCode"),
                                  cNotes1 = BLLConverter.GetString(dr, "cNotes1"),
                                  cNotes2 = BLLConverter.GetString(dr, "cNotes2"),
                                  cNotes3 = BLLConverter.GetString(dr, "cNotes3"),
                                  cNotes4 = BLLConverter.GetString(dr, "cNotes4"),
                                  cNotes5 = BLLConverter.GetString(dr, "cNotes5"),
                                  cNotes6 = BLLConverter.GetString(dr, "cNotes6")
                              }).ToList<vwRptReportNoteSC>();
            return mRptReportNoteSCList;
        }

        /// <summary>
        /// Maps client list rows as stored, with email and phone left unmasked.
        /// </summary>
        public static List<vwRptClientListSC> FillvwRptClientList(DataTable vDataTable)
        {
            List<vwRptClientListSC> mRptClientListSCList = new List<vwRptClientListSC>();
            mRptClientListSCList = vDataTable.Rows.Cast<DataRow>()
                         .Select(dr => new vwRptClientListSC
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
                             cClientPOA = BLLConverter.GetString(dr, "cClientPOA")
                         }).ToList<vwRptClientListSC>();
            return mRptClientListSCList;
        }

        /// <summary>
        /// The incoming list is discarded and a new one is returned. Several columns are remapped:
        /// cClientCityPin fills cClientCity, cClientStateCountry fills cClientState and
        /// cClientPhoneFaxno fills cClientTelePhoneno. Country, pin code and fax are set to a
        /// single space.
        /// </summary>
        public static List<vwRptGlobBillClientListSC> FillvwRptGlobClientList(DataTable vDataTable, List<vwRptGlobBillClientListSC> mRptGlobBillClientListSC)
        {
            mRptGlobBillClientListSC = new List<vwRptGlobBillClientListSC>();
            mRptGlobBillClientListSC = vDataTable.Rows.Cast<DataRow>()
                                  .Select(dr => new vwRptGlobBillClientListSC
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
                                      cClientFaxno = " ",
                                      cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                      cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                      cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                                      cFamilyName = BLLConverter.GetString(dr, "cFamilyName")


                                  }).ToList<vwRptGlobBillClientListSC>();
            return mRptGlobBillClientListSC;
        }
        /// <summary>
        /// Maps address rows for report headers. It masks email, phone and tax ID by the vUser flag
        /// and keeps the raw email and tax ID in the Original fields. Firm number and tax ID go
        /// through the TryGet variants of BLLConverter, unlike the other columns, and cFamilyName
        /// is read from the column cFamilyNAME.
        /// </summary>
        public static List<vwRptClientAddrSC> FillvwRptClientAddrSC(DataTable vDataTable, String vUser)
        {
            List<vwRptClientAddrSC> mRptClientAddrSCList = new List<vwRptClientAddrSC>();
            mRptClientAddrSCList = vDataTable.Rows.Cast<DataRow>()
                               .Select(dr => new vwRptClientAddrSC
                               {
                                   nFirmnumber = BLLConverter.TryGetInt32(dr, "nFirmnumber"),
                                   cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                                   cBranchName = BLLConverter.GetString(dr, "cBranchName"),
                                   cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                                   cFamilyName = BLLConverter.GetString(dr, "cFamilyNAME"),
                                   cClientName = BLLConverter.GetString(dr, "cClientName"),
                                   cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                                   cEmailAddress = getemail(BLLConverter.GetString(dr, "cEmailAddress"), vUser),
                                   cEmailAddressOriginal = BLLConverter.GetString(dr, "cEmailAddress"),
                                   cClientAddress1 = BLLConverter.GetString(dr, "cClientAddress1"),
                                   cClientAddress2 = BLLConverter.GetString(dr, "cClientAddress2"),
                                   cClientAddress3 = BLLConverter.GetString(dr, "cClientAddress3"),
                                   cLDClientCode = BLLConverter.GetString(dr, "cLDClientCode"),
                                   cClientItPan = getpan(BLLConverter.TryGetString(dr, "cITPanNumber"), vUser),
                                   cClientItPanOriginal = BLLConverter.TryGetString(dr, "cITPanNumber"),
                                   cClientCityPin = BLLConverter.GetString(dr, "cClientCityPin"),
                                   cClientStateCountry = BLLConverter.GetString(dr, "cClientStateCountry"),
                                   cClientPhoneFaxno = getmobile(BLLConverter.GetString(dr, "cClientPhoneFaxno"), vUser),
                                   cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                                   cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                                   cCustomerStatus = BLLConverter.GetString(dr, "cCustomerStatus"),
                                   cCustomerSubStatus = BLLConverter.GetString(dr, "cCustomerSubStatus"),
                                   cDpStatusDescription = BLLConverter.GetString(dr, "cDpStatusDescription"),
                                   cClientPOA = BLLConverter.GetString(dr, "cClientPOA"),
                                   ccustomercategory = BLLConverter.GetString(dr, "ccustomercategory"),
                                   cguardianname = BLLConverter.GetString(dr, "cguardianname"),
                                   cEmailAddressCC = BLLConverter.GetString(dr, "cEmailAddressCC"),
                                   cEmailAddressBCC = BLLConverter.GetString(dr, "cEmailAddressBCC"),

                               }).ToList();
            return mRptClientAddrSCList;
        }
        /// <summary>
        /// A null table yields an empty list. The column names are read once and passed to
        /// TryGetNullableDouble for NBAL, so that lookup does not gather them for each row. Rate
        /// and amount are nullable here, unlike in GetClHoldingReport.
        /// </summary>
        public static List<vwRptClHoldingReportSC> FillvwClHoldingReportSC(DataTable vDataTable)
        {
            List<vwRptClHoldingReportSC> mRptClHoldingReportSCList = new List<vwRptClHoldingReportSC>();

            if (vDataTable != null)
            {
                string[] mColumnNames = BLLConverter.GetColumnNames(vDataTable);
                mRptClHoldingReportSCList = vDataTable.Rows.Cast<DataRow>()
                                  .Select(dr => new vwRptClHoldingReportSC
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
                                      cisinlisteddescription = BLLConverter.TryGetString(dr, "cisinlisteddescription")

                                  }).ToList<vwRptClHoldingReportSC>();

            }
            return mRptClHoldingReportSCList;
        }
        /// <summary>
        /// Maps ledger rows. Their cAccountcode is the column that the preview DataSet relates to
        /// the holding table's CCLIENTBOID.
        /// </summary>
        public static List<vwRptBoHoldLedgerSC> FillvwBoHoldLedgerSC(DataTable vDataTable)
        {
            List<vwRptBoHoldLedgerSC> mRptBoHoldLedgerSCList = new List<vwRptBoHoldLedgerSC>();

            mRptBoHoldLedgerSCList = vDataTable.Rows.Cast<DataRow>()
                              .Select(dr => new vwRptBoHoldLedgerSC
                              {
                                  nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                                  cAccountcode = BLLConverter.GetString(dr, "cAccountcode"),
                                  nBal = BLLConverter.GetDouble(dr, "nBal"),
                                  cClientPOA = BLLConverter.GetString(dr, "cClientPOA")

                              }).ToList<vwRptBoHoldLedgerSC>();
            return mRptBoHoldLedgerSCList;
        }

        /// <summary>
        /// Passes the report code, name and layout file straight to the DAL and returns its status
        /// string unchanged.
        /// </summary>
        public string SaveLayoutDetails(string vReportCode, string vReportName, string vfile)
        {
            string mSchSaveStatus = null;
            mSchSaveStatus = new ReportHoldingDAL(CurrUserObj).SaveLayoutDetails(vReportCode, vReportName, vfile);
            return mSchSaveStatus;
        }
        /// <summary>
        /// Returns a container holding one LayoutImageSC list for the firm.
        /// </summary>
        public ServiceResponse GetLayoutDetails(int vFirmNumber)
        {
            ServiceResponse mSCSSResponse = null;
            ListContainer mMasterContainer = null;
            DataTable mDbDataReader = new DataTable();
            List<LayoutImageSC> mLayoutMasterSCList = new List<LayoutImageSC>();
            mMasterContainer = new ListContainer();
            ReportHoldingDAL mMasterDALLocal = new ReportHoldingDAL(CurrUserObj);


            mDbDataReader = mMasterDALLocal.GetLayoutDetails(vFirmNumber);
            // When the DAL table has no rows, the list stays the empty one created above, so the
            // container gets an empty list rather than null.
            if (mDbDataReader.Rows.Count > 0)
            {

                mLayoutMasterSCList = FillLayoutImages(mDbDataReader);
            }
            mMasterContainer.AddCollection(mLayoutMasterSCList);

            mSCSSResponse = BLLCompressor.Serialize<ListContainer>(ref mMasterContainer);

            return mSCSSResponse;
        }

        /// <summary>
        /// Every row must hold a non-null PBLOBIMAGE value, because the direct byte[] cast fails
        /// with InvalidCastException on DBNull. PBLOBSTRING is copied as text alongside the binary
        /// image.
        /// </summary>
        private static List<LayoutImageSC> FillLayoutImages(DataTable mDbDataReader)
        {
            List<LayoutImageSC> vLayoutMasterSCList = null;
            vLayoutMasterSCList = mDbDataReader.Rows.Cast<DataRow>()
                              .Select(dr => new LayoutImageSC
                              {
                                  ReportCode = BLLConverter.GetInt32(dr, "NREPORTID"),
                                  ReportName = BLLConverter.GetString(dr, "CREPORTNAME"),
                                  ImageData = (byte[])dr["PBLOBIMAGE"],
                                  PBLOBSTRING = BLLConverter.GetString(dr, "PBLOBSTRING"),
                              }).ToList<LayoutImageSC>();
            return vLayoutMasterSCList;
        }

        #endregion
    }
}
