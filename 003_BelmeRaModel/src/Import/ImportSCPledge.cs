/*
 * Defines one row type each for pledge, unpledge and confiscation imports, all with the same four
 * values: a serial number, an optional transaction date, a pledge sequence number and an internal
 * slip number. The classes differ only in type and column labels; for example, the unpledge serial
 * shows as PRF No. Every property stores into a private field through the inherited SetValue,
 * passing the field by reference and its own name as a literal.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class NormalPledgeImportSC : ImportBaseSC
    {
        /// <summary>
        /// Serial and sequence numbers are doubles: whole numbers up to 9,007,199,254,740,992
        /// (2^53) are held exactly, and an unset value reads 0.0.
        /// </summary>
        double _NSERIALNO;
        [Display(Name = "Serial no")]
        public double NSERIALNO
        {
            get { return _NSERIALNO; }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }

        /// <summary>
        /// Nullable, so a row without a transaction date stays null instead of DateTime.MinValue,
        /// and readers must allow for null.
        /// </summary>
        System.DateTime? _DTRANSACTIONDATE;
        [Display(Name = "Transaction Date")]
        public System.DateTime? DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");

            }
        }

        double _NPLEDGESEQUENCENO;
        [Display(Name = "PledgeSeq No")]
        public double NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set
            {
                SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO");

            }
        }

        /// <summary>
        /// A string, so leading zeros and non-numeric characters in the slip number are kept as
        /// given.
        /// </summary>
        string _CINTERNALSLIPNO;
        [Display(Name = "InternalSlip No")]
        public string CINTERNALSLIPNO
        {
            get { return _CINTERNALSLIPNO; }
            set
            {
                SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO");
            }
        }
    }


    public class NormalUnPledgeImportSC : ImportBaseSC
    {
        /// <summary>
        /// Holds the same value as NSERIALNO in the pledge row, but the unpledge grid labels it PRF
        /// No.
        /// </summary>
        double _NSERIALNO;
        [Display(Name = "PRF No")]
        public double NSERIALNO
        {
            get { return _NSERIALNO; }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }

        System.DateTime? _DTRANSACTIONDATE;
        [Display(Name = "Transaction Date")]
        public System.DateTime? DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");

            }
        }

        double _NPLEDGESEQUENCENO;
        [Display(Name = "PledgeSeq No")]
        public double NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set
            {
                SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO");

            }
        }

        string _CINTERNALSLIPNO;
        [Display(Name = "InternalSlip No")]
        public string CINTERNALSLIPNO
        {
            get { return _CINTERNALSLIPNO; }
            set
            {
                SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO");
            }
        }
    }



    /// <summary>
    /// Confiscation row. Its labels match the pledge row, so only the class type tells the two
    /// apart.
    /// </summary>
    public class NormalConfiscateImportSC : ImportBaseSC
    {
        double _NSERIALNO;
        [Display(Name = "Serial No")]
        public double NSERIALNO
        {
            get { return _NSERIALNO; }
            set
            {
                SetValue(ref _NSERIALNO, value, "NSERIALNO");
            }
        }

        System.DateTime? _DTRANSACTIONDATE;
        [Display(Name = "Transaction Date")]
        public System.DateTime? DTRANSACTIONDATE
        {
            get { return _DTRANSACTIONDATE; }
            set
            {
                SetValue(ref _DTRANSACTIONDATE, value, "DTRANSACTIONDATE");
            }
        }

        double _NPLEDGESEQUENCENO;
        [Display(Name = "PledgeSeq No")]
        public double NPLEDGESEQUENCENO
        {
            get { return _NPLEDGESEQUENCENO; }
            set
            {
                SetValue(ref _NPLEDGESEQUENCENO, value, "NPLEDGESEQUENCENO");
            }
        }

        string _CINTERNALSLIPNO;
        [Display(Name = "InternalSlip No")]
        public string CINTERNALSLIPNO
        {
            get { return _CINTERNALSLIPNO; }
            set
            {
                SetValue(ref _CINTERNALSLIPNO, value, "CINTERNALSLIPNO");
            }
        }
    }

}
