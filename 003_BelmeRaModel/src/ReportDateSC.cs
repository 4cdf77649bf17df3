/*
 * Holds the firm number and three dates that define a report-date search. Every setter passes the
 * new value and the property's name to the inherited SetValue, so each change goes through
 * ModelBase.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class ReportDateSC : ModelBase<ReportDateSC>
    {
        private int _NFIRMNUMBER;
        /// <summary>
        /// AutoGenerateField = false keeps the firm number out of any UI built from the Display
        /// metadata.
        /// </summary>
        [Display(Name = "Firm Number", AutoGenerateField = false)]
        public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { base.SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); } }

        private DateTime _DDATE;
        /// <summary>
        /// The mask makes the date entered and shown as day/month/year, for example 05/03/2024 for
        /// the fifth of March.
        /// </summary>
        [SearchGrid(Header = "Date", EnableMask = true, Mask = "dd/MM/yyyy", MaskKind = SearchGridAttribute.MaskType.DateTime, MaskUseAsDisplayFormat = true)]
        public DateTime DDATE { get { return _DDATE; } set { base.SetValue(ref _DDATE, value, "DDATE"); } }

        /// <summary>
        /// Start and end form the transaction range and are set independently of each other and of
        /// DDATE.
        /// </summary>
        private DateTime _DSTARTTRANSACTIONDATE;
        [SearchGrid(Header = "Transaction Start", EnableMask = true, Mask = "dd/MM/yyyy", MaskKind = SearchGridAttribute.MaskType.DateTime, MaskUseAsDisplayFormat = true)]
        public DateTime DSTARTTRANSACTIONDATE { get { return _DSTARTTRANSACTIONDATE; } set { base.SetValue(ref _DSTARTTRANSACTIONDATE, value, "DSTARTTRANSACTIONDATE"); } }

        private DateTime _DENDTRANSACTIONDATE;
        [SearchGrid(Header = "Transaction End", EnableMask = true, Mask = "dd/MM/yyyy", MaskKind = SearchGridAttribute.MaskType.DateTime, MaskUseAsDisplayFormat = true)]
        public DateTime DENDTRANSACTIONDATE { get { return _DENDTRANSACTIONDATE; } set { base.SetValue(ref _DENDTRANSACTIONDATE, value, "DENDTRANSACTIONDATE"); } }
    }
}
