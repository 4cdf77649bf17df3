/*
 * Holds one result row: DRF number, ISIN code and name, quantity, transaction number and two
 * verify values. Each setter hands its value and property name to the inherited SetValue. The file
 * has no using for BelmeRa.Model, yet ModelBase still resolves. That is because C# searches the
 * enclosing BelmeRa.Model namespace from inside BelmeRa.Model.Transactions.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Transactions
{
    public class CommonResultSC : ModelBase<CommonResultSC>
    {
        string _CDRFNUMBER;

        [Display(Name = "DRF Number")]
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

        string _CISINCODE;

        [Display(Name = "ISIN CODE")]
        public string CISINCODE
        {
            get
            {
                return _CISINCODE;
            }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }

        string _CISINSHORTNAME;

        [Display(Name = "ISIN NAME")]
        public string CISINSHORTNAME
        {
            get
            {
                return _CISINSHORTNAME;
            }
            set
            {
                SetValue(ref _CISINSHORTNAME, value, "CISINSHORTNAME");
            }
        }

        /// <summary>
        /// A plain double, so an absent quantity shows as 0 rather than as empty.
        /// </summary>
        double _NQUANTITY;

        [Display(Name = "QUANTITY")]
        public double NQUANTITY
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

        /// <summary>
        /// The transaction number is text here, while CertificateSC.NTRANSACTION is a long. Values
        /// moving between the two need converting.
        /// </summary>
        string _CTRANSACTIONNO;

        [Display(Name = "TRANSACTION NO")]
        public string CTRANSACTIONNO
        {
            get
            {
                return _CTRANSACTIONNO;
            }
            set
            {
                SetValue(ref _CTRANSACTIONNO, value, "CTRANSACTIONNO");
            }
        }

        /// <summary>
        /// CREVERIFY and CDORMANTVERIFY are strings, not booleans. Which values mean set or unset
        /// is decided by whoever fills them, not by this class.
        /// </summary>
        string _CREVERIFY;
        [Display(Name = "REVERIFY")]
        public string CREVERIFY
        {
            get { return _CREVERIFY; }
            set { SetValue(ref _CREVERIFY, value, "CREVERIFY"); }
        }


        string _CDORMANTVERIFY;
        [Display(Name = "DORMANTVERIFY")]
        public string CDORMANTVERIFY
        {
            get { return _CDORMANTVERIFY; }
            set { SetValue(ref _CDORMANTVERIFY, value, "CDORMANTVERIFY"); }
        }
    }
}
