/*
 * One holding of an account: the ISIN, its quantity, closing rate and value, holding type and the
 * ISIN's status and suspension.
 */

namespace BelmeRa.Model.Transactions
{
    /// <summary>
    /// NVALUE is stored as assigned and is not derived from NHOLDINGQTY and NCLOSINGRATE. For
    /// example, a holding of 200 at 10 shows 2000 only if the loader put 2000 there.
    /// </summary>
    public class InstructionBOHoldingSC : ModelBase<InstructionBOHoldingSC>
    {
        private string _CHOLDINGTYPEDESCRIPTION; public string CHOLDINGTYPEDESCRIPTION { get { return _CHOLDINGTYPEDESCRIPTION; } set { SetValue(ref _CHOLDINGTYPEDESCRIPTION, value, nameof(CHOLDINGTYPEDESCRIPTION)); } }
        private string _CISINCODE; public string CISINCODE { get { return _CISINCODE; } set { SetValue(ref _CISINCODE, value, nameof(CISINCODE)); } }
        private string _CISINFLAG; public string CISINFLAG { get { return _CISINFLAG; } set { SetValue(ref _CISINFLAG, value, nameof(CISINFLAG)); } }
        private string _CISINSHORTNAME; public string CISINSHORTNAME { get { return _CISINSHORTNAME; } set { SetValue(ref _CISINSHORTNAME, value, nameof(CISINSHORTNAME)); } }
        private string _CISINSTATUS; public string CISINSTATUS { get { return _CISINSTATUS; } set { SetValue(ref _CISINSTATUS, value, nameof(CISINSTATUS)); } }
        private string _CISINSUSPENSIONDESCRIPTION; public string CISINSUSPENSIONDESCRIPTION { get { return _CISINSUSPENSIONDESCRIPTION; } set { SetValue(ref _CISINSUSPENSIONDESCRIPTION, value, nameof(CISINSUSPENSIONDESCRIPTION)); } }
        /// <summary>
        /// Suspension is carried in four unlinked members: CISINSUSPENSIONFLAG, NISINSUSPENDED,
        /// NISINSUSPENDEDCODE and CISINSUSPENSIONDESCRIPTION. This class keeps none of them
        /// consistent with the others, so code that changes one must update the rest.
        /// </summary>
        private string _CISINSUSPENSIONFLAG; public string CISINSUSPENSIONFLAG { get { return _CISINSUSPENSIONFLAG; } set { SetValue(ref _CISINSUSPENSIONFLAG, value, nameof(CISINSUSPENSIONFLAG)); } }
        private double _NCLOSINGRATE; public double NCLOSINGRATE { get { return _NCLOSINGRATE; } set { SetValue(ref _NCLOSINGRATE, value, nameof(NCLOSINGRATE)); } }
        private double _NHOLDINGQTY; public double NHOLDINGQTY { get { return _NHOLDINGQTY; } set { SetValue(ref _NHOLDINGQTY, value, nameof(NHOLDINGQTY)); } }
        /// <summary>
        /// NHOLDINGTYPE is an int code paired with the CHOLDINGTYPEDESCRIPTION text. The two are
        /// not synchronised, and an unset type reads as 0.
        /// </summary>
        private int _NHOLDINGTYPE; public int NHOLDINGTYPE { get { return _NHOLDINGTYPE; } set { SetValue(ref _NHOLDINGTYPE, value, nameof(NHOLDINGTYPE)); } }
        /// <summary>
        /// Despite its prefix, NISINSUSPENDED is a string, so tests on it are text comparisons, not
        /// numeric ones.
        /// </summary>
        private string _NISINSUSPENDED; public string NISINSUSPENDED { get { return _NISINSUSPENDED; } set { SetValue(ref _NISINSUSPENDED, value, nameof(NISINSUSPENDED)); } }
        private int _NISINSUSPENDEDCODE; public int NISINSUSPENDEDCODE { get { return _NISINSUSPENDEDCODE; } set { SetValue(ref _NISINSUSPENDEDCODE, value, nameof(NISINSUSPENDEDCODE)); } }
        private double _NVALUE; public double NVALUE { get { return _NVALUE; } set { SetValue(ref _NVALUE, value, nameof(NVALUE)); } }
    }
}
