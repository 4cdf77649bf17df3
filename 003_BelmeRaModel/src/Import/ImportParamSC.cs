/*
 * Holds the settings for one import run in a single object: window type, firm number, file names,
 * folder and codes, option flags as strings, dates, user, DP and connection details. Because it
 * derives from ImportStatsSC, the same instance also carries the result text and line counts, so
 * one object serves as both input and outcome.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ImportParamSC : ImportStatsSC
    {
        public WindowType ImportType { get; set; }
        public int infirmnumber { get; set; }
        public string icimportfilename { get; set; }
        public string icimportEodfilename { get; set; }
        public string icfiledirectory { get; set; }
        public string icoption { get; set; }
        public string icmainoption { get; set; }
        public string icfilecode { get; set; }
        /// <summary>
        /// Nullable, so null means no closing rate date is set.
        /// </summary>
        public DateTime? DCLOSINGRATEDATE { get; set; }

        public string DPS89 { get; set; }
        public string icusername { get; set; }

        /// <summary>
        /// Fixed string keys for the stats, result and recent detail views. As const members they
        /// are read through the type, not an instance.
        /// </summary>
        public const string StatsDetails = "StatsDetails";
        public const string ResultDetails = "ResultDetails";
        public const string RecentDetails = "RecentDetails";
        public string HarmonizedfileName { get; set; }
        public bool BoolUpdateDematStatus { get; set; }
        /// <summary>
        /// This is a public field rather than a property, as are ChkIgnoreInactive,
        /// ChkUIgnoreNonPOA and BSDANonBSDA, so data binding and reflection that enumerate
        /// properties do not see it.
        /// </summary>
        public string ChkIgnoreHolidaysDefault;
        public string Directory { get; set; }
        public string ChkIgnoreInactive;
        public string ChkUIgnoreNonPOA;
        public string Result { get; set; }
        public int NoOfRecordsInFile { get; set; }
        public string DateInFile { get; set; }
        public DateTime ictrandate { get; set; }

        public string idimpexpdate { get; set; }

        public string icimpexptime { get; set; }

        public int infiletype { get; set; }

        public string icmultipledp { get; set; }

        public string icldfirmnumber { get; set; }
        public string icIgnoreDefaultLdFirm { get; set; }

        public string icdpid { get; set; }

        public string icCurFinYear { get; set; }
        public string BSDANonBSDA;
        public string icldconstring { get; set; }
        public string icupdateholdinginld { get; set; }
        public string icimpholdingusingdpm4 { get; set; }
        public string icusingCCM { get; set; }
        public string icdptype { get; set; }
    }
}
