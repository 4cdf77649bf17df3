/*
 * Builds the direct depository transaction list. Rows fetched by DirectCDSLDAL are mapped with
 * derived fields: a sale/purchase label, debit/credit sign, value as quantity times rate,
 * transfer-to text, reference number and two sort keys. The sorted list is stored under the key
 * "DirectCDSL" in an indexing container and then compressed. The requested sort order feeds both
 * sort-key helpers, and for each choice only one of the two keys varies between rows, so the final
 * ordering is decided by that key inside each flag and subflag group.
 */
using DAL;
using DAL.MISReport;
using Model;
using Model.MISReports;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Services;

namespace BLL.MISReports
{
    public sealed class DirectCDSLBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        #region Contructor
        public DirectCDSLBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public Model.ServiceResponse GetDirectCDSLData(Model.MISReports.DIRECTCDSLParamSC vDIRECTCDSLParamSC)
        {
            Model.ServiceResponse ServiceResponseOutput = null;
            // AllowIndexing is set so the list can be added under a name rather than by position.
            Model.ListContainer ListContainerOutput = new ListContainer() { AllowIndexing = true };

            List<Model.MISReports.DirectCDSLReportSC> vDirectCDSLList = null;
            System.Data.DataTable vDataTable = null;

            DAL.MISReport.DirectCDSLDAL vDirectCDSLDAL = new DirectCDSLDAL(CurrUserObj);

            vDataTable = vDirectCDSLDAL.GetDirectCDSLData(vDIRECTCDSLParamSC);

            if (vDataTable == null || vDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");

            // Passes the ISDIRECTCDSL choice, which decides the reference number, and the sort
            // order, which decides the sort keys.
            vDirectCDSLList = fillList(vDataTable, vDIRECTCDSLParamSC.ISDIRECTCDSL, vDIRECTCDSLParamSC.nSortorder);
            ListContainerOutput.Add("DirectCDSL", vDirectCDSLList);

            ServiceResponseOutput = BLLCompressor.Serialize(ref ListContainerOutput);

            return ServiceResponseOutput;
        }

        /// <summary>
        /// Starts from s1, or a single space when s1 is null, then appends s2, or s3 only when s2
        /// is null. A hyphen goes in first when the start value is longer than 2 characters, the
        /// appended part is longer than 1, and characters 1 to 2 of the start value read "IN".
        /// Example: s1 "XIN9" and s2 "1234" give "XIN9-1234". s1 null and s2 "1234" give " 1234".
        /// </summary>
        public string getTransferTo(string s1, string s2, string s3)
        {
            string value = s1 != null ? s1 : " ";

            if (s2 != null)
            {
                if (value.Length > 2 && s2.Length > 1 && value.Substring(1, 2) == "IN") value += "-";
                value += s2;
            }
            else
            {
                if (s3 != null)
                {
                    if (value.Length > 2 && s3.Length > 1 && value.Substring(1, 2) == "IN") value += "-";
                    value += s3;
                }
            }
            return value;
        }


        #region private string getCsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        /// <summary>
        /// Text sort key. Order 1 gives the date as yyyy/MM/dd, 3 the ISIN short name, 4 the client
        /// name and 6 the serial number. Orders 2 and 5 give a single space, so that every row ties
        /// and the numeric key decides. Any other value falls back to the client name.
        /// </summary>
        private string getCsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        {
            if (vSortordr == 1)
                return executiondate.ToString("yyyy/MM/dd");
            else if (vSortordr == 2)
                return " ";
            else if (vSortordr == 3)
                return CISINSHORTNAME.ToString();
            else if (vSortordr == 4)
                return CCLIENTNAME;
            else if (vSortordr == 5)
                return " ";
            else if (vSortordr == 6)
                return CSERIALNO;
            else
                return CCLIENTNAME;
        }

        #endregion

        #region private double getNsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        /// <summary>
        /// Numeric sort key, the counterpart of the text key. Order 2 gives the transaction number
        /// and 5 the quantity. Every other order gives 0, so there the text key alone decides.
        /// </summary>
        private double getNsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        {
            if (vSortordr == 1)
                return 0;
            else if (vSortordr == 2)
                return NCDSLTRANSACTIONNO;
            else if (vSortordr == 3)
                return 0;
            else if (vSortordr == 4)
                return 0;
            else if (vSortordr == 5)
                return NQUANTITY;
            else if (vSortordr == 6)
                return 0;
            else
                return 0;
        }

        #endregion

        #region private List<Model.MISReports.DirectCDSLReportSC> fillList(System.Data.DataTable mDataTable, bool iscdsl, int vSortordr)
        /// <summary>
        /// Returns null for a table with no rows. Otherwise returns a new, sorted list.
        /// </summary>
        private List<Model.MISReports.DirectCDSLReportSC> fillList(System.Data.DataTable mDataTable, bool iscdsl, int vSortordr)
        {
            List<Model.MISReports.DirectCDSLReportSC> list = null;
            if (mDataTable.Rows.Count == 0) return null;

            // CFLAG "1" gives "Sale" and "D"; any other flag gives "Purchase" and "C". NVALUE is
            // quantity times rate, so 100 at 0.5 gives 50. CREFNUMBER is the transaction number as
            // text when iscdsl is true, otherwise the serial number. CSUBFLAGNAME drops the first
            // character of CSUBFLAG, so "2X" becomes "X". INDEX comes from CFLAG joined to
            // CSUBFLAG.
            list = mDataTable.Rows.Cast<System.Data.DataRow>().Select(dr => new Model.MISReports.DirectCDSLReportSC
            {
                INDEX = BLLHelper.ApplyIndex(BLLConverter.GetString(dr, "CFLAG") + BLLConverter.GetString(dr, "CSUBFLAG")),
                CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
                CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                CCOUNTERBENID = BLLConverter.GetString(dr, "CCOUNTERBENID"),
                CCOUNTERDP = BLLConverter.GetString(dr, "CCOUNTERDP"),
                CFLAG = BLLConverter.GetString(dr, "CFLAG"),
                CFLAGDESC = BLLConverter.GetString(dr, "CFLAG") == "1" ? "Sale" : "Purchase",
                CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
                CSERIALNO = BLLConverter.GetString(dr, "CSERIALNO"),
                CSETTLENO = BLLConverter.GetString(dr, "CSETTLENO"),
                CSUBFLAG = BLLConverter.GetString(dr, "CSUBFLAG"),

                CDRCR = BLLConverter.GetString(dr, "CFLAG") == "1" ? "D" : "C",
                DTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                NCDSLRATEAPPLICABLE = BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                NCDSLTRANSACTIONNO = BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),
                NQUANTITY = BLLConverter.GetDouble(dr, "NQUANTITY"),
                NFEESCODE = BLLConverter.GetInt32(dr, "NFEESCODE"),
                NFIRMNUMBER = BLLConverter.GetInt32(dr, "NFIRMNUMBER"),
                NVALUE = (BLLConverter.GetDouble(dr, "NQUANTITY") * BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE")),

                CTRANSFERTO = getTransferTo(BLLConverter.GetString(dr, "CCOUNTERDP"), BLLConverter.GetString(dr, "CCOUNTERBENID"), BLLConverter.GetString(dr, "CSETTLENO")),
                CREFNUMBER = (iscdsl == true ? BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO").ToString() : BLLConverter.GetString(dr, "CSERIALNO")),

                CSORTORDR = getCsortOrderField(vSortordr, BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"), BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"), BLLConverter.GetString(dr, "CISINSHORTNAME"), BLLConverter.GetString(dr, "CCLIENTNAME"), BLLConverter.GetDouble(dr, "NQUANTITY"), BLLConverter.GetString(dr, "CSERIALNO")),
                NSORTORDR = getNsortOrderField(vSortordr, BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"), BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"), BLLConverter.GetString(dr, "CISINSHORTNAME"), BLLConverter.GetString(dr, "CCLIENTNAME"), BLLConverter.GetDouble(dr, "NQUANTITY"), BLLConverter.GetString(dr, "CSERIALNO")),
                
                CSUBFLAGNAME = BLLConverter.GetString(dr, "CSUBFLAG").Substring(1)
            }).ToList();


            // Sorts by flag, then subflag, then the text key, then the numeric key. Example: with
            // order 2, rows sharing a flag and subflag all have " " as text key, so they end up
            // ranked by transaction number.
            return list.OrderBy(x => x.CFLAG).ThenBy(x => x.CSUBFLAG).ThenBy(x => x.CSORTORDR).ThenBy(d => d.NSORTORDR).ToList();
        }

        #endregion
    }
}
