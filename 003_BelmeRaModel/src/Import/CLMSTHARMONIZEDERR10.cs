/*
 * A flat row type over ImportBaseSC with no logic of its own: BO ID and DP internal reference
 * number, plus type, operation mode and communication reference as strings, each labelled through
 * its Display attribute.
 */
using System;
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Import
{
    public class ClMstHarmonizedErr10 : ImportBaseSC
    {
        [Display(Name = "BO ID")]
        public string CCLIENTBOID { get; set; }

        [Display(Name = "DP Internal Ref No.")]
        public string CDPINTERNALREFERENCENO { get; set; }

        [Display(Name = "Type")]
        public string CARTYPE { get; set; }

        [Display(Name = "Operation Mode")]
        public string COPERATIONMODE { get; set; }

        [Display(Name = "Communication Ref.")]
        public string CCOMMUNICATIONPREF { get; set; }
    }
}
