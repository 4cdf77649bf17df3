/*
 * Holds the outcome of an import: result message, total and successful line counts, DP ID, file
 * code and an update result string. ImportParamSC derives from it, so these values travel on the
 * same object as the run's settings.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ImportStatsSC : ModelBase<ImportStatsSC>
    {
        string _CRESULT;
        public string CRESULT
        {
            get { return _CRESULT; }
            set { SetValue(ref _CRESULT, value, "CRESULT"); }
        }

        /// <summary>
        /// Line counts are long, so totals beyond int's 2,147,483,647 still fit.
        /// </summary>
        long _NTOTALNOOFLINES;
        public long NTOTALNOOFLINES
        {
            get { return _NTOTALNOOFLINES; }
            set { SetValue(ref _NTOTALNOOFLINES, value, "NTOTALNOOFLINES"); }
        }

        long _NSUCESSFULNOOFLINES;
        public long NSUCESSFULNOOFLINES
        {
            get { return _NSUCESSFULNOOFLINES; }
            set { SetValue(ref _NSUCESSFULNOOFLINES, value, "NSUCESSFULNOOFLINES"); }
        }
        /// <summary>
        /// Also a long here, while ImportMemrMastHarmonizedSC and ImportInstaBOID declare their own
        /// NDPID with other types.
        /// </summary>
        long _NDPID;
        public long NDPID
        {
            get { return _NDPID; }
            set { SetValue(ref _NDPID, value, "NDPID"); }
        }

        string _FILECODE;
        public string FILECODE
        {
            get { return _FILECODE; }
            set { SetValue(ref _FILECODE, value, "FILECODE"); }
        }


        /// <summary>
        /// Starts as string.Empty, so before any assignment it reads as empty, not null, unlike
        /// CRESULT and FILECODE.
        /// </summary>
        private string _LDUPDATERESULT = string.Empty;
        public string LDUPDATERESULT
        {
            get { return _LDUPDATERESULT; }
            set { SetValue(ref _LDUPDATERESULT, value, "LDUPDATERESULT"); }
        }
    }
}
