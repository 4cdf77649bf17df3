/*
 * One power-of-attorney holder linked to an account: holder, master POA id, POA id, status
 * and flags, with the revert status used by the modify screen.
 */
using System;

namespace BelmeRa.Model.Masters.Client
{
    /// <summary>
    /// Holds one POA link on an account as separate strings for names, ids, statuses and flags, and
    /// separate dates for validity and setup. Current and previous values of the GPA/BPA flag sit
    /// side by side.
    /// </summary>
    public class BOPOAHolderSC : ModelBase<BOPOAHolderSC>
    {
        private string _CACCOUNTNAME; public string CACCOUNTNAME { get { return _CACCOUNTNAME; } set { SetValue(ref _CACCOUNTNAME, value, nameof(CACCOUNTNAME)); } }
        /// <summary>
        /// This status string has a mixed-case name, unlike the all-capitals properties around it.
        /// </summary>
        private string _CCDSLStatus; public string CCDSLStatus { get { return _CCDSLStatus; } set { SetValue(ref _CCDSLStatus, value, nameof(CCDSLStatus)); } }
        /// <summary>
        /// CGPABPAFLAG and COLDGPABPAFLAG are independent strings, so the earlier value survives a
        /// change to the current one.
        /// </summary>
        private string _CGPABPAFLAG; public string CGPABPAFLAG { get { return _CGPABPAFLAG; } set { SetValue(ref _CGPABPAFLAG, value, nameof(CGPABPAFLAG)); } }
        private string _CHOLDER; public string CHOLDER { get { return _CHOLDER; } set { SetValue(ref _CHOLDER, value, nameof(CHOLDER)); } }
        /// <summary>
        /// The master POA id and the POA id are two separate strings. CMASTERPOAID also appears in
        /// BOAutorisedSignatorySC.
        /// </summary>
        private string _CMASTERPOAID; public string CMASTERPOAID { get { return _CMASTERPOAID; } set { SetValue(ref _CMASTERPOAID, value, nameof(CMASTERPOAID)); } }
        private string _COLDGPABPAFLAG; public string COLDGPABPAFLAG { get { return _COLDGPABPAFLAG; } set { SetValue(ref _COLDGPABPAFLAG, value, nameof(COLDGPABPAFLAG)); } }
        private string _CPOAID; public string CPOAID { get { return _CPOAID; } set { SetValue(ref _CPOAID, value, nameof(CPOAID)); } }
        private string _CPOASTATUS; public string CPOASTATUS { get { return _CPOASTATUS; } set { SetValue(ref _CPOASTATUS, value, nameof(CPOASTATUS)); } }
        private string _CPOATOOPERATEACCOUNT; public string CPOATOOPERATEACCOUNT { get { return _CPOATOOPERATEACCOUNT; } set { SetValue(ref _CPOATOOPERATEACCOUNT, value, nameof(CPOATOOPERATEACCOUNT)); } }
        private string _CREMARKS; public string CREMARKS { get { return _CREMARKS; } set { SetValue(ref _CREMARKS, value, nameof(CREMARKS)); } }
        /// <summary>
        /// The end date is nullable, so a POA with no end holds null. The from date below is
        /// non-nullable and reads DateTime.MinValue if never set.
        /// </summary>
        private DateTime? _DEFFECTIVEENDDATE; public DateTime? DEFFECTIVEENDDATE { get { return _DEFFECTIVEENDDATE; } set { SetValue(ref _DEFFECTIVEENDDATE, value, nameof(DEFFECTIVEENDDATE)); } }
        private DateTime _DEFFECTIVEFROMDATE; public DateTime DEFFECTIVEFROMDATE { get { return _DEFFECTIVEFROMDATE; } set { SetValue(ref _DEFFECTIVEFROMDATE, value, nameof(DEFFECTIVEFROMDATE)); } }
        /// <summary>
        /// DSETUPDATE and DPOASETUPDATE are two distinct non-nullable dates. Each reads
        /// DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _DSETUPDATE; public DateTime DSETUPDATE { get { return _DSETUPDATE; } set { SetValue(ref _DSETUPDATE, value, nameof(DSETUPDATE)); } }
        /// <summary>
        /// The revert status is a mixed-case string property set independently of CPOASTATUS.
        /// </summary>
        private string _CPOAHolderRevertStatus; public string CPOAHolderRevertStatus { get { return _CPOAHolderRevertStatus; } set { SetValue(ref _CPOAHolderRevertStatus, value, nameof(CPOAHolderRevertStatus)); } }
        private DateTime _DPOASETUPDATE; public DateTime DPOASETUPDATE { get { return _DPOASETUPDATE; } set { SetValue(ref _DPOASETUPDATE, value, nameof(DPOASETUPDATE)); } }
    }
}
