/*
 * Holds one row of a poor-demat securities list: ISIN, modified date, operator, banned flag,
 * remarks and record status. Each property writes through the inherited SetValue, passing its
 * private field by reference and its own name as a literal, so renaming a property means updating
 * that string too.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BelmeRa.Model; 
using System.Windows;

namespace BelmeRa.Model.Import
{
    public class ImportPoorDematSC : ImportBaseSC
    {

        string _CISINCODE;
        [Display(Name = "ISINCode")]
        public string CISINCODE
        {
            get { return _CISINCODE; }
            set
            {
                SetValue(ref _CISINCODE, value, "CISINCODE");
            }
        }


        /// <summary>
        /// Not nullable, so a row never given a date reads DateTime.MinValue.
        /// </summary>
        DateTime _DMODIFIEDDATE;
        [Display(Name = "Modified date")]
        public DateTime DMODIFIEDDATE
        {
            get { return _DMODIFIEDDATE; }
            set
            {
                SetValue(ref _DMODIFIEDDATE, value, "DMODIFIEDDATE");
            }
        }


        string _COPERATOR;
        [Display(Name = "Operator")]
        public string COPERATOR
        {
            get { return _COPERATOR; }
            set
            {
                SetValue(ref _COPERATOR, value, "COPERATOR");
            }
        }


        /// <summary>
        /// The banned flag is a string, not a bool, so its values arrive as text and any comparison
        /// must match that text exactly.
        /// </summary>
        string _CISBANNED;
        [Display(Name = "IsBanned")]
        public string CISBANNED
        {
            get { return _CISBANNED; }
            set
            {
                SetValue(ref _CISBANNED, value, "CISBANNED");
            }
        }


        string _CREMARKS;
        [Display(Name = "Remarks")]
        public string CREMARKS
        {
            get { return _CREMARKS; }
            set
            {
                SetValue(ref _CREMARKS, value, "CREMARKS");
            }
        }


        /// <summary>
        /// A string as well, so status values are compared as text, not as numbers or enum members.
        /// </summary>
        string _CRECORDSTATUS;
        [Display(Name = "RecordStatus")]
        public string CRECORDSTATUS
        {
            get { return _CRECORDSTATUS; }
            set
            {
                SetValue(ref _CRECORDSTATUS, value, "CRECORDSTATUS");
            }
        }


    }
}
