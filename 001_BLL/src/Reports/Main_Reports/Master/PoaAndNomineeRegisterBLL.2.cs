/*
 * Serves three register reports, chosen by a report-name string: "POAREGISTER", "NOMINEEREGISTER"
 * and, for detail data only, "CLUCCREGISTER". In each case a data-layer object built with the
 * current user fetches a DataTable, and a private fill method maps its rows into report models.
 * Most branches first send a no-data message through DALException.SendMessage when the table is
 * null or empty. The client-list method serializes the mapped list directly. The detail method
 * stores it in a ListContainer under the report name and serializes that without zipping.
 * FormatAddress joins address parts into one multi-line string for nominee rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using BelmeRa.Model;
using BelmeRa.DAL;
using BelmeRa.Model.Authentication;
using BLL;
using DAL.Reports;
using DAL.Reports.Master;

using COLT = BelmeRa.Model.Reports;
using IOTL = System.IO;
using CDC =  Ionic.Zip;
using COV = System.Convert;
using Microsoft.Win32;
using System.Windows.Forms;
using BelmeRa.DAL.Reports.Main_Reports.Master;
using static Ionic.Zip.ZipFile;

namespace BLL.Reports.Main_Reports.Master
{
    public sealed class PoaAndNomineeRegisterBLL
    {
        #region Currentuser Property
        /// <summary>
        /// Set once in the constructor; every data-layer object in this class is built from it.
        /// </summary>
        BelmeRa.Model.Authentication.UserSC CurrUserObject { get; set; }
        #endregion
        #region ConstructorDeclaration
        public PoaAndNomineeRegisterBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObject)
        {
            CurrUserObject = vCurrUserObject;
        }
        #endregion

        public ServiceResponse GetClientListForPOAAndNomineeReports(Int64 vFirmnumber, DateTime vFromDate, DateTime vToDate, string vCode, String vReportName)
        {
            ServiceResponse mServiceResponse = null;
            List<COLT.SelectedClientSC> mSelectedClientSCList
            = null;
            DataTable mDataTable = null;
            var mListContainer = new ListContainer();
            // A report name matching neither case leaves the list null, and that null is what gets
            // serialized. The firm number and both dates go to both data-layer calls, but vCode is
            // passed only for the nominee register.
            switch (vReportName)
            {
                case "POAREGISTER":
                    mDataTable = new ReportPOARegDAL(CurrUserObject).GetBoSingle(vFirmnumber, vFromDate, vToDate);
                    // Null is tested before Rows, so this condition never reads Rows from a null
                    // table.
                    if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    // Both registers share FillBoSingle, so both data-layer queries must return
                    // every column it reads, under the same names.
                    mSelectedClientSCList = FillBoSingle(mDataTable);
                    break;
                case "NOMINEEREGISTER":
                    mDataTable = new ReportNomineeRegDAL(CurrUserObject).GetBoSingle(vFirmnumber, vFromDate, vToDate, vCode);
                    if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    mSelectedClientSCList = FillBoSingle(mDataTable);
                    break;
            }
            // The bare list is serialized with BLLCompressor.Serialize here. The detail method
            // instead wraps its list in a container and uses SerializeWithoutZipping.
            mServiceResponse = BLLCompressor.Serialize(ref mSelectedClientSCList);
            return mServiceResponse;
        }

        public ServiceResponse GetPOAAndNomineeReportsData(COLT.PoaAndNomineeRegisterParamSC vPoaAndNomineeRegisterParamSC, String vReportName)
        {
            ServiceResponse mServiceResponse = null;
            // Indexing is enabled on this container. Each case adds one entry keyed by the report
            // name, so the caller finds the list under the same string it passed in.
            ListContainer mListContainer = new ListContainer { AllowIndexing = true };
            List<COLT.ReportPOARegSC> mReportPOARegSCList = null;
            List<COLT.ReportNomineeRegSC> mReportNomineeRegSCList = null;
            List<COLT.ReportClUccRegSC> mReportClUccRegSCList = null;
            List<BelmeRa.Model.Transactions.POAClientDetailsSC> mPOAClientDetailsSCList = null;
            DataTable mDataTable = null;
           
            // A report name matching none of the cases adds nothing, so an empty container is
            // serialized.
            switch (vReportName)
            {
                case "POAREGISTER":
                    mDataTable = new ReportPOARegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    mReportPOARegSCList = FillReportPOARegSC(mDataTable);
                    mListContainer.Add(vReportName, mReportPOARegSCList);
                    break;

                case "NOMINEEREGISTER":
                    mDataTable = new ReportNomineeRegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
                    mReportNomineeRegSCList = FillReportNomineeRegSC(mDataTable);
                    // The literal key equals vReportName in this branch, so all three branches key
                    // their entry by the requested report name.
                    mListContainer.Add("NOMINEEREGISTER", mReportNomineeRegSCList);
                    break;

                case "CLUCCREGISTER":  
                     // One DataTable feeds two mappings. With ISFirst "Y" only the CM id and name
                     // columns are read; otherwise the full UCC register rows are mapped.
                     mDataTable = new ReportClUccRegDAL(CurrUserObject).GetData(vPoaAndNomineeRegisterParamSC);
                    if (vPoaAndNomineeRegisterParamSC.ISFirst == "Y")
                    {
                        // With ISFirst "Y" no no-data message is sent. An empty table makes the
                        // fill method return null, and that null is stored under the key.
                        mPOAClientDetailsSCList = FillReportPOAClientDetailsSC(mDataTable);
                        mListContainer.Add(vReportName, mPOAClientDetailsSCList);
                    }
                    else
                    {
                        // Only the full-register path sends the no-data message, and it does so
                        // before mapping.
                        if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

                        mReportClUccRegSCList = FillReportClUccRegSC(mDataTable);
                        mListContainer.Add(vReportName, mReportClUccRegSCList);
                    }
                    break;
            }
            // Serialized without zipping, unlike the client list above.
            mServiceResponse = BLLCompressor.SerializeWithoutZipping(ref mListContainer);
            return mServiceResponse;
        }

        public String FormatAddress(String vAddress1, String vAddress2, String vAddress3, String vCityPincode, String vStateCountry)
        {
            // Each part that is not null, empty or whitespace is appended, followed by
            // Environment.NewLine, except vStateCountry, which gets no newline. For example ("12
            // Main St", " ", null, "Pune411001", "MH India") gives "12 Main St", newline,
            // "Pune411001", newline, "MH India". A blank vStateCountry leaves a trailing newline
            // after the last line written. If all parts are blank, String.Empty is returned.
            String Output = String.Empty;
            if (!String.IsNullOrWhiteSpace(vAddress1)) Output = String.Format("{0}{1}", vAddress1, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(vAddress2)) Output = String.Format("{0}{1}{2}", Output, vAddress2, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(vAddress3)) Output = String.Format("{0}{1}{2}", Output, vAddress3, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(vCityPincode)) Output = String.Format("{0}{1}{2}", Output, vCityPincode, Environment.NewLine);
            if (!String.IsNullOrWhiteSpace(vStateCountry)) Output = String.Format("{0}{1}", Output, vStateCountry);
            return Output;
        }

        static List<COLT.SelectedClientSC> FillBoSingle(DataTable vDataTable)
        {
            List<COLT.SelectedClientSC> ListA = null;
            // A table with no rows gives null, not an empty list.
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                ListA = (from DataRow dr in vDataTable.Rows
                         select new COLT.SelectedClientSC()
                         {
                             // Most properties read a column of matching name, but cClientStatus
                             // takes the cdpstatusdescription column and cGroupCode takes
                             // cgroupcode.
                             nFirmnumber = BLLConverter.GetInt32(dr, "nFirmnumber"),
                             cClientBoId = BLLConverter.GetString(dr, "cClientBoId"),
                             cClientName = BLLConverter.GetString(dr, "cClientName"),
                             cBranchCode = BLLConverter.GetString(dr, "cBranchCode"),
                             cFamilyCode = BLLConverter.GetString(dr, "cFamilyCode"),
                             cClientStatus = BLLConverter.GetString(dr, "cdpstatusdescription"),
                             cGroupCode = BLLConverter.GetString(dr, "cgroupcode"),
                         }).ToList();
                return ListA;
            }
        }

        List<COLT.ReportPOARegSC> FillReportPOARegSC(DataTable vDataTable)
        {
            Int32 mSrNo;
            List<COLT.ReportPOARegSC> ListA = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // The counter is reset to 0 and captured by the query. It is incremented once per
                // row while ToList enumerates the table, so serial numbers follow table order. For
                // example, three rows give NSERIALNO 1, 2 and 3. Numbering is correct because
                // ToList enumerates the query exactly once.
                mSrNo = 0;
                ListA = (from DataRow dr in vDataTable.Rows
                         select new COLT.ReportPOARegSC()
                         {
                             // The pre-increment makes the first row 1, not 0. The POA dates use
                             // the nullable converter, and ldclientcode is read from the
                             // cldclientcode column.
                             NSERIALNO = ++mSrNo,
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CFIRSTHOLDER = BLLConverter.GetString(dr, "CFIRSTHOLDER"),
                             CSECONDHOLDER = BLLConverter.GetString(dr, "CSECONDHOLDER"),
                             CTHIRDHOLDER = BLLConverter.GetString(dr, "CTHIRDHOLDER"),
                             DPOASETUPDATE = BLLConverter.GetNullableDateTime(dr, "DPOASETUPDATE"),
                             deffectivefromdate = BLLConverter.GetNullableDateTime(dr, "DEFFECTIVEFROMDATE"),
                             deffectiveenddate = BLLConverter.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                             CPOAID = BLLConverter.GetString(dr, "CPOAID"),
                             CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                             CMASTERPOAID = BLLConverter.GetString(dr, "CMASTERPOAID"),
                             CACCOUNTNAME = BLLConverter.GetString(dr, "CACCOUNTNAME"),
                             CPOATOOPERATEACCOUNT = BLLConverter.GetString(dr, "CPOATOOPERATEACCOUNT"),
                             CGPABPAFLAG = BLLConverter.GetString(dr, "CGPABPAFLAG"),
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                             CBRANCHNAME = BLLConverter.GetString(dr, "CBRANCHNAME"),
                             CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                             CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                             CPOAADDRESS1 = BLLConverter.GetString(dr, "CPOAADDRESS1"),
                             CPOAADDRESS2 = BLLConverter.GetString(dr, "CPOAADDRESS2"),
                             CPOAADDRESS3 = BLLConverter.GetString(dr, "CPOAADDRESS3"),
                             CPOACITY = BLLConverter.GetString(dr, "CPOACITY"),
                             CPOASTATE = BLLConverter.GetString(dr, "CPOASTATE"),
                             CPOACOUNTRY = BLLConverter.GetString(dr, "CPOACOUNTRY"),
                             CPOAPIN = BLLConverter.GetString(dr, "CPOAPIN"),
                             CREMARKS = BLLConverter.GetString(dr, "CREMARKS"),
                             CMAKER = BLLConverter.GetString(dr, "CMAKER"),
                             CCHECKER = BLLConverter.GetString(dr, "CCHECKER"),
                             ldclientcode = BLLConverter.GetString(dr, "cldclientcode"),
                         }).ToList();
                return ListA;
            }
        }

        List<COLT.ReportNomineeRegSC> FillReportNomineeRegSC(DataTable vDataTable)
        {
            Int32 mSrNo;
            List<COLT.ReportNomineeRegSC> ListA = null;
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                // Numbered the same way as the POA register: a captured counter starts at 0, and
                // each row ToList enumerates takes the next value.
                mSrNo = 0;
                ListA = (from DataRow dr in vDataTable.Rows
                         select new COLT.ReportNomineeRegSC()
                         {
                             // CNOMINEEFULLADDRESS is built per row by FormatAddress, which is an
                             // instance method, so this fill method cannot be static like
                             // FillBoSingle. City and pin are joined with no separator, and so are
                             // state and country; city "Pune" and pin "411001" become the line
                             // "Pune411001". When both halves are empty the joined string is empty
                             // and FormatAddress drops that line. The nominee number is read as
                             // Int16 from the nnomineeno column, and CCLIENTLDCODE comes from
                             // cldclientcode.
                             NSERIALNO = ++mSrNo,
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CDPINTERNALREFERENCENO = BLLConverter.GetString(dr, "CDPINTERNALREFERENCENO"),
                             NNOMINEENO = BLLConverter.GetInt16(dr, "nnomineeno"),
                             CNOMINEENAME = BLLConverter.GetString(dr, "CNOMINEENAME"),
                             CNOMINEEADDRESS1 = BLLConverter.GetString(dr, "CNOMINEEADDRESS1"),
                             CNOMINEEADDRESS2 = BLLConverter.GetString(dr, "CNOMINEEADDRESS2"),
                             CMINOR = BLLConverter.GetString(dr, "CMINOR"),
                             DMINORDATEOFBIRTH = BLLConverter.GetNullableDateTime(dr, "DMINORDATEOFBIRTH"),
                             CNOMINEEMIDDLENAME = BLLConverter.GetString(dr, "CNOMINEEMIDDLENAME"),
                             CNOMINEELASTNAME = BLLConverter.GetString(dr, "CNOMINEELASTNAME"),
                             NREGNO = BLLConverter.GetInt32(dr, "NREGNO"),
                             CNOMINEEADDRESS3 = BLLConverter.GetString(dr, "CNOMINEEADDRESS3"),
                             CNOMINEECITY = BLLConverter.GetString(dr, "CNOMINEECITY"),
                             CNOMINEESTATE = BLLConverter.GetString(dr, "CNOMINEESTATE"),
                             CNOMINEECOUNTRY = BLLConverter.GetString(dr, "CNOMINEECOUNTRY"),
                             CNOMINEEPIN = BLLConverter.GetString(dr, "CNOMINEEPIN"),
                             DNOMINEESETUPDATE = BLLConverter.GetNullableDateTime(dr, "DNOMINEESETUPDATE"),
                             CNOMINEEEMAIL = BLLConverter.GetString(dr, "CNOMINEEEMAIL"),
                             CNOMINEEPHONE = BLLConverter.GetString(dr, "CNOMINEEPHONE"),
                             NSHAREPERCENT = BLLConverter.GetInt32(dr, "NSHAREPERCENT"),
                             CRESIDUALCODE = BLLConverter.GetString(dr, "CRESIDUALCODE"),
                             CRELATIONSHIP = BLLConverter.GetString(dr, "CRELATIONSHIP"),

                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CDPSTATUSDESCRIPTION = BLLConverter.GetString(dr, "CDPSTATUSDESCRIPTION"),
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                             CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                             CCLIENTLDCODE = BLLConverter.GetString(dr, "cldclientcode"),
                             CREMARK = BLLConverter.GetString(dr, "CREMARK"),
                             CNOMINEEFULLADDRESS = FormatAddress(BLLConverter.GetString(dr, "CNOMINEEADDRESS1"),
                                                                 BLLConverter.GetString(dr, "CNOMINEEADDRESS2"),
                                                                 BLLConverter.GetString(dr, "CNOMINEEADDRESS3"),
                                                                 BLLConverter.GetString(dr, "CNOMINEECITY") + BLLConverter.GetString(dr, "CNOMINEEPIN"),
                                                                 BLLConverter.GetString(dr, "CNOMINEESTATE") + BLLConverter.GetString(dr, "CNOMINEECOUNTRY")),
                             CPOAMINORDATE = BLLConverter.GetString(dr, "CPOAMINORDATE"),
                             CNMGUARDIANNAME = BLLConverter.GetString(dr, "CNMGUARDIANNAME"),
                             CNMGUARDIANADDRESS1 = BLLConverter.GetString(dr, "CNMGUARDIANADDRESS1"),
                             CNMGUARDIANADDRESS2 = BLLConverter.GetString(dr, "CNMGUARDIANADDRESS2"),
                             CNMGUARDIANADDRESS3 = BLLConverter.GetString(dr, "CNMGUARDIANADDRESS3"),
                             CNMGUARDIANCITY = BLLConverter.GetString(dr, "CNMGUARDIANCITY"),
                             CNMGUARDIANSTATE = BLLConverter.GetString(dr, "CNMGUARDIANSTATE"),
                             CNMGUARDIANCOUNTRY = BLLConverter.GetString(dr, "CNMGUARDIANCOUNTRY"),
                             CNMGUARDIANPIN = BLLConverter.GetString(dr, "CNMGUARDIANPIN"),
                             CNMGRRESIDUALCODE = BLLConverter.GetString(dr, "CNMGRRESIDUALCODE"),
                             NNMGRSHAREPERCENT = BLLConverter.GetInt32(dr, "NNMGRSHAREPERCENT"),
                             CNMGRRELATION = BLLConverter.GetString(dr, "CNMGRRELATION"),
                             CNOMINEEPAN=BLLConverter.GetString(dr, "CNOMINEEPAN"),
                                CNOMINEEUID = BLLConverter.GetString(dr, "CNOMINEEUID"),
                              daccountopeningdate=BLLConverter.GetDateTime(dr, "daccountopeningdate"),
                              cClientShName = BLLConverter.GetString(dr, "cClientShName"),
                              cClientThName = BLLConverter.GetString(dr, "cClientThName"),
                         }).ToList();
                return ListA;
            }
        }

        List<COLT.ReportClUccRegSC> FillReportClUccRegSC(DataTable vDataTable)
        {
            List<COLT.ReportClUccRegSC> ListA = null;
            // A table with no rows gives null. Unlike the POA and nominee registers, these rows
            // carry no serial number.
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
                ListA = (from DataRow dr in vDataTable.Rows
                         select new COLT.ReportClUccRegSC()
                         {
                             // Several properties take columns with different names: CSEGMENTNAME
                             // from CSEGMENTDESC, CCONSENTFLAG from CCONSENTDESC and CexchangeName
                             // from CEXCHSHORTCODE. The numeric consent value goes separately into
                             // NCONSENTFLAG, and the segment code into CSEGMENTCODE.
                             NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),

                             CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                             CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                             CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                             daccountopeningdate=BLLConverter.GetDateTime(dr, "daccountopeningdate"),
                             cldclientcode=BLLConverter.GetString(dr, "cldclientcode"),
                             CUCC=BLLConverter.GetString(dr, "CUCC"),
                             CSEGMENTNAME=BLLConverter.GetString(dr, "CSEGMENTDESC"),
                             CCMID=BLLConverter.GetString(dr, "CCMID"),
                             CTMID=BLLConverter.GetString(dr, "CTMID"),
                             CCONSENTFLAG=BLLConverter.GetString(dr, "CCONSENTDESC"),
                             CLINKSTATUS=BLLConverter.GetString(dr, "CLINKSTATUS"),
                             CSEGMENTCODE=BLLConverter.GetString(dr, "CSEGMENTCODE"),
                             NCONSENTFLAG = BLLConverter.GetInt32(dr, "NCONSENTFLAG"),
                             CEXCHANGEID= BLLConverter.GetString(dr, "CEXCHANGEID"),
                             CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                             CexchangeName= BLLConverter.GetString(dr, "CEXCHSHORTCODE"),
                             CBRANCHNAME= BLLConverter.GetString(dr, "CBRANCHNAME"),
                             CFAMILYNAME = BLLConverter.GetString(dr, "CFAMILYNAME"),
                         }).ToList();
                return ListA;
            }
        }
        List<BelmeRa.Model.Transactions.POAClientDetailsSC> FillReportPOAClientDetailsSC(DataTable vDataTable)
        {
          
            List<BelmeRa.Model.Transactions.POAClientDetailsSC> ListA = null;
            // A table with no rows gives null. In the ISFirst "Y" path that null is stored in the
            // container as is.
            if (vDataTable.Rows.Count == 0)
                return null;
            else
            {
               
                // Only the CCMID and CCMNAME columns are read. The table is the same one the UCC
                // register query returns, so that query must supply both columns.
                ListA = (from DataRow dr in vDataTable.Rows
                         select new BelmeRa.Model.Transactions.POAClientDetailsSC()
                         {
                             CCMID = BLLConverter.GetString(dr, "CCMID"),
                             CCMNAME = BLLConverter.GetString(dr, "CCMNAME"),
                         }).ToList();
                return ListA;
            }
        }
    }
}
