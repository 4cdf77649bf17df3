/*
 * Builds one of two annexure reports from a single parameter object. When VWindowType is
 * DPMType.Annexure1, the first DAL query runs and a short mapping fills the firm, client,
 * restriction, opening date, branch and family fields. Any other value runs the second query and a
 * wide mapping covering client details, address, cheque book and dividend bank fields. Both paths
 * produce ZentechExportReportSC objects, which are placed in a ListContainer and returned through
 * BLLCompressor, and the parameter object is taken directly rather than deserialized from a
 * request.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelmeRa.DAL.Reports.Main_Reports.Master;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Reports;
using BLLConverter = BLL.BLLConverter;
namespace BLL.Reports
{
    public class ZentechExportReportBLL
    {
        /// <summary>
        /// Handed to the DAL object created in the report method, so both annexure queries run for
        /// this user.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        public ZentechExportReportBLL(UserSC vCurrUserObject)
        {
            CurrUserObj = vCurrUserObject;
        }

        /// <summary>
        /// The DataTable created below is replaced in whichever branch runs, so the row-count check
        /// always looks at the table returned by the DAL.
        /// </summary>
        public ServiceResponse GetZentechExportAnnexure1and2(ZentechExportReportSC vZentechExportReportSC)
        {

            List<ZentechExportReportSC> lZentechExportReportSC = null;
            DataTable ldtbl = new DataTable();
            ListContainer lServiceReponseListContainer = new ListContainer();
            ZentechExportReportDAL ldalZentechExport = new ZentechExportReportDAL(CurrUserObj);
            // Only Annexure1 selects the first path. Every other DPMType value falls into the
            // annexure 2 branch.
            if (vZentechExportReportSC.VWindowType == DPMType.Annexure1)
            {
                ldtbl = ldalZentechExport.GetZentechExportAnnexure1(vZentechExportReportSC);
                lZentechExportReportSC = FillZentechExportAnnexure1(ldtbl);
            }
            else
            {
                ldtbl = ldalZentechExport.GetZentechExportAnnexure2(vZentechExportReportSC);
                lZentechExportReportSC = FillZentechExportAnnexure2(ldtbl);
            }
            // Both fill methods return null for an empty table, so after the "No Data found"
            // message AddCollection receives null.
            if (ldtbl.Rows.Count == 0)
                DAL.DALException.SendMessage("No Data found for this Criteria.");
            lServiceReponseListContainer.AddCollection(lZentechExportReportSC);

            if (lServiceReponseListContainer == null)
            {
                return null;
            }
            else
            {
                return BLLCompressor.Serialize<ListContainer>(ref lServiceReponseListContainer);
            }

        }


        /// <summary>
        /// The list created on the first line is discarded, and null is returned when there are no
        /// rows. Fields this mapping does not set, such as addresses and cheque numbers, keep their
        /// default values in the result.
        /// </summary>
        public static List<ZentechExportReportSC> FillZentechExportAnnexure1(DataTable vDataTable)
        {
            List<ZentechExportReportSC> lZentechExportReport = new List<ZentechExportReportSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            lZentechExportReport =
                (from dr in vDataTable.Rows.Cast<DataRow>()
                 select new ZentechExportReportSC()
                 {
                     // Mixed-case column names such as "CClientBOID" fill upper-case properties.
                     // The strings must match the column names the DAL returns.
                     NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                     CCLIENTBOID = BLLConverter.GetString(dr, "CClientBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CClientName"),
                     CRESTRICTDISISSUE = BLLConverter.GetString(dr, "CRESTRICTDISISSUE"),
                     DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                     CBRANCHCODE = BLLConverter.GetString(dr, "CBRANCHCODE"),
                     CFAMILYCODE = BLLConverter.GetString(dr, "CFAMILYCODE"),
                 }).ToList();

            return lZentechExportReport;
        }
        /// <summary>
        /// Does not set NFIRMNUMBER, CBRANCHCODE or CFAMILYCODE, which annexure 1 fills, so those
        /// stay at their defaults in annexure 2 output. Returns null for an empty table.
        /// </summary>
        public static List<ZentechExportReportSC> FillZentechExportAnnexure2(DataTable vDataTable)
        {
            List<ZentechExportReportSC> lZentechExportReport = new List<ZentechExportReportSC>();

            if (vDataTable.Rows.Count == 0)
                return null;

            lZentechExportReport =
                (from dr in vDataTable.Rows.Cast<DataRow>()
                 select new ZentechExportReportSC()
                 {

                     // NSTARTCHEQUENO, NENDCHEQUENO and NTOTALCHEQUES are each read from their own
                     // column with GetInt32. The total is taken as returned, not computed from the
                     // start and end numbers.
                     CCLIENTBOID = BLLConverter.GetString(dr, "CClientBOID"),
                     CCLIENTNAME = BLLConverter.GetString(dr, "CClientName"),
                     CSHNAME = BLLConverter.GetString(dr, "CSHNAME"),
                     CTHNAME = BLLConverter.GetString(dr, "CTHNAME"),
                     CRESTRICTDISISSUE = BLLConverter.GetString(dr, "CRESTRICTDISISSUE"),
                     DACCOUNTOPENINGDATE = BLLConverter.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                     CCLIENTSTATUS = BLLConverter.GetString(dr, "CCLIENTSTATUS"),
                     CCLIENTADDRESS1 = BLLConverter.GetString(dr, "CCLIENTADDRESS1"),
                     CCLIENTADDRESS2 = BLLConverter.GetString(dr, "CCLIENTADDRESS2"),
                     CCLIENTADDRESS3 = BLLConverter.GetString(dr, "CCLIENTADDRESS3"),
                     CCLIENTCITY = BLLConverter.GetString(dr, "CCLIENTCITY"),
                     CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                     CCLIENTPINCODE = BLLConverter.GetString(dr, "CCLIENTPINCODE"),
                     CDISBOOKTYPE = BLLConverter.GetString(dr, "CDISBOOKTYPE"),
                     NBOOKNUMBER = BLLConverter.GetInt32(dr, "NBOOKNUMBER"),
                     DISSUEDON = BLLConverter.GetDateTime(dr, "DISSUEDON"),
                     NSTARTCHEQUENO = BLLConverter.GetInt32(dr, "NSTARTCHEQUENO"),
                     NENDCHEQUENO = BLLConverter.GetInt32(dr, "NENDCHEQUENO"),
                     NTOTALCHEQUES = BLLConverter.GetInt32(dr, "NTOTALCHEQUES"),
                     CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                     CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                     CDPBANKNAME = BLLConverter.GetString(dr, "CDPBANKNAME"),
                     CDIVIDENDBANKACNO = BLLConverter.GetString(dr, "CDIVIDENDBANKACNO"),
                     CDIVIDENDBANKCODE = BLLConverter.GetString(dr, "CDIVIDENDBANKCODE"),
                     CDIVIDENDBANKBRANCH = BLLConverter.GetString(dr, "CDIVIDENDBANKBRANCH"),
                     CGROUPNAME = BLLConverter.GetString(dr, "CGROUPNAME"),
                     CCLIENTTELEPHONENO = BLLConverter.GetString(dr, "CCLIENTTELEPHONENO"),
                     CEMAILADDRESS = BLLConverter.GetString(dr, "CEMAILADDRESS"),
                 }).ToList();
            return lZentechExportReport;
        }

    }
}
