/*
 * Declares two row types over ImportBaseSC: one summary row per import table, with its number,
 * name and record counts, and a client row holding BO ID, DP internal reference number, name and
 * status.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ImportClientMasterHarmonizedSC : ImportBaseSC
    {
        [Display(Name = "Table No.")]
        public int ntableno { get; set; }

        [Display(Name = "Table Name")]
        public string ctablename { get; set; }

        [Display(Name = "Total Records")]
        public int ntotalrecs { get; set; }

        [Display(Name = "Success Records")]
        public int nsuccessrec { get; set; }

        [Display(Name = "Error Records Status")]
        public int nerrorrecs { get; set; }
    }

    public class ClMstHarmonizedErr1st : ImportBaseSC //IMPORT 1ST HARMONIZED TABLE
    {

        /// <summary>
        /// Only this property is upper case; the other properties of this class use lower-case
        /// names, so any code that maps by property name must match each spelling.
        /// </summary>
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }


        [Display(Name = "DP Internal Ref No.")]
        public string cdpinternalreferenceno { get; set; }


        [Display(Name = "Client Name")]
        public string cclientname { get; set; }


        [Display(Name = "Client Status")]
        public string cclientstatus { get; set; }


    }

}
