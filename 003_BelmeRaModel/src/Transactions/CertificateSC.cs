/*
 * Describes a certificate entry tied to a transaction and a sub-transaction. It holds the folio, a
 * certificate number range, a distinctive number range, quantity, total and count, plus a
 * row-state string. Every setter passes its value and property name to the inherited SetValue. The
 * quantity, total and count are nullable, so they can be absent. The identifiers and the entry
 * date always hold a value, reading 0 or DateTime.MinValue when unset.
 */
using BelmeRa.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class CertificateSC : ModelBase<CertificateSC>
    {

        long _NTRANSACTION;

        [Display(Name = "ntransaction")]
        public long NTRANSACTION
        {
            get
            {
                return _NTRANSACTION;
            }
            set
            {
                SetValue(ref _NTRANSACTION, value, "NTRANSACTION");
            }
        }

        string _CDRFNUMBER;

        [Display(Name = "cdrfnumber")]
        public string CDRFNUMBER
        {
            get
            {
                return _CDRFNUMBER;
            }
            set
            {
                SetValue(ref _CDRFNUMBER, value, "CDRFNUMBER");
            }
        }

        DateTime _DENTRYDATE;

        [Display(Name = "dentrydate")]
        public DateTime DENTRYDATE
        {
            get
            {
                return _DENTRYDATE;
            }
            set
            {
                SetValue(ref _DENTRYDATE, value, "DENTRYDATE");
            }
        }

        int _NSUBTRANSACTION;

        [Display(Name = "nsubtransaction")]
        public int NSUBTRANSACTION
        {
            get
            {
                return _NSUBTRANSACTION;
            }
            set
            {
                SetValue(ref _NSUBTRANSACTION, value, "NSUBTRANSACTION");
            }
        }

        /// <summary>
        /// Nullable, so null means no quantity was given. CommonResultSC.NQUANTITY differs: it is a
        /// plain double and reads 0 when unset.
        /// </summary>
        double? _NQUANTITY;

        [Display(Name = "nquantity")]
        public double? NQUANTITY
        {
            get
            {
                return _NQUANTITY;
            }
            set
            {
                SetValue(ref _NQUANTITY, value, "NQUANTITY");
            }
        }

        string _CCERTIFICATENUMBER;

        [Display(Name = "ccertificatenumber")]
        public string CCERTIFICATENUMBER
        {
            get
            {
                return _CCERTIFICATENUMBER;
            }
            set
            {
                SetValue(ref _CCERTIFICATENUMBER, value, "CCERTIFICATENUMBER");
            }
        }

        /// <summary>
        /// Together with CCERTIFICATENUMBER this forms a from-to range held as text. Comparing the
        /// ends as strings orders them character by character, so "100" sorts before "99". Parse
        /// both ends before any numeric range check.
        /// </summary>
        string _CCERTIFICATENUMBERTO;

        [Display(Name = "ccertificatenumberto")]
        public string CCERTIFICATENUMBERTO
        {
            get
            {
                return _CCERTIFICATENUMBERTO;
            }
            set
            {
                SetValue(ref _CCERTIFICATENUMBERTO, value, "CCERTIFICATENUMBERTO");
            }
        }

        /// <summary>
        /// Null means the count is unknown, which is not the same as an explicit 0.
        /// </summary>
        int? _NNOOFCERTIFICATES;

        [Display(Name = "nnoofcertificates")]
        public int? NNOOFCERTIFICATES
        {
            get
            {
                return _NNOOFCERTIFICATES;
            }
            set
            {
                SetValue(ref _NNOOFCERTIFICATES, value, "NNOOFCERTIFICATES");
            }
        }

        string _CFOLIONUMBER;
        [Display(Name = "cfolionumber")]
        public string CFOLIONUMBER
        {
            get { return _CFOLIONUMBER; }
            set { SetValue(ref _CFOLIONUMBER, value, "CFOLIONUMBER"); }
        }


        /// <summary>
        /// Distinctive numbers are also strings, so they share the character-by-character ordering
        /// of the certificate range.
        /// </summary>
        string _CSTARTDISTINCTIVENO;
        [Display(Name = "Start Distinctive No")]
        public string CSTARTDISTINCTIVENO
        {
            get { return _CSTARTDISTINCTIVENO; }
            set { SetValue(ref _CSTARTDISTINCTIVENO, value, "CSTARTDISTINCTIVENO"); }
        }

        string _CENDDISTINCTIVENO;
        [Display(Name = "End Distinctive No")]
        public string CENDDISTINCTIVENO
        {
            get { return _CENDDISTINCTIVENO; }
            set { SetValue(ref _CENDDISTINCTIVENO, value, "CENDDISTINCTIVENO"); }
        }

        /// <summary>
        /// Nullable like NQUANTITY, so a missing total stays null instead of reading 0.
        /// </summary>
        double? _NTOTAL;

        [Display(Name = "NTOTAL")]
        public double? NTOTAL
        {
            get
            {
                return _NTOTAL;
            }
            set
            {
                SetValue(ref _NTOTAL, value, "NTOTAL");
            }
        }

        /// <summary>
        /// The only property in the class without a Display attribute, so it carries no label.
        /// </summary>
        string _CROWSTATE;

        public string CROWSTATE
        {
            get
            {
                return _CROWSTATE;
            }
            set
            {
                SetValue(ref _CROWSTATE, value, "CROWSTATE");
            }
        }
    }
}
