/*
 * Describes one security line within a pledge: the ISIN code and short name, the pledged quantity
 * and value, the unpledge and confiscate quantities, a rate, and the exchange-side identifiers
 * CUCC, CSEGMENTCODE, CCMID and CTMID with a link status. Every property reads its field and
 * writes through the inherited SetValue by reference. Quantities and amounts are doubles, so
 * fractional values are accepted. This class does not check that the unpledged or confiscated
 * quantities stay within NQUANTITY.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
	public class PledgeISINSC : ModelBase<PledgeISINSC>
	{
		private string _CIdentifier;
		[Display(Name = "CIdentifier")]
		public string CIdentifier
		{
			get
			{
				return _CIdentifier;
			}
			set
			{
				SetValue<string>(ref _CIdentifier, value);
			}
		}

		/// <summary>
		/// The rate is held as a double; nothing in this class multiplies it by a quantity, so
		/// NPLEDGEVALUE has to be supplied separately.
		/// </summary>
		private double _CLRATE;
		[Display(Name = "CLRATE")]
		public double CLRATE
		{
			get
			{
				return _CLRATE;
			}
			set
			{
				SetValue<double>(ref _CLRATE, value);
			}
		}

		private string _CISINCODE;
		[Display(Name = "cisincode")]
		public string CISINCODE
		{
			get
			{
				return _CISINCODE;
			}
			set
			{
				SetValue<string>(ref _CISINCODE, value);
			}
		}

		/// <summary>
		/// The only nullable quantity here, so null can mark a line with no quantity entered, while
		/// the other quantities read as 0 by default.
		/// </summary>
		private Nullable<double> _NQUANTITY;
		[Display(Name = "nquantity")]
		public Nullable<double> NQUANTITY
		{
			get
			{
				return _NQUANTITY;
			}
			set
			{
				SetValue<Nullable<double>>(ref _NQUANTITY, value);
			}
		}

		private string _CISINSHORTNAME;
		[Display(Name = "cisinshortname")]
		public string CISINSHORTNAME
		{
			get
			{
				return _CISINSHORTNAME;
			}
			set
			{
				SetValue<string>(ref _CISINSHORTNAME, value);
			}
		}

		/// <summary>
		/// A non-nullable int, so 0 cannot be told apart from "unassigned".
		/// </summary>
		private int _NSUBTRANSACTION;
		[Display(Name = "nsubtransaction")]
		public int NSUBTRANSACTION
		{
			get
			{
				return _NSUBTRANSACTION;
			}
			set
			{
				SetValue<int>(ref _NSUBTRANSACTION, value);
			}
		}

		/// <summary>
		/// Stored as given, not derived: with NQUANTITY 100 and CLRATE 25.5 it stays 0 until a
		/// caller sets it, although the product would be 2550.
		/// </summary>
		private double _NPLEDGEVALUE;
		[Display(Name = "npledgevalue")]
		public double NPLEDGEVALUE
		{
			get
			{
				return _NPLEDGEVALUE;
			}
			set
			{
				SetValue<double>(ref _NPLEDGEVALUE, value);
			}
		}

		/// <summary>
		/// Defaults to 0.0, so a line read back without this value looks as if nothing was
		/// unpledged.
		/// </summary>
		private double _NUNPLEDGEQUANTITY;
		[Display(Name = "nunpledgequantity")]
		public double NUNPLEDGEQUANTITY
		{
			get
			{
				return _NUNPLEDGEQUANTITY;
			}
			set
			{
				SetValue<double>(ref _NUNPLEDGEQUANTITY, value);
			}
		}

		private double _NCONFISCATEQUANTITY;
		[Display(Name = "nconfiscatequantity")]
		public double NCONFISCATEQUANTITY
		{
			get
			{
				return _NCONFISCATEQUANTITY;
			}
			set
			{
				SetValue<double>(ref _NCONFISCATEQUANTITY, value);
			}
		}
		private int _NCCID;
		[Display(Name = "NCCID")]
		public int NCCID
		{
			get
			{
				return _NCCID;
			}
			set
			{
				SetValue<int>(ref _NCCID, value);
			}
		}

        /// <summary>
        /// An int labelled just "Flag"; it holds whatever callers store and defaults to 0.
        /// </summary>
        private int _NCONSENTFLAG;
        [Display(Name = "Flag")]
        public int NCONSENTFLAG
        {
            get
            {
                return _NCONSENTFLAG;
            }
            set
            {
                SetValue<int>(ref _NCONSENTFLAG, value);
            }
        }

        private string _CEXCHANGEDID;
        [Display(Name = "_CEXCHANGEDID")]
        public string CEXCHANGEDID
        {
            get
            {
                return _CEXCHANGEDID;
            }
            set
            {
                SetValue<string>(ref _CEXCHANGEDID, value);
            }
        }


        private string _CUCC;
        [Display(Name = "CUCC")]
        public string CUCC
        {
            get
            {
                return _CUCC;
            }
            set
            {
                SetValue<string>(ref _CUCC, value);
            }
        }


        private string _CSEGMENTCODE;
        [Display(Name = "CSEGMENTCODE")]
        public string CSEGMENTCODE
        {
            get
            {
                return _CSEGMENTCODE;
            }
            set
            {
                SetValue<string>(ref _CSEGMENTCODE, value);
            }
        }


        private string _CCMID;
        [Display(Name = "CCMID")]
        public string CCMID
        {
            get
            {
                return _CCMID;
            }
            set
            {
                SetValue<string>(ref _CCMID, value);
            }
        }


        private string _CTMID;
        [Display(Name = "CTMID")]
        public string CTMID
        {
            get
            {
                return _CTMID;
            }
            set
            {
                SetValue<string>(ref _CTMID, value);
            }
        }


        /// <summary>
        /// A free string, stored as given alongside the exchange identifiers above it.
        /// </summary>
        private string _CLINKSTATUS;
        [Display(Name = "CLINKSTATUS")]
        public string CLINKSTATUS
        {
            get
            {
                return _CLINKSTATUS;
            }
            set
            {
                SetValue<string>(ref _CLINKSTATUS, value);
            }
        }
	}
}
