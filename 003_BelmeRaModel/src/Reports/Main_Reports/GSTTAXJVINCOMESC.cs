/*
 * One GST income journal row of a client bill, for the GST tax payable report.
 */
using System;


namespace BelmeRa.Model.Reports.Main_Reports
{
    /// <summary>
    /// Holds one journal row as a flat record with no logic of its own. Each setter passes its
    /// backing field, the new value and the property's own name to the inherited SetValue. No field
    /// is computed from another, so callers fill the properties and read them back.
    /// </summary>
    public class GSTTAXJVINCOMESC : ModelBase<GSTTAXJVINCOMESC>
    {
        /// <summary>
        /// The name string each setter hands to SetValue comes from nameof, so renaming a property
        /// also renames what the base class receives; string fields such as this one stay null
        /// until assigned.
        /// </summary>
        private string _CACCOUNTCODE; public string CACCOUNTCODE { get { return _CACCOUNTCODE; } set { SetValue(ref _CACCOUNTCODE, value, nameof(CACCOUNTCODE)); } }
        private string _CBRANCHCODE; public string CBRANCHCODE { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value, nameof(CBRANCHCODE)); } }
        private string _CCLIENTGSTNO; public string CCLIENTGSTNO { get { return _CCLIENTGSTNO; } set { SetValue(ref _CCLIENTGSTNO, value, nameof(CCLIENTGSTNO)); } }
        private string _CCLIENTNAME; public string CCLIENTNAME { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); } }
        private string _CCLIENTSERVICESTATE; public string CCLIENTSERVICESTATE { get { return _CCLIENTSERVICESTATE; } set { SetValue(ref _CCLIENTSERVICESTATE, value, nameof(CCLIENTSERVICESTATE)); } }
        private string _CCLIENTSTATE; public string CCLIENTSTATE { get { return _CCLIENTSTATE; } set { SetValue(ref _CCLIENTSTATE, value, nameof(CCLIENTSTATE)); } }
        private string _CNVOICENUMBER; public string CNVOICENUMBER { get { return _CNVOICENUMBER; } set { SetValue(ref _CNVOICENUMBER, value, nameof(CNVOICENUMBER)); } }
        /// <summary>
        /// Non-nullable DateTime: a row whose journal date is never set reads DateTime.MinValue,
        /// not null.
        /// </summary>
        private DateTime _DJOURNALDATE; public DateTime DJOURNALDATE { get { return _DJOURNALDATE; } set { SetValue(ref _DJOURNALDATE, value, nameof(DJOURNALDATE)); } }
        /// <summary>
        /// The amount and tax fields are plain doubles that start at 0, so an unset tax cannot be
        /// told from a real zero; the class never sums the four tax fields into NJVAMT or checks
        /// one against the other.
        /// </summary>
        private double _NJVAMT; public double NJVAMT { get { return _NJVAMT; } set { SetValue(ref _NJVAMT, value, nameof(NJVAMT)); } }
        private double _NJVCGST; public double NJVCGST { get { return _NJVCGST; } set { SetValue(ref _NJVCGST, value, nameof(NJVCGST)); } }
        private double _NJVIGST; public double NJVIGST { get { return _NJVIGST; } set { SetValue(ref _NJVIGST, value, nameof(NJVIGST)); } }
        private double _NJVSGST; public double NJVSGST { get { return _NJVSGST; } set { SetValue(ref _NJVSGST, value, nameof(NJVSGST)); } }
        private double _NJVUGST; public double NJVUGST { get { return _NJVUGST; } set { SetValue(ref _NJVUGST, value, nameof(NJVUGST)); } }
    }
}
