/*
 * Holds client master values as private backing fields. Each field is exposed by a public property
 * whose setter passes the field by reference, with the new value, to the inherited SetValue. Each
 * getter returns the field as stored, except the firm number, which swaps its unset value for a
 * default on read.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Authentication
{
    public class ClientMstSC:ModelBase<ClientMstSC>
    {
        
        /// <summary>
        /// Zero marks the firm number as unset, and it is the value every new instance starts with.
        /// </summary>
        private int _NFIRMNUMBER;

        
        /// <summary>
        /// Reads never yield 0: writing 0 keeps the field at 0, but the getter then returns
        /// DefaultValue.FirmNumber, so a 0 written here reads back as the default. Nonzero values,
        /// negative ones included, come back as stored.
        /// </summary>
        [Display(Name = "firmnumber")]
        public int NFIRMNUMBER
        { get { return _NFIRMNUMBER==0? DefaultValue.FirmNumber:_NFIRMNUMBER; } set { SetValue(ref _NFIRMNUMBER, value); } }

        /// <summary>
        /// String fields start as null, and their getters return null unchanged, with no fallback.
        /// </summary>
        private string _CCLIENTBOID;

        [Display(Name = "clientboid")]
        public string CCLIENTBOID
        { get { return _CCLIENTBOID; } set { SetValue(ref _CCLIENTBOID, value); } }

        private string _CBRANCHCODE;

        [Display(Name = "branchcode")]
        public string CBRANCHCODE
        { get { return _CBRANCHCODE; } set { SetValue(ref _CBRANCHCODE, value); } }

        private string _CLDCLIENTCODE;

        [Display(Name = "ldclientcode")]
        public string CLDCLIENTCODE
        { get { return _CLDCLIENTCODE; } set { SetValue(ref _CLDCLIENTCODE, value); } }

        private string _CFAMILYCODE;

        [Display(Name = "familycode")]
        public string CFAMILYCODE
        { get { return _CFAMILYCODE; } set { SetValue(ref _CFAMILYCODE, value); } }

        private string _CDPINTERNALREFERENCENO;

        [Display(Name = "dpinternalreferenceno")]
        public string CDPINTERNALREFERENCENO
        { get { return _CDPINTERNALREFERENCENO; } set { SetValue(ref _CDPINTERNALREFERENCENO, value); } }

        private string _CCLIENTNAME;

        [Display(Name = "clientname")]
        public string CCLIENTNAME
        { get { return _CCLIENTNAME; } set { SetValue(ref _CCLIENTNAME, value); } }

        private string _CCLIENTSTATUS;

        [Display(Name = "clientstatus")]
        public string CCLIENTSTATUS
        { get { return _CCLIENTSTATUS; } set { SetValue(ref _CCLIENTSTATUS, value); } }

        private string _CSTATUSFLAG;

        [Display(Name = "statusflag")]
        public string CSTATUSFLAG
        { get { return _CSTATUSFLAG; } set { SetValue(ref _CSTATUSFLAG, value); } }

        private string _CSIGNSCANNED;

        [Display(Name = "signscanned")]
        public string CSIGNSCANNED
        { get { return _CSIGNSCANNED; } set { SetValue(ref _CSIGNSCANNED, value); } }

        private string _CMAKER;

        [Display(Name = "maker")]
        public string CMAKER
        { get { return _CMAKER; } set { SetValue(ref _CMAKER, value); } }

        private string _CCHECKER;

        [Display(Name = "checker")]
        public string CCHECKER
        { get { return _CCHECKER; } set { SetValue(ref _CCHECKER, value); } }

        /// <summary>
        /// Integer fields other than the firm number get no default substitution, so an unset or
        /// zeroed value reads back as 0.
        /// </summary>
        private int _NENTRYMETHOD;


        [Display(Name = "entrymethod")]
        public int NENTRYMETHOD
        { get { return _NENTRYMETHOD; } set { SetValue(ref _NENTRYMETHOD, value); } }

        private int _NBATCHNO;

        [Display(Name = "batchno")]
        public int NBATCHNO
        { get { return _NBATCHNO; } set { SetValue(ref _NBATCHNO, value); } }


        private int _NCLOSUREBATCHNO;

        [Display(Name = "closurebatchno")]
        public int NCLOSUREBATCHNO
        { get { return _NCLOSUREBATCHNO; } set { SetValue(ref _NCLOSUREBATCHNO, value); } }

        /// <summary>
        /// Like the other properties, this one is read as stored, and every change goes only
        /// through SetValue.
        /// </summary>
        private string _CKRAUPLOADFLAG;


        [Display(Name = "krauploadflag")]
        public string CKRAUPLOADFLAG
        { get { return _CKRAUPLOADFLAG; } set { SetValue(ref _CKRAUPLOADFLAG, value); } }


    }
}
