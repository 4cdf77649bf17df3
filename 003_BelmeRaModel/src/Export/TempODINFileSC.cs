/*
 * Holds holdings-report criteria on top of ReportBaseSC: a holding date, user, depository id and
 * three integer options for branch, family and power-of-attorney scope. Each setter stores its
 * value through the inherited SetValue, passing the property's name as a literal.
 */
using BelmeRa.Model.Reports;
using System;

namespace BelmeRa.Model.Export
{
    public class TempODINFileSC : ReportBaseSC
    {
        #region
        /// <summary>
        /// Starts from DefaultValue.Date, so an unset holding date equals that shared default.
        /// </summary>
        private DateTime _DHOLDINGDATE = DefaultValue.Date;
        public DateTime DHOLDINGDATE
        {
            get { return _DHOLDINGDATE; }
            set
            {
                this.SetValue(ref _DHOLDINGDATE, value, "DHOLDINGDATE");
            }
        }

        private string _UserName;
        public string UserName
        {
            get { return _UserName; }
            set { this.SetValue(ref _UserName, value, "UserName"); }
        }

        private long _NDPID;
        public long NDPID
        {
            get { return _NDPID; }
            set { this.SetValue(ref _NDPID, value, "NDPID"); }
        }
     
        /// <summary>
        /// Defaults to 1 like inentirefamily, while inpoa starts at 0, so a caller that sets none
        /// of them sends 1, 1 and 0.
        /// </summary>
        private int _inentirebranch = 1;
        public int inentirebranch
        {
            get { return _inentirebranch; }
            set { this.SetValue(ref _inentirebranch, value, "inentirebranch"); }
        }

        private int _inentirefamily = 1;
        public int inentirefamily
        {
            get { return _inentirefamily; }
            set { this.SetValue(ref _inentirefamily, value, "inentirefamily"); }
        }

        private int _inpoa = 0;
        public int inpoa
        {
            get { return _inpoa; }
            set { this.SetValue(ref _inpoa, value, "inpoa"); }
        }



        #endregion

    }
}
