/*
 * Builds code-and-description lists for client screens and passes edited rows back to the data
 * layer. Each Get method creates a CategoryMasterDAL for the stored user and gives it a callback.
 * The callback receives a DbDataReader and walks its result sets in a fixed order: a static Fill
 * method maps the current set, then NextResult moves on. The collected lists are placed in a
 * ListContainer in a set order, and BLLCompressor serializes that container into a
 * ServiceResponse. Save methods hand one model to the matching DAL method and either return its
 * string as is or wrap its message list in a serialized container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelmeRa.DAL.Masters;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using System.Web;
using System.Data;
using BelmeRa.Model.Masters;

namespace BLL.Masters
{
    /// <summary>
    /// An instance is tied to one user object, and every public call builds its own data-access
    /// object from that user. So no reader, DAL or result list is carried from one call to the
    /// next. Exceptions raised by the DAL, the mappers or the serializer are not caught anywhere in
    /// this class, so they reach the caller unchanged.
    /// </summary>
    public class CategoryMasterBLL
    {
        /// <summary>
        /// Private property, assigned only by the constructor in this class. Its value is handed to
        /// every CategoryMasterDAL the methods create, so all reads and saves from one instance run
        /// under the same user.
        /// </summary>
        UserSC CurrUserObj { get; set; }
        public WindowType CurrWindowType { get; set; }

        /// <summary>
        /// Stores the user without checking it. A null argument is kept and later passed to each
        /// DAL constructor exactly as given.
        /// </summary>
        public CategoryMasterBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Returns one container entry holding the customer-category list. When the first result
        /// set is empty, the entry is null rather than an empty list, because the mapper returns
        /// null for a set with no rows. Clients reading this response must therefore test for null
        /// before iterating.
        /// </summary>
        public ServiceResponse GetCategoryMasterDetails()
        {
            // The locals are declared null up front. The list keeps that null if the callback
            // never assigns it, and the container then carries null.
            ServiceResponse lSResponse = null;
            List<CategoryMasterSC> mlistCategoryMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            // A new DAL per call, built from the stored user. The DAL object is dropped when the
            // method returns.
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            // The DAL passes its reader into this anonymous method. The list is a captured local,
            // and the lines after the call read it. They therefore depend on the callback having
            // finished before GetCategoryMasterDetails on the DAL returns.
            CategoryMasterDAL.GetCategoryMasterDetails(delegate (DbDataReader vReader)
            {
                // Must run while the first result set is current. The mapper materializes every
                // row with ToList, so the list stays valid after the reader moves on.
                mlistCategoryMasterSC = FillCategoryMasters(vReader);
                // Advances past the category set. With a single set, nothing follows and the false
                // result is ignored. The same step also skips any rows left unread when the mapper
                // returned early on an empty set.
                vReader.NextResult();
            });
            // AddCollection receives the list even when it is null. For example, an empty category
            // table yields a container whose only entry is null.
            mlstContainer.AddCollection(mlistCategoryMasterSC);
            // The container is passed by reference, so Serialize may replace the local. The method
            // returns the produced ServiceResponse without inspecting it.
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }
        /// <summary>
        /// Reads two result sets: product rows first, then the rows that become a combo-box source.
        /// The container holds them in the reverse order: the combo first, the product list second.
        /// A client that unpacks by position must follow the AddCollection order, not the query
        /// order.
        /// </summary>
        public ServiceResponse GetProductMasterDetails()
        {
            ServiceResponse lSResponse = null;
            List<ProductMasterSC> mlistProductMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL mCategoryMasterDAL = null;
            // Pre-built as an empty ComboBoxSource. If the callback never runs, the container
            // still gets a non-null combo, while the product list stays null. Once the callback
            // runs, this object is replaced by whatever FillComboBoxSource returns.
            ComboBoxSource mComboFileType = new ComboBoxSource();
            mCategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            mCategoryMasterDAL.GetProductMasterDetails(delegate (DbDataReader vReader)
            {
                // The product mapper needs the first result set to be current, so it has to run
                // before NextResult. Swapping the two reads would give category rows to
                // FillProductMasters and product rows to the combo builder.
                mlistProductMasterSC = FillProductMasters(vReader);
                vReader.NextResult();
                // Builds the combo from the second result set using the column names
                // CCUSTOMERCATEGORY and CCUSTOMERCATEGORYCODE, in that argument order. The final
                // false is passed through to BLLHelper unchanged.
                mComboFileType = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMERCATEGORY", "CCUSTOMERCATEGORYCODE", false);
            });
            // Combo first, product list second. Changing this order changes the positions the
            // client reads.
            mlstContainer.AddCollection(mComboFileType, mlistProductMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Single result set mapped into StatusMasterSC. NCUSTOMERSTATUSCODE arrives as an integer
        /// and the other three fields as strings. An empty set gives a null entry in the container.
        /// </summary>
        public ServiceResponse GetStatusMasterDetails()
        {
            ServiceResponse lSResponse = null;
            List<StatusMasterSC> mlistStatusMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetStatusMasterDetails(delegate (DbDataReader vReader)
            {
                mlistStatusMasterSC = FillStatusMasters(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistStatusMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }
        /// <summary>
        /// Reads three result sets in order: sub-status rows, then status rows for a combo, then
        /// product rows turned into a ComboBoxSource. The container receives them in that same
        /// order. If the stored query gains or loses a set, the NextResult steps here and the
        /// client's unpacking must both change.
        /// </summary>
        public ServiceResponse GetSubStatusMasterDetails()
        {
            ServiceResponse lSResponse = null;
            List<SubStatusMasterSC> mlistSubStatusMasterSC = null;
            List<Status> mStatusCombo = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            // Only the product combo gets a non-null default. If the callback is not run, the
            // container holds null, null and an empty ComboBoxSource.
            ComboBoxSource mComboProduct = new ComboBoxSource();
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetSubStatusMasterDetails(delegate (DbDataReader vReader)
            {
                // The first set maps to SubStatusMasterSC, which carries status code, sub-status
                // code, status text and product number.
                mlistSubStatusMasterSC = FillSubStatusMasters(vReader);
                vReader.NextResult();
                // The second set goes into the lighter Status model (text, status code and product
                // number). It is a separate list from the sub-status rows read before it.
                mStatusCombo = FillStatusCombo(vReader);
                vReader.NextResult();
                // The third set feeds the combo builder with CCUSTOMERPRODUCTSTATUS and
                // NCUSTOMERPRODUCTNO as its column names. Nothing is read after this, so no
                // NextResult follows.
                mComboProduct = BLLHelper.FillComboBoxSource(vReader, "CCUSTOMERPRODUCTSTATUS", "NCUSTOMERPRODUCTNO", false);
            });
            // Container order is sub-status list, status list, product combo, matching the order
            // in which the sets were read.
            mlstContainer.AddCollection(mlistSubStatusMasterSC, mStatusCombo, mComboProduct);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Single result set of nationality code and description strings, returned as one container
        /// entry. That entry is null if the set has no rows.
        /// </summary>
        public ServiceResponse GetNationalityMasterDetails()
        {
            ServiceResponse lSResponse = null;
            List<NationalityMasterSC> mlistNationalityMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetNationalityMasterDetails(delegate (DbDataReader vReader)
            {
                mlistNationalityMasterSC = FillNationalityMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistNationalityMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }
        /// <summary>
        /// Same single-set pattern for geographical code/description pairs. Each row becomes one
        /// GeographicalMasterSC, in reader order.
        /// </summary>
        public ServiceResponse GetGeographicalMaster()
        {
            ServiceResponse lSResponse = null;
            List<GeographicalMasterSC> mlistGeographicalMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetGeographicalMaster(delegate (DbDataReader vReader)
            {
                mlistGeographicalMasterSC = FillGeographicalMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistGeographicalMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Education codes and descriptions, both read as strings, come back as a single container
        /// entry.
        /// </summary>
        public ServiceResponse GetEducationMasterDetails()
        {
            ServiceResponse lSResponse = null;
            List<EducationMasterSC> mlistEducationMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetEducationMasterDetails(delegate (DbDataReader vReader)
            {
                mlistEducationMasterSC = FillEducationMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistEducationMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Language list in which the code is an integer (NLANGUAGECODE) and the description a
        /// string. A non-integer value in that column would fail inside the mapper, not here.
        /// </summary>
        public ServiceResponse GetLanguageLookup()
        {
            ServiceResponse lSResponse = null;
            List<LanguageLookupSC> mlistLanguageMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetLanguageLookup(delegate (DbDataReader vReader)
            {
                mlistLanguageMasterSC = FillLanguageLookup(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistLanguageMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Reads CAICODE/CAIDESCRIPTION pairs through FillAnnualLookup and returns them as the only
        /// container entry.
        /// </summary>
        public ServiceResponse GetAnnualLookup()
        {
            ServiceResponse lSResponse = null;
            List<AnnualLookupSC> mlistAnnualLookupSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetAnnualLookup(delegate (DbDataReader vReader)
            {
                mlistAnnualLookupSC = FillAnnualLookup(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistAnnualLookupSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Billing frequencies, with an integer frequency and a text description. Like the others,
        /// an empty set is returned as a null entry.
        /// </summary>
        public ServiceResponse GetBillingFrequencyMaster()
        {
            ServiceResponse lSResponse = null;
            List<BillingFrequencyMasterSC> mlistBillingFrequencyMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetBillingFrequencyMaster(delegate (DbDataReader vReader)
            {
                mlistBillingFrequencyMasterSC = FillBillingFrequencyMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistBillingFrequencyMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Case modes mapped by FillCaseModeSC from CCASMODE and CCASDESC. The description column
        /// name is shared with the case-flag list, but the two lists are read by separate DAL
        /// calls.
        /// </summary>
        public ServiceResponse GetCaseModeMaster()
        {
            ServiceResponse lSResponse = null;
            List<CaseModeMasterSC> mlistCaseModeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetCaseModeMaster(delegate (DbDataReader vReader)
            {
                mlistCaseModeSC = FillCaseModeSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistCaseModeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Preferred DP rows. The mapper reads query columns whose names differ from the model
        /// properties, so the two naming schemes are linked only through FillPreferedDPMasterSC.
        /// </summary>
        public ServiceResponse GetPreferedDPMaster()
        {
            ServiceResponse lSResponse = null;
            List<PreferedDPMasterSC> mlistPreferedDPMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetPreferedDPMaster(delegate (DbDataReader vReader)
            {
                mlistPreferedDPMasterSC = FillPreferedDPMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistPreferedDPMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);

            return lSResponse;
        }

        /// <summary>
        /// Case flags (CCASFLAG with CCASDESC) in a single-entry container.
        /// </summary>
        public ServiceResponse GetCaseFlagMaster()
        {
            ServiceResponse lSResponse = null;
            List<CaseFlagMasterSC> mlistCaseFlagSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetCaseFlagMaster(delegate (DbDataReader vReader)
            {
                mlistCaseFlagSC = FillCaseFlagMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistCaseFlagSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// AMC rows, with an integer NAMCCODE and a string CFEESDESC description.
        /// </summary>
        public ServiceResponse GetAMCDescriptionMaster()
        {
            ServiceResponse lSResponse = null;
            List<AMCDescriptionMasterSC> mlistAMCDescriptionMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetAMCDescriptionMaster(delegate (DbDataReader vReader)
            {
                mlistAMCDescriptionMasterSC = FillAMCDescriptionMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistAMCDescriptionMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Bonafide flag/description string pairs, read from one result set.
        /// </summary>
        public ServiceResponse GetBonafiedFlagMaster()
        {
            ServiceResponse lSResponse = null;
            List<BonafiedFlagMasterSC> mlistBonafiedFlagMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetBonafiedFlagMaster(delegate (DbDataReader vReader)
            {
                mlistBonafiedFlagMasterSC = FillBonafiedFlagMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistBonafiedFlagMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Closure-balance code/description rows in one result set.
        /// </summary>
        public ServiceResponse GetBOClosureBalanceMaster()
        {
            ServiceResponse lSResponse = null;
            List<BOClosureBalanceMasterSC> mlistBOClosureBalanceMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;

            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetBOClosureBalanceMaster(delegate (DbDataReader vReader)
            {
                mlistBOClosureBalanceMasterSC = FillBOClosureBalanceMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistBOClosureBalanceMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Closure types. These share the CCLOSUREDESC column name with the balance and reason
        /// lists.
        /// </summary>
        public ServiceResponse GetBOClosureTypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<BOClosureTypeMasterSC> mlistBOClosureTypeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetBOClosureTypeMaster(delegate (DbDataReader vReader)
            {
                mlistBOClosureTypeMasterSC = FillBOClosureTypeMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistBOClosureTypeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Closure reasons carry three fields: an integer code, a description and a CSTATUS string.
        /// This is the only closure list with a status column.
        /// </summary>
        public ServiceResponse GetBOClosureReasonMaster()
        {
            ServiceResponse lSResponse = null;
            List<BOClosureReasonMasterSC> mlistBOClosureReasonMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetBOClosureReasonMaster(delegate (DbDataReader vReader)
            {
                mlistBOClosureReasonMasterSC = FillBOClosureReasonMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistBOClosureReasonMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Pledge code/type string pairs from one result set.
        /// </summary>
        public ServiceResponse GetpledgetypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<pledgetypeMasterSC> mlistpledgetypeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetpledgetypeMaster(delegate (DbDataReader vReader)
            {
                mlistpledgetypeMasterSC = FillpledgetypeMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistpledgetypeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Reads two sets. The first holds pledge code/type pairs, mapped into
        /// pledgeSubtypeMasterSC objects whose sub-code and sub-type fields are left at their
        /// defaults. The second holds code, sub-code and sub-type rows. The container lists the
        /// sub-type rows first and the code/type rows second, the reverse of the read order.
        /// </summary>
        public ServiceResponse GetpledgeSubtypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSC = null;
            // Holds the code/type pairs from the first set. The type is the same as the sub-type
            // list, but only CPLEDGECODE and CPLEDGETYPE are filled.
            List<pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSCSub = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetpledgeSubtypeMaster(delegate (DbDataReader vReader)
            {
                // The first result set must be current here. FillpledgeSubtypeMasterSCSub expects
                // the CPLEDGETYPE column, which the second set's mapper does not read.
                mlistpledgeSubtypeMasterSCSub = FillpledgeSubtypeMasterSCSub(vReader);
                vReader.NextResult();
                // Maps the second set. No NextResult follows, because nothing further is read.
                mlistpledgeSubtypeMasterSC = FillpledgeSubtypeMasterSC(vReader);
            });
            // Sub-type rows first, code/type rows second.
            mlstContainer.AddCollection(mlistpledgeSubtypeMasterSC, mlistpledgeSubtypeMasterSCSub);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// DIS cancel statuses, with an integer NDISSTATUS and a CDISSTATUSDESC description.
        /// </summary>
        public ServiceResponse GetDISCancelMaster()
        {
            ServiceResponse lSResponse = null;
            List<DISCancelMasterSC> mlistDISCancelMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetDISCancelMaster(delegate (DbDataReader vReader)
            {
                mlistDISCancelMasterSC = FillDISCancelMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistDISCancelMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Dispatch modes. The integer column is NDISPATCHCODE and the text column is spelled
        /// CDESPATCHDESC.
        /// </summary>
        public ServiceResponse GetDispatchModeMaster()
        {
            ServiceResponse lSResponse = null;
            List<DispatchModeMasterSC> mlistDispatchModeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetDispatchModeMaster(delegate (DbDataReader vReader)
            {
                mlistDispatchModeMasterSC = FillDispatchModeMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistDispatchModeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// DIS statuses, in which the status is a string (CDISSTATUS). This differs from the cancel
        /// list, which reads its status as an integer.
        /// </summary>
        public ServiceResponse GetDISStatusMaster()
        {
            ServiceResponse lSResponse = null;
            List<DISStatusMasterSC> mlistDISStatusMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetDISStatusMaster(delegate (DbDataReader vReader)
            {
                mlistDISStatusMasterSC = FillDISStatusMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistDISStatusMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Freeze reasons, as integer codes with text.
        /// </summary>
        public ServiceResponse GetFreezeReasonMaster()
        {
            ServiceResponse lSResponse = null;
            List<FreezeReasonMasterSC> mlistFreezeReasonMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezeReasonMaster(delegate (DbDataReader vReader)
            {
                mlistFreezeReasonMasterSC = FillFreezeReasonMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezeReasonMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Freeze sub-options, as integer codes with text, in one result set.
        /// </summary>
        public ServiceResponse GetFreezeSubOptionMaster()
        {
            ServiceResponse lSResponse = null;
            List<FreezeSubOptionMasterSC> mlistFreezeSubOptionMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezeSubOptionMaster(delegate (DbDataReader vReader)
            {
                mlistFreezeSubOptionMasterSC = FillFreezeSubOptionMaster(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezeSubOptionMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Name-change reasons, where both code and description are strings.
        /// </summary>
        public ServiceResponse GetChangeNameReasonMaster()
        {
            ServiceResponse lSResponse = null;
            List<ChangeNameReasonMasterSC> mlistChangeNameReasonMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetChangeNameReasonMaster(delegate (DbDataReader vReader)
            {
                mlistChangeNameReasonMasterSC = FillChangeNameReasonMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistChangeNameReasonMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Document types keyed by the integer NDOCUMENTCODE.
        /// </summary>
        public ServiceResponse GetDocumentTypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<DocumentTypeMasterSC> mlistDocumentTypeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetDocumentTypeMaster(delegate (DbDataReader vReader)
            {
                mlistDocumentTypeMasterSC = FillDocumentTypeMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistDocumentTypeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Client document types keyed by the integer NDOCNUMBER. They share the CDOCUMENTDESC
        /// description column name with the document-type list.
        /// </summary>
        public ServiceResponse GetClientDocumentTypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<ClientDocumentTypeMasterSC> mlistClientDocumentTypeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetClientDocumentTypeMaster(delegate (DbDataReader vReader)
            {
                mlistClientDocumentTypeMasterSC = FillClientDocumentTypeMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistClientDocumentTypeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Freeze activation types, as an integer code with text.
        /// </summary>
        public ServiceResponse GetFreezeActivationTypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<FreezeActivationTypesSC> mlistFreezeActivationTypesSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezeActivationTypeMaster(delegate (DbDataReader vReader)
            {
                mlistFreezeActivationTypesSC = FillFreezeActivationTypesSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezeActivationTypesSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// "Freezed for" options, where both code and text are strings.
        /// </summary>
        public ServiceResponse GetFreezedForMaster()
        {
            ServiceResponse lSResponse = null;
            List<FreezedForMasterSC> mlistFreezedForMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezedForMaster(delegate (DbDataReader vReader)
            {
                mlistFreezedForMasterSC = FillFreezedForMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezedForMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Freeze initiators, as an integer code with text. The model type name is spelled
        /// FreezeInititatedBySC and is used as it stands.
        /// </summary>
        public ServiceResponse GetFreezeInitiatedBy()
        {
            ServiceResponse lSResponse = null;
            List<FreezeInititatedBySC> mlistFreezeInititatedBySC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezeInitiatedBy(delegate (DbDataReader vReader)
            {
                mlistFreezeInititatedBySC = FillFreezeInititatedBySC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezeInititatedBySC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Freeze quantity types, as string code with string text.
        /// </summary>
        public ServiceResponse GetFreezeQuantityType()
        {
            ServiceResponse lSResponse = null;
            List<FreezeQuantityTypeSC> mlistFreezeQuantityTypeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetFreezeQuantityType(delegate (DbDataReader vReader)
            {
                mlistFreezeQuantityTypeSC = FillFreezeQuantityTypeSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistFreezeQuantityTypeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Instruction payment modes. The mapper turns the integer column into a string property,
        /// so the client receives text codes.
        /// </summary>
        public ServiceResponse GetInstructionPaymentMode()
        {
            ServiceResponse lSResponse = null;
            List<InstructionPaymentModeSC> mlistInstructionPaymentModeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetInstructionPaymentMode(delegate (DbDataReader vReader)
            {
                mlistInstructionPaymentModeSC = FillInstructionPaymentModeSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistInstructionPaymentModeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Instruction modes, as an integer NINSTMODE with its description.
        /// </summary>
        public ServiceResponse GetInstructionMode()
        {
            ServiceResponse lSResponse = null;
            List<InstructionModeSC> mlistInstructionModeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetInstructionMode(delegate (DbDataReader vReader)
            {
                mlistInstructionModeSC = FillInstructionModeSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistInstructionModeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Statement frequencies. The mapper reads a description plus a CDSL frequency column named
        /// CCDSLSTATEMENTFREQUENCT.
        /// </summary>
        public ServiceResponse GetStatementFrequencyMaster()
        {
            ServiceResponse lSResponse = null;
            List<StatementFrequencyMasterSC> mlistStatementFrequencyMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetStatementFrequencyMaster(delegate (DbDataReader vReader)
            {
                mlistStatementFrequencyMasterSC = FillStatementFrequencyMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistStatementFrequencyMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Bank account types, as string code and description.
        /// </summary>
        public ServiceResponse GetAccountTypeMaster()
        {
            ServiceResponse lSResponse = null;
            List<AccountTypeMasterSC> mlistAccountTypeMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetAccountTypeMaster(delegate (DbDataReader vReader)
            {
                mlistAccountTypeMasterSC = FillAccountTypeMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistAccountTypeMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Transfer codes, each with a description and an active marker taken from CTRFCODEACTIVE.
        /// </summary>
        public ServiceResponse GetInstructionTransfer()
        {
            ServiceResponse lSResponse = null;
            List<InstructionTransferSC> mlistInstructionTransferSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetInstructionTransfer(delegate (DbDataReader vReader)
            {
                mlistInstructionTransferSC = FillInstructionTransferSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistInstructionTransferSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// CDSL pledge types from one set, through the same mapper that GetCdslPledgeSubType uses
        /// for its first set.
        /// </summary>
        public ServiceResponse GetCdslPledgeType()
        {
            ServiceResponse lSResponse = null;
            List<CdslPledgeTypeSC> mlistCdslPledgeTypeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetCdslPledgeType(delegate (DbDataReader vReader)
            {
                mlistCdslPledgeTypeSC = FillCdslPledgeTypeSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistCdslPledgeTypeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Reads two sets: pledge types first, then sub-types. Both are added in that same order.
        /// The first set goes through FillCdslPledgeTypeSC, so its rows must carry the same columns
        /// the type list does.
        /// </summary>
        public ServiceResponse GetCdslPledgeSubType()
        {
            ServiceResponse lSResponse = null;
            List<CdslPledgeSubTypeSC> mlistCdslPledgeSubTypeSC = null;
            List<CdslPledgeTypeSC> mlistCboCdslPledgeTypeSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetCdslPledgeSubType(delegate (DbDataReader vReader)
            {
                // The types must be read first. The sub-type mapper needs CCDSLPLEDGESUBCODE and
                // CCDSLPLEDGESUBTYPE, which belong to the second set.
                mlistCboCdslPledgeTypeSC = FillCdslPledgeTypeSC(vReader);
                vReader.NextResult();
                mlistCdslPledgeSubTypeSC = FillCdslPledgeSubTypeSC(vReader);
                vReader.NextResult();
            });
            // Types at the first position, sub-types at the second.
            mlstContainer.AddCollection(mlistCboCdslPledgeTypeSC, mlistCdslPledgeSubTypeSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Consent flags, as an integer NCONSENTFLAG with CCONSENTDESC.
        /// </summary>
        public ServiceResponse GetConsentFlag()
        {
            ServiceResponse lSResponse = null;
            List<ConsentFlagSC> mlistConsentFlagSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetConsentFlag(delegate (DbDataReader vReader)
            {
                mlistConsentFlagSC = FillConsentFlagSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistConsentFlagSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Segments, each row carrying a code, a description and a CLDSEGMENT string.
        /// </summary>
        public ServiceResponse GetSegmentMaster()
        {
            ServiceResponse lSResponse = null;
            List<SegmentMasterSC> mlistSegmentMasterSC = null;
            ListContainer mlstContainer = null;
            CategoryMasterDAL CategoryMasterDAL = null;
            CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            mlstContainer = new ListContainer();
            CategoryMasterDAL.GetSegmentMaster(delegate (DbDataReader vReader)
            {
                mlistSegmentMasterSC = FillSegmentMasterSC(vReader);
                vReader.NextResult();
            });
            mlstContainer.AddCollection(mlistSegmentMasterSC);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Maps the reader's current result set into category objects, or returns null when that
        /// set has no rows. The caller decides when to call NextResult, so this method never moves
        /// between sets.
        /// </summary>
        public static List<CategoryMasterSC> FillCategoryMasters(DbDataReader vDbDataReader)
        {

            List<CategoryMasterSC> mlistCategoryMaster = null;
            // HasRows applies only to the current result set. Returning null here is the signal
            // for an empty set, and the caller still has to handle a null list.
            if (!vDbDataReader.HasRows)
                return null;

            // Enumerating the reader advances it row by row, and Cast fails if the enumerator
            // yields anything other than DbDataRecord. ToList forces the whole pass now. A
            // deferred query would be read only after the caller had already moved the reader to
            // another set.
            mlistCategoryMaster = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new CategoryMasterSC()
                                   {
                                       CCUSTOMERCATEGORYCODE = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORYCODE"),
                                       CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY")
                                   }).ToList();
            return mlistCategoryMaster;
        }
        /// <summary>
        /// Maps four string columns per row: product number, product status, category code and
        /// category name. For example, two product rows become a two-item list in reader order.
        /// </summary>
        public static List<ProductMasterSC> FillProductMasters(DbDataReader vDbDataReader)
        {

            List<ProductMasterSC> mlistProductMaster = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistProductMaster = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ProductMasterSC()
                                  {
                                      CCUSTOMERPRODUCTNO = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTNO"),
                                      CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
                                      CCUSTOMERCATEGORYCODE = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORYCODE"),
                                      CCUSTOMERCATEGORY = ReaderHelper.GetString(dr, "CCUSTOMERCATEGORY")
                                  }).ToList();
            return mlistProductMaster;
        }
        /// <summary>
        /// NCUSTOMERSTATUSCODE is read through GetInt32 and the other three columns through
        /// GetString. If the query changes a column's type, the matching ReaderHelper call here
        /// must change with it.
        /// </summary>
        public static List<StatusMasterSC> FillStatusMasters(DbDataReader vDbDataReader)
        {

            List<StatusMasterSC> mlistStatusMaster = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistStatusMaster = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                 select new StatusMasterSC()
                                 {
                                     NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                                     CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                                     CFEESCATEGORY = ReaderHelper.GetString(dr, "CFEESCATEGORY"),
                                     CENTITYCODE = ReaderHelper.GetString(dr, "CENTITYCODE")
                                 }).ToList();
            return mlistStatusMaster;
        }
        /// <summary>
        /// Three integer columns (status code, sub-status code, product number) plus the status
        /// text. Each row becomes one SubStatusMasterSC.
        /// </summary>
        public static List<SubStatusMasterSC> FillSubStatusMasters(DbDataReader vDbDataReader)
        {

            List<SubStatusMasterSC> mlistSubStatusMaster = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistSubStatusMaster = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new SubStatusMasterSC()
                                    {
                                        NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                                        NCUSTOMERSUBSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSUBSTATUSCODE"),
                                        CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                                        NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
                                    }).ToList();
            return mlistSubStatusMaster;
        }
        /// <summary>
        /// Builds the Status items used as a combo by GetSubStatusMasterDetails. The fields are
        /// text, status code and product number, read from the set that is current when it is
        /// called.
        /// </summary>
        public static List<Status> FillStatusCombo(DbDataReader vDbDataReader)
        {

            List<Status> mlistStatus = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistStatus = (from dr in vDbDataReader.Cast<DbDataRecord>()
                               select new Status()
                               {
                                   CCUSTOMERSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERSTATUS"),
                                   NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                                   NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO")
                               }).ToList();
            return mlistStatus;
        }
        /// <summary>
        /// Maps rows into Product items with an integer product number and a string status.
        /// ProductMasterSC holds the product number as a string, so the two models read the same
        /// column name with different types.
        /// </summary>
        public static List<Product> FillProductCombo(DbDataReader vDbDataReader)
        {

            List<Product> mlistProduct = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistProduct = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                select new Product()
                                {
                                    NCUSTOMERPRODUCTNO = ReaderHelper.GetInt32(dr, "NCUSTOMERPRODUCTNO"),
                                    CCUSTOMERPRODUCTSTATUS = ReaderHelper.GetString(dr, "CCUSTOMERPRODUCTSTATUS")
                                }).ToList();
            return mlistProduct;
        }

        /// <summary>
        /// Education code and text, both as strings. An empty set gives null.
        /// </summary>
        public static List<EducationMasterSC> FillEducationMaster(DbDataReader vDbDataReader)
        {

            List<EducationMasterSC> mlistEducationMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistEducationMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new EducationMasterSC()
                                      {
                                          CCUSTOMEREDUCATIONCODE = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATIONCODE"),
                                          CCUSTOMEREDUCATION = ReaderHelper.GetString(dr, "CCUSTOMEREDUCATION")
                                      }).ToList();
            return mlistEducationMasterSC;
        }
        /// <summary>
        /// Nationality code and CNATIONDESCRIPTION text per row.
        /// </summary>
        public static List<NationalityMasterSC> FillNationalityMaster(DbDataReader vDbDataReader)
        {

            List<NationalityMasterSC> mlistNationalityMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistNationalityMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new NationalityMasterSC()
                                        {
                                            CNATIONALITYCODE = ReaderHelper.GetString(dr, "CNATIONALITYCODE"),
                                            CNATIONDESCRIPTION = ReaderHelper.GetString(dr, "CNATIONDESCRIPTION")
                                        }).ToList();
            return mlistNationalityMasterSC;
        }

        /// <summary>
        /// Geographical code and description, both strings.
        /// </summary>
        public static List<GeographicalMasterSC> FillGeographicalMaster(DbDataReader vDbDataReader)
        {

            List<GeographicalMasterSC> mlistGeographicalMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistGeographicalMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new GeographicalMasterSC()
                                         {
                                             CGEOCODE = ReaderHelper.GetString(dr, "CGEOCODE"),
                                             CGEODESCRIPTION = ReaderHelper.GetString(dr, "CGEODESCRIPTION")
                                         }).ToList();
            return mlistGeographicalMasterSC;
        }

        /// <summary>
        /// NLANGUAGECODE is read as Int32 and the description as a string.
        /// </summary>
        public static List<LanguageLookupSC> FillLanguageLookup(DbDataReader vDbDataReader)
        {

            List<LanguageLookupSC> mlistLanguageMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistLanguageMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new LanguageLookupSC()
                                     {
                                         NLANGUAGECODE = ReaderHelper.GetInt32(dr, "NLANGUAGECODE"),
                                         CLANGUAGEDESCRIPTION = ReaderHelper.GetString(dr, "CLANGUAGEDESCRIPTION")
                                     }).ToList();
            return mlistLanguageMasterSC;
        }

        /// <summary>
        /// Reads CAICODE and CAIDESCRIPTION into AnnualLookupSC.
        /// </summary>
        public static List<AnnualLookupSC> FillAnnualLookup(DbDataReader vDbDataReader)
        {

            List<AnnualLookupSC> mlistAnnualLookupSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistAnnualLookupSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                   select new AnnualLookupSC()
                                   {
                                       CAICODE = ReaderHelper.GetString(dr, "CAICODE"),
                                       CAIDESCRIPTION = ReaderHelper.GetString(dr, "CAIDESCRIPTION")
                                   }).ToList();
            return mlistAnnualLookupSC;
        }

        /// <summary>
        /// The frequency is an integer and the description a string.
        /// </summary>
        public static List<BillingFrequencyMasterSC> FillBillingFrequencyMaster(DbDataReader vDbDataReader)
        {

            List<BillingFrequencyMasterSC> mlistBillingFrequencyMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistBillingFrequencyMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new BillingFrequencyMasterSC()
                                             {
                                                 NBILLINGFREQUENCY = ReaderHelper.GetInt32(dr, "NBILLINGFREQUENCY"),
                                                 CBILLINGDESCRIPTION = ReaderHelper.GetString(dr, "CBILLINGDESCRIPTION")
                                             }).ToList();
            return mlistBillingFrequencyMasterSC;
        }

        /// <summary>
        /// Reads CCASMODE and CCASDESC.
        /// </summary>
        public static List<CaseModeMasterSC> FillCaseModeSC(DbDataReader vDbDataReader)
        {

            List<CaseModeMasterSC> mlistCaseModeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCaseModeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new CaseModeMasterSC()
                                     {
                                         CCASMODE = ReaderHelper.GetString(dr, "CCASMODE"),
                                         CCASDESC = ReaderHelper.GetString(dr, "CCASDESC")
                                     }).ToList();
            return mlistCaseModeMasterSC;
        }
        /// <summary>
        /// Reads the columns CPREFDP and CPREFDPDESC into the properties CPREFEREDDP and
        /// CPREFEREDDPDESC. The query names and model names differ, so renaming either side means
        /// updating this pairing.
        /// </summary>
        public static List<PreferedDPMasterSC> FillPreferedDPMasterSC(DbDataReader vDbDataReader)
        {

            List<PreferedDPMasterSC> mlistPreferedDPMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistPreferedDPMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new PreferedDPMasterSC()
                                       {
                                           CPREFEREDDP = ReaderHelper.GetString(dr, "CPREFDP"),
                                           CPREFEREDDPDESC = ReaderHelper.GetString(dr, "CPREFDPDESC")
                                       }).ToList();
            return mlistPreferedDPMasterSC;
        }
        /// <summary>
        /// Reads CCASFLAG and CCASDESC into CaseFlagMasterSC.
        /// </summary>
        public static List<CaseFlagMasterSC> FillCaseFlagMasterSC(DbDataReader vDbDataReader)
        {

            List<CaseFlagMasterSC> mlistCaseFlagMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCaseFlagMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new CaseFlagMasterSC()
                                     {
                                         CCASFLAG = ReaderHelper.GetString(dr, "CCASFLAG"),
                                         CCASDESC = ReaderHelper.GetString(dr, "CCASDESC")
                                     }).ToList();
            return mlistCaseFlagMasterSC;
        }

        /// <summary>
        /// NAMCCODE goes through GetInt32 and CFEESDESC through GetString.
        /// </summary>
        public static List<AMCDescriptionMasterSC> FillAMCDescriptionMasterSC(DbDataReader vDbDataReader)
        {

            List<AMCDescriptionMasterSC> mlistAMCDescriptionMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistAMCDescriptionMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                           select new AMCDescriptionMasterSC()
                                           {
                                               NAMCCODE = ReaderHelper.GetInt32(dr, "NAMCCODE"),
                                               CFEESDESC = ReaderHelper.GetString(dr, "CFEESDESC")
                                           }).ToList();
            return mlistAMCDescriptionMasterSC;
        }

        /// <summary>
        /// Bonafide flag and description, both strings.
        /// </summary>
        public static List<BonafiedFlagMasterSC> FillBonafiedFlagMasterSC(DbDataReader vDbDataReader)
        {

            List<BonafiedFlagMasterSC> mlistBonafiedFlagMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistBonafiedFlagMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new BonafiedFlagMasterSC()
                                         {
                                             CBONAFIDEFLAG = ReaderHelper.GetString(dr, "CBONAFIDEFLAG"),
                                             CBONAFIDEDESC = ReaderHelper.GetString(dr, "CBONAFIDEDESC")
                                         }).ToList();
            return mlistBonafiedFlagMasterSC;
        }
        /// <summary>
        /// Closure balance code and CCLOSUREDESC text.
        /// </summary>
        public static List<BOClosureBalanceMasterSC> FillBOClosureBalanceMasterSC(DbDataReader vDbDataReader)
        {

            List<BOClosureBalanceMasterSC> mlistBOClosureBalanceMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistBOClosureBalanceMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new BOClosureBalanceMasterSC()
                                             {
                                                 CCLOSUREBALANCE = ReaderHelper.GetString(dr, "CCLOSUREBALANCE"),
                                                 CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC")
                                             }).ToList();
            return mlistBOClosureBalanceMasterSC;
        }

        /// <summary>
        /// Closure type code and CCLOSUREDESC text.
        /// </summary>
        public static List<BOClosureTypeMasterSC> FillBOClosureTypeMasterSC(DbDataReader vDbDataReader)
        {

            List<BOClosureTypeMasterSC> mlistBOClosureTypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistBOClosureTypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new BOClosureTypeMasterSC()
                                          {
                                              CCLOSURETYPE = ReaderHelper.GetString(dr, "CCLOSURETYPE"),
                                              CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC")
                                          }).ToList();
            return mlistBOClosureTypeMasterSC;
        }

        /// <summary>
        /// Integer reason code, text and a CSTATUS string, three fields per row.
        /// </summary>
        public static List<BOClosureReasonMasterSC> FillBOClosureReasonMasterSC(DbDataReader vDbDataReader)
        {

            List<BOClosureReasonMasterSC> mlistBOClosureReasonMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistBOClosureReasonMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                            select new BOClosureReasonMasterSC()
                                            {
                                                NCLOSURECODE = ReaderHelper.GetInt32(dr, "NCLOSURECODE"),
                                                CCLOSUREDESC = ReaderHelper.GetString(dr, "CCLOSUREDESC"),
                                                CSTATUS = ReaderHelper.GetString(dr, "CSTATUS")
                                            }).ToList();
            return mlistBOClosureReasonMasterSC;
        }
        /// <summary>
        /// Pledge code/type pairs mapped into pledgetypeMasterSC.
        /// </summary>
        public static List<pledgetypeMasterSC> FillpledgetypeMasterSC(DbDataReader vDbDataReader)
        {

            List<pledgetypeMasterSC> mlistpledgetypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistpledgetypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new pledgetypeMasterSC()
                                       {
                                           CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                                           CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE")
                                       }).ToList();
            return mlistpledgetypeMasterSC;
        }
        /// <summary>
        /// Fills code, sub-code and sub-type for each row. The set read here must contain all three
        /// columns.
        /// </summary>
        public static List<pledgeSubtypeMasterSC> FillpledgeSubtypeMasterSC(DbDataReader vDbDataReader)
        {

            List<pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistpledgeSubtypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new pledgeSubtypeMasterSC()
                                          {
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                                              CPLEDGESUBCODE = ReaderHelper.GetString(dr, "CPLEDGESUBCODE"),
                                              CPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CPLEDGESUBTYPE")
                                          }).ToList();
            return mlistpledgeSubtypeMasterSC;
        }
        /// <summary>
        /// Reads the same two columns as FillpledgetypeMasterSC but produces pledgeSubtypeMasterSC
        /// objects. Their sub-code and sub-type properties keep their default values.
        /// </summary>
        public static List<pledgeSubtypeMasterSC> FillpledgeSubtypeMasterSCSub(DbDataReader vDbDataReader)
        {

            List<pledgeSubtypeMasterSC> mlistpledgeSubtypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistpledgeSubtypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new pledgeSubtypeMasterSC()
                                          {
                                              CPLEDGECODE = ReaderHelper.GetString(dr, "CPLEDGECODE"),
                                              CPLEDGETYPE = ReaderHelper.GetString(dr, "CPLEDGETYPE")
                                          }).ToList();
            return mlistpledgeSubtypeMasterSC;
        }
        /// <summary>
        /// Integer NDISPATCHCODE with its CDESPATCHDESC text.
        /// </summary>
        public static List<DispatchModeMasterSC> FillDispatchModeMaster(DbDataReader vDbDataReader)
        {

            List<DispatchModeMasterSC> mlistDispatchModeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistDispatchModeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new DispatchModeMasterSC()
                                         {
                                             NDISPATCHCODE = ReaderHelper.GetInt32(dr, "NDISPATCHCODE"),
                                             CDESPATCHDESC = ReaderHelper.GetString(dr, "CDESPATCHDESC")
                                         }).ToList();
            return mlistDispatchModeMasterSC;
        }
        /// <summary>
        /// CDISSTATUS is read as a string here.
        /// </summary>
        public static List<DISStatusMasterSC> FillDISStatusMaster(DbDataReader vDbDataReader)
        {

            List<DISStatusMasterSC> mlistDISStatusMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistDISStatusMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new DISStatusMasterSC()
                                      {
                                          CDISSTATUS = ReaderHelper.GetString(dr, "CDISSTATUS"),
                                          CDISSTATUSDESC = ReaderHelper.GetString(dr, "CDISSTATUSDESC")
                                      }).ToList();
            return mlistDISStatusMasterSC;
        }
        /// <summary>
        /// NDISSTATUS is read as an integer here, paired with the same CDISSTATUSDESC column used
        /// by the DIS status mapper.
        /// </summary>
        public static List<DISCancelMasterSC> FillDISCancelMaster(DbDataReader vDbDataReader)
        {

            List<DISCancelMasterSC> mlistDISCancelMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistDISCancelMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new DISCancelMasterSC()
                                      {
                                          NDISSTATUS = ReaderHelper.GetInt32(dr, "NDISSTATUS"),
                                          CDISSTATUSDESC = ReaderHelper.GetString(dr, "CDISSTATUSDESC")
                                      }).ToList();
            return mlistDISCancelMasterSC;
        }
        /// <summary>
        /// Integer reason code and reason text.
        /// </summary>
        public static List<FreezeReasonMasterSC> FillFreezeReasonMaster(DbDataReader vDbDataReader)
        {

            List<FreezeReasonMasterSC> mlistFreezeReasonMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezeReasonMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new FreezeReasonMasterSC()
                                         {
                                             NFREEZEREASONCODE = ReaderHelper.GetInt32(dr, "NFREEZEREASONCODE"),
                                             CFREEZEREASON = ReaderHelper.GetString(dr, "CFREEZEREASON")
                                         }).ToList();
            return mlistFreezeReasonMasterSC;
        }
        /// <summary>
        /// Integer sub-option code and its text.
        /// </summary>
        public static List<FreezeSubOptionMasterSC> FillFreezeSubOptionMaster(DbDataReader vDbDataReader)
        {

            List<FreezeSubOptionMasterSC> mlistFreezeSubOptionMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezeSubOptionMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                            select new FreezeSubOptionMasterSC()
                                            {
                                                NFREEZESUBOPTIONCODE = ReaderHelper.GetInt32(dr, "NFREEZESUBOPTIONCODE"),
                                                CFREEZESUBOPTION = ReaderHelper.GetString(dr, "CFREEZESUBOPTION")
                                            }).ToList();
            return mlistFreezeSubOptionMasterSC;
        }
        /// <summary>
        /// Bank account type code and description, both strings.
        /// </summary>
        public static List<AccountTypeMasterSC> FillAccountTypeMasterSC(DbDataReader vDbDataReader)
        {

            List<AccountTypeMasterSC> mlistAccountTypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistAccountTypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new AccountTypeMasterSC()
                                        {
                                            CBANKACCOUNTTYPE = ReaderHelper.GetString(dr, "CBANKACCOUNTTYPE"),
                                            CBANKACCOUNTTYPEDESC = ReaderHelper.GetString(dr, "CBANKACCOUNTTYPEDESC")
                                        }).ToList();
            return mlistAccountTypeMasterSC;
        }
        /// <summary>
        /// IsActive is filled from CTRFCODEACTIVE as a raw string. The value is passed through as
        /// read, with no conversion to a boolean.
        /// </summary>
        public static List<InstructionTransferSC> FillInstructionTransferSC(DbDataReader vDbDataReader)
        {

            List<InstructionTransferSC> mlistInstructionTransferSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistInstructionTransferSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                          select new InstructionTransferSC()
                                          {
                                              NTRANSFERCODE = ReaderHelper.GetInt32(dr, "NTRANSFERCODE"),
                                              CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION"),
                                              IsActive = ReaderHelper.GetString(dr, "CTRFCODEACTIVE")
                                          }).ToList();
            return mlistInstructionTransferSC;
        }
        /// <summary>
        /// Shared by GetCdslPledgeType and GetCdslPledgeSubType. Any set passed in must carry
        /// CCDSLPLEDGECODE and CCDSLPLEDGETYPE.
        /// </summary>
        public static List<CdslPledgeTypeSC> FillCdslPledgeTypeSC(DbDataReader vDbDataReader)
        {

            List<CdslPledgeTypeSC> mlistCdslPledgeTypeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCdslPledgeTypeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                     select new CdslPledgeTypeSC()
                                     {
                                         CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE"),
                                         CCDSLPLEDGETYPE = ReaderHelper.GetString(dr, "CCDSLPLEDGETYPE")
                                     }).ToList();
            return mlistCdslPledgeTypeSC;
        }
        /// <summary>
        /// Each sub-type row keeps its parent CCDSLPLEDGECODE, so the client can relate it to the
        /// type list returned in the same container.
        /// </summary>
        public static List<CdslPledgeSubTypeSC> FillCdslPledgeSubTypeSC(DbDataReader vDbDataReader)
        {
            List<CdslPledgeSubTypeSC> mlistCdslPledgeSubTypeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistCdslPledgeSubTypeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                        select new CdslPledgeSubTypeSC()
                                        {
                                            CCDSLPLEDGESUBCODE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBCODE"),
                                            CCDSLPLEDGESUBTYPE = ReaderHelper.GetString(dr, "CCDSLPLEDGESUBTYPE"),
                                            CCDSLPLEDGECODE = ReaderHelper.GetString(dr, "CCDSLPLEDGECODE")
                                        }).ToList();
            return mlistCdslPledgeSubTypeSC;
        }
        /// <summary>
        /// Reason code and description, both strings.
        /// </summary>
        public static List<ChangeNameReasonMasterSC> FillChangeNameReasonMasterSC(DbDataReader vDbDataReader)
        {

            List<ChangeNameReasonMasterSC> mlistChangeNameReasonMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistChangeNameReasonMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new ChangeNameReasonMasterSC()
                                             {
                                                 CREASONCODE = ReaderHelper.GetString(dr, "CREASONCODE"),
                                                 CDESCRIPTION = ReaderHelper.GetString(dr, "CDESCRIPTION")
                                             }).ToList();
            return mlistChangeNameReasonMasterSC;
        }
        /// <summary>
        /// Integer NDOCUMENTCODE with CDOCUMENTDESC.
        /// </summary>
        public static List<DocumentTypeMasterSC> FillDocumentTypeMasterSC(DbDataReader vDbDataReader)
        {

            List<DocumentTypeMasterSC> mlistDocumentTypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistDocumentTypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new DocumentTypeMasterSC()
                                         {
                                             NDOCUMENTCODE = ReaderHelper.GetInt32(dr, "NDOCUMENTCODE"),
                                             CDOCUMENTDESC = ReaderHelper.GetString(dr, "CDOCUMENTDESC")
                                         }).ToList();
            return mlistDocumentTypeMasterSC;
        }
        /// <summary>
        /// Integer NDOCNUMBER with CDOCUMENTDESC.
        /// </summary>
        public static List<ClientDocumentTypeMasterSC> FillClientDocumentTypeMasterSC(DbDataReader vDbDataReader)
        {

            List<ClientDocumentTypeMasterSC> mlistClientDocumentTypeMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistClientDocumentTypeMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new ClientDocumentTypeMasterSC()
                                               {
                                                   NDOCNUMBER = ReaderHelper.GetInt32(dr, "NDOCNUMBER"),
                                                   CDOCUMENTDESC = ReaderHelper.GetString(dr, "CDOCUMENTDESC")
                                               }).ToList();
            return mlistClientDocumentTypeMasterSC;
        }

        /// <summary>
        /// Integer activation-type code with its text.
        /// </summary>
        public static List<FreezeActivationTypesSC> FillFreezeActivationTypesSC(DbDataReader vDbDataReader)
        {
            List<FreezeActivationTypesSC> mlistFreezeActivationTypesSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezeActivationTypesSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                            select new FreezeActivationTypesSC()
                                            {
                                                NFREEZEACTIVATIONTYPECODE = ReaderHelper.GetInt32(dr, "NFREEZEACTIVATIONTYPECODE"),
                                                CFREEZEACTIVATIONTYPE = ReaderHelper.GetString(dr, "CFREEZEACTIVATIONTYPE")
                                            }).ToList();
            return mlistFreezeActivationTypesSC;
        }
        /// <summary>
        /// "Freezed for" code and text, both strings.
        /// </summary>
        public static List<FreezedForMasterSC> FillFreezedForMasterSC(DbDataReader vDbDataReader)
        {

            List<FreezedForMasterSC> mlistFreezedForMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezedForMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                       select new FreezedForMasterSC()
                                       {
                                           CFREEZEDFORCODE = ReaderHelper.GetString(dr, "CFREEZEDFORCODE"),
                                           CFREEZEDFOR = ReaderHelper.GetString(dr, "CFREEZEDFOR")
                                       }).ToList();
            return mlistFreezedForMasterSC;
        }
        /// <summary>
        /// Integer initiator code with its text.
        /// </summary>
        public static List<FreezeInititatedBySC> FillFreezeInititatedBySC(DbDataReader vDbDataReader)
        {

            List<FreezeInititatedBySC> mlistFreezeInititatedBySC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezeInititatedBySC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new FreezeInititatedBySC()
                                         {
                                             NFREEZEINITIATEDBYCODE = ReaderHelper.GetInt32(dr, "NFREEZEINITIATEDBYCODE"),
                                             CFREEZEINITIATEDBY = ReaderHelper.GetString(dr, "CFREEZEINITIATEDBY")
                                         }).ToList();
            return mlistFreezeInititatedBySC;
        }
        /// <summary>
        /// Quantity-type code and text, both strings.
        /// </summary>
        public static List<FreezeQuantityTypeSC> FillFreezeQuantityTypeSC(DbDataReader vDbDataReader)
        {

            List<FreezeQuantityTypeSC> mlistFreezeQuantityTypeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistFreezeQuantityTypeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new FreezeQuantityTypeSC()
                                         {
                                             CFREEZEQTYTYPECODE = ReaderHelper.GetString(dr, "CFREEZEQTYTYPECODE"),
                                             CFREEZEQTYTYPE = ReaderHelper.GetString(dr, "CFREEZEQTYTYPE")
                                         }).ToList();
            return mlistFreezeQuantityTypeSC;
        }
        /// <summary>
        /// The payment mode is read as an integer and converted to text. For example, a column
        /// value of 2 becomes the string "2" in CINSTPAYMENTMODE.
        /// </summary>
        public static List<InstructionPaymentModeSC> FillInstructionPaymentModeSC(DbDataReader vDbDataReader)
        {

            List<InstructionPaymentModeSC> mlistInstructionPaymentModeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistInstructionPaymentModeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                             select new InstructionPaymentModeSC()
                                             {
                                                 CINSTPAYMENTMODE = Convert.ToString(ReaderHelper.GetInt32(dr, "NINSTPAYMENTMODE")),
                                                 CINSTPAYMENTDESC = ReaderHelper.GetString(dr, "CINSTPAYMENTDESC")
                                             }).ToList();
            return mlistInstructionPaymentModeSC;
        }
        /// <summary>
        /// Integer NINSTMODE with CINSTMODEDESC.
        /// </summary>
        public static List<InstructionModeSC> FillInstructionModeSC(DbDataReader vDbDataReader)
        {

            List<InstructionModeSC> mlistInstructionModeSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistInstructionModeSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                      select new InstructionModeSC()
                                      {
                                          NINSTMODE = ReaderHelper.GetInt32(dr, "NINSTMODE"),
                                          CINSTMODEDESC = ReaderHelper.GetString(dr, "CINSTMODEDESC")
                                      }).ToList();
            return mlistInstructionModeSC;
        }
        /// <summary>
        /// Description first, then the CCDSLSTATEMENTFREQUENCT column, both read as strings.
        /// </summary>
        public static List<StatementFrequencyMasterSC> FillStatementFrequencyMasterSC(DbDataReader vDbDataReader)
        {

            List<StatementFrequencyMasterSC> mlistStatementFrequencyMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistStatementFrequencyMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                               select new StatementFrequencyMasterSC()
                                               {
                                                   CSTATEMENTDESCRIPTION = ReaderHelper.GetString(dr, "CSTATEMENTDESCRIPTION"),
                                                   CCDSLSTATEMENTFREQUENCT = ReaderHelper.GetString(dr, "CCDSLSTATEMENTFREQUENCT")
                                               }).ToList();
            return mlistStatementFrequencyMasterSC;
        }

        /// <summary>
        /// Integer NCONSENTFLAG with CCONSENTDESC.
        /// </summary>
        public static List<ConsentFlagSC> FillConsentFlagSC(DbDataReader vDbDataReader)
        {

            List<ConsentFlagSC> mlistConsentFlagSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistConsentFlagSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                  select new ConsentFlagSC()
                                  {
                                      NCONSENTFLAG = ReaderHelper.GetInt32(dr, "NCONSENTFLAG"),
                                      CCONSENTDESC = ReaderHelper.GetString(dr, "CCONSENTDESC")
                                  }).ToList();
            return mlistConsentFlagSC;
        }

        /// <summary>
        /// Three string columns per row: code, description and CLDSEGMENT.
        /// </summary>
        public static List<SegmentMasterSC> FillSegmentMasterSC(DbDataReader vDbDataReader)
        {

            List<SegmentMasterSC> mlistSegmentMasterSC = null;
            if (!vDbDataReader.HasRows)
                return null;

            mlistSegmentMasterSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                    select new SegmentMasterSC()
                                    {
                                        CSEGMENTCODE = ReaderHelper.GetString(dr, "CSEGMENTCODE"),
                                        CSEGMENTDESC = ReaderHelper.GetString(dr, "CSEGMENTDESC"),
                                        CLDSEGMENT = ReaderHelper.GetString(dr, "CLDSEGMENT")
                                    }).ToList();
            return mlistSegmentMasterSC;
        }

        /// <summary>
        /// Forwards the model to the DAL and returns the DAL's string untouched. No container or
        /// compression is involved, unlike the Get methods.
        /// </summary>
        public string SaveCategoryMasterDetails(CategoryMasterSC vCategoryMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveCategoryMasterDetails(vCategoryMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Same pass-through as the category save, for a product row.
        /// </summary>
        public string SaveProductMasterDetails(ProductMasterSC vProductMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveProductMasterDetails(vProductMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Returns whatever string the DAL produces for the status save.
        /// </summary>
        public string SaveStatusMasterDetails(StatusMasterSC vStatusMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveStatusMasterDetails(vStatusMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for one sub-status row.
        /// </summary>
        public string SaveSubStatusMasterDetails(SubStatusMasterSC vSubStatusMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveSubStatusMasterDetails(vSubStatusMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for an education row.
        /// </summary>
        public string SaveEducationMasterDetails(EducationMasterSC vEducationMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveEducationMasterDetails(vEducationMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a nationality row.
        /// </summary>
        public string SaveNationalityMasterDetails(NationalityMasterSC vNationalityMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveNationalityMasterDetails(vNationalityMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a geographical row.
        /// </summary>
        public string SaveGeographicalMaster(GeographicalMasterSC vGeographicalMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveGeographicalMaster(vGeographicalMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a language row.
        /// </summary>
        public string SaveLanguageLookup(LanguageLookupSC vLanguageLookupSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveLanguageLookup(vLanguageLookupSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for an annual lookup row.
        /// </summary>
        public string SaveAnnualLookup(AnnualLookupSC vAnnualLookupSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveAnnualLookup(vAnnualLookupSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a billing frequency row.
        /// </summary>
        public string SaveBillingFrequencyMaster(BillingFrequencyMasterSC vBillingFrequencyMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveBillingFrequencyMaster(vBillingFrequencyMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a case mode row.
        /// </summary>
        public string SaveCaseModeMaster(CaseModeMasterSC vCaseModeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveCaseModeMaster(vCaseModeMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a preferred DP row.
        /// </summary>
        public string SavePreferedDPMaster(PreferedDPMasterSC vPreferedDPMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SavePreferedDPMaster(vPreferedDPMasterSC);

            return lSResponse;
        }

        /// <summary>
        /// The DAL returns a list of message strings instead of one string. That list is wrapped
        /// with Add, as one object rather than through AddCollection, and serialized, so the caller
        /// receives a ServiceResponse.
        /// </summary>
        public ServiceResponse SaveCaseFlagMaster(CaseFlagMasterSC vCaseFlagMasterSC)
        {
            ServiceResponse lSResponse = null;
            List<string> lstrErrMsg = null;
            CategoryMasterDAL CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            ListContainer mlstContainer = new ListContainer();
            // Whatever the DAL returns, including null, is placed in the container as is.
            lstrErrMsg = CategoryMasterDAL.SaveCaseFlagMaster(vCaseFlagMasterSC);
            mlstContainer.Add(lstrErrMsg);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Same message-list wrapping as the case-flag save, for an AMC row.
        /// </summary>
        public ServiceResponse SaveAMCDescriptionMaster(AMCDescriptionMasterSC vAMCDescriptionMasterSC)
        {
            ServiceResponse lSResponse = null;
            List<string> lstrErrMsg = null;
            CategoryMasterDAL CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            ListContainer mlstContainer = new ListContainer();
            lstrErrMsg = CategoryMasterDAL.SaveAMCDescriptionMaster(vAMCDescriptionMasterSC);
            mlstContainer.Add(lstrErrMsg);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Message list from the DAL, serialized into a ServiceResponse.
        /// </summary>
        public ServiceResponse SaveBonafiedFlagMaster(BonafiedFlagMasterSC vBonafiedFlagMasterSC)
        {
            ServiceResponse lSResponse = null;
            List<string> lstrErrMsg = null;
            CategoryMasterDAL CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            ListContainer mlstContainer = new ListContainer();
            lstrErrMsg = CategoryMasterDAL.SaveBonafiedFlagMaster(vBonafiedFlagMasterSC);
            mlstContainer.Add(lstrErrMsg);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Returns a ServiceResponse that wraps the DAL's message list.
        /// </summary>
        public ServiceResponse SaveBOClosureBalanceMaster(BOClosureBalanceMasterSC vBOClosureBalanceMasterSC)
        {
            ServiceResponse lSResponse = null;
            List<string> lstrErrMsg = null;
            CategoryMasterDAL CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            ListContainer mlstContainer = new ListContainer();
            lstrErrMsg = CategoryMasterDAL.SaveBOClosureBalanceMaster(vBOClosureBalanceMasterSC);
            mlstContainer.Add(lstrErrMsg);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }

        /// <summary>
        /// Message-list wrapping, the same as the other closure-balance and flag saves.
        /// </summary>
        public ServiceResponse SaveBOClosureTypeMaster(BOClosureTypeMasterSC vBOClosureTypeMasterSC)
        {
            ServiceResponse lSResponse = null;
            List<string> lstrErrMsg = null;
            CategoryMasterDAL CategoryMasterDAL = new CategoryMasterDAL(CurrUserObj);
            ListContainer mlstContainer = new ListContainer();
            lstrErrMsg = CategoryMasterDAL.SaveBOClosureTypeMaster(vBOClosureTypeMasterSC);
            mlstContainer.Add(lstrErrMsg);
            lSResponse = BLLCompressor.Serialize(ref mlstContainer);
            return lSResponse;
        }
        /// <summary>
        /// Unlike the closure type and balance saves, this one returns the DAL string directly.
        /// </summary>
        public string SaveBOClosureReasonMaster(BOClosureReasonMasterSC vBOClosureReasonMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveBOClosureReasonMaster(vBOClosureReasonMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a pledge type row.
        /// </summary>
        public string SavepledgetypeMaster(pledgetypeMasterSC vpledgetypeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SavepledgetypeMaster(vpledgetypeMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a pledge sub-type row.
        /// </summary>
        public string SavepledgeSubtypeMaster(pledgeSubtypeMasterSC vpledgeSubtypeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SavepledgeSubtypeMaster(vpledgeSubtypeMasterSC);

            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a DIS cancel row.
        /// </summary>
        public string SaveDISCancelMaster(DISCancelMasterSC vDISCancelMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveDISCancelMaster(vDISCancelMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a dispatch mode row.
        /// </summary>
        public string SaveDispatchModeMaster(DispatchModeMasterSC vDispatchModeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveDispatchModeMaster(vDispatchModeMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a DIS status row.
        /// </summary>
        public string SaveDISStatusMaster(DISStatusMasterSC vDISStatusMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveDISStatusMaster(vDISStatusMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a freeze reason row.
        /// </summary>
        public string SaveFreezeReasonMaster(FreezeReasonMasterSC vFreezeReasonMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezeReasonMaster(vFreezeReasonMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a freeze sub-option row.
        /// </summary>
        public string SaveFreezeSubOptionMaster(FreezeSubOptionMasterSC vFreezeSubOptionMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezeSubOptionMaster(vFreezeSubOptionMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a statement frequency row.
        /// </summary>
        public string SaveStatementFrequencyMaster(StatementFrequencyMasterSC vStatementFrequencyMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveStatementFrequencyMaster(vStatementFrequencyMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for an account type row.
        /// </summary>
        public string SaveAccountTypeMaster(AccountTypeMasterSC vAccountTypeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveAccountTypeMaster(vAccountTypeMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a name-change reason row.
        /// </summary>
        public string SaveChangeNameReasonMaster(ChangeNameReasonMasterSC vChangeNameReasonMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveChangeNameReasonMaster(vChangeNameReasonMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a document type row.
        /// </summary>
        public string SaveDocumentTypeMaster(DocumentTypeMasterSC vDocumentTypeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveDocumentTypeMaster(vDocumentTypeMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a client document type row.
        /// </summary>
        public string SaveClientDocumentTypeMaster(ClientDocumentTypeMasterSC vClientDocumentTypeMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveClientDocumentTypeMaster(vClientDocumentTypeMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a freeze activation type row.
        /// </summary>
        public string SaveFreezeActivationTypeMaster(FreezeActivationTypesSC vFreezeActivationTypesSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezeActivationTypeMaster(vFreezeActivationTypesSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a "freezed for" row.
        /// </summary>
        public string SaveFreezedForMaster(FreezedForMasterSC vFreezedForMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezedForMaster(vFreezedForMasterSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a freeze initiator row.
        /// </summary>
        public string SaveFreezeInitiatedBy(FreezeInititatedBySC vFreezeInititatedBySC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezeInitiatedBy(vFreezeInititatedBySC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a freeze quantity type row.
        /// </summary>
        public string SaveFreezeQuantityType(FreezeQuantityTypeSC vFreezeQuantityTypeSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveFreezeQuantityType(vFreezeQuantityTypeSC);
            return lSResponse;
        }
        /// <summary>
        /// The model's CINSTPAYMENTMODE is text, holding the same string form that
        /// FillInstructionPaymentModeSC produces when reading.
        /// </summary>
        public string SaveInstructionPaymentMode(InstructionPaymentModeSC vInstructionPaymentModeSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveInstructionPaymentMode(vInstructionPaymentModeSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for an instruction mode row.
        /// </summary>
        public string SaveInstructionMode(InstructionModeSC vInstructionModeSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveInstructionMode(vInstructionModeSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a transfer code row.
        /// </summary>
        public string SaveInstructionTransfer(InstructionTransferSC vInstructionTransferSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveInstructionTransfer(vInstructionTransferSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a CDSL pledge type row.
        /// </summary>
        public string SaveCdslPledgeType(CdslPledgeTypeSC vCdslPledgeTypeSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveCdslPledgeType(vCdslPledgeTypeSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a CDSL pledge sub-type row.
        /// </summary>
        public string SaveCdslPledgeSubType(CdslPledgeSubTypeSC vCdslPledgeSubTypeSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveCdslPledgeSubType(vCdslPledgeSubTypeSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a consent flag row.
        /// </summary>
        public string SaveConsentFlag(ConsentFlagSC vConsentFlagSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveConsentFlag(vConsentFlagSC);
            return lSResponse;
        }
        /// <summary>
        /// Pass-through save for a segment row. The DAL's string is returned untouched.
        /// </summary>
        public string SaveSegmentMaster(SegmentMasterSC vSegmentMasterSC)
        {
            string lSResponse = null;
            lSResponse = new CategoryMasterDAL(CurrUserObj).SaveSegmentMaster(vSegmentMasterSC);

            return lSResponse;
        }

    }
}
