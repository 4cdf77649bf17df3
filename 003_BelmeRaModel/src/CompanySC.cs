/*
 * The firm (company) a user works in, as read at sign-in and for report headers: financial year,
 * DP and firm numbers, name, address and registration details, logo, print and bill options, FTP
 * folders and the import/verification switches (text flags "Y"/"N"). CheckMenuLicense and
 * CheckMenuLicenseerr carry the licence check's outcome back to the client. Every value goes
 * through SetValue.
 */
using System;

namespace BelmeRa.Model
{
    public class CompanySC : ModelBase<CompanySC>
    {
        /// <summary>
        /// Each setter passes nameof of its own property to SetValue, so renaming a property
        /// renames that string with it; a new property copied from one of these lines must change
        /// the field, the property, the getter and the nameof together, or it will read one field
        /// and report another name.
        /// </summary>
        private string _CFINANCIALYEAR; public string CFINANCIALYEAR { get { return _CFINANCIALYEAR; } set { SetValue(ref _CFINANCIALYEAR, value, nameof(CFINANCIALYEAR)); } }
        /// <summary>
        /// DefaultValue.ConvertToBOID reads this for short client codes and writes it with at least
        /// five digits: a DP id of 301 and client code 1234 give "120" + "00301" + "00001234", that
        /// is "1200030100001234". It is 0 until set, which would give "12000000" in front of the
        /// client code.
        /// </summary>
        private long _NDPID; public long NDPID { get { return _NDPID; } set { SetValue(ref _NDPID, value, nameof(NDPID)); } }
        /// <summary>
        /// Zero until set, unlike the process-wide DefaultValue.FirmNumber, which starts at 1;
        /// nothing in this class copies one into the other.
        /// </summary>
        private int _NFIRMNUMBER; public int NFIRMNUMBER { get { return _NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value, nameof(NFIRMNUMBER)); } }
        private string _CCOMPANYNAME; public string CCOMPANYNAME { get { return _CCOMPANYNAME; } set { SetValue(ref _CCOMPANYNAME, value, nameof(CCOMPANYNAME)); } }
        /// <summary>
        /// A DateTime, not nullable, so a company read without an end date keeps DateTime.MinValue;
        /// test for that value rather than for null. The same holds for DSTARTDATE and DSTREGDDATE.
        /// </summary>
        private DateTime _DENDDATE; public DateTime DENDDATE { get { return _DENDDATE; } set { SetValue(ref _DENDDATE, value, nameof(DENDDATE)); } }
        /// <summary>
        /// Null until set. The getter returns the stored array itself, so changing its bytes in
        /// place alters the model without going through SetValue.
        /// </summary>
        private byte[] _PCOMPANYLOGO; public byte[] PCOMPANYLOGO { get { return _PCOMPANYLOGO; } set { SetValue(ref _PCOMPANYLOGO, value, nameof(PCOMPANYLOGO)); } }
        private DateTime _DSTARTDATE; public DateTime DSTARTDATE { get { return _DSTARTDATE; } set { SetValue(ref _DSTARTDATE, value, nameof(DSTARTDATE)); } }
        private string _CDPTYPE; public string CDPTYPE { get { return _CDPTYPE; } set { SetValue(ref _CDPTYPE, value, nameof(CDPTYPE)); } }
        private string _CMULTIPLEDP; public string CMULTIPLEDP { get { return _CMULTIPLEDP; } set { SetValue(ref _CMULTIPLEDP, value, nameof(CMULTIPLEDP)); } }
        /// <summary>
        /// The address is kept as three separate lines plus state, city and PIN, all plain strings;
        /// this class checks neither length nor format, and that holds for the telephone, mail and
        /// registration numbers that follow.
        /// </summary>
        private string _CADDRESS1; public string CADDRESS1 { get { return _CADDRESS1; } set { SetValue(ref _CADDRESS1, value, nameof(CADDRESS1)); } }
        private string _CADDRESS2; public string CADDRESS2 { get { return _CADDRESS2; } set { SetValue(ref _CADDRESS2, value, nameof(CADDRESS2)); } }
        private string _CADDRESS3; public string CADDRESS3 { get { return _CADDRESS3; } set { SetValue(ref _CADDRESS3, value, nameof(CADDRESS3)); } }
        private string _CSTATE; public string CSTATE { get { return _CSTATE; } set { SetValue(ref _CSTATE, value, nameof(CSTATE)); } }
        private string _CCITY; public string CCITY { get { return _CCITY; } set { SetValue(ref _CCITY, value, nameof(CCITY)); } }
        private string _CPIN; public string CPIN { get { return _CPIN; } set { SetValue(ref _CPIN, value, nameof(CPIN)); } }
        private string _CTELEPHONE; public string CTELEPHONE { get { return _CTELEPHONE; } set { SetValue(ref _CTELEPHONE, value, nameof(CTELEPHONE)); } }
        private string _CFAX; public string CFAX { get { return _CFAX; } set { SetValue(ref _CFAX, value, nameof(CFAX)); } }
        private string _CEMAIL; public string CEMAIL { get { return _CEMAIL; } set { SetValue(ref _CEMAIL, value, nameof(CEMAIL)); } }
        private string _CSEBINUMBER; public string CSEBINUMBER { get { return _CSEBINUMBER; } set { SetValue(ref _CSEBINUMBER, value, nameof(CSEBINUMBER)); } }
        private string _CITPANNUMBER; public string CITPANNUMBER { get { return _CITPANNUMBER; } set { SetValue(ref _CITPANNUMBER, value, nameof(CITPANNUMBER)); } }
        private string _CSTREGNUMBER; public string CSTREGNUMBER { get { return _CSTREGNUMBER; } set { SetValue(ref _CSTREGNUMBER, value, nameof(CSTREGNUMBER)); } }
        /// <summary>
        /// Stays DateTime.MinValue when no registration date was read, as with the start and end
        /// dates.
        /// </summary>
        private DateTime _DSTREGDDATE; public DateTime DSTREGDDATE { get { return _DSTREGDDATE; } set { SetValue(ref _DSTREGDDATE, value, nameof(DSTREGDDATE)); } }
        private string _CWEBSITE; public string CWEBSITE { get { return _CWEBSITE; } set { SetValue(ref _CWEBSITE, value, nameof(CWEBSITE)); } }
        private string _CCIN; public string CCIN { get { return _CCIN; } set { SetValue(ref _CCIN, value, nameof(CCIN)); } }
        private string _CPREPRINTED; public string CPREPRINTED { get { return _CPREPRINTED; } set { SetValue(ref _CPREPRINTED, value, nameof(CPREPRINTED)); } }
        /// <summary>
        /// An int that is 0 until set; a 0 here cannot be told apart from a value that was never
        /// filled.
        /// </summary>
        private int _NREPORTTOP; public int NREPORTTOP { get { return _NREPORTTOP; } set { SetValue(ref _NREPORTTOP, value, nameof(NREPORTTOP)); } }
        /// <summary>
        /// The rounding flag and NROUNDOFFOPTION below are stored side by side, but nothing in the
        /// class makes one depend on the other. The option stays 0 when it was never set.
        /// </summary>
        private string _CROUNDOFFBILLAMOUNT; public string CROUNDOFFBILLAMOUNT { get { return _CROUNDOFFBILLAMOUNT; } set { SetValue(ref _CROUNDOFFBILLAMOUNT, value, nameof(CROUNDOFFBILLAMOUNT)); } }
        private int _NROUNDOFFOPTION; public int NROUNDOFFOPTION { get { return _NROUNDOFFOPTION; } set { SetValue(ref _NROUNDOFFOPTION, value, nameof(NROUNDOFFOPTION)); } }
        private string _CPRINTZERO; public string CPRINTZERO { get { return _CPRINTZERO; } set { SetValue(ref _CPRINTZERO, value, nameof(CPRINTZERO)); } }
        private string _CPRINTBRANCHNAME; public string CPRINTBRANCHNAME { get { return _CPRINTBRANCHNAME; } set { SetValue(ref _CPRINTBRANCHNAME, value, nameof(CPRINTBRANCHNAME)); } }
        private string _CPRINTFAMILYNAME; public string CPRINTFAMILYNAME { get { return _CPRINTFAMILYNAME; } set { SetValue(ref _CPRINTFAMILYNAME, value, nameof(CPRINTFAMILYNAME)); } }
        private string _CSHOWLDLEDGERBALANCE; public string CSHOWLDLEDGERBALANCE { get { return _CSHOWLDLEDGERBALANCE; } set { SetValue(ref _CSHOWLDLEDGERBALANCE, value, nameof(CSHOWLDLEDGERBALANCE)); } }
        private string _CPRINTTRNNOINBILL; public string CPRINTTRNNOINBILL { get { return _CPRINTTRNNOINBILL; } set { SetValue(ref _CPRINTTRNNOINBILL, value, nameof(CPRINTTRNNOINBILL)); } }
        private string _CGETFACEVALUE; public string CGETFACEVALUE { get { return _CGETFACEVALUE; } set { SetValue(ref _CGETFACEVALUE, value, nameof(CGETFACEVALUE)); } }
        private string _CCHARGEAMC; public string CCHARGEAMC { get { return _CCHARGEAMC; } set { SetValue(ref _CCHARGEAMC, value, nameof(CCHARGEAMC)); } }
        private string _CAPPLYTOALLHOLDERS; public string CAPPLYTOALLHOLDERS { get { return _CAPPLYTOALLHOLDERS; } set { SetValue(ref _CAPPLYTOALLHOLDERS, value, nameof(CAPPLYTOALLHOLDERS)); } }
        private string _CRTAISINADDRESS; public string CRTAISINADDRESS { get { return _CRTAISINADDRESS; } set { SetValue(ref _CRTAISINADDRESS, value, nameof(CRTAISINADDRESS)); } }
        /// <summary>
        /// AppDataSC carries its own Restrict string; this class does not link the two, so each
        /// must be filled on its own.
        /// </summary>
        private string _CRESTRICT; public string CRESTRICT { get { return _CRESTRICT; } set { SetValue(ref _CRESTRICT, value, nameof(CRESTRICT)); } }
        private string _CISDISABLEMASK; public string CISDISABLEMASK { get { return _CISDISABLEMASK; } set { SetValue(ref _CISDISABLEMASK, value, nameof(CISDISABLEMASK)); } }
        private string _CCARRYPMTDETAILSININST; public string CCARRYPMTDETAILSININST { get { return _CCARRYPMTDETAILSININST; } set { SetValue(ref _CCARRYPMTDETAILSININST, value, nameof(CCARRYPMTDETAILSININST)); } }
        private string _CINTERDPEXECTIME; public string CINTERDPEXECTIME { get { return _CINTERDPEXECTIME; } set { SetValue(ref _CINTERDPEXECTIME, value, nameof(CINTERDPEXECTIME)); } }
        private string _COLDEXCELFORMAT; public string COLDEXCELFORMAT { get { return _COLDEXCELFORMAT; } set { SetValue(ref _COLDEXCELFORMAT, value, nameof(COLDEXCELFORMAT)); } }
        private string _CPOSTGSTINLDSEPERATEAC; public string CPOSTGSTINLDSEPERATEAC { get { return _CPOSTGSTINLDSEPERATEAC; } set { SetValue(ref _CPOSTGSTINLDSEPERATEAC, value, nameof(CPOSTGSTINLDSEPERATEAC)); } }
        private string _CUSESMTPFORINDEMAIL; public string CUSESMTPFORINDEMAIL { get { return _CUSESMTPFORINDEMAIL; } set { SetValue(ref _CUSESMTPFORINDEMAIL, value, nameof(CUSESMTPFORINDEMAIL)); } }
        /// <summary>
        /// Mixed-case names such as this one and cPrintPhyshareTranno are used exactly as written.
        /// Because nameof is used, the name SetValue receives matches the spelling here.
        /// </summary>
        private string _CLdJvIndividual; public string CLdJvIndividual { get { return _CLdJvIndividual; } set { SetValue(ref _CLdJvIndividual, value, nameof(CLdJvIndividual)); } }
        private string _cPrintPhyshareTranno; public string cPrintPhyshareTranno { get { return _cPrintPhyshareTranno; } set { SetValue(ref _cPrintPhyshareTranno, value, nameof(cPrintPhyshareTranno)); } }
        /// <summary>
        /// The four FTP folders are plain path strings; no separator is added or trimmed here, so
        /// joining a file name onto one is left to the caller.
        /// </summary>
        private string _CFTPBORESPPATH; public string CFTPBORESPPATH { get { return _CFTPBORESPPATH; } set { SetValue(ref _CFTPBORESPPATH, value, nameof(CFTPBORESPPATH)); } }
        private string _CFTPEXPBOPATH; public string CFTPEXPBOPATH { get { return _CFTPEXPBOPATH; } set { SetValue(ref _CFTPEXPBOPATH, value, nameof(CFTPEXPBOPATH)); } }
        private string _CFTPEXPINSTPATH; public string CFTPEXPINSTPATH { get { return _CFTPEXPINSTPATH; } set { SetValue(ref _CFTPEXPINSTPATH, value, nameof(CFTPEXPINSTPATH)); } }
        private string _CFTPINSTRESPPATH; public string CFTPINSTRESPPATH { get { return _CFTPINSTRESPPATH; } set { SetValue(ref _CFTPINSTRESPPATH, value, nameof(CFTPINSTRESPPATH)); } }
        /// <summary>
        /// Five separate flags, one for each kind in its name; setting one leaves the others
        /// unchanged.
        /// </summary>
        private string _CAUTOSERIALNOFORDEMAT; public string CAUTOSERIALNOFORDEMAT { get { return _CAUTOSERIALNOFORDEMAT; } set { SetValue(ref _CAUTOSERIALNOFORDEMAT, value, nameof(CAUTOSERIALNOFORDEMAT)); } }
        private string _CAUTOSERIALNOFORDESTAT; public string CAUTOSERIALNOFORDESTAT { get { return _CAUTOSERIALNOFORDESTAT; } set { SetValue(ref _CAUTOSERIALNOFORDESTAT, value, nameof(CAUTOSERIALNOFORDESTAT)); } }
        private string _CAUTOSERIALNOFORPLEDGE; public string CAUTOSERIALNOFORPLEDGE { get { return _CAUTOSERIALNOFORPLEDGE; } set { SetValue(ref _CAUTOSERIALNOFORPLEDGE, value, nameof(CAUTOSERIALNOFORPLEDGE)); } }
        private string _CAUTOSERIALNOFORREMAT; public string CAUTOSERIALNOFORREMAT { get { return _CAUTOSERIALNOFORREMAT; } set { SetValue(ref _CAUTOSERIALNOFORREMAT, value, nameof(CAUTOSERIALNOFORREMAT)); } }
        private string _CAUTOSERIALNOFORRESTAT; public string CAUTOSERIALNOFORRESTAT { get { return _CAUTOSERIALNOFORRESTAT; } set { SetValue(ref _CAUTOSERIALNOFORRESTAT, value, nameof(CAUTOSERIALNOFORRESTAT)); } }
        private string _CDORMANTCHECKER; public string CDORMANTCHECKER { get { return _CDORMANTCHECKER; } set { SetValue(ref _CDORMANTCHECKER, value, nameof(CDORMANTCHECKER)); } }
        private string _CRECHECKER; public string CRECHECKER { get { return _CRECHECKER; } set { SetValue(ref _CRECHECKER, value, nameof(CRECHECKER)); } }
        private string _CHELPWITHDETAILS; public string CHELPWITHDETAILS { get { return _CHELPWITHDETAILS; } set { SetValue(ref _CHELPWITHDETAILS, value, nameof(CHELPWITHDETAILS)); } }
        private string _CIGNOREDORMANTREVERIFY; public string CIGNOREDORMANTREVERIFY { get { return _CIGNOREDORMANTREVERIFY; } set { SetValue(ref _CIGNOREDORMANTREVERIFY, value, nameof(CIGNOREDORMANTREVERIFY)); } }
        private string _CIGNOREHIGHVALUEREVERIFY; public string CIGNOREHIGHVALUEREVERIFY { get { return _CIGNOREHIGHVALUEREVERIFY; } set { SetValue(ref _CIGNOREHIGHVALUEREVERIFY, value, nameof(CIGNOREHIGHVALUEREVERIFY)); } }
        /// <summary>
        /// Despite the Chk prefix these three are strings like the other flags, not bool, so code
        /// that reads them compares text.
        /// </summary>
        private string _ChkIgnoreHolidaysDefault; public string ChkIgnoreHolidaysDefault { get { return _ChkIgnoreHolidaysDefault; } set { SetValue(ref _ChkIgnoreHolidaysDefault, value, nameof(ChkIgnoreHolidaysDefault)); } }
        private string _ChkIgnoreInactive; public string ChkIgnoreInactive { get { return _ChkIgnoreInactive; } set { SetValue(ref _ChkIgnoreInactive, value, nameof(ChkIgnoreInactive)); } }
        private string _ChkUIgnoreNonPOA; public string ChkUIgnoreNonPOA { get { return _ChkUIgnoreNonPOA; } set { SetValue(ref _ChkUIgnoreNonPOA, value, nameof(ChkUIgnoreNonPOA)); } }
        private string _cexclbrchgentinprint; public string cexclbrchgentinprint { get { return _cexclbrchgentinprint; } set { SetValue(ref _cexclbrchgentinprint, value, nameof(cexclbrchgentinprint)); } }
        private string _cimpholdingusingdpm4; public string cimpholdingusingdpm4 { get { return _cimpholdingusingdpm4; } set { SetValue(ref _cimpholdingusingdpm4, value, nameof(cimpholdingusingdpm4)); } }
        private string _cupdateholdinginld; public string cupdateholdinginld { get { return _cupdateholdinginld; } set { SetValue(ref _cupdateholdinginld, value, nameof(cupdateholdinginld)); } }
        /// <summary>
        /// Nothing in this class clears the licence result or its error text, so a reused instance
        /// keeps the last check's outcome until both are set again.
        /// </summary>
        private string _CheckMenuLicense; public string CheckMenuLicense { get { return _CheckMenuLicense; } set { SetValue(ref _CheckMenuLicense, value, nameof(CheckMenuLicense)); } }
        private string _CheckMenuLicenseerr; public string CheckMenuLicenseerr { get { return _CheckMenuLicenseerr; } set { SetValue(ref _CheckMenuLicenseerr, value, nameof(CheckMenuLicenseerr)); } }
    }
}
