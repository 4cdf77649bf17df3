/*
 * Builds the direct CDSL transaction report. GetDirectCDSLData fetches a DataTable from
 * DirectCDSLDAL, fillList maps each row into DirectCDSLReportSC with derived fields, and the list
 * is serialized under the "DirectCDSL" key. getTransferTo composes the counterparty text, and
 * getCsortOrderField with getNsortOrderField turn the requested sort code into one string key and
 * one numeric key per row. fillList then orders rows by flag, sub-flag, string key and numeric
 * key, so the chosen sort applies within each flag and sub-flag group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BelmeRa.Model;
using DAL;
using DAL.MISReport;
using BelmeRa.Model.MISReports;
using BelmeRa.Model.Reports;
namespace BLL.MISReports
{

    public sealed class DirectCDSLBLL
    {

        private BelmeRa.Model.Authentication.UserSC CurrUserObj
        { get; set; }

        public DirectCDSLBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        public ServiceResponse GetDirectCDSLData(DIRECTCDSLParamSC vDIRECTCDSLParamSC)
        {
            ServiceResponse vResponse = null;
            // With AllowIndexing set, the list goes in under the "DirectCDSL" key below.
            ListContainer mResultContainer = new ListContainer() { AllowIndexing = true };
            List<DirectCDSLReportSC> mListBO = null;
            DataTable mBoMaster = null;

            DirectCDSLDAL mObjDirectCDSL = new DirectCDSLDAL(CurrUserObj);
            mBoMaster = mObjDirectCDSL.GetDirectCDSLData(vDIRECTCDSLParamSC);
            if (mBoMaster == null || mBoMaster.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            // ISDIRECTCDSL picks which column feeds CREFNUMBER, and nSortorder picks the in-group
            // ordering; both are used only inside fillList.
            mListBO = fillList(mBoMaster, vDIRECTCDSLParamSC.ISDIRECTCDSL, vDIRECTCDSLParamSC.nSortorder);
            mResultContainer.Add("DirectCDSL", mListBO);
            vResponse = BLLCompressor.Serialize(ref mResultContainer);
            return vResponse;
        }

        /// <summary>
        /// Joins the counter DP (s1) with the beneficiary id (s2) or, when s2 is null, with the
        /// settlement number (s3); a null s1 becomes a single space. A hyphen goes between them
        /// only when s1 is longer than two characters and starts with "IN", and the appended part
        /// has at least two characters. For example, "IN300123" and "10456789" give
        /// "IN300123-10456789", while "1201" and "0045" give "12010045".
        /// </summary>
        public string getTransferTo(string s1, string s2, string s3)
        {
            string temp = s1 ?? " ";
            if (s2 != null)
            {
                //for CDSL fees add - bet 2 digits only if first letter is I and Second letter N 
                if (temp.Length > 2 && s2.Length > 1 && temp.Substring(0, 2) == "IN")
                    temp += "-";
                temp += s2;
            }
            else if (s3 != null)
            {
                //for CDSL fees add - bet 2 digits only if first letter is I and Second letter N 
                if (temp.Length > 2 && s3.Length > 1 && temp.Substring(0, 2) == "IN")
                    temp += "-";
                temp += s3;
            }

            return temp;
        }
        /// <summary>
        /// Returns the string sort key for the sort code. Code 1 formats the date as a
        /// year-month-day digit string, whose text order matches date order. Codes 2 and 5 return a
        /// single space, so every row ties here and the numeric key decides. Unknown codes fall
        /// back to client name, as code 4 does.
        /// </summary>
        private string getCsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        {

            if (vSortordr == 1) //1=Chronological
                return executiondate.ToString("yyyyMMdd");
            else if (vSortordr == 2) //2=Transaction
                return " ";
            else if (vSortordr == 3) //3=Scrip name
                return CISINSHORTNAME.ToString();
            else if (vSortordr == 4) //4=Client id
                return CCLIENTNAME;
            else if (vSortordr == 5) //5=Quantity
                return " ";
            else if (vSortordr == 6) //6=Serial No
                return CSERIALNO;
            else
                return CCLIENTNAME;
        }
        /// <summary>
        /// Numeric partner of getCsortOrderField, non-zero only for code 2 (transaction number) and
        /// code 5 (quantity). Those codes therefore sort numerically, putting 9 before 10 where a
        /// text sort would not. For every other code it returns 0, leaving the string key to
        /// decide.
        /// </summary>
        private double getNsortOrderField(int vSortordr, DateTime executiondate, double NCDSLTRANSACTIONNO, string CISINSHORTNAME, string CCLIENTNAME, double NQUANTITY, string CSERIALNO)
        {

            if (vSortordr == 1) //1=Chronological
                return 0;
            else if (vSortordr == 2) //2=Transaction
                return NCDSLTRANSACTIONNO;
            else if (vSortordr == 3) //3=Scrip name
                return 0;
            else if (vSortordr == 4) //4=Client id
                return 0;
            else if (vSortordr == 5) //5=Quantity
                return NQUANTITY;
            else if (vSortordr == 6) //6=Serial No
                return 0;
            else
                return 0;
        }
        /// <summary>
        /// Maps CDSL rows and returns null for an empty table; the list comes back already sorted.
        /// </summary>
        private List<DirectCDSLReportSC> fillList(DataTable mDataTable, bool iscdsl, int vSortordr)
        {

            List<DirectCDSLReportSC> mListResult = null;
            if (mDataTable.Rows.Count == 0)
                return null;

            // The OrderBy chain groups rows by CFLAG and then CSUBFLAG, and only within each group
            // applies CSORTORDR and then NSORTORDR.
            mListResult = (from DataRow dr in mDataTable.Rows
                           select new DirectCDSLReportSC
                           {
                               // INDEX is keyed on CFLAG plus CSUBFLAG. CFLAG "1" yields Sale with
                               // D, and any other value yields Purchase with C. NVALUE is quantity
                               // times the applicable rate, so 100 at 0.5 gives 50. CREFNUMBER is
                               // the transaction number as text when iscdsl is true, otherwise the
                               // serial number. CSUBFLAGNAME drops the first character of
                               // CSUBFLAG.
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
                               NVALUE = BLLConverter.GetDouble(dr, "NQUANTITY") * BLLConverter.GetDouble(dr, "NCDSLRATEAPPLICABLE"),
                               CTRANSFERTO = getTransferTo(BLLConverter.GetString(dr, "CCOUNTERDP"), BLLConverter.GetString(dr, "CCOUNTERBENID"), BLLConverter.GetString(dr, "CSETTLENO")),
                               CREFNUMBER = iscdsl ? BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO").ToString() : BLLConverter.GetString(dr, "CSERIALNO"),
                               CSORTORDR = getCsortOrderField(vSortordr,
                                                    BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                    BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),
                                                    BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                    BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                    BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                    BLLConverter.GetString(dr, "CSERIALNO")),
                               NSORTORDR = getNsortOrderField(vSortordr,
                                                    BLLConverter.GetDateTime(dr, "DTRANSACTIONDATE"),
                                                    BLLConverter.GetDouble(dr, "NCDSLTRANSACTIONNO"),
                                                    BLLConverter.GetString(dr, "CISINSHORTNAME"),
                                                    BLLConverter.GetString(dr, "CCLIENTNAME"),
                                                    BLLConverter.GetDouble(dr, "NQUANTITY"),
                                                    BLLConverter.GetString(dr, "CSERIALNO")),

                               CSUBFLAGNAME = BLLConverter.GetString(dr, "CSUBFLAG").Substring(1)

                           }
                 ).OrderBy(x => x.CFLAG)
                   .ThenBy(x => x.CSUBFLAG)
                   .ThenBy(x => x.CSORTORDR)
                   .ThenBy(d => d.NSORTORDR)
                    .ToList();

            return mListResult;
        }


    }
}
