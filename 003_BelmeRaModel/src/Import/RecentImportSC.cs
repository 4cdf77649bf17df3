using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class RecentImportSC : ModelBase<RecentImportSC>
    {
        [Display(Name = "DPID", Order = 1)]
        public long NDPID { get; set; }

        [Display(Name = "Import Date", Order = 2)]
        public DateTime ImpExpDate { get; set; }

        [Display(Name = "Import Time", Order = 3)]
        public string ImpExpTime { get; set; }

        string _filedate = string.Empty;

        /// <summary>
        /// Removes the literal text 12:00:00 AM wherever it occurs. A date-only value printed with
        /// a midnight time reads back as just the date plus a trailing space, and other times are
        /// left untouched. The field starts empty, but because Replace is called on it, reading the
        /// property after null was assigned throws.
        /// </summary>
        [Display(AutoGenerateField=true,Name = "File Date", Order = 4)]
        public string FileDate { get { return _filedate.Replace("12:00:00 AM", ""); } set { _filedate = value; } }

        [Display(Name = "File Description", Order = 5)]
        public string FileDescription { get; set; }

        [Display(Name = "File Name", Order = 6)]
        public string FileName { get; set; }

        [Display(Name = "User Name", Order = 7)]
        public string UserName { get; set; }

        [Display(Name = "No. Of Records", Order = 8)]
        public long NoOfRecords { get; set; }

        [Display(AutoGenerateField = false)]
        public int FirmNumber { get; set; }

        [Display(AutoGenerateField = false)]
        public string FileType { get; set; }

        [Display(AutoGenerateField = false)]
        public string FileDir { get; set; }

        [Display(AutoGenerateField = false)]
        public string Option { get; set; }

        /// <summary>
        /// Raw status text. The getter checks W, then S, then F, case-sensitively, and the first
        /// letter found wins. A code holding both W and S reads as Warning, and one holding none of
        /// the three reads as empty.
        /// </summary>
        string _ImpExpStatus = string.Empty;
        [Display(Name = "Import Remarks")]
        public string ImpExpStatus { get
            {
                if (_ImpExpStatus.Contains("W"))
                {
                    return "Warning";
                }
                else if (_ImpExpStatus.Contains("S"))
                {
                    return "Succeeded";
                }
                else if (_ImpExpStatus.Contains("F"))
                {
                    return "Failed";
                }
                else
                {
                    return string.Empty;
                }
            }
            set { _ImpExpStatus = value; }
        }

        [Display(AutoGenerateField = false)]
        public string FileCode { get; set; }

        [Display(AutoGenerateField = false)]
        public string FileDateFrom { get; set; }

        [Display(AutoGenerateField = false)]
        public string FileTime { get; set; }

        public override void GetPropertyError(string vPropertyName, ErrorInfo vErrorInfo)
        {
            // Base class errors are gathered first, so the warning set below replaces any text and
            // type the base put into vErrorInfo for this property.
            base.GetPropertyError(vPropertyName, vErrorInfo);
            switch (vPropertyName)
            {
                case "ImpExpStatus":
                    // Reads the mapped word, not the raw field. Of Warning, Succeeded and Failed,
                    // only Warning contains an uppercase W, so this fires exactly when the raw
                    // code contains W.
                    if(this.ImpExpStatus.Contains("W"))
                    {
                        vErrorInfo.ErrorText = "Warning";
                        vErrorInfo.ErrorType = ErrorType.Warning;
                    }
                    break;
            }
        }
    }
}
