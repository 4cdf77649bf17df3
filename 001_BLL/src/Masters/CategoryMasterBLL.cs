/*
 * Loads reference tables for the back-office screens and saves edits to them, always through a
 * CategoryMasterDAL built for the current user. Each Get method hands the DAL a callback. Inside
 * it, one or more static Fill methods turn the reader's current result set into a typed list, and
 * NextResult moves on to the next set. Afterwards the lists are added to a ListContainer, which
 * BLLCompressor serialises into a ServiceResponse. The Fill calls must follow the order of the
 * result sets the DAL query returns. Save methods pass one edited row to the DAL and return either
 * its message string or a serialised list of messages.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Xml.Serialization;
using DAL.DALBase;


namespace BLL.Masters
{
   /// <summary>
   /// One instance serves one user. The UserSC given to the constructor is passed to every
   /// CategoryMasterDAL the methods create, and no lookup data is kept between calls. Each Get or
   /// Save therefore builds its own DAL object and goes to the database afresh.
   /// </summary>
   public class CategoryMasterBLL
    {
        /// <summary>
        /// Set only by the constructor and read by every method when it builds a DAL. Nothing here
        /// checks it, so a null user given to the constructor reaches each DAL as is.
        /// </summary>
        private Model.Authentication.UserSC CurrUserObj { get; set; }
        public Model.WindowType CurrWindowType { get; set; }

        /// <summary>
        /// Stores the user for all later DAL calls and does nothing else, so the object is usable
        /// as soon as it is built.
        /// </summary>
        public CategoryMasterBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

       /// <summary>
       /// Builds the category screen response from a single result set. Each row becomes a
       /// CategoryMasterSC with an integer NCUSTOMERCATEGORYCODE and a text CCUSTOMERCATEGORY, and
       /// the list is wrapped in a ListContainer and serialised.
       /// </summary>
       public Model.ServiceResponse GetCategoryMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           // Starts as null and is assigned only inside the callback. If the DAL returns without
           // running the callback, null is what reaches the container.
           List<Model.Masters.CategoryMasterSC> mlistCategoryMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           // The lambda captures mlistCategoryMasterSC, and the variable is read on the lines
           // after this call. It holds data only if the DAL has run the callback before it
           // returns.
           vUser.GetCategoryMasterDetails((DbDataReader vReader) =>
           {
               // Reads every row of the first result set. FillCategoryMasters returns null, not an
               // empty list, when that set has no rows.
               mlistCategoryMasterSC = FillCategoryMasters(vReader); 
               // Moves the reader past the set just consumed. Its bool result is not checked, and
               // nothing further is read in this callback.
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistCategoryMasterSC);
           // The container is passed by ref because Serialize takes it that way. The returned
           // ServiceResponse is the only thing this method hands back, so the list reaches the
           // caller only in serialised form.
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }

       /// <summary>
       /// Returns the product list together with a category combo source. Both are read in one DAL
       /// round trip from two consecutive result sets.
       /// </summary>
       public Model.ServiceResponse GetProductMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.ProductMasterSC> mlistProductMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           // Given a new ComboBoxSource up front, so the combo slot holds an object even if the
           // callback never replaces it. The product list has no such default and stays null in
           // that case.
           Model.ComboBoxSource mComboFileType = new Model.ComboBoxSource();
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetProductMasterDetails((DbDataReader vReader) =>
           {
               // The first result set holds the product rows. Each row carries its product number
               // and status text, plus the category code and name it belongs to.
               mlistProductMasterSC = FillProductMasters(vReader);
               // Must run before the combo fill. Without it, FillComboBoxSource would see the
               // product set, already read to its end, instead of the category set.
               vReader.NextResult();
               // The second result set feeds the category combo. CCUSTOMERCATEGORY and
               // NCUSTOMERCATEGORYCODE are the column names passed to the helper, so they must
               // match the columns that set returns.
               mComboFileType = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMERCATEGORY", "NCUSTOMERCATEGORYCODE", false);
           });
           // The combo is added before the product list, so the container holds them in the
           // reverse of the order they were read from the reader.
           mlistContainer.AddCollection(mComboFileType);
           mlistContainer.AddCollection(mlistProductMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }

       /// <summary>
       /// Follows the single-set pattern of the category screen. Each status row here also carries
       /// CFEESCATEGORY and CENTITYCODE text besides its code and name.
       /// </summary>
       public Model.ServiceResponse GetStatusMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.StatusMasterSC> mlistStatusMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetStatusMasterDetails((DbDataReader vReader) =>
           {
               // An empty status set gives null here, and that null is then added to the container
               // in place of a list.
               mlistStatusMasterSC = FillStatusMasters(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistStatusMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }

       /// <summary>
       /// Reads three result sets in one call: sub-status rows, a status list and a product combo
       /// source. All three go into the container in that same order.
       /// </summary>
       public Model.ServiceResponse GetSubStatusMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           List<Model.Masters.Product> mComboProduct;
           Model.ListContainer mlistContainer;
           List<Model.Masters.SubStatusMasterSC> mlistSubStatusMasterSC = null;
           List<Model.Masters.Status> mStatusCombo = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           // Like the product screen, this combo starts as a new ComboBoxSource, so only the two
           // lists can reach the container as null.
           Model.ComboBoxSource mComboProduct1 = new Model.ComboBoxSource();
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetSubStatusMasterDetails((DbDataReader vReader) =>
           {
               // First set: each row links a sub-status code to its parent status code and product
               // number, along with the status text.
               mlistSubStatusMasterSC = FillSubStatusMasters(vReader);
               // Each NextResult here advances exactly one set. Adding or dropping one would shift
               // every later fill onto the wrong rows and column names.
               vReader.NextResult();
               // Second set: status text, status code and product number for each status, read
               // into Model.Masters.Status objects rather than an SC type.
               mStatusCombo = FillStatusCombo(vReader);
               vReader.NextResult();
               // Third set: product status text and product number are passed to the helper as the
               // combo columns. No NextResult follows, since nothing is read after this.
               mComboProduct1 = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMERPRODUCTSTATUS", "NCUSTOMERPRODUCTNO", false);
           });
           mlistContainer.AddCollection(mlistSubStatusMasterSC);
           mlistContainer.AddCollection(mStatusCombo);
           mlistContainer.AddCollection(mComboProduct1);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Single set of nationality code and description, both read as strings. The trailing
       /// NextResult only moves past that one set.
       /// </summary>
       public Model.ServiceResponse GetNationalityMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.NationalityMasterSC> mlistNationalityMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           // The callback reads one set through FillNationalityMaster. Any further sets the DAL
           // might return are left unread.
           vUser.GetNationalityMasterDetails((DbDataReader vReader) =>
           {
               mlistNationalityMasterSC = FillNationalityMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistNationalityMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Loads the geography lookup as CGEOCODE and CGEODESCRIPTION string pairs, serialised the
       /// same way as the other single-set lookups.
       /// </summary>
       public Model.ServiceResponse GetGeographicalMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.GeographicalMasterSC> mlistGeographicalMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetGeographicalMaster((DbDataReader vReader) =>
           {
               mlistGeographicalMasterSC = FillGeographicalMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistGeographicalMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Education codes are strings, not integers, because FillEducationMaster reads
       /// CCUSTOMEREDUCATIONCODE with GetString.
       /// </summary>
       public Model.ServiceResponse GetEducationMasterDetails()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.EducationMasterSC> mlistEducationMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetEducationMasterDetails((DbDataReader vReader) =>
           {
               mlistEducationMasterSC = FillEducationMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistEducationMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Language rows pair an integer NLANGUAGECODE with a text description. An empty table
       /// yields null in the container.
       /// </summary>
       public Model.ServiceResponse GetLanguageLookup()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.LanguageLookupSC> mlistLanguageMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetLanguageLookup((DbDataReader vReader) =>
           {
               mlistLanguageMasterSC = FillLanguageLookup(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistLanguageMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Reads NAICODE and CAIDESCRIPTION pairs. The rows keep the order the query returns, since
       /// nothing here sorts them.
       /// </summary>
       public Model.ServiceResponse GetAnnualLookup()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.AnnualLookupSC> mlistAnnualLookupSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetAnnualLookup((DbDataReader vReader) =>
           {
               mlistAnnualLookupSC = FillAnnualLookup(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistAnnualLookupSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Billing frequencies come back as an integer code plus a description, one list in one
       /// container entry.
       /// </summary>
       public Model.ServiceResponse GetBillingFrequencyMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.BillingFrequencyMasterSC> mlistBillingFrequencyMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetBillingFrequencyMaster((DbDataReader vReader) =>
           {
               mlistBillingFrequencyMasterSC = FillBillingFrequencyMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistBillingFrequencyMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Case modes are string pairs read from CCASMODE and CCASDESC.
       /// </summary>
       public Model.ServiceResponse GetCaseModeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.CaseModeMasterSC> mlistCaseModeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetCaseModeMaster((DbDataReader vReader) =>
           {
               mlistCaseModeSC = FillCaseModeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistCaseModeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// The fill behind this lookup reads columns whose names differ from the properties they
       /// set; FillPreferedDPMasterSC holds that mapping.
       /// </summary>
       public Model.ServiceResponse GetPreferedDPMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.PreferedDPMasterSC> mlistPreferedDPMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetPreferedDPMaster((DbDataReader vReader) =>
           {
               mlistPreferedDPMasterSC = FillPreferedDPMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistPreferedDPMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Shares the CCASDESC column name with the case mode lookup but takes its code from
       /// CCASFLAG, so the two lists are built by separate fill methods.
       /// </summary>
       public Model.ServiceResponse GetCaseFlagMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.CaseFlagMasterSC> mlistCaseFlagSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetCaseFlagMaster((DbDataReader vReader) =>
           {
               mlistCaseFlagSC = FillCaseFlagMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistCaseFlagSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Each row pairs an integer NAMCCODE with CFEESDESC text.
       /// </summary>
       public Model.ServiceResponse GetAMCDescriptionMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.AMCDescriptionMasterSC> mlistAMCDescriptionMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetAMCDescriptionMaster((DbDataReader vReader) =>
           {
               mlistAMCDescriptionMasterSC = FillAMCDescriptionMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistAMCDescriptionMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Bonafide flags are string pairs, CBONAFIDEFLAG and CBONAFIDEDESC, returned as one
       /// serialised list.
       /// </summary>
       public Model.ServiceResponse GetBonafiedFlagMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.BonafiedFlagMasterSC> mlistBonafiedFlagMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetBonafiedFlagMaster((DbDataReader vReader) =>
           {
               mlistBonafiedFlagMasterSC = FillBonafiedFlagMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistBonafiedFlagMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Closure balance options arrive as CCLOSUREBALANCE codes with a CCLOSUREDESC text.
       /// </summary>
       public Model.ServiceResponse GetBOClosureBalanceMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.BOClosureBalanceMasterSC> mlistBOClosureBalanceMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetBOClosureBalanceMaster((DbDataReader vReader) =>
           {
               mlistBOClosureBalanceMasterSC = FillBOClosureBalanceMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistBOClosureBalanceMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Closure types reuse the CCLOSUREDESC column name but key on CCLOSURETYPE, and are read by
       /// their own fill method.
       /// </summary>
       public Model.ServiceResponse GetBOClosureTypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.BOClosureTypeMasterSC> mlistBOClosureTypeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetBOClosureTypeMaster((DbDataReader vReader) =>
           {
               mlistBOClosureTypeMasterSC = FillBOClosureTypeMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistBOClosureTypeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Closure reasons carry an integer code and a description, plus a CSTATUS string on every
       /// row.
       /// </summary>
       public Model.ServiceResponse GetBOClosureReasonMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.BOClosureReasonMasterSC> mlistBOClosureReasonMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetBOClosureReasonMaster((DbDataReader vReader) =>
           {
               mlistBOClosureReasonMasterSC = FillBOClosureReasonMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistBOClosureReasonMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Pledge types are CPLEDGECODE and CPLEDGETYPE string pairs read from one result set.
       /// </summary>
       public Model.ServiceResponse GetpledgetypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.pledgetypeMasterSC> mlistpledgetypeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetpledgetypeMaster((DbDataReader vReader) =>
           {
               mlistpledgetypeMasterSC = FillpledgetypeMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistpledgetypeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Reads two result sets: pledge types, then pledge sub-types. Both are returned as lists of
       /// pledgeSubtypeMasterSC, but with different properties filled.
       /// </summary>
       public Model.ServiceResponse GetpledgeSubtypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSC = null;
           // Receives the pledge type rows from the first result set, typed as
           // pledgeSubtypeMasterSC with only code and type set.
           List<Model.Masters.pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSCSub = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetpledgeSubtypeMaster((DbDataReader vReader) =>
           {
               // The first set is read with the Sub variant because its rows carry CPLEDGECODE and
               // CPLEDGETYPE. FillpledgeSubtypeMasterSC instead expects the CPLEDGESUBCODE and
               // CPLEDGESUBTYPE columns.
               mlistpledgeSubtypeMasterSCSub = FillpledgeSubtypeMasterSCSub(vReader);
               vReader.NextResult();
               // The second set holds the sub-types, each tied to its parent by CPLEDGECODE. No
               // NextResult follows this last fill.
               mlistpledgeSubtypeMasterSC = FillpledgeSubtypeMasterSC(vReader);
           });
           // The sub-type list goes in first and the type list second, the reverse of the order
           // the reader delivered them.
           mlistContainer.AddCollection(mlistpledgeSubtypeMasterSC);
           mlistContainer.AddCollection(mlistpledgeSubtypeMasterSCSub);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// DIS cancel codes are integers read from NDISSTATUS, each with a CDISSTATUSDESC text.
       /// </summary>
       public Model.ServiceResponse GetDISCancelMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.DISCancelMasterSC> mlistDISCancelMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetDISCancelMaster((DbDataReader vReader) =>
           {
               mlistDISCancelMasterSC = FillDISCancelMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistDISCancelMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Dispatch modes pair an integer NDISPATCHCODE with the CDESPATCHDESC column, spelled that
       /// way in the fill.
       /// </summary>
       public Model.ServiceResponse GetDispatchModeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.DispatchModeMasterSC> mlistDispatchModeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetDispatchModeMaster((DbDataReader vReader) =>
           {
               mlistDispatchModeMasterSC = FillDispatchModeMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistDispatchModeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Unlike the DIS cancel lookup, the status code here is a string read from CDISSTATUS,
       /// though both share the CDISSTATUSDESC description column.
       /// </summary>
       public Model.ServiceResponse GetDISStatusMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.DISStatusMasterSC> mlistDISStatusMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetDISStatusMaster((DbDataReader vReader) =>
           {
               mlistDISStatusMasterSC = FillDISStatusMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistDISStatusMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Freeze reasons pair an integer code with CFREEZEREASON text.
       /// </summary>
       public Model.ServiceResponse GetFreezeReasonMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezeReasonMasterSC> mlistFreezeReasonMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezeReasonMaster((DbDataReader vReader) =>
           {
               mlistFreezeReasonMasterSC = FillFreezeReasonMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezeReasonMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Freeze sub-options pair an integer NFREEZESUBOPTIONCODE with CFREEZESUBOPTION text.
       /// </summary>
       public Model.ServiceResponse GetFreezeSubOptionMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezeSubOptionMasterSC> mlistFreezeSubOptionMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezeSubOptionMaster((DbDataReader vReader) =>
           {
               mlistFreezeSubOptionMasterSC = FillFreezeSubOptionMaster(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezeSubOptionMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Name-change reasons use a string CREASONCODE with a CDESCRIPTION text.
       /// </summary>
       public Model.ServiceResponse GetChangeNameReasonMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.ChangeNameReasonMasterSC> mlistChangeNameReasonMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetChangeNameReasonMaster((DbDataReader vReader) =>
           {
               mlistChangeNameReasonMasterSC = FillChangeNameReasonMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistChangeNameReasonMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Document types are keyed by an integer NDOCUMENTCODE.
       /// </summary>
       public Model.ServiceResponse GetDocumentTypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.DocumentTypeMasterSC> mlistDocumentTypeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetDocumentTypeMaster((DbDataReader vReader) =>
           {
               mlistDocumentTypeMasterSC = FillDocumentTypeMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistDocumentTypeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Client document types share the CDOCUMENTDESC column with the document type lookup but
       /// are keyed by NDOCNUMBER, so each has its own fill.
       /// </summary>
       public Model.ServiceResponse GetClientDocumentTypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.ClientDocumentTypeMasterSC> mlistClientDocumentTypeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetClientDocumentTypeMaster((DbDataReader vReader) =>
           {
               mlistClientDocumentTypeMasterSC = FillClientDocumentTypeMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistClientDocumentTypeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Freeze activation types pair an integer code with its CFREEZEACTIVATIONTYPE text.
       /// </summary>
       public Model.ServiceResponse GetFreezeActivationTypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezeActivationTypesSC> mlistFreezeActivationTypesSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezeActivationTypeMaster((DbDataReader vReader) =>
           {
               mlistFreezeActivationTypesSC = FillFreezeActivationTypesSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezeActivationTypesSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Freezed-for rows pair an integer NFREEZEDFORCODE with a CFREEZEDFOR text.
       /// </summary>
       public Model.ServiceResponse GetFreezedForMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezedForMasterSC> mlistFreezedForMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezedForMaster((DbDataReader vReader) =>
           {
               mlistFreezedForMasterSC = FillFreezedForMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezedForMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Initiator rows pair an integer NFREEZEINITIATEDBYCODE with a CFREEZEINITIATEDBY text,
       /// built into FreezeInititatedBySC objects.
       /// </summary>
       public Model.ServiceResponse GetFreezeInitiatedBy()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezeInititatedBySC> mlistFreezeInititatedBySC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezeInitiatedBy((DbDataReader vReader) =>
           {
               mlistFreezeInititatedBySC = FillFreezeInititatedBySC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezeInititatedBySC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Unlike the other freeze lookups, quantity types use a string code, CFREEZEQTYTYPECODE.
       /// </summary>
       public Model.ServiceResponse GetFreezeQuantityType()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.FreezeQuantityTypeSC> mlistFreezeQuantityTypeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetFreezeQuantityType((DbDataReader vReader) =>
           {
               mlistFreezeQuantityTypeSC = FillFreezeQuantityTypeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistFreezeQuantityTypeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Payment modes pair an integer NINSTPAYMENTMODE with CINSTPAYMENTDESC text.
       /// </summary>
       public Model.ServiceResponse GetInstructionPaymentMode()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.InstructionPaymentModeSC> mlistInstructionPaymentModeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetInstructionPaymentMode((DbDataReader vReader) =>
           {
               mlistInstructionPaymentModeSC = FillInstructionPaymentModeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistInstructionPaymentModeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Instruction modes pair an integer NINSTMODE with CINSTMODEDESC text.
       /// </summary>
       public Model.ServiceResponse GetInstructionMode()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.InstructionModeSC> mlistInstructionModeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetInstructionMode((DbDataReader vReader) =>
           {
               mlistInstructionModeSC = FillInstructionModeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistInstructionModeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Each statement frequency row has three values: an integer code, a description and
       /// CCDSLSTATEMENTFREQUENCT text.
       /// </summary>
       public Model.ServiceResponse GetStatementFrequencyMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.StatementFrequencyMasterSC> mlistStatementFrequencyMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetStatementFrequencyMaster((DbDataReader vReader) =>
           {
               mlistStatementFrequencyMasterSC = FillStatementFrequencyMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistStatementFrequencyMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Bank account types pair an integer NBANKACCOUNTTYPE with CBANKACCOUNTTYPEDESC text.
       /// </summary>
       public Model.ServiceResponse GetAccountTypeMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.AccountTypeMasterSC> mlistAccountTypeMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetAccountTypeMaster((DbDataReader vReader) =>
           {
               mlistAccountTypeMasterSC = FillAccountTypeMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistAccountTypeMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Transfer codes come with an active marker taken from CTRFCODEACTIVE, kept as a string.
       /// </summary>
       public Model.ServiceResponse GetInstructionTransfer()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.InstructionTransferSC> mlistInstructionTransferSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetInstructionTransfer((DbDataReader vReader) =>
           {
               mlistInstructionTransferSC = FillInstructionTransferSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistInstructionTransferSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Read through FillCdslPledgeTypeSC, the same fill that supplies the first set of
       /// GetCdslPledgeSubType.
       /// </summary>
       public Model.ServiceResponse GetCdslPledgeType()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.CdslPledgeTypeSC> mlistCdslPledgeTypeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetCdslPledgeType((DbDataReader vReader) =>
           {
               mlistCdslPledgeTypeSC = FillCdslPledgeTypeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistCdslPledgeTypeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Reads pledge types, then sub-types, from two sets. Unlike GetpledgeSubtypeMaster, both go
       /// into the container in the order they were read.
       /// </summary>
       public Model.ServiceResponse GetCdslPledgeSubType()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.CdslPledgeSubTypeSC> mlistCdslPledgeSubTypeSC = null;
           List<Model.Masters.CdslPledgeTypeSC> mlistCboCdslPledgeTypeSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetCdslPledgeSubType((DbDataReader vReader) =>
           {
               // The first set is mapped with the type fill, giving the list of CCDSLPLEDGECODE
               // and CCDSLPLEDGETYPE pairs that is returned first.
               mlistCboCdslPledgeTypeSC = FillCdslPledgeTypeSC(vReader);
               vReader.NextResult();
               // The second set holds sub-types, each carrying the CCDSLPLEDGECODE of its parent
               // type.
               mlistCdslPledgeSubTypeSC = FillCdslPledgeSubTypeSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistCboCdslPledgeTypeSC);
           mlistContainer.AddCollection(mlistCdslPledgeSubTypeSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Consent flags pair an integer NCONSENTFLAG with a CCONSENTDESC text.
       /// </summary>
       public Model.ServiceResponse GetConsentFlag()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.ConsentFlagSC> mlistConsentFlagSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetConsentFlag((DbDataReader vReader) =>
           {
               mlistConsentFlagSC = FillConsentFlagSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistConsentFlagSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Segment rows carry three strings: CSEGMENTCODE, CSEGMENTDESC and CLDSEGMENT.
       /// </summary>
       public Model.ServiceResponse GetSegmentMaster()
       {
           Model.ServiceResponse msResponse = null;
           Model.ListContainer mlistContainer;
           List<Model.Masters.SegmentMasterSC> mlistSegmentMasterSC = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL vUser;
           vUser = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           mlistContainer = new Model.ListContainer();
           vUser.GetSegmentMaster((DbDataReader vReader) =>
           {
               mlistSegmentMasterSC = FillSegmentMasterSC(vReader);
               vReader.NextResult();
           });
           mlistContainer.AddCollection(mlistSegmentMasterSC);
           msResponse = BLLCompressor.Serialize(ref mlistContainer);
           return msResponse;
       }
       /// <summary>
       /// Turns the reader's current result set into a list. It does not call NextResult, so the
       /// caller decides when to move on, and the reader is left at the end of this set.
       /// </summary>
       public static List<Model.Masters.CategoryMasterSC> FillCategoryMasters(DbDataReader vDbDataReader)
       {
           List<Model.Masters.CategoryMasterSC> lstCategoryMasterSC = null;
           // An empty set gives null rather than an empty list, so every caller must expect null
           // in place of a list.
           if (!vDbDataReader.HasRows)
               return null;
           // Enumerating a DbDataReader yields one DbDataRecord per row of the current set. ToList
           // runs that enumeration at once, which matters because the reader is forward-only and
           // the caller advances it right after. For example, a set of 3 rows gives 3 objects, and
           // that set cannot be read again.
           lstCategoryMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.CategoryMasterSC
           {
               NCUSTOMERCATEGORYCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERCATEGORYCODE"),
               CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY")
           }).ToList();
           return lstCategoryMasterSC;
       }
       /// <summary>
       /// Reads four columns per product row, two with GetInt32 and two with GetString. These
       /// column names must match the first set the product query returns.
       /// </summary>
       public static List<Model.Masters.ProductMasterSC> FillProductMasters(DbDataReader vDbDataReader)
       {
           List<Model.Masters.ProductMasterSC> lstProductMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstProductMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.ProductMasterSC
           {
               NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
               CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
               NCUSTOMERCATEGORYCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERCATEGORYCODE"),
               CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY")
           }).ToList();
           return lstProductMasterSC;
       }
       /// <summary>
       /// Maps one status row to a StatusMasterSC: an integer status code and three text columns,
       /// CCUSTOMERSTATUS, CFEESCATEGORY and CENTITYCODE.
       /// </summary>
       public static List<Model.Masters.StatusMasterSC> FillStatusMasters(DbDataReader vDbDataReader)
       {
           List<Model.Masters.StatusMasterSC> lstStatusMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstStatusMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.StatusMasterSC
           {
               NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
               CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
               CFEESCATEGORY = ReaderHelper.GetString(dr, "CFEESCATEGORY"),
               CENTITYCODE = ReaderHelper.GetString(dr, "CENTITYCODE")
           }).ToList();
           return lstStatusMasterSC;
       }

       /// <summary>
       /// Each sub-status object holds two integer keys, status and sub-status, plus the product
       /// number and the status text.
       /// </summary>
       public static List<Model.Masters.SubStatusMasterSC> FillSubStatusMasters(DbDataReader vDbDataReader)
       {
           List<Model.Masters.SubStatusMasterSC> lstSubStatusMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstSubStatusMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.SubStatusMasterSC
           {
               NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
               NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSUBSTATUSCODE"),
               CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
               NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
           }).ToList();
           return lstSubStatusMasterSC;
       }
       /// <summary>
       /// Builds Model.Masters.Status objects rather than an SC type, from status text, status code
       /// and product number.
       /// </summary>
       public static List<Model.Masters.Status> FillStatusCombo(DbDataReader vDbDataReader)
       {
           List<Model.Masters.Status> lstStatusMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstStatusMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Status
           {
               CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
               NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
               NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
           }).ToList();
           return lstStatusMasterSC;
       }
       /// <summary>
       /// Builds Model.Masters.Product objects from the product number and product status text of
       /// the current set, returning null when it is empty.
       /// </summary>
       public static List<Model.Masters.Product> FillProductCombo(DbDataReader vDbDataReader)
       {
           List<Model.Masters.Product> lstProductMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstProductMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.Product
           {
               NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
               CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS")
           }).ToList();
           return lstProductMasterSC;
       }

       /// <summary>
       /// Both education columns are read as strings, so codes with leading zeros or letters pass
       /// through unchanged.
       /// </summary>
       public static List<Model.Masters.EducationMasterSC> FillEducationMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.EducationMasterSC> lstEducationMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstEducationMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.EducationMasterSC
           {
               CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
               CCUSTOMEREDUCATION = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATION")
           }).ToList();
           return lstEducationMaster;
       }
       /// <summary>
       /// Nationality code and description are both read as strings into NationalityMasterSC.
       /// </summary>
       public static List<Model.Masters.NationalityMasterSC> FillNationalityMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.NationalityMasterSC> lstNationalityMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstNationalityMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.NationalityMasterSC
           {
               CNATIONALITYCODE = ReaderHelper.GetString(dr, "CNATIONALITYCODE"),
               CNATIONDESCRIPTION = ReaderHelper.GetString(dr, "CNATIONDESCRIPTION")
           }).ToList();
           return lstNationalityMaster;
       }
       /// <summary>
       /// Maps CGEOCODE and CGEODESCRIPTION, both strings, into GeographicalMasterSC.
       /// </summary>
       public static List<Model.Masters.GeographicalMasterSC> FillGeographicalMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.GeographicalMasterSC> lstGeographicalMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstGeographicalMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.GeographicalMasterSC
           {
               CGEOCODE = ReaderHelper.GetString(dr, "CGEOCODE"),
               CGEODESCRIPTION = ReaderHelper.GetString(dr, "CGEODESCRIPTION")
           }).ToList();
           return lstGeographicalMaster;
       }
       /// <summary>
       /// The language code is read as an integer and the description as text.
       /// </summary>
       public static List<Model.Masters.LanguageLookupSC> FillLanguageLookup(DbDataReader vDbDataReader)
       {
           List<Model.Masters.LanguageLookupSC> lstLanguageLookup = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstLanguageLookup = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.LanguageLookupSC
           {
               NLANGUAGECODE = ReaderHelper.GetInt32(dr, "NLANGUAGECODE"),
               CLANGUAGEDESCRIPTION = ReaderHelper.GetString(dr, "CLANGUAGEDESCRIPTION")
           }).ToList();
           return lstLanguageLookup;
       }
       /// <summary>
       /// NAICODE is read as an integer and CAIDESCRIPTION as text for each row.
       /// </summary>
       public static List<Model.Masters.AnnualLookupSC> FillAnnualLookup(DbDataReader vDbDataReader)
       {
           List<Model.Masters.AnnualLookupSC> lstAnnualLookup = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstAnnualLookup = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AnnualLookupSC
           {
               NAICODE = ReaderHelper.GetInt32(dr, "NAICODE"),
               CAIDESCRIPTION = ReaderHelper.GetString(dr, "CAIDESCRIPTION")
           }).ToList();
           return lstAnnualLookup;
       }

       /// <summary>
       /// Reads an integer NBILLINGFREQUENCY and its CBILLINGDESCRIPTION per row.
       /// </summary>
       public static List<Model.Masters.BillingFrequencyMasterSC> FillBillingFrequencyMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.BillingFrequencyMasterSC> lstBillingFrequencyMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstBillingFrequencyMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BillingFrequencyMasterSC
           {
               NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
               CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION")
           }).ToList();
           return lstBillingFrequencyMaster;
       }
       /// <summary>
       /// Maps case mode code and description, both strings, from CCASMODE and CCASDESC.
       /// </summary>
       public static List<Model.Masters.CaseModeMasterSC> FillCaseModeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.CaseModeMasterSC> lstCaseModeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstCaseModeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.CaseModeMasterSC
           {
               CCASMODE = ReaderHelper.GetString(dr, "CCASMODE"),
               CCASDESC = ReaderHelper.GetString(dr, "CCASDESC")
           }).ToList();
           return lstCaseModeSC;
       }

       /// <summary>
       /// The property names differ from the column names. CPREFEREDDP is read from CPREFDP, and
       /// CPREFEREDDPDESC from CPREFDPDESC, so renaming either side must keep this mapping.
       /// </summary>
       public static List<Model.Masters.PreferedDPMasterSC> FillPreferedDPMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.PreferedDPMasterSC> lstPreferedDPMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstPreferedDPMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.PreferedDPMasterSC
           {
               CPREFEREDDP = ReaderHelper.GetString(dr, "CPREFDP"),
               CPREFEREDDPDESC = ReaderHelper.GetString(dr, "CPREFDPDESC")
           }).ToList();
           return lstPreferedDPMasterSC;
       }
       /// <summary>
       /// Reads the same CCASDESC column as FillCaseModeSC, but pairs it with CCASFLAG.
       /// </summary>
       public static List<Model.Masters.CaseFlagMasterSC> FillCaseFlagMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.CaseFlagMasterSC> lstCaseFlagMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstCaseFlagMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.CaseFlagMasterSC
           {
               CCASFLAG = ReaderHelper.GetString(dr, "CCASFLAG"),
               CCASDESC = ReaderHelper.GetString(dr, "CCASDESC")
           }).ToList();
           return lstCaseFlagMasterSC;
       }
       /// <summary>
       /// Reads an integer NAMCCODE and the CFEESDESC text into AMCDescriptionMasterSC.
       /// </summary>
       public static List<Model.Masters.AMCDescriptionMasterSC> FillAMCDescriptionMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.AMCDescriptionMasterSC> lstAMCDescriptionMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstAMCDescriptionMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AMCDescriptionMasterSC
           {
               NAMCCODE = ReaderHelper.GetInt32(dr, "NAMCCODE"),
               CFEESDESC = ReaderHelper.GetString(dr, "CFEESDESC")
           }).ToList();
           return lstAMCDescriptionMasterSC;
       }
       /// <summary>
       /// Both columns, CBONAFIDEFLAG and CBONAFIDEDESC, are read as strings.
       /// </summary>
       public static List<Model.Masters.BonafiedFlagMasterSC> FillBonafiedFlagMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.BonafiedFlagMasterSC> lstBonafiedFlagMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstBonafiedFlagMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BonafiedFlagMasterSC
           {
               CBONAFIDEFLAG = ReaderHelper.GetString(dr, "CBONAFIDEFLAG"),
               CBONAFIDEDESC = ReaderHelper.GetString(dr, "CBONAFIDEDESC")
           }).ToList();
           return lstBonafiedFlagMasterSC;
       }
       /// <summary>
       /// Reads CCLOSUREBALANCE and CCLOSUREDESC as strings for each balance option.
       /// </summary>
       public static List<Model.Masters.BOClosureBalanceMasterSC> FillBOClosureBalanceMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.BOClosureBalanceMasterSC> lstBOClosureBalanceMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstBOClosureBalanceMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BOClosureBalanceMasterSC
           {
               CCLOSUREBALANCE = ReaderHelper.GetString(dr, "CCLOSUREBALANCE"),
               CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC")
           }).ToList();
           return lstBOClosureBalanceMasterSC;
       }
       /// <summary>
       /// Reads CCLOSURETYPE with the same CCLOSUREDESC description column used by the balance and
       /// reason lookups.
       /// </summary>
       public static List<Model.Masters.BOClosureTypeMasterSC> FillBOClosureTypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.BOClosureTypeMasterSC> lstBOClosureTypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstBOClosureTypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BOClosureTypeMasterSC
           {
               CCLOSURETYPE = ReaderHelper.GetString(dr, "CCLOSURETYPE"),
               CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC")
           }).ToList();
           return lstBOClosureTypeMasterSC;
       }
       /// <summary>
       /// Besides the integer code and description, each reason keeps its CSTATUS text.
       /// </summary>
       public static List<Model.Masters.BOClosureReasonMasterSC> FillBOClosureReasonMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.BOClosureReasonMasterSC> lstBOClosureReasonMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstBOClosureReasonMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.BOClosureReasonMasterSC
           {
               NCLOSURECODE = ReaderHelper.GetInt32(dr, "NCLOSURECODE"),
               CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC"),
               CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
           }).ToList();
           return lstBOClosureReasonMasterSC;
       }
       /// <summary>
       /// Reads a pledge code and pledge type, both strings, into pledgetypeMasterSC.
       /// </summary>
       public static List<Model.Masters.pledgetypeMasterSC> FillpledgetypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.pledgetypeMasterSC> lstpledgetypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstpledgetypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.pledgetypeMasterSC
           {
               CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
               CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE")
           }).ToList();
           return lstpledgetypeMasterSC;
       }
       /// <summary>
       /// Reads code, sub-code and sub-type, but not CPLEDGETYPE, so that property keeps its
       /// default on every object returned.
       /// </summary>
       public static List<Model.Masters.pledgeSubtypeMasterSC> FillpledgeSubtypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.pledgeSubtypeMasterSC> lstpledgeSubtypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstpledgeSubtypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.pledgeSubtypeMasterSC
           {
               CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
               CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
               CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE")
           }).ToList();
           return lstpledgeSubtypeMasterSC;
       }
       /// <summary>
       /// Builds pledgeSubtypeMasterSC objects from a pledge type set. Only CPLEDGECODE and
       /// CPLEDGETYPE are set, so CPLEDGESUBCODE and CPLEDGESUBTYPE keep their defaults on these
       /// objects.
       /// </summary>
       public static List<Model.Masters.pledgeSubtypeMasterSC> FillpledgeSubtypeMasterSCSub(DbDataReader vDbDataReader)
       {
           List<Model.Masters.pledgeSubtypeMasterSC> lstpledgeSubtypeMasterSCSub = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstpledgeSubtypeMasterSCSub = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.pledgeSubtypeMasterSC
           {
               CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),            
               CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE")
           }).ToList();
           return lstpledgeSubtypeMasterSCSub;
       }
       /// <summary>
       /// Reads the integer NDISPATCHCODE and the text column spelled CDESPATCHDESC.
       /// </summary>
       public static List<Model.Masters.DispatchModeMasterSC> FillDispatchModeMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.DispatchModeMasterSC> lstDispatchModeMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstDispatchModeMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DispatchModeMasterSC
           {
               NDISPATCHCODE = ReaderHelper.GetInt32(dr, "NDISPATCHCODE"),
               CDESPATCHDESC = ReaderHelper.GetString(dr, "CDESPATCHDESC")
           }).ToList();
           return lstDispatchModeMaster;
       }
       /// <summary>
       /// Reads the DIS status code as a string, unlike FillDISCancelMaster, which reads its code
       /// as an integer.
       /// </summary>
       public static List<Model.Masters.DISStatusMasterSC> FillDISStatusMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.DISStatusMasterSC> lstDISStatusMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstDISStatusMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DISStatusMasterSC
           {
               CDISSTATUS = ReaderHelper.GetString(dr, "CDISSTATUS"),
               CDISSTATUSDESC = ReaderHelper.GetString(dr, "CDISSTATUSDESC")
           }).ToList();
           return lstDISStatusMaster;
       }
       /// <summary>
       /// Reads NDISSTATUS with GetInt32, together with the CDISSTATUSDESC text.
       /// </summary>
       public static List<Model.Masters.DISCancelMasterSC> FillDISCancelMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.DISCancelMasterSC> lstDISCancelMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstDISCancelMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DISCancelMasterSC
           {
               NDISSTATUS = ReaderHelper.GetInt32(dr, "NDISSTATUS"),
               CDISSTATUSDESC = ReaderHelper.GetString(dr, "CDISSTATUSDESC")
           }).ToList();
           return lstDISCancelMaster;
       }

       /// <summary>
       /// Maps an integer freeze reason code and its text into FreezeReasonMasterSC.
       /// </summary>
       public static List<Model.Masters.FreezeReasonMasterSC> FillFreezeReasonMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezeReasonMasterSC> lstFreezeReasonMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezeReasonMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezeReasonMasterSC
           {
               NFREEZEREASONCODE = ReaderHelper.GetInt32(dr, "NFREEZEREASONCODE"),
               CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON")
           }).ToList();
           return lstFreezeReasonMaster;
       }
       /// <summary>
       /// Maps an integer sub-option code and its text into FreezeSubOptionMasterSC.
       /// </summary>
       public static List<Model.Masters.FreezeSubOptionMasterSC> FillFreezeSubOptionMaster(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezeSubOptionMasterSC> lstFreezeSubOptionMaster = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezeSubOptionMaster = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezeSubOptionMasterSC
           {
               NFREEZESUBOPTIONCODE = ReaderHelper.GetInt32(dr, "NFREEZESUBOPTIONCODE"),
               CFREEZESUBOPTION = ReaderHelper.GetString(dr, "CFREEZESUBOPTION")
           }).ToList();
           return lstFreezeSubOptionMaster;
       }
       /// <summary>
       /// Maps an integer account type and its description into AccountTypeMasterSC.
       /// </summary>
       public static List<Model.Masters.AccountTypeMasterSC> FillAccountTypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.AccountTypeMasterSC> lstAccountTypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstAccountTypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AccountTypeMasterSC
           {
               NBANKACCOUNTTYPE = ReaderHelper.GetInt32(dr, "NBANKACCOUNTTYPE"),
               CBANKACCOUNTTYPEDESC = ReaderHelper.GetString(dr, "CBANKACCOUNTTYPEDESC")
           }).ToList();
           return lstAccountTypeMasterSC;
       }
       /// <summary>
       /// IsActive is filled from the CTRFCODEACTIVE column as a string and is not converted to a
       /// bool here.
       /// </summary>
       public static List<Model.Masters.InstructionTransferSC> FillInstructionTransferSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.InstructionTransferSC> lstInstructionTransferSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstInstructionTransferSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.InstructionTransferSC
           {
               NTRANSFERCODE = ReaderHelper.GetInt32(dr, "NTRANSFERCODE"),
               CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION"),
                IsActive = ReaderHelper.GetString(dr, "CTRFCODEACTIVE")    
           }).ToList();
           return lstInstructionTransferSC;
       }
       /// <summary>
       /// Shared by GetCdslPledgeType and by the first set of GetCdslPledgeSubType. Both columns
       /// are read as strings.
       /// </summary>
       public static List<Model.Masters.CdslPledgeTypeSC> FillCdslPledgeTypeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.CdslPledgeTypeSC> lstCdslPledgeTypeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstCdslPledgeTypeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.CdslPledgeTypeSC
           {
               CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE"),
               CCDSLPLEDGETYPE = ReaderHelper.GetString(dr, "CCDSLPLEDGETYPE")
           }).ToList();
           return lstCdslPledgeTypeSC;
       }
       /// <summary>
       /// Each sub-type keeps its own code and text plus CCDSLPLEDGECODE, which links it to a
       /// pledge type row.
       /// </summary>
       public static List<Model.Masters.CdslPledgeSubTypeSC> FillCdslPledgeSubTypeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.CdslPledgeSubTypeSC> lstCdslPledgeSubTypeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstCdslPledgeSubTypeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.CdslPledgeSubTypeSC
           {
               CCDSLPLEDGESUBCODE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBCODE"),
               CCDSLPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBTYPE"),
               CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE")
           }).ToList();
           return lstCdslPledgeSubTypeSC;
       }
       /// <summary>
       /// Maps a string reason code and its CDESCRIPTION text into ChangeNameReasonMasterSC.
       /// </summary>
       public static List<Model.Masters.ChangeNameReasonMasterSC> FillChangeNameReasonMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.ChangeNameReasonMasterSC> lstChangeNameReasonMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstChangeNameReasonMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.ChangeNameReasonMasterSC
           {
               CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
               CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION")
           }).ToList();
           return lstChangeNameReasonMasterSC;
       }
       /// <summary>
       /// Maps an integer NDOCUMENTCODE and its CDOCUMENTDESC text into DocumentTypeMasterSC.
       /// </summary>
       public static List<Model.Masters.DocumentTypeMasterSC> FillDocumentTypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.DocumentTypeMasterSC> lstDocumentTypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstDocumentTypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.DocumentTypeMasterSC
           {
               NDOCUMENTCODE = ReaderHelper.GetInt32(dr, "NDOCUMENTCODE"),
               CDOCUMENTDESC = ReaderHelper.GetString(dr, "CDOCUMENTDESC")
           }).ToList();
           return lstDocumentTypeMasterSC;
       }
       /// <summary>
       /// Takes its key from NDOCNUMBER, while its description comes from the same CDOCUMENTDESC
       /// column as FillDocumentTypeMasterSC.
       /// </summary>
       public static List<Model.Masters.ClientDocumentTypeMasterSC> FillClientDocumentTypeMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.ClientDocumentTypeMasterSC> lstClientDocumentTypeMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstClientDocumentTypeMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.ClientDocumentTypeMasterSC
           {
               NDOCNUMBER = ReaderHelper.GetInt32(dr, "NDOCNUMBER"),
               CDOCUMENTDESC = ReaderHelper.GetString(dr, "CDOCUMENTDESC")
           }).ToList();
           return lstClientDocumentTypeMasterSC;
       }
       /// <summary>
       /// Maps an integer activation type code and its text into FreezeActivationTypesSC.
       /// </summary>
       public static List<Model.Masters.FreezeActivationTypesSC> FillFreezeActivationTypesSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezeActivationTypesSC> lstFreezeActivationTypesSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezeActivationTypesSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezeActivationTypesSC
           {
               NFREEZEACTIVATIONTYPECODE = ReaderHelper.GetInt32(dr, "NFREEZEACTIVATIONTYPECODE"),
               CFREEZEACTIVATIONTYPE = ReaderHelper.GetString(dr, "CFREEZEACTIVATIONTYPE")
           }).ToList();
           return lstFreezeActivationTypesSC;
       }
       /// <summary>
       /// Maps an integer code and the CFREEZEDFOR text into FreezedForMasterSC.
       /// </summary>
       public static List<Model.Masters.FreezedForMasterSC> FillFreezedForMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezedForMasterSC> lstFreezedForMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezedForMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezedForMasterSC
           {
               NFREEZEDFORCODE = ReaderHelper.GetInt32(dr, "NFREEZEDFORCODE"),
               CFREEZEDFOR = ReaderHelper.GetString(dr, "CFREEZEDFOR")
           }).ToList();
           return lstFreezedForMasterSC;
       }
       /// <summary>
       /// Maps an integer initiator code and the CFREEZEINITIATEDBY text into FreezeInititatedBySC.
       /// </summary>
       public static List<Model.Masters.FreezeInititatedBySC> FillFreezeInititatedBySC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezeInititatedBySC> lstFreezeInititatedBySC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezeInititatedBySC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezeInititatedBySC
           {
               NFREEZEINITIATEDBYCODE = ReaderHelper.GetInt32(dr, "NFREEZEINITIATEDBYCODE"),
               CFREEZEINITIATEDBY =  ReaderHelper.GetString(dr, "CFREEZEINITIATEDBY")
           }).ToList();
           return lstFreezeInititatedBySC;
       }
        /// <summary>
        /// Both the quantity type code and its text are read as strings.
        /// </summary>
        public static List<Model.Masters.FreezeQuantityTypeSC> FillFreezeQuantityTypeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.FreezeQuantityTypeSC> lstFreezeQuantityTypeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstFreezeQuantityTypeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.FreezeQuantityTypeSC
           {
               CFREEZEQTYTYPECODE = ReaderHelper.GetString(dr, "CFREEZEQTYTYPECODE"),
               CFREEZEQTYTYPE = ReaderHelper.GetString(dr, "CFREEZEQTYTYPE")
           }).ToList();
           return lstFreezeQuantityTypeSC;
       }
       /// <summary>
       /// Maps an integer payment mode and its CINSTPAYMENTDESC text into InstructionPaymentModeSC.
       /// </summary>
       public static List<Model.Masters.InstructionPaymentModeSC> FillInstructionPaymentModeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.InstructionPaymentModeSC> lstInstructionPaymentModeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstInstructionPaymentModeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.InstructionPaymentModeSC
           {
               NINSTPAYMENTMODE = ReaderHelper.GetInt32(dr, "NINSTPAYMENTMODE"),
               CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "CINSTPAYMENTDESC")
           }).ToList();
           return lstInstructionPaymentModeSC;
       }
       /// <summary>
       /// Maps an integer instruction mode and its CINSTMODEDESC text into InstructionModeSC.
       /// </summary>
       public static List<Model.Masters.InstructionModeSC> FillInstructionModeSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.InstructionModeSC> lstInstructionModeSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstInstructionModeSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.InstructionModeSC
           {
               NINSTMODE = ReaderHelper.GetInt32(dr, "NINSTMODE"),
               CINSTMODEDESC = ReaderHelper.GetString(dr, "CINSTMODEDESC")
           }).ToList();
           return lstInstructionModeSC;
       }
       /// <summary>
       /// CCDSLSTATEMENTFREQUENCT is read under that exact spelling into a property of the same
       /// name, so the column and property must keep matching.
       /// </summary>
       public static List<Model.Masters.StatementFrequencyMasterSC> FillStatementFrequencyMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.StatementFrequencyMasterSC> lstStatementFrequencyMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstStatementFrequencyMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.StatementFrequencyMasterSC
           {
               NSTATEMENTFREQUENCY = ReaderHelper.GetInt32(dr, "NSTATEMENTFREQUENCY"),
               CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
               CCDSLSTATEMENTFREQUENCT = ReaderHelper.GetString(dr, "CCDSLSTATEMENTFREQUENCT")
           }).ToList();
           return lstStatementFrequencyMasterSC;
       }
       /// <summary>
       /// Maps an integer consent flag and its CCONSENTDESC text into ConsentFlagSC.
       /// </summary>
       public static List<Model.Masters.ConsentFlagSC> FillConsentFlagSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.ConsentFlagSC> lstConsentFlagSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstConsentFlagSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.ConsentFlagSC
           {
               NCONSENTFLAG = ReaderHelper.GetInt32(dr, "NCONSENTFLAG"),
               CCONSENTDESC =  ReaderHelper.GetString(dr, "CCONSENTDESC")
           }).ToList();
           return lstConsentFlagSC;
       }
       /// <summary>
       /// Reads three string columns per segment: code, description and CLDSEGMENT.
       /// </summary>
       public static List<Model.Masters.SegmentMasterSC> FillSegmentMasterSC(DbDataReader vDbDataReader)
       {
           List<Model.Masters.SegmentMasterSC> lstSegmentMasterSC = null;
           if (!vDbDataReader.HasRows)
               return null;
           lstSegmentMasterSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.SegmentMasterSC
           {
               CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
               CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC"),
               CLDSEGMENT = ReaderHelper.GetString(dr, "CLDSEGMENT")
           }).ToList();
           return lstSegmentMasterSC;
       }
       /// <summary>
       /// Hands the edited row to a new DAL and returns the DAL's message unchanged. Nothing is
       /// checked here, so a null argument reaches the DAL as is.
       /// </summary>
       public string SaveCategoryMasterDetails(Model.Masters.CategoryMasterSC vCategoryMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveCategoryMasterDetails(vCategoryMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves one product row through a fresh DAL built for the current user, passing back the
       /// DAL's message string.
       /// </summary>
       public string SaveProductMasterDetails(Model.Masters.ProductMasterSC vProductMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveProductMasterDetails(vProductMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the status row to the DAL. Whatever string the DAL returns, including null, is
       /// returned unchanged.
       /// </summary>
       public string SaveStatusMasterDetails(Model.Masters.StatusMasterSC vStatusMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveStatusMasterDetails(vStatusMasterSC);
           return strMsg;
       }
       /// <summary>
       /// The sub-status row goes to the DAL as is, and the DAL's string result is the return
       /// value.
       /// </summary>
       public string SaveSubStatusMasterDetails(Model.Masters.SubStatusMasterSC vSubStatusMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveSubStatusMasterDetails(vSubStatusMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Delegates the education row to the DAL and returns its message text unchanged.
       /// </summary>
       public string SaveEducationMasterDetails(Model.Masters.EducationMasterSC vEducationMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveEducationMasterDetails(vEducationMasterSC);
           return strMsg;
       }
       /// <summary>
       /// A fresh DAL saves the nationality row, and its message string is returned unchanged.
       /// </summary>
       public string SaveNationalityMasterDetails(Model.Masters.NationalityMasterSC vNationalityMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveNationalityMasterDetails(vNationalityMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Delegates the geography row to the DAL with no change to the argument.
       /// </summary>
       public string SaveGeographicalMaster(Model.Masters.GeographicalMasterSC vGeographicalMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveGeographicalMaster(vGeographicalMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the language row and returns the DAL's message.
       /// </summary>
       public string SaveLanguageLookup(Model.Masters.LanguageLookupSC vLanguageLookupSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveLanguageLookup(vLanguageLookupSC);
           return strMsg;
       }
       /// <summary>
       /// Passes the annual lookup row to the DAL and returns the string it reports.
       /// </summary>
       public string SaveAnnualLookup(Model.Masters.AnnualLookupSC vAnnualLookupSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveAnnualLookup(vAnnualLookupSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the billing frequency row to the DAL, and its message comes back unchanged.
       /// </summary>
       public string SaveBillingFrequencyMaster(Model.Masters.BillingFrequencyMasterSC vBillingFrequencyMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveBillingFrequencyMaster(vBillingFrequencyMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves the case mode row through the DAL and returns its string result.
       /// </summary>
       public string SaveCaseModeMaster(Model.Masters.CaseModeMasterSC vCaseModeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveCaseModeMaster(vCaseModeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the preferred DP row to the DAL, which reports back a single string.
       /// </summary>
       public string SavePreferedDPMaster(Model.Masters.PreferedDPMasterSC vPreferedDPMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SavePreferedDPMaster(vPreferedDPMasterSC);
           return strMsg;
       } 
       /// <summary>
       /// Unlike the string-returning saves, this returns the DAL's message list packed into a
       /// ServiceResponse. The list is put into the container with Add rather than AddCollection
       /// and is then serialised like the lookup responses.
       /// </summary>
       public Model.ServiceResponse SaveCaseFlagMaster(Model.Masters.CaseFlagMasterSC vCaseFlagMasterSC)
       {
           Model.ServiceResponse msResponse = null;
           List<string> oMessage = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL oCategoryMaster = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           Model.ListContainer oListContainer = new Model.ListContainer();
           // The DAL returns a List of strings, which is placed in the container exactly as
           // received, including when it is null or empty.
           oMessage = oCategoryMaster.SaveCaseFlagMaster(vCaseFlagMasterSC);
           oListContainer.Add(oMessage);
           msResponse = BLLCompressor.Serialize(ref oListContainer);
           return msResponse;
       }
       /// <summary>
       /// Uses the same packing as SaveCaseFlagMaster: the DAL's message list goes into a new
       /// container, which is serialised into the response.
       /// </summary>
       public Model.ServiceResponse SaveAMCDescriptionMaster(Model.Masters.AMCDescriptionMasterSC vAMCDescriptionMasterSC)
       {
           Model.ServiceResponse msResponse = null;
           List<string> oMessage = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL oCategoryMaster = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           Model.ListContainer oListContainer = new Model.ListContainer();
           oMessage = oCategoryMaster.SaveAMCDescriptionMaster(vAMCDescriptionMasterSC);
           oListContainer.Add(oMessage);
           msResponse = BLLCompressor.Serialize(ref oListContainer);
           return msResponse;
       }
       /// <summary>
       /// Returns the bonafide flag save messages in serialised form, built the same way as the
       /// case flag save.
       /// </summary>
       public Model.ServiceResponse SaveBonafiedFlagMaster(Model.Masters.BonafiedFlagMasterSC vBonafiedFlagMasterSC)
       {
           Model.ServiceResponse msResponse = null;
           List<string> oMessage = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL oCategoryMaster = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           Model.ListContainer oListContainer = new Model.ListContainer();
           oMessage = oCategoryMaster.SaveBonafiedFlagMaster(vBonafiedFlagMasterSC);
           oListContainer.Add(oMessage);
           msResponse = BLLCompressor.Serialize(ref oListContainer);
           return msResponse;
       }
       /// <summary>
       /// The closure balance save's message list is wrapped with Add and serialised, so the caller
       /// must unpack the response to read it.
       /// </summary>
       public Model.ServiceResponse SaveBOClosureBalanceMaster(Model.Masters.BOClosureBalanceMasterSC vBOClosureBalanceMasterSC)
       {
           Model.ServiceResponse msResponse = null;
           List<string> oMessage = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL oCategoryMaster = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           Model.ListContainer oListContainer = new Model.ListContainer();
           oMessage = oCategoryMaster.SaveBOClosureBalanceMaster(vBOClosureBalanceMasterSC);
           oListContainer.Add(oMessage);
           msResponse = BLLCompressor.Serialize(ref oListContainer);
           return msResponse;
       }
       /// <summary>
       /// Follows the same ServiceResponse packing for closure type saves, with one container entry
       /// holding the DAL's message list.
       /// </summary>
       public Model.ServiceResponse SaveBOClosureTypeMaster(Model.Masters.BOClosureTypeMasterSC vBOClosureTypeMasterSC)
       {
           Model.ServiceResponse msResponse = null;
           List<string> oMessage = null;
           BelmeRa.DAL.Masters.CategoryMasterDAL oCategoryMaster = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj);
           Model.ListContainer oListContainer = new Model.ListContainer();
           oMessage = oCategoryMaster.SaveBOClosureTypeMaster(vBOClosureTypeMasterSC);
           oListContainer.Add(oMessage);
           msResponse = BLLCompressor.Serialize(ref oListContainer);
           return msResponse;
       }
       /// <summary>
       /// Unlike the balance and type saves, closure reason saves return a plain string straight
       /// from the DAL.
       /// </summary>
       public string SaveBOClosureReasonMaster(Model.Masters.BOClosureReasonMasterSC vBOClosureReasonMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveBOClosureReasonMaster(vBOClosureReasonMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the pledge type row and returns the DAL's message string.
       /// </summary>
       public string SavepledgetypeMaster(Model.Masters.pledgetypeMasterSC vpledgetypeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SavepledgetypeMaster(vpledgetypeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the pledge sub-type row to the DAL with no change and returns the DAL's string.
       /// </summary>
       public string SavepledgeSubtypeMaster(Model.Masters.pledgeSubtypeMasterSC vpledgeSubtypeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SavepledgeSubtypeMaster(vpledgeSubtypeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves the DIS cancel row through a fresh DAL and returns the DAL's message string.
       /// </summary>
       public string SaveDISCancelMaster(Model.Masters.DISCancelMasterSC vDISCancelMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveDISCancelMaster(vDISCancelMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Delegates the dispatch mode row to the DAL and returns the DAL's message.
       /// </summary>
       public string SaveDispatchModeMaster(Model.Masters.DispatchModeMasterSC vDispatchModeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveDispatchModeMaster(vDispatchModeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the DIS status row to the DAL, returning its message string.
       /// </summary>
       public string SaveDISStatusMaster(Model.Masters.DISStatusMasterSC vDISStatusMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveDISStatusMaster(vDISStatusMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a freeze reason through the DAL, which supplies the returned string.
       /// </summary>
       public string SaveFreezeReasonMaster(Model.Masters.FreezeReasonMasterSC vFreezeReasonMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezeReasonMaster(vFreezeReasonMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a freeze sub-option, handing back the DAL's string unchanged.
       /// </summary>
       public string SaveFreezeSubOptionMaster(Model.Masters.FreezeSubOptionMasterSC vFreezeSubOptionMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezeSubOptionMaster(vFreezeSubOptionMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the statement frequency row, including its CCDSLSTATEMENTFREQUENCT value, to the
       /// DAL.
       /// </summary>
       public string SaveStatementFrequencyMaster(Model.Masters.StatementFrequencyMasterSC vStatementFrequencyMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveStatementFrequencyMaster(vStatementFrequencyMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Delegates the account type row to the DAL and returns its message.
       /// </summary>
       public string SaveAccountTypeMaster(Model.Masters.AccountTypeMasterSC vAccountTypeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveAccountTypeMaster(vAccountTypeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the name-change reason row and returns the DAL's string.
       /// </summary>
       public string SaveChangeNameReasonMaster(Model.Masters.ChangeNameReasonMasterSC vChangeNameReasonMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveChangeNameReasonMaster(vChangeNameReasonMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a document type through a fresh DAL built for the current user.
       /// </summary>
       public string SaveDocumentTypeMaster(Model.Masters.DocumentTypeMasterSC vDocumentTypeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveDocumentTypeMaster(vDocumentTypeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a client document type, returning the DAL's message string.
       /// </summary>
       public string SaveClientDocumentTypeMaster(Model.Masters.ClientDocumentTypeMasterSC vClientDocumentTypeMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveClientDocumentTypeMaster(vClientDocumentTypeMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the activation type row, which is typed FreezeActivationTypesSC, to the DAL.
       /// </summary>
       public string SaveFreezeActivationTypeMaster(Model.Masters.FreezeActivationTypesSC vFreezeActivationTypesSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezeActivationTypeMaster(vFreezeActivationTypesSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a freezed-for row and returns whatever string the DAL reports.
       /// </summary>
       public string SaveFreezedForMaster(Model.Masters.FreezedForMasterSC vFreezedForMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezedForMaster(vFreezedForMasterSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the initiator row to the DAL and returns its message.
       /// </summary>
       public string SaveFreezeInitiatedBy(Model.Masters.FreezeInititatedBySC vFreezeInititatedBySC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezeInitiatedBy(vFreezeInititatedBySC);
           return strMsg;
       }
       /// <summary>
       /// Saves a freeze quantity type and returns the DAL's message string.
       /// </summary>
       public string SaveFreezeQuantityType(Model.Masters.FreezeQuantityTypeSC vFreezeQuantityTypeSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveFreezeQuantityType(vFreezeQuantityTypeSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a payment mode row and passes back the DAL's string.
       /// </summary>
       public string SaveInstructionPaymentMode(Model.Masters.InstructionPaymentModeSC vInstructionPaymentModeSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveInstructionPaymentMode(vInstructionPaymentModeSC);
           return strMsg;
       }
       /// <summary>
       /// Delegates the instruction mode row to the DAL and returns its message.
       /// </summary>
       public string SaveInstructionMode(Model.Masters.InstructionModeSC vInstructionModeSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveInstructionMode(vInstructionModeSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the transfer row, including its IsActive string, to the DAL.
       /// </summary>
       public string SaveInstructionTransfer(Model.Masters.InstructionTransferSC vInstructionTransferSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveInstructionTransfer(vInstructionTransferSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a pledge type row from the lookup that GetCdslPledgeType loads, returning the DAL's
       /// string.
       /// </summary>
       public string SaveCdslPledgeType(Model.Masters.CdslPledgeTypeSC vCdslPledgeTypeSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveCdslPledgeType(vCdslPledgeTypeSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards a pledge sub-type row, carrying its parent CCDSLPLEDGECODE, to the DAL.
       /// </summary>
       public string SaveCdslPledgeSubType(Model.Masters.CdslPledgeSubTypeSC vCdslPledgeSubTypeSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveCdslPledgeSubType(vCdslPledgeSubTypeSC);
           return strMsg;
       }
       /// <summary>
       /// Saves a consent flag row and returns the DAL's message string.
       /// </summary>
       public string SaveConsentFlag(Model.Masters.ConsentFlagSC vConsentFlagSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveConsentFlag(vConsentFlagSC);
           return strMsg;
       }
       /// <summary>
       /// Forwards the segment row, with its three string fields, to the DAL and returns its
       /// message string unchanged.
       /// </summary>
       public string SaveSegmentMaster(Model.Masters.SegmentMasterSC vSegmentMasterSC)
       {
           string strMsg = null;
           strMsg = new BelmeRa.DAL.Masters.CategoryMasterDAL(CurrUserObj).SaveSegmentMaster(vSegmentMasterSC);
           return strMsg;
       }
    }
}
