/*
 * Serves two small lookup tables, document types and POD statuses, and chooses between them by
 * CurrentWindowType. DocumentTypeDesc selects the document table and any other value selects the
 * status table. Each public method creates a CourierPODStatusAndDocumentTypeDAL with the
 * constructor's user. Reads come back as DataTables that FillList maps with BLLConverter, and
 * saves return the DAL's message.
 */
using System.Collections.Generic;
using System.Linq;
using DAL;
using System.Data.Common;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using DAL.Masters;
using BelmeRa.Model;
using System.Data;
namespace BLL.Masters
{
    public sealed class CourierPODStatusAndDocumentTypeBLL
    {
        private UserSC CurrUserObj { get; set; }

        #region Constructor

        public CourierPODStatusAndDocumentTypeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion
        /// <summary>
        /// Returns the code the DAL gives for the chosen table. A zero is treated as not found and
        /// reported through DALException.SendMessage with text specific to the table; for example,
        /// a document-type window with a DAL result of 0 reports "Document Code not found."
        /// </summary>
        public int GetDetailForPODStatusAndCorierCode(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            CourierPODStatusAndDocumentTypeDAL mCourierPODStatusAndDocumentTypeDAL = null;
            int maxPODStatusCode = 0;

            mCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj);
            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentTypeDesc)
            {
                maxPODStatusCode = mCourierPODStatusAndDocumentTypeDAL.getDocumentCode();
                if (maxPODStatusCode == 0)
                    DALException.SendMessage("Document Code not found.");
                return maxPODStatusCode;
            }
            else
            {
                maxPODStatusCode = mCourierPODStatusAndDocumentTypeDAL.getPODStatusID();
                if (maxPODStatusCode == 0)
                    DALException.SendMessage("Status ID not found.");
                return maxPODStatusCode;
            }
        }

        public ServiceResponse GetCourierAndDocumentTypeDetail(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            ServiceResponse mServiceResponse = null;
            ListContainer pCollection = new ListContainer();
            List<CourierPODStatusAndDocumentTypeSC> mCourierPODStatusAndDocumentTypeSC = null;
            DataTable mDataTable = null;
            CourierPODStatusAndDocumentTypeDAL mCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj); ;

            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentTypeDesc)
            {
                mDataTable = mCourierPODStatusAndDocumentTypeDAL.getDocumentTypeDetails();
            }
            else
            {
                mDataTable = mCourierPODStatusAndDocumentTypeDAL.getCourierDetails();
            }
            // A null or empty table is reported with DALException.SendMessage before mapping.
            // FillList reads Rows.Count, so it needs a non-null table.
            if (mDataTable == null || mDataTable.Rows.Count == 0)
                DALException.SendMessage("No Data found for this criteria.");
            mCourierPODStatusAndDocumentTypeSC = FillList(mDataTable);
            pCollection.Add(mCourierPODStatusAndDocumentTypeSC);
            mServiceResponse = BLLCompressor.Serialize(ref pCollection);
            return mServiceResponse;
        }

        /// <summary>
        /// No action code is passed here, so the DAL method chosen by window type receives only the
        /// record and returns its message unchanged.
        /// </summary>
        public string saveUpdateDeleteCourierAndDocumentTypeDetail(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            string message = string.Empty;

            var mCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj);
            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentTypeDesc)
            {
                message = mCourierPODStatusAndDocumentTypeDAL.saveUpdateDeleteDocumentDesc(vCourierPODStatusAndDocumentTypeSC);
            }
            else
            {
                message = mCourierPODStatusAndDocumentTypeDAL.saveUpdateDeleteStatusDesc(vCourierPODStatusAndDocumentTypeSC);
            }
            return message;
        }
        #region Supporting Methods

        /// <summary>
        /// Every row is read for all four columns, document and status alike, through
        /// BLLConverter's TryGet helpers. Returns null for a table with no rows.
        /// </summary>
        private List<CourierPODStatusAndDocumentTypeSC> FillList(DataTable mDataTable)
        {
            List<CourierPODStatusAndDocumentTypeSC> mLst = null;

            if (mDataTable.Rows.Count == 0) return null;

            mLst = (from dr in mDataTable.AsEnumerable()
                    select new CourierPODStatusAndDocumentTypeSC()
                    {
                        CDOCUMENTDESC = BLLConverter.TryGetString(dr, "CDOCUMENTDESC"),
                        CPODSTATUSDESC = BLLConverter.TryGetString(dr, "CPODSTATUSDESC"),
                        NDOCUMENTCODE = BLLConverter.TryGetInt32(dr, "NDOCUMENTCODE"),
                        NPODSTATUS = BLLConverter.TryGetInt32(dr, "NPODSTATUS"),
                    }).ToList();

            return mLst;
        }
        #endregion
    }
}
