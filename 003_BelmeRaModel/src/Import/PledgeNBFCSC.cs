/*
 * Holds one imported pledge row with pledgor and pledgee account IDs, ISIN, quantity, pledge
 * sequence number and agreement number. Each value is labelled for a grid and set through the
 * inherited SetValue with its property name as a string.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class PledgeNBFCSC : ImportBaseSC
    {
        private string _CPLEDGORBOID;
        [Display(Name = "Pledgor BO ID")]
        public string CPLEDGORBOID { get { return _CPLEDGORBOID; } set { SetValue(ref _CPLEDGORBOID, value, "CPLEDGORBOID"); } }
        private string _CPLEDGEEBOID;
        [Display(Name = "Pledgee BO ID")]
        public string CPLEDGEEBOID { get { return _CPLEDGEEBOID; } set { SetValue(ref _CPLEDGEEBOID, value, "CPLEDGEEBOID"); } }
        private string _CISINCODE;
        [Display(Name = "ISIN Code")]
        public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, "CISINCODE"); } }
        /// <summary>
        /// Quantity is a double taken as supplied; no range or sign check is made here.
        /// </summary>
        private double _NQUANTITY;
        [Display(Name = "Quantity")]
        public double NQUANTITY { get { return _NQUANTITY; } set { SetValue(ref _NQUANTITY, value, "NQUANTITY"); } }

        /// <summary>
        /// Shares name, type and label with the sequence number on the unpledge row, so the two row
        /// kinds carry directly comparable keys.
        /// </summary>
        private int _NPLEDGESEQUENCENO;
        [Display(Name = "Sequence No")]
        public int NPLEDGESEQUENCENO { get { return _NPLEDGESEQUENCENO; } set { SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO"); } }

        private string _CAGREEMENTNO;
        [Display(Name = "Agreement No")]
        public string CAGREEMENTNO { get { return _CAGREEMENTNO; } set { SetValue(ref _CAGREEMENTNO, value, "CAGREEMENTNO"); } }

        private string _CREMARKS;
        private string _CRECORDSTATUS;
    }
}
