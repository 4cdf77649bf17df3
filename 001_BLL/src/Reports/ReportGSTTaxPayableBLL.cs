/*
 * Builds a tax payable report from billed transactions for one set of parameters.
 * getGSTTaxPayabledetails loads a DataTable through ReportGSTTaxPayableDAL and uses
 * FillGSTTaxPayable to map each row to a GSTTaxPayableSC. The row list is then regrouped with LINQ
 * into a per-registration header and separate IGST, CGST/SGST and UGST breakdowns. B2B, B2CL and
 * B2CS subsets are filtered out of the same rows. All eight lists go into one ListContainer in a
 * fixed order, which BLLCompressor serializes into the ServiceResponse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Model;

using DAL;
using BelmeRa.DAL.Reports;
using System.Data;
using Model.Authentication;
using Model.Reports.Main_Reports;

namespace BLL.Reports
{
    public sealed class ReportGSTTaxPayableBLL
    {

        #region PrivateMembers
        /// <summary>
        /// User context captured at construction and handed to the DAL for every query this
        /// instance runs.
        /// </summary>
        private UserSC currUserObj;
        #endregion PrivateMembers

        #region Properties
        private UserSC CurrUserObj
        {
            get { return currUserObj; }
            set { currUserObj = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The user object is stored unchanged and used only when the DAL is created in
        /// getGSTTaxPayabledetails.
        /// </summary>
        public ReportGSTTaxPayableBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Methods

        public ServiceResponse getGSTTaxPayabledetails(GSTTaxPayableParamSC vGSTTaxPayableParamSC)
        {
            ServiceResponse response = null;
            List<GSTTaxPayableSC> GSTTaxPayableList = null;
            DataTable vDataTable = null;
            
            ListContainer objCont = new ListContainer();
            ReportGSTTaxPayableDAL objRgstt = new ReportGSTTaxPayableDAL(CurrUserObj);
            // The parameter object goes straight to the DAL and is not checked here; any date or
            // client filtering happens there.
            vDataTable = objRgstt.getGSTTaxPayabledetails(vGSTTaxPayableParamSC);

            GSTTaxPayableList = FillGSTTaxPayable(vDataTable);
            // FillGSTTaxPayable returns null rather than an empty list for a zero-row table, so
            // both cases are covered before the no-data message is sent.
            if (GSTTaxPayableList == null || GSTTaxPayableList.Count == 0)
                DALException.SendMessage("No Data Found for this criteria");
            // Lists are added in a fixed order: detail rows, header totals, IGST, CGST/SGST, UGST,
            // B2B, B2CL, B2CS. Reordering or inserting an Add changes the position of every later
            // list in the container the response carries.
            objCont.Add(GSTTaxPayableList);

            // Typed as double? so each ternary below has a nullable result type and a zero total
            // can be reported as null instead of 0.
            double? nulldouble = null;

            // Header totals are keyed on registration number and service state only, so rows for
            // different client states merge into one line. Any total that comes to exactly zero
            // becomes null. For example, NIGSTVALUE of 50 and -50 in one group sums to 0 and is
            // reported as null, while 90 and 0 gives 90.
            List<GSTTaxPayableSC> GSTTaxPayableListHeader = GSTTaxPayableList.GroupBy(m => new { m.CGSTNUMBER, m.CCLBRSERVICESTATE })
                        .Select(g => new GSTTaxPayableSC
                        {
                            CGSTNUMBER = g.Key.CGSTNUMBER,
                            CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                            NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? nulldouble : g.Sum(x => x.NBILLVALUE),
                            NCGSTVALUE = g.Sum(x => x.NCGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NCGSTVALUE),
                            NSGSTVALUE = g.Sum(x => x.NSGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NSGSTVALUE),
                            NIGSTVALUE = g.Sum(x => x.NIGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NIGSTVALUE),
                            NUGSTVALUE = g.Sum(x => x.NUGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NUGSTVALUE),
                            NSERVICETAXKERALAVALUE = g.Sum(x => x.NSERVICETAXKERALAVALUE) == 0 ? nulldouble : g.Sum(x => x.NSERVICETAXKERALAVALUE),
                            NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NTAXABLEAMOUNT),
                            NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NNONTAXABLEAMOUNT),
                            NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? nulldouble : g.Sum(x => x.NDIFFCHG),
                            nstampduty = g.Sum(x => x.nstampduty) == 0 ? nulldouble : g.Sum(x => x.nstampduty),
                        }).ToList();
            objCont.Add(GSTTaxPayableListHeader);

            // Only rows carrying IGST feed this breakdown, and the key adds client state, giving
            // one line per registration, service state and client state. The percent column uses
            // Max, not Sum, so two rows at 18 report 18 rather than 36. Rows with IGST of zero or
            // less are left out entirely.
            List<GSTTaxPayableSC> GSTTaxPayableListbyIGST = GSTTaxPayableList.Where(m=>m.NIGSTVALUE>0).GroupBy(m => new { m.CGSTNUMBER, m.CCLBRSERVICESTATE,m.CCLIENTSTATE })
                        .Select(g => new GSTTaxPayableSC
                        {
                            CGSTNUMBER = g.Key.CGSTNUMBER,
                            CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                            CCLIENTSTATE = g.Key.CCLIENTSTATE,
                            NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? nulldouble : g.Sum(x => x.NBILLVALUE),
                            NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NTAXABLEAMOUNT),
                            NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NNONTAXABLEAMOUNT),
                            NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? nulldouble : g.Sum(x => x.NDIFFCHG),
                            NIGSTVALUE = g.Sum(x => x.NIGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NIGSTVALUE),
                            NIGSTPERCENT = g.Max(x => x.NIGSTPERCENT) == 0 ? nulldouble : g.Max(x => x.NIGSTPERCENT),
                            nstampduty = g.Sum(x => x.nstampduty) == 0 ? nulldouble : g.Sum(x => x.nstampduty),
                        }).ToList();
            objCont.Add(GSTTaxPayableListbyIGST);

            // The filter tests NCGSTVALUE, not NSGSTVALUE, and each line carries both CGST and
            // SGST values and percents. A row with SGST but no positive CGST never reaches this
            // list. Percents use Max and amounts use Sum, as in the IGST breakdown.
            List<GSTTaxPayableSC> GSTTaxPayableListbySGST = GSTTaxPayableList.Where(m => m.NCGSTVALUE > 0).GroupBy(m => new { m.CGSTNUMBER, m.CCLBRSERVICESTATE, m.CCLIENTSTATE })
                        .Select(g => new GSTTaxPayableSC
                        {
                            CGSTNUMBER = g.Key.CGSTNUMBER,
                            CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                            CCLIENTSTATE = g.Key.CCLIENTSTATE,
                            NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? nulldouble : g.Sum(x => x.NBILLVALUE),
                            NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NTAXABLEAMOUNT),
                            NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NNONTAXABLEAMOUNT),
                            NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? nulldouble : g.Sum(x => x.NDIFFCHG),
                            NCGSTVALUE = g.Sum(x => x.NCGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NCGSTVALUE),
                            NCGSTPERCENT = g.Max(x => x.NCGSTPERCENT) == 0 ? nulldouble : g.Max(x => x.NCGSTPERCENT),
                            NSGSTVALUE = g.Sum(x => x.NSGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NSGSTVALUE),
                            NSGSTPERCENT = g.Max(x => x.NSGSTPERCENT) == 0 ? nulldouble : g.Max(x => x.NSGSTPERCENT),
                            nstampduty = g.Sum(x => x.nstampduty) == 0 ? nulldouble : g.Sum(x => x.nstampduty),
                        }).ToList();
            objCont.Add(GSTTaxPayableListbySGST);

            // Same shape as the IGST breakdown, but driven by positive NUGSTVALUE and carrying
            // only UGST amounts and percent besides the common columns.
            List<GSTTaxPayableSC> GSTTaxPayableListbyUGST = GSTTaxPayableList.Where(m => m.NUGSTVALUE > 0).GroupBy(m => new { m.CGSTNUMBER, m.CCLBRSERVICESTATE, m.CCLIENTSTATE })
                        .Select(g => new GSTTaxPayableSC
                        {
                            CGSTNUMBER = g.Key.CGSTNUMBER,
                            CCLBRSERVICESTATE = g.Key.CCLBRSERVICESTATE,
                            CCLIENTSTATE = g.Key.CCLIENTSTATE,
                            NBILLVALUE = g.Sum(x => x.NBILLVALUE) == 0 ? nulldouble : g.Sum(x => x.NBILLVALUE),
                            NTAXABLEAMOUNT = g.Sum(x => x.NTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NTAXABLEAMOUNT),
                            NNONTAXABLEAMOUNT = g.Sum(x => x.NNONTAXABLEAMOUNT) == 0 ? nulldouble : g.Sum(x => x.NNONTAXABLEAMOUNT),
                            NDIFFCHG = g.Sum(x => x.NDIFFCHG) == 0 ? nulldouble : g.Sum(x => x.NDIFFCHG),
                            NUGSTVALUE = g.Sum(x => x.NUGSTVALUE) == 0 ? nulldouble : g.Sum(x => x.NUGSTVALUE),
                            NUGSTPERCENT = g.Max(x => x.NUGSTPERCENT) == 0 ? nulldouble : g.Max(x => x.NUGSTPERCENT),
                            nstampduty = g.Sum(x => x.nstampduty) == 0 ? nulldouble : g.Sum(x => x.nstampduty),
                        }).ToList();
            objCont.Add(GSTTaxPayableListbyUGST);

            // The flags were normalized to "Y" or "N" in FillGSTTaxPayable. The three filters are
            // independent, so a row flagged in more than one column appears in each matching list,
            // and a row with none of the flags appears in none of them. These lists hold raw
            // detail rows, not totals.
            List<GSTTaxPayableSC> GSTTaxPayableListB2B = GSTTaxPayableList.Where(p => p.B2B == "Y").ToList();
            objCont.Add(GSTTaxPayableListB2B);

            List<GSTTaxPayableSC> GSTTaxPayableListB2CL = GSTTaxPayableList.Where(p => p.B2CL == "Y").ToList();
            objCont.Add(GSTTaxPayableListB2CL);

            List<GSTTaxPayableSC> GSTTaxPayableListB2CS = GSTTaxPayableList.Where(p => p.B2CS == "Y").ToList();
            objCont.Add(GSTTaxPayableListB2CS);

            // The container is passed by ref and holds all eight lists. The serialized, compressed
            // form is the only thing returned to the caller.
            response = BLLCompressor.Serialize<ListContainer>(ref objCont);


            return response;
        }

        /// <summary>
        /// Maps each DataRow to a GSTTaxPayableSC through BLLConverter by column name. An empty
        /// table yields null, and callers rely on that null check.
        /// </summary>
        private static List<GSTTaxPayableSC> FillGSTTaxPayable(DataTable vDataTable)
        {
            List<GSTTaxPayableSC> objList = new List<GSTTaxPayableSC>();
            if (vDataTable.Rows.Count == 0)
                return null;
            // This assignment replaces the list created above, so that empty list is only ever
            // used as an initial value.
            objList = (from DataRow dr in vDataTable.Rows
                       select new GSTTaxPayableSC
                       {
                           // Most column names match the property names, but the taxable and
                           // non-taxable amounts are read from "ntaxableamt" and "nnontaxableamt".
                           // Renaming a column in the query means updating the string used here.
                           CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
                           CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
                           CITPANNUMBER = BLLConverter.GetString(dr, "CITPANNUMBER"),
                           CLDCLIENTCODE = BLLConverter.GetString(dr, "CLDCLIENTCODE"),
                           CGSTNUMBER = BLLConverter.GetString(dr, "CGSTNUMBER"),
                           NBILLNUMBER = BLLConverter.GetInt64(dr, "NBILLNUMBER"),
                           CCLBRSERVICESTATE = BLLConverter.GetString(dr, "CCLBRSERVICESTATE"),
                           CCLIENTSTATE = BLLConverter.GetString(dr, "CCLIENTSTATE"),
                           CCLIENTGSTNO = BLLConverter.GetString(dr, "CCLIENTGSTNO"),
                           NGSTINVOICENUMBER = BLLConverter.GetString(dr, "NGSTINVOICENUMBER"),
                           DSTARTTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DSTARTTRANSACTIONDATE"),
                           DENDTRANSACTIONDATE = BLLConverter.GetDateTime(dr, "DENDTRANSACTIONDATE"),
                           NTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "ntaxableamt"),
                           NNONTAXABLEAMOUNT = BLLConverter.GetDouble(dr, "nnontaxableamt"),
                           NDIFFCHG = BLLConverter.GetDouble(dr, "NDIFFCHG"),
                           NBILLVALUE = BLLConverter.GetDouble(dr, "NBILLVALUE"),
                           NCGSTVALUE = BLLConverter.GetDouble(dr, "NCGSTVALUE"),
                           NCGSTPERCENT = BLLConverter.GetDouble(dr, "NCGSTPERCENT"),
                           NSGSTVALUE = BLLConverter.GetDouble(dr, "NSGSTVALUE"),
                           NSGSTPERCENT = BLLConverter.GetDouble(dr, "NSGSTPERCENT"),
                           NUGSTVALUE = BLLConverter.GetDouble(dr, "NUGSTVALUE"),
                           NUGSTPERCENT = BLLConverter.GetDouble(dr, "NUGSTPERCENT"),
                           NIGSTVALUE = BLLConverter.GetDouble(dr, "NIGSTVALUE"),
                           NIGSTPERCENT = BLLConverter.GetDouble(dr, "NIGSTPERCENT"),
                           NSERVICETAXKERALAVALUE = BLLConverter.GetDouble(dr, "NSERVICETAXKERALAVALUE"),
                           NSERVICETAXKERALAPERCENT = BLLConverter.GetDouble(dr, "NSERVICETAXKERALAPERCENT"),
                           nstampduty = BLLConverter.GetDouble(dr, "nstampduty"),
                           B2B = BLLConverter.GetString(dr, "B2B")=="1"?"Y":"N",
                           B2CL = BLLConverter.GetString(dr, "B2CL") == "1" ? "Y" : "N",
                           B2CS = BLLConverter.GetString(dr, "B2CS") == "1" ? "Y" : "N",
                       }).ToList();
            // Any flag column whose string is not exactly "1" becomes "N", including empty or null
            // values, so only "1" marks a row as B2B, B2CL or B2CS.
            return objList;
        }

        #endregion Methods
    }
}
