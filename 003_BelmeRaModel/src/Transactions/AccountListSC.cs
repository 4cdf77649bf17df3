/*
 * Carries one client account row as bindable properties. Each setter hands the new value and the
 * property's own name to the inherited SetValue, and each getter returns the backing field. The
 * Display attributes give every column a label and a position. A grid that honours Order therefore
 * shows the identity fields first (BOID, name, branch) and the state and tax-rate fields last,
 * whatever their order in source.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// Passes itself as the type argument to ModelBase, so the base class can refer to this
    /// concrete type.
    /// </summary>
    public class AccountListSC : ModelBase<AccountListSC>
    {

        string _CBRANCHNAME;
        string _CCLIENTBOID;
        string _CCLIENTNAME;
        string _CBRANCHCODE;
        string _CDIVIDENDBANKCODE;
        string _CDIVIDENDBANKACNO;
        string _CGROUPCODE;
        string _CDPACCOUNT;
        string _CLIENTSTATUS;
        string _CSERVICESTI;
        string _CSERVICESTII;
        /// <summary>
        /// The four tax-rate fields are plain doubles, so an unset rate reads as 0 and cannot be
        /// told apart from a rate that really is zero.
        /// </summary>
        double _NCGSTPERCENT;
        double _NSGSTPERCENT;
        double _NIGSTPERCENT;
        double _NUGSTPERCENT;

        /// <summary>
        /// Order values run from 1 to 15 across the class with no gaps or repeats. Declaration
        /// order is not display order: CSERVICESTI is declared first but sits at 10. A new column
        /// needs an unused Order, or it ties with an existing one.
        /// </summary>
        [Display(Name = " Client State", Order = 10)]
        public string CSERVICESTI
        {
            get
            {
                return _CSERVICESTI;
            }
            set
            {
                // The string literal must match the property name exactly, so renaming the
                // property means editing this literal too.
                SetValue(ref _CSERVICESTI, value, "CSERVICESTI");
            }
        }

        [Display(Name = "Client Service State", Order = 11)]
        public string CSERVICESTII
        {
            get
            {
                return _CSERVICESTII;
            }
            set
            {
                SetValue(ref _CSERVICESTII, value, "CSERVICESTII");
            }
        }


        /// <summary>
        /// Orders 12 to 15 keep the four rate columns together, after the two state columns at 10
        /// and 11.
        /// </summary>
        [Display(Name = "CGst %", Order = 12)]
        public double NCGSTPERCENT
        {
            get
            {
                return _NCGSTPERCENT;
            }
            set
            {
                SetValue(ref _NCGSTPERCENT, value, "NCGSTPERCENT");
            }
        }


        [Display(Name = "SGst %", Order = 13)]
        public double NSGSTPERCENT
        {
            get
            {
                return _NSGSTPERCENT;
            }
            set
            {
                SetValue(ref _NSGSTPERCENT, value, "NSGSTPERCENT");
            }
        }

        [Display(Name = "IGst %", Order = 14)]
        public double NIGSTPERCENT
        {
            get
            {
                return _NIGSTPERCENT;
            }
            set
            {
                SetValue(ref _NIGSTPERCENT, value, "NIGSTPERCENT");
            }
        }

        [Display(Name = "UGst %", Order = 15)]
        public double NUGSTPERCENT
        {
            get
            {
                return _NUGSTPERCENT;
            }
            set
            {
                SetValue(ref _NUGSTPERCENT, value, "NUGSTPERCENT");
            }
        }

        /// <summary>
        /// From here the accessors are written on single lines but work the same way as the
        /// expanded ones above.
        /// </summary>
        [Display(Name = "Client BOID" , Order  = 1)]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        [Display(Name = "Client Name", Order = 2)]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        [Display(Name = "Branch Code" , Order = 3)]
        public string CBRANCHCODE
        {
            get { return _CBRANCHCODE; }
            set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
        }

        [Display(Name = "Branch Name" , Order = 4)]
        public string CBRANCHNAME
        {
            get { return _CBRANCHNAME; }
            set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
        }

        [Display(Name = "Dividend Bank Code", Order = 8)]
        public string CDIVIDENDBANKCODE
        {
            get { return _CDIVIDENDBANKCODE; }
            set { SetValue(ref _CDIVIDENDBANKCODE, value, "CDIVIDENDBANKCODE"); }
        }

        [Display(Name = "Dividend Bank AC No", Order = 9)]
        public string CDIVIDENDBANKACNO
        {
            get { return _CDIVIDENDBANKACNO; }
            set { SetValue(ref _CDIVIDENDBANKACNO, value, "CDIVIDENDBANKACNO"); }
        }

        /// <summary>
        /// Orders 6 and 7 fall between branch name (4) and dividend bank code (8), with
        /// CLIENTSTATUS filling 5. The grid therefore reads 1 BOID, 2 name, 3 and 4 branch, then 5,
        /// 6, 7, then 8 and 9 bank.
        /// </summary>
        [Display(Name = "Dp Account", Order = 6)]
        public string CDPACCOUNT
        {
            get { return _CDPACCOUNT; }
            set { SetValue(ref _CDPACCOUNT, value, "CDPACCOUNT"); }
        }

        [Display(Name = "Group Code", Order = 7)]
        public string CGROUPCODE
        {
            get { return _CGROUPCODE; }
            set { SetValue(ref _CGROUPCODE, value, "CGROUPCODE"); }
        }

        [Display(Name = "Clinet Code", Order = 5)]
        public string CLIENTSTATUS
        {
            get { return _CLIENTSTATUS; }
            set { SetValue(ref _CLIENTSTATUS, value, "CLIENTSTATUS"); }
        }
    }
}
