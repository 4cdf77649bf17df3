/*
 * Carries one export request's settings as public fields: firm number, depository id, user, file
 * names, export and window types, and option strings.
 */
namespace BelmeRa.Model.Export
{
   public class TempExportParamSC
    {
        public int FirmNumber;
        public long Dpid;
        public string UserName;
        public string ExportFile;
        public ExportType FileExportType;
        public WindowType WindowTypeExportType { get; set; }
        public string KraExportFile;
        public string ICOPTION;
        public string[] files;
        public string AllowMultipleNominee;
        public string FileName;
        public string CCALLAPI;

        public string cresultreturn;
    }
}
