/*
 * One authorised signatory of a BO (or POA): name, number, type, flags, order, date, status,
 * scanned image and grid state.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds one signatory row. Properties come in groups of related strings (status old/new, type
    /// code/flag/flag code, FSP flag/code/name/prefix), and each property is stored separately
    /// through SetValue.
    /// </summary>
    public class BOAutorisedSignatorySC : ModelBase<BOAutorisedSignatorySC>
    {
        /// <summary>
        /// CASNAME and CNAME are two distinct name strings. Neither is filled from the other.
        /// </summary>
        private string _CASNAME; public string CASNAME { get { return _CASNAME; } set { SetValue(ref _CASNAME, value, nameof(CASNAME)); } }
        /// <summary>
        /// The status is kept twice, as CASSTATUSOLD and CASSTATUSNEW, so both values are available
        /// on one object, and setting the new one leaves the old one unchanged.
        /// </summary>
        private string _CASSTATUSNEW; public string CASSTATUSNEW { get { return _CASSTATUSNEW; } set { SetValue(ref _CASSTATUSNEW, value, nameof(CASSTATUSNEW)); } }
        private string _CASSTATUSOLD; public string CASSTATUSOLD { get { return _CASSTATUSOLD; } set { SetValue(ref _CASSTATUSOLD, value, nameof(CASSTATUSOLD)); } }
        /// <summary>
        /// Type code, type flag and type flag code are three separate strings. A change to one has
        /// to be matched in the others by whoever sets them.
        /// </summary>
        private string _CBOASTYPECODE; public string CBOASTYPECODE { get { return _CBOASTYPECODE; } set { SetValue(ref _CBOASTYPECODE, value, nameof(CBOASTYPECODE)); } }
        private string _CBOASTYPEFLAG; public string CBOASTYPEFLAG { get { return _CBOASTYPEFLAG; } set { SetValue(ref _CBOASTYPEFLAG, value, nameof(CBOASTYPEFLAG)); } }
        private string _CBOASTYPEFLAGCODE; public string CBOASTYPEFLAGCODE { get { return _CBOASTYPEFLAGCODE; } set { SetValue(ref _CBOASTYPEFLAGCODE, value, nameof(CBOASTYPEFLAGCODE)); } }
        private string _CCLIENTBOID; public string CCLIENTBOID { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value, nameof(CCLIENTBOID)); } }
        /// <summary>
        /// The FSP group (flag, flag code, name, prefix) follows the same pattern of parallel
        /// strings with no link between them in this class.
        /// </summary>
        private string _CFSPFLAG; public string CFSPFLAG { get { return _CFSPFLAG; } set { SetValue(ref _CFSPFLAG, value, nameof(CFSPFLAG)); } }
        private string _CFSPFLAGCODE; public string CFSPFLAGCODE { get { return _CFSPFLAGCODE; } set { SetValue(ref _CFSPFLAGCODE, value, nameof(CFSPFLAGCODE)); } }
        private string _CFSPNAME; public string CFSPNAME { get { return _CFSPNAME; } set { SetValue(ref _CFSPNAME, value, nameof(CFSPNAME)); } }
        private string _CFSPPREFIX; public string CFSPPREFIX { get { return _CFSPPREFIX; } set { SetValue(ref _CFSPPREFIX, value, nameof(CFSPPREFIX)); } }
        /// <summary>
        /// A string that records the row's grid state. Its name is mixed-case, unlike its
        /// neighbours.
        /// </summary>
        private string _CGridStateStatus; public string CGridStateStatus { get { return _CGridStateStatus; } set { SetValue(ref _CGridStateStatus, value, nameof(CGridStateStatus)); } }
        /// <summary>
        /// The master POA id is also a string in BOPOAHolderSC, so the two classes can be matched
        /// on CMASTERPOAID.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _CNAME; public string CNAME { get { return _CNAME; } set { SetValue(ref _CNAME, value, nameof(CNAME)); } }
        private string _CTYPE; public string CTYPE { get { return _CTYPE; } set { SetValue(ref _CTYPE, value, nameof(CTYPE)); } }
        /// <summary>
        /// The signatory date is non-nullable, so a row with no date set reads DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _DBOASIGNATORYDATE; public DateTime DBOASIGNATORYDATE { get { return _DBOASIGNATORYDATE; } set { SetValue(ref _DBOASIGNATORYDATE, value, nameof(DBOASIGNATORYDATE)); } }
        /// <summary>
        /// NASNUMBER, NBOASNO and NORDER are separate ints that all read 0 until set. NASNUMBER
        /// matches the field of the same name in AdditionalKYCSC.
        /// </summary>
        private int _NASNUMBER; public int NASNUMBER { get { return _NASNUMBER; } set { SetValue(ref _NASNUMBER, value, nameof(NASNUMBER)); } }
        private int _NBOASNO; public int NBOASNO { get { return _NBOASNO; } set { SetValue(ref _NBOASNO, value, nameof(NBOASNO)); } }
        /// <summary>
        /// The firm number is int here, as in most classes in this folder, but BOHolderDelParamSC
        /// holds it as long.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private int _NORDER; public int NORDER { get { return _NORDER; } set { SetValue(ref _NORDER, value, nameof(NORDER)); } }
        /// <summary>
        /// Raw image bytes, null when no image has been set. The byte[] type says nothing about the
        /// image format.
        /// </summary>
        private byte[] _POAImageByte; public byte[] POAImageByte { get { return _POAImageByte; } set { SetValue(ref _POAImageByte, value, nameof(POAImageByte)); } }
    }
}
