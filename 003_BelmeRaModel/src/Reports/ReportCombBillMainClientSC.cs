/*
 * Holds one client's row for the combined bill statement report: the firm number, the BO id, names
 * of up to three holders, address lines, contact and email fields, branch, category and status,
 * financial year, and opening and total amounts. Every property keeps its value in a private
 * backing field. Its setter passes the field by ref, the new value and the property's own name as
 * a string literal to the inherited SetValue. Display attributes give each column the label shown
 * on screen or in the report.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model.Reports
{
    /// <summary>
    /// Passes itself as the type argument to ModelBase, so the members it inherits are typed to
    /// this row model.
    /// </summary>
    public class ReportCombBillMainClientSC : ModelBase<ReportCombBillMainClientSC>
    {

       /// <summary>
       /// A plain int, so the field reads 0 until a value is set.
       /// </summary>
       int _NFIRMNUMBER;

       [Display(Name="Firm")]
       public int NFIRMNUMBER 
       {
           get { return _NFIRMNUMBER; }
           // Every setter names its property in a string literal, so renaming a property means
           // changing this literal as well.
           set { SetValue(ref _NFIRMNUMBER, value, "NFIRMNUMBER"); }
       }

       string _CCLIENTBOID;

       [Display(Name = "Bo Id")]
       public string CCLIENTBOID 
       {
           get { return _CCLIENTBOID; }
           set { SetValue(ref _CCLIENTBOID, value, "CCLIENTBOID"); }
       }

       string _CCLIENTNAME;

       [Display(Name = "Client Name")]
       public string CCLIENTNAME 
       {
           get { return _CCLIENTNAME; }
           set { SetValue(ref _CCLIENTNAME, value, "CCLIENTNAME"); }
       }

       /// <summary>
       /// The three address lines are kept as separate strings. A line with no value stays null,
       /// and nothing here joins the lines or closes the gaps.
       /// </summary>
       string _CCLIENTADDRESS1;

       [Display(Name = "Client Address 1")]
       public string CCLIENTADDRESS1 
       {
           get { return _CCLIENTADDRESS1; }
           set { SetValue(ref _CCLIENTADDRESS1, value, "CCLIENTADDRESS1"); }
       }

       string _CCLIENTADDRESS2;

       [Display(Name = "Client Address 2")]
       public string CCLIENTADDRESS2 
       {
           get { return _CCLIENTADDRESS2; }
           set { SetValue(ref _CCLIENTADDRESS2, value, "CCLIENTADDRESS2"); }
       }

       string _CCLIENTADDRESS3;

       [Display(Name = "Client Address 3")]
       public string CCLIENTADDRESS3 
       {
           get { return _CCLIENTADDRESS3; }
           set { SetValue(ref _CCLIENTADDRESS3, value, "CCLIENTADDRESS3"); }
       }

       /// <summary>
       /// Kept as a string rather than a number, so any leading zeros and separators stay as they
       /// were given.
       /// </summary>
       string _CCLIENTPINCODE; 
 
       [Display(Name = "Client Pin Code")]
       public string CCLIENTPINCODE 
       {
           get { return _CCLIENTPINCODE; }
           set { SetValue(ref _CCLIENTPINCODE, value, "CCLIENTPINCODE"); }
       }

       /// <summary>
       /// Its label is "Client City", while CCLIENTCITYPIN is labelled "City/Pin Code" and
       /// CCLIENTSTATECOUNTRY holds state and country. Nothing here derives any of the three from
       /// the others.
       /// </summary>
       string _CCLIENTCITYSTATPIN;

       [Display(Name = "Client City")]
       public string CCLIENTCITYSTATPIN 
       {
           get { return _CCLIENTCITYSTATPIN; }
           set { SetValue(ref _CCLIENTCITYSTATPIN, value, "CCLIENTCITYSTATPIN"); }
       }

       string _CCLIENTPHONEFAXNO;

       [Display(Name = "Client Phone/Fax")]
       public string CCLIENTPHONEFAXNO 
       {
           get { return _CCLIENTPHONEFAXNO; }
           set { SetValue(ref _CCLIENTPHONEFAXNO, value, "CCLIENTPHONEFAXNO"); }
       }


       string _CCUSTOMERCATEGORY;

       [Display(Name = "Category")]
       public string CCUSTOMERCATEGORY 
       {
           get { return _CCUSTOMERCATEGORY; }
           set { SetValue(ref _CCUSTOMERCATEGORY, value, "CCUSTOMERCATEGORY"); }
       }

       string _CDPSTATUSDESCRIPTION;

       [Display(Name = "Client Status")]
       public string CDPSTATUSDESCRIPTION 
       {
           get { return _CDPSTATUSDESCRIPTION; }
           set { SetValue(ref _CDPSTATUSDESCRIPTION, value, "CDPSTATUSDESCRIPTION"); }
       }

       string _CBRANCHNAME;

       [Display(Name = "Branch Name")]
       public string CBRANCHNAME 
       {
           get { return _CBRANCHNAME; }
           set { SetValue(ref _CBRANCHNAME, value, "CBRANCHNAME"); }
       }

       string _CFAMILYNAME; 

       [Display(Name = "Family Name")]
       public string CFAMILYNAME 
       {
           get { return _CFAMILYNAME; }
           set { SetValue(ref _CFAMILYNAME, value, "CFAMILYNAME"); }
       }


       /// <summary>
       /// Stored exactly as given. No length or pattern check is made here.
       /// </summary>
       string _CITPANNUMBER;

       [Display(Name = "IT PAN Number")]
       public string CITPANNUMBER 
       {
           get { return _CITPANNUMBER; }
           set { SetValue(ref _CITPANNUMBER, value, "CITPANNUMBER"); }
       }

       string _CCLIENTCITYPIN;

       [Display(Name = "City/Pin Code")]
       public string CCLIENTCITYPIN
       {
           get { return _CCLIENTCITYPIN; }
           set { SetValue(ref _CCLIENTCITYPIN, value, "CCLIENTCITYPIN"); }
       }

       string _CCLIENTSTATECOUNTRY;

       [Display(Name = "State/Country")]
       public string CCLIENTSTATECOUNTRY
       {
           get { return _CCLIENTSTATECOUNTRY; }
           set { SetValue(ref _CCLIENTSTATECOUNTRY, value, "CCLIENTSTATECOUNTRY"); }
       }

       string _CCUSTOMERSUBSTATUS; 

       [Display(Name = "Sub Status")]
       public string CCUSTOMERSUBSTATUS 
       {
           get { return _CCUSTOMERSUBSTATUS; }
           set { SetValue(ref _CCUSTOMERSUBSTATUS, value, "CCUSTOMERSUBSTATUS"); }
       }

       string _CLDCLIENTCODE;

       [Display(Name = "LD Clent Code")]
       public string CLDCLIENTCODE 
       {
           get { return _CLDCLIENTCODE; }
           set { SetValue(ref _CLDCLIENTCODE, value, "CLDCLIENTCODE"); }
       }


       /// <summary>
       /// The CC and BCC addresses are independent of CEMAILADDRESS. No format check is done, and
       /// setting one never changes the others.
       /// </summary>
       string _CEMAILADDRESSCC;

       [Display(Name = "Email Id CC")]
       public string CEMAILADDRESSCC 
       {
           get { return _CEMAILADDRESSCC; }
           set { SetValue(ref _CEMAILADDRESSCC, value, "CEMAILADDRESSCC"); }
       }

       string _CEMAILADDRESSBCC;

       [Display(Name = "Email Id BCC")]
       public string CEMAILADDRESSBCC 
       {
           get { return _CEMAILADDRESSBCC; }
           set { SetValue(ref _CEMAILADDRESSBCC, value, "CEMAILADDRESSBCC"); }
       }

       /// <summary>
       /// The financial year is free text, and this class enforces no format on it.
       /// </summary>
       string _CFINANCIALYEAR; 

       [Display(Name = "Financial Year")]
       public string CFINANCIALYEAR 
       {
           get { return _CFINANCIALYEAR; }
           set { SetValue(ref _CFINANCIALYEAR, value, "CFINANCIALYEAR"); }
       }

       string _CEMAILADDRESS;

       [Display(Name = "Email Id")]
       public string CEMAILADDRESS 
       {
           get { return _CEMAILADDRESS; }
           set { SetValue(ref _CEMAILADDRESS, value, "CEMAILADDRESS"); }
       }

       string _CBRANCHCODE;

       [Display(Name = "Branch Code")]
       public string CBRANCHCODE 
       {
           get { return _CBRANCHCODE; }
           set { SetValue(ref _CBRANCHCODE, value, "CBRANCHCODE"); }
       }

       /// <summary>
       /// The second and third holder names sit beside CCLIENTNAME as separate fields.
       /// </summary>
       string _CCLIENTSHNAME;

       [Display(Name = "Second Holder")]
       public string CCLIENTSHNAME 
       {
           get { return _CCLIENTSHNAME; }
           set { SetValue(ref _CCLIENTSHNAME, value, "CCLIENTSHNAME"); }
       }

       string _CCLIENTTHNAME;

       [Display(Name = "Third Holder")]
       public string CCLIENTTHNAME 
       {
           get { return _CCLIENTTHNAME; }
           set { SetValue(ref _CCLIENTTHNAME, value, "CCLIENTTHNAME"); }
       }

       /// <summary>
       /// CCUSTOMERSTATUS, CCUSTOMERSUBSTATUS and CDPSTATUSDESCRIPTION are three separate status
       /// fields. Each is set on its own.
       /// </summary>
       string _CCUSTOMERSTATUS; 
       [Display(Name = "Status")]
       public string CCUSTOMERSTATUS 
       {
           get { return _CCUSTOMERSTATUS; }
           set { SetValue(ref _CCUSTOMERSTATUS, value, "CCUSTOMERSTATUS"); }
       }
       
       /// <summary>
       /// A numeric opening balance that shares the "Opening Bal" label with the string COPAMT. The
       /// two fields are not linked, so setting one leaves the other as it was.
       /// </summary>
       double _NOPENING;
       [Display(Name="Opening Bal")]
       public double NOPENING 
       {
           get { return _NOPENING; }
           set { SetValue(ref _NOPENING, value, "NOPENING"); }
       }

       /// <summary>
       /// Amounts are held as text, so any sum or comparison has to parse them first.
       /// </summary>
       string _CTOTAMT;
       [Display(Name = "Total Amount")]
       public string CTOTAMT 
       {
           get { return _CTOTAMT; }
           set { SetValue(ref _CTOTAMT, value, "CTOTAMT"); }
       }

       /// <summary>
       /// The only property in this class with no Display attribute, unlike its neighbours.
       /// </summary>
       string _CGRTOTAMT;
       public string CGRTOTAMT 
       {
           get { return _CGRTOTAMT; }
           set { SetValue(ref _CGRTOTAMT, value, "CGRTOTAMT"); }
       }

       string _COPAMT;

       /// <summary>
       /// Text form of the opening balance, under the same label as NOPENING.
       /// </summary>
       [Display(Name = "Opening Bal")]
       public string COPAMT 
       {
           get { return _COPAMT; }
           set { SetValue(ref _COPAMT, value, "COPAMT"); }
       }

    }
}
