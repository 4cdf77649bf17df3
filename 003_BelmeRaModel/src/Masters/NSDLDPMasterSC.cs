/*
 * Holds one participant master record as plain string properties: an identifier, name, four
 * address lines, zip code, phone, fax, a number and an initial name. Each setter hands its backing
 * field, the new value and the property's own name as a string literal to the inherited SetValue.
 * Because that name is a literal, renaming a property means editing its literal too. All ten
 * properties carry SearchGrid with Visible set to false. None of them adds validation or a default
 * value.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    /// <summary>
    /// Like every model class here, it passes its own type as the ModelBase type argument.
    /// </summary>
    public class NSDLDPMasterSC : ModelBase<NSDLDPMasterSC>
    {
        private string _CDPID;
		/// <summary>
		/// The Display names on the first nine properties repeat the property names exactly, so any
		/// label built from them shows the raw field codes.
		/// </summary>
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPID")]
        public string CDPID
        {
            get { return _CDPID; }
            set { SetValue<string>(ref _CDPID, value, "CDPID"); }
        }
        private string _CDPNAME;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPNAME")]
        public string CDPNAME
        {
            get { return _CDPNAME; }
            set { SetValue<string>(ref _CDPNAME, value, "CDPNAME"); }
        }
        private string _CDPADDRESS1;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPADDRESS1")]
        public string CDPADDRESS1
        {
            get { return _CDPADDRESS1; }
            set { SetValue<string>(ref _CDPADDRESS1, value, "CDPADDRESS1"); }
        }
        private string _CDPADDRESS2;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPADDRESS2")]
        public string CDPADDRESS2
        {
            get { return _CDPADDRESS2; }
            set { SetValue<string>(ref _CDPADDRESS2, value, "CDPADDRESS2"); }
        }
        private string _CDPADDRESS3;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPADDRESS3")]
        public string CDPADDRESS3
        {
            get { return _CDPADDRESS3; }
            set { SetValue<string>(ref _CDPADDRESS3, value, "CDPADDRESS3"); }
        }
        private string _CDPADDRESS4;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPADDRESS4")]
        public string CDPADDRESS4
        {
            get { return _CDPADDRESS4; }
            set { SetValue<string>(ref _CDPADDRESS4, value, "CDPADDRESS4"); }
        }
        private string _CDPZIPCODE;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPZIPCODE")]
        public string CDPZIPCODE
        {
            get { return _CDPZIPCODE; }
            set { SetValue<string>(ref _CDPZIPCODE, value, "CDPZIPCODE"); }
        }
        private string _CDPPHONE;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPPHONE")]
        public string CDPPHONE
        {
            get { return _CDPPHONE; }
            set { SetValue<string>(ref _CDPPHONE, value, "CDPPHONE"); }
        }
        private string _CDPFAX;
		[SearchGrid(Visible = false)]
        [Display(Name = "CDPFAX")]
        public string CDPFAX
        {
            get { return _CDPFAX; }
            set { SetValue<string>(ref _CDPFAX, value, "CDPFAX"); }
        }
		
		/// <summary>
		/// CDPNO and CDPINITIALNAME have no Display attribute, so no display name is set for them,
		/// unlike the properties above.
		/// </summary>
		private string _CDPNO;
		[SearchGrid(Visible = false)]
		public string CDPNO
		{
			get { return _CDPNO; }
			set { this.SetValue<string>(ref _CDPNO, value, "CDPNO"); }
		}
		
		private string _CDPINITIALNAME;
		[SearchGrid(Visible = false)]
		public string CDPINITIALNAME
		{
			get { return _CDPINITIALNAME; }
			set { this.SetValue<string>(ref _CDPINITIALNAME, value, "CDPINITIALNAME"); }
		}
		
    }

}
