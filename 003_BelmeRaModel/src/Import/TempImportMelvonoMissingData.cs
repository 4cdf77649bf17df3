/*
 * Holds one row reporting missing data for a client BO id: a holder number, a status, remarks and
 * a separate record status. Each property stores to a private field through the inherited
 * SetValue, passing the property name as a literal string. Several labels are raw upper-case
 * names.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.ServiceModel;



namespace BelmeRa.Model.Import
{
    public class TempImportMelvonoMissingData : ImportBaseSC
    {

        

        private string _CCLIENTBOID;
        [Display(Name = "Client BoID")]
        public string CCLIENTBOID
        {
            get { return _CCLIENTBOID; }
            set
            {
                SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID");
            }
        }

        /// <summary>
        /// An int holder number reads as 0 when it is not set.
        /// </summary>
        private int _NHOLDER;
        [Display(Name = "NHOLDER")]
        public int NHOLDER
        {
            get { return _NHOLDER; }
            set
            {
                SetValue(ref _NHOLDER, value, "NHOLDER");
            }
        }


        private string _CSTATUS;
        [Display(Name = "STATUS")]
        public string CSTATUS
        {
            get { return _CSTATUS; }
            set
            {
                SetValue(ref _CSTATUS, value, "CSTATUS");
            }
        }

        private string _CREMARKS;
        [Display(Name = "REMARKS")]
        public string CREMARKS
        {
            get { return _CREMARKS; }
            set
            {
                SetValue(ref _CREMARKS, value, "CREMARKS");
            }
        }

        /// <summary>
        /// Record status is kept apart from CSTATUS, so a row can carry two separate status values
        /// at once.
        /// </summary>
        private string _CRECORDSTATUS;
        [Display(Name = "RECORD STATUS")]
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
