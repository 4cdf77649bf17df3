/*
 * Describes one row of a pledge report. Each row holds when a pledge was made, its sequence
 * number, the pledgor BOID and client name, the pledged value, the pledgee BOID, an optional
 * expiry date and a status text. Every setter passes its backing field by reference, with its own
 * nameof name, to the inherited SetValue, so whatever that base method does on assignment happens
 * the same way for each column. The Display attributes give each column its caption.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;

#endregion

namespace BelmeRa.Model.Reports.Main_Reports
{
    [Serializable]
    public class IsinPledgeReportSC : ModelBase<IsinPledgeReportSC>
    {
        private DateTime _DDATEOFPLEDGE;
        [Display(Name = "DATE")]
        public DateTime DDATEOFPLEDGE
        {
            get { return _DDATEOFPLEDGE; }
            set { SetValue(ref _DDATEOFPLEDGE, value, nameof(DDATEOFPLEDGE)); }
        }

        private long _NPLEDGESEQUENCENO;
        [Display(Name = "SEQUENCE NO")]
        public long NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set { SetValue(ref _NPLEDGESEQUENCENO, value, nameof(NPLEDGESEQUENCENO)); }
        }

        private string _CPLEDGORBOID;
        [Display(Name = "BOID")]
        public string CPLEDGORBOID
        {
            get { return _CPLEDGORBOID; }
            set { SetValue(ref _CPLEDGORBOID, value, nameof(CPLEDGORBOID)); }
        }

        private string _CCLIENTNAME;
        [Display(Name = "CLIENT NAME")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, nameof(CCLIENTNAME)); }
        }

        /// <summary>
        /// Captioned TOTAL VALUE although the property is named for the pledge value; it is a
        /// double that reads 0 when the row source never assigns it.
        /// </summary>
        private double _NPLEDGEVALUE;
        [Display(Name = "TOTAL VALUE")]
        public double NPLEDGEVALUE
        {
            get { return _NPLEDGEVALUE; }
            set { SetValue(ref _NPLEDGEVALUE, value, nameof(NPLEDGEVALUE)); }
        }

        private string _CPLEDGEEBOID;
        [Display(Name = "PLEDGEE BOID")]
        public string CPLEDGEEBOID
        {
            get { return _CPLEDGEEBOID; }
            set { SetValue(ref _CPLEDGEEBOID, value, nameof(CPLEDGEEBOID)); }
        }

        /// <summary>
        /// Nullable, unlike DDATEOFPLEDGE, so a row can carry no expiry date as null, whereas an
        /// unassigned DateTime field reads DateTime.MinValue.
        /// </summary>
        private DateTime? _DPLEDGEEXPDATE;
        [Display(Name = "EXPIRY DATE")]
        public DateTime? DPLEDGEEXPDATE
        {
            get { return _DPLEDGEEXPDATE; }
            set { SetValue(ref _DPLEDGEEXPDATE, value, nameof(DPLEDGEEXPDATE)); }
        }

        /// <summary>
        /// Shown under the caption PLEDGE STATUS although the property is named for a subtype; it
        /// is free text and nothing here limits its values.
        /// </summary>
        private string _CPLEDGESUBTYPE;
        [Display(Name = "PLEDGE STATUS")]
        public string CPLEDGESUBTYPE
        {
            get { return _CPLEDGESUBTYPE; }
            set { SetValue(ref _CPLEDGESUBTYPE, value, nameof(CPLEDGESUBTYPE)); }
        }
    }
}
