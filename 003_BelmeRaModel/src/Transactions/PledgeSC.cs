/*
 * Holds the filter values and result-row values for searching pledge requests. Each property
 * returns its private backing field on read. On write it passes that field by reference to the
 * inherited SetValue, so code inside the class should assign through the property rather than the
 * field. The attributes on each property give the DataAnnotations display name and the SearchGrid
 * header or visibility for listing results.
 */
using System;
using System.ComponentModel.DataAnnotations;


namespace BelmeRa.Model.Transactions
{
	public class PledgeSC : ModelBase<PledgeSC>
	{
		

		/// <summary>
		/// Nullable, so an unset serial number stays null instead of reading as zero.
		/// </summary>
		private Nullable<Int64> _NSERIALNO;
		[Display(Name = "nserialno")]
		[SearchGrid(Header = "Serial No")]
		public Nullable<Int64> NSERIALNO
		{
			get
			{
				return _NSERIALNO;
			}
			set
			{
				SetValue<Nullable<Int64>>(ref _NSERIALNO, value);
			}
		}

		private Nullable<Int64> _NPLEDGESEQUENCENO;
		[SearchGrid(Visible = true)]
		[Display(Name = "Sequence No")]
		public Nullable<Int64> NPLEDGESEQUENCENO
		{
			get
			{
				return _NPLEDGESEQUENCENO;
			}
			set
			{
				SetValue<Nullable<Int64>>(ref _NPLEDGESEQUENCENO, value);
			}
		}

        private string _CINTERNALSLIPNO;
        [SearchGrid(Header = "Internal Slip No")]
        public string CINTERNALSLIPNO
        {
            get
            {
                return _CINTERNALSLIPNO;
            }
            set
            {
                SetValue<string>(ref _CINTERNALSLIPNO, value);
            }
        }

        /// <summary>
        /// Non-nullable, so an unassigned firm number reads as 0. Unlike most properties here,
        /// SearchGrid marks it Visible = false.
        /// </summary>
        private Int32 _NFIRMNUMBER;
		[SearchGrid(Header = "FirmNumber",Visible = false)]
		[Display(Name = "nfirmnumber")]
		public Int32 NFIRMNUMBER
		{
			get
			{
				return _NFIRMNUMBER;
			}
			set
			{
				SetValue<Int32>(ref _NFIRMNUMBER, value);
			}
		}

		private string _CPLEDGORBOID;
        [SearchGrid(Header = "Pledger BOID")]
        [Display(Name = "cpledgorboid")]
		public string CPLEDGORBOID
		{
			get
			{
				return _CPLEDGORBOID;
			}
			set
			{
				SetValue<string>(ref _CPLEDGORBOID, value);
			}
		}

		private string _CSTATUSFLAG;
		[SearchGrid(Header = "Status")]
		[Display(Name = "cstatusflag")]
		public string CSTATUSFLAG
		{
			get
			{
				return _CSTATUSFLAG;
			}
			set
			{
				SetValue<string>(ref _CSTATUSFLAG, value);
			}
		}

		private string _CMAKER;
		[SearchGrid(Header = "Maker")]
		[Display(Name = "cmaker")]
		public string CMAKER
		{
			get
			{
				return _CMAKER;
			}
			set
			{
				SetValue<string>(ref _CMAKER, value);
			}
		}

		/// <summary>
		/// Also hidden in the search grid, and reads as 0 when never assigned.
		/// </summary>
		private Int32 _NENTRYMETHOD;
		[SearchGrid(Visible = false)]
		[Display(Name = "nentrymethod")]
		public Int32 NENTRYMETHOD
		{
			get
			{
				return _NENTRYMETHOD;
			}
			set
			{
				SetValue<Int32>(ref _NENTRYMETHOD, value);
			}
		}

		/// <summary>
		/// Has only a Display name and no SearchGrid attribute, unlike its neighbours; null means
		/// no date was given.
		/// </summary>
		private DateTime? _DDATEOFPLEDGE;
		[Display(Name = "Setup Date")]
		public DateTime? DDATEOFPLEDGE
		{
			get
			{
				return _DDATEOFPLEDGE;
			}
			set
			{
				SetValue<DateTime?>(ref _DDATEOFPLEDGE, value);
			}
		}

        /// <summary>
        /// Nullable, so a search without a sub-transaction keeps null rather than 0; its Display
        /// name is nplsubtran, not the property name.
        /// </summary>
        private Nullable<Int32> _NSUBTRAN;
        [Display(Name = "nplsubtran")]
        [SearchGrid(Header = "Sub Tran")]
        public Nullable<Int32> NSUBTRAN
        {
            get
            {
                return _NSUBTRAN;
            }
            set
            {
                SetValue<Nullable<Int32>>(ref _NSUBTRAN, value);
            }
        }

	}

	
}
