/*
 * Builds the category-wise holding reports: a list of customer product categories, a per-category
 * holding summary and per-client holding details. Each public method creates a CategoryHoldingDAL
 * for the current user and fetches one DataTable. It maps the rows with the matching private fill
 * method, adds the list to a ListContainer and compresses the container with BLLCompressor into
 * the returned ServiceResponse. The no-data message through DALException.SendMessage is issued
 * only after the list has been filled and added.
 */
using System.Linq;
using System.ServiceModel;
using System.Web;
using System.Web.Security;
using System.Net.Mail;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using DAL.Reports;
using BelmeRa.Model.Reports;
using System.Data;
using System.Collections.Generic;

namespace BLL.Reports.Main_Reports
{
   public sealed class CategoryHoldingBLL
    {
       /// <summary>
       /// User context passed to each CategoryHoldingDAL that the public methods create.
       /// </summary>
       private UserSC CurrUserObj
       {
           get; set;
       }
       public CategoryHoldingBLL(UserSC vCurrUserObj)
       {
           CurrUserObj = vCurrUserObj;
       }

       public ServiceResponse GetCatagoryTypeDetails()
       {
           ServiceResponse mServiceResponse = null;
            // Only this container is created with AllowIndexing set; the two report containers use
            // the default setting.
            ListContainer mListContainer = new ListContainer() { AllowIndexing = true };
           DataTable mDataTable = null;
           CategoryHoldingDAL mCategoryHoldingDAL = new CategoryHoldingDAL(CurrUserObj);
           string mActionRemarks = string.Empty;

           // Takes no filter parameters, so the whole category list is fetched at once.
           mDataTable = mCategoryHoldingDAL.GetCatagoryTypeDetails();
           List<CategoryWiseHoldingSC> CategoryTypeList = FillCategoryType(mDataTable);
           mListContainer.Add(CategoryTypeList);

           if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");
           mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
           return mServiceResponse;
       }



       /// <summary>
       /// The parameter object is passed through to the DAL unchanged, and the summary rows are
       /// grouped by customer product status.
       /// </summary>
       public ServiceResponse GetDataForCatagorywiseHoldingSummary(CategoryWiseHoldingParamSC vCategoryWiseHoldingParamSC)
       {
           ServiceResponse mServiceResponse = null;
           ListContainer mListContainer = new ListContainer();
           DataTable mDataTable = null;
           CategoryHoldingDAL mCategoryHoldingDAL = new CategoryHoldingDAL(CurrUserObj);
           List<CategoryWiseHoldingSummSC> mCategoryWiseHoldingSummSC = null;
          
           mDataTable = mCategoryHoldingDAL.GetDataForCatagorywiseHoldingSummary(vCategoryWiseHoldingParamSC);
           mCategoryWiseHoldingSummSC = FillCategoryWiseHoldingSumm(mDataTable);

            mListContainer.Add(mCategoryWiseHoldingSummSC);

           if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

           mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
           return mServiceResponse;
       }

       /// <summary>
       /// Follows the same flow as the summary, but the parameter object drives the per-client
       /// detail query.
       /// </summary>
       public ServiceResponse GetDataForCatagorywiseHolding(CategoryWiseHoldingParamSC vCategoryWiseHoldingParamSC)
       {
           ServiceResponse mServiceResponse = null;
           ListContainer mListContainer = new ListContainer();
           DataTable mDataTable = null;
           CategoryHoldingDAL mCategoryHoldingDAL = new CategoryHoldingDAL(CurrUserObj);
           List<CategoryWiseHoldingDtlsSC> mCategoryWiseHoldingDtlsSC = null;

           mDataTable = mCategoryHoldingDAL.GetDataForCatagorywiseHolding(vCategoryWiseHoldingParamSC);
           mCategoryWiseHoldingDtlsSC = FillCategoryWiseHoldingDtls(mDataTable);

           mListContainer.Add(mCategoryWiseHoldingDtlsSC);

           if (mDataTable == null || mDataTable.Rows.Count == 0) DAL.DALException.SendMessage("No Data found for this criteria.");

           mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
           return mServiceResponse;
       }

       //------------------------------above is for category wise holding report--------------------------


       private List<CategoryWiseHoldingSC> FillCategoryType(DataTable mDataTable)
       {
           List<CategoryWiseHoldingSC> CategoryHoldingSCList = null;
           // Zero rows give a null list, and the caller still adds that null list to the container
           // before its empty-table check.
           if (mDataTable.Rows.Count == 0) return null;
           CategoryHoldingSCList = mDataTable.Rows.Cast<DataRow>().Select(dr => new CategoryWiseHoldingSC
           {
               NCUSTOMERPRODUCTNO = BLLConverter.GetInt64(dr, "NCUSTOMERPRODUCTNO"),
               CCUSTOMERPRODUCTSTATUS = BLLConverter.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),     
           }).ToList();
           return CategoryHoldingSCList;
       }

       private List<CategoryWiseHoldingDtlsSC> FillCategoryWiseHoldingDtls(DataTable mDataTable)
       {
           List<CategoryWiseHoldingDtlsSC> mCategoryWiseHoldingDtlsSC = null;
           if (mDataTable.Rows.Count == 0) return null;
           // HOLDINGVALUE is kept as text here, while the summary reads a column of the same name
           // as a double.
           mCategoryWiseHoldingDtlsSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new CategoryWiseHoldingDtlsSC
           {
               CCLIENTBOID = BLLConverter.GetString(dr, "CCLIENTBOID"),
               HOLDINGVALUE = BLLConverter.GetString(dr, "HOLDINGVALUE"),
               NCLOSINGRATE = BLLConverter.GetDouble(dr, "NCLOSINGRATE"),
               NHOLDINGQTY = BLLConverter.GetDouble(dr, "NHOLDINGQTY"),
               CHOLDINGTYPEDESCRIPTION = BLLConverter.GetString(dr, "CHOLDINGTYPEDESCRIPTION"),
               CISINCODE = BLLConverter.GetString(dr, "CISINCODE"),
               CISINSHORTNAME = BLLConverter.GetString(dr, "CISINSHORTNAME"),
               CCLIENTNAME = BLLConverter.GetString(dr, "CCLIENTNAME"),
           }).ToList();
           return mCategoryWiseHoldingDtlsSC;
       }

       private List<CategoryWiseHoldingSummSC> FillCategoryWiseHoldingSumm(DataTable mDataTable)
       {
           List<CategoryWiseHoldingSummSC> mCategoryWiseHoldingSummSC = null;
           if (mDataTable.Rows.Count == 0) return null;
           // NHOLDINGVALUE is read from the HOLDINGVALUE column, not from a column with its own
           // name.
           mCategoryWiseHoldingSummSC = mDataTable.Rows.Cast<DataRow>().Select(dr => new CategoryWiseHoldingSummSC
           {
               CCUSTOMERPRODUCTSTATUS = BLLConverter.GetString(dr, "CCUSTOMERPRODUCTSTATUS"),
               NHOLDINGVALUE = BLLConverter.GetDouble(dr, "HOLDINGVALUE"),     
               NCUSTOMERPRODUCTNO = BLLConverter.GetInt64(dr, "NCUSTOMERPRODUCTNO"),
           }).ToList();
           return mCategoryWiseHoldingSummSC;
       }
    }
}
