/*
 * Identifies one client and one file, by name and directory, as a bindable model. Client code and
 * name carry SearchGrid widths and Display labels, while firm number and both file fields are
 * marked Visible = false.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Masters
{
    public class AutoEmailMasterSC : ModelBase<AutoEmailMasterSC>
    {
        string _CCLIENTBOID;
        [SearchGrid(Width = 100)]
        [Display(Name = "Client Code")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
        }

        /// <summary>
        /// A firm number of 0 counts as unset, and the getter returns DefaultValue.FirmNumber
        /// instead, so a 0 written here never reads back.
        /// </summary>
        int _NFIRMNUMBER;
        [SearchGrid(Visible = false)]
        public int NFIRMNUMBER
        {
            get { return (_NFIRMNUMBER != 0) ? _NFIRMNUMBER : DefaultValue.FirmNumber; }
            set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
        }

        string _CCLIENTNAME;
        [SearchGrid(Width = 200)]
        [Display(Name = "Client Name")]
        public string CCLIENTNAME
        {
            get { return _CCLIENTNAME; }
            set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
        }

        string _CFileName;
        [SearchGrid(Visible = false)]
        public string CFileName
        {
            get { return _CFileName; }
            set { SetValue(ref _CFileName, value, "CFileName"); }
        }

        string _CFileDirectory;
        [SearchGrid(Visible = false)]
        public string CFileDirectory
        {
            get { return _CFileDirectory; }
            set { SetValue(ref _CFileDirectory, value, "CFileDirectory"); }
        }


    }
}
