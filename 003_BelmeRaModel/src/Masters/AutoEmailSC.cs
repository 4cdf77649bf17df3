/*
 * Holds per-client rows of issue date, address, book and slip numbers and CBO and DPO strings, in
 * two classes with identical properties: one derives from ModelBase and one is a plain class. A
 * third class adds an option string to Reports.ReportBaseSC. All properties are auto-implemented,
 * so none go through SetValue.
 */
using System;

namespace BelmeRa.Model.Masters
{
    public class PrintAutoDISClientParamSC : Reports.ReportBaseSC
    {
        public string coption { get; set; }
    }

    /// <summary>
    /// This class derives from ModelBase but declares plain auto-properties, so assigning them
    /// skips SetValue, unlike the models that wrap private fields.
    /// </summary>
    public class PrintAutoDISClientDetailsSC: ModelBase<PrintAutoDISClientDetailsSC>
    {
        public int NFIRMNUMBER { get; set; }
        public DateTime DISSUEDON { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string cclientaddress1 { get; set; }
        public string cclientaddress2 { get; set; }
        public string cclientaddress3 { get; set; }
        public string cclientcity { get; set; }
        public string cclientpincode { get; set; }
        public string cclientstate { get; set; }
        public string cclientcountry { get; set; }
        public string CCLIENTTELEPHONENO { get; set; }
        public string cldclientcode { get; set; }
        public string cfeesmaincode { get; set; }
        /// <summary>
        /// Book and slip numbers are doubles, which hold whole numbers exactly only up to 2^53. The
        /// slip and end slip numbers also appear as strings in CSLIPNO and CENDSLIPNO, and nothing
        /// keeps the two forms in step.
        /// </summary>
        public double NBOOKNUMBER { get; set; }
        public double NSTARTSLIPNO { get; set; }
        public double NENDSLIPNO { get; set; }
        public string cClientShName { get; set; }
        public string cClientThName { get; set; }
        public string CSLIPNO { get; set; }
        public string CSRNO { get; set; }
        public string CENDSLIPNO { get; set; }
        /// <summary>
        /// There are eight numbered CBO and eight DPO string slots as separate properties rather
        /// than a collection, so each index is reached by its own name.
        /// </summary>
        public string CBO1 { get; set; }
        public string CBO2 { get; set; }
        public string CBO3 { get; set; }
        public string CBO4 { get; set; }
        public string CBO5 { get; set; }
        public string CBO6 { get; set; }
        public string CBO7 { get; set; }
        public string CBO8 { get; set; }
        public string DPO1 { get; set; }
        public string DPO2 { get; set; }
        public string DPO3 { get; set; }
        public string DPO4 { get; set; }
        public string DPO5 { get; set; }
        public string DPO6 { get; set; }
        public string DPO7 { get; set; }
        public string DPO8 { get; set; }
        public string CEMAIL { get; set; }
        public string CSlipCount { get; set; }

    }
    /// <summary>
    /// This class mirrors PrintAutoDISClientDetailsSC property for property, without the ModelBase
    /// base. A property added to one has no counterpart in the other unless it is added to both.
    /// </summary>
    public class PrintAutoDISPreviewClientDetailsSC
    {
        public int NFIRMNUMBER { get; set; }
        public DateTime DISSUEDON { get; set; }
        public string CCLIENTBOID { get; set; }
        public string CCLIENTNAME { get; set; }
        public string cclientaddress1 { get; set; }
        public string cclientaddress2 { get; set; }
        public string cclientaddress3 { get; set; }
        public string cclientcity { get; set; }
        public string cclientpincode { get; set; }
        public string cclientstate { get; set; }
        public string cclientcountry { get; set; }
        public string CCLIENTTELEPHONENO { get; set; }
        public string cldclientcode { get; set; }
        public string cfeesmaincode { get; set; }
        public double NBOOKNUMBER { get; set; }
        public double NSTARTSLIPNO { get; set; }
        public double NENDSLIPNO { get; set; }
        public string cClientShName { get; set; }
        public string cClientThName { get; set; }
        public string CSLIPNO { get; set; }
        public string CSRNO { get; set; }
        public string CENDSLIPNO { get; set; }
        public string CBO1 { get; set; }
        public string CBO2 { get; set; }
        public string CBO3 { get; set; }
        public string CBO4 { get; set; }
        public string CBO5 { get; set; }
        public string CBO6 { get; set; }
        public string CBO7 { get; set; }
        public string CBO8 { get; set; }
        public string DPO1 { get; set; }
        public string DPO2 { get; set; }
        public string DPO3 { get; set; }
        public string DPO4 { get; set; }
        public string DPO5 { get; set; }
        public string DPO6 { get; set; }
        public string DPO7 { get; set; }
        public string DPO8 { get; set; }
        public string CEMAIL { get; set; }
        public string CSlipCount { get; set; }
    }
}
