/*
 * Serves two small masters, document types and delivery (POD) status codes, through one class.
 * Each public method checks CurrentWindowType on the request: DocumentType calls the document type
 * DAL routine, and any other value calls the status routine. The methods fetch a code, list the
 * existing rows, or save, update or delete a description. Listing reads a DataTable rather than a
 * reader and maps it with FillList into one model type that carries both the document and the
 * status fields.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using Model.Authentication;
using DAL.Masters;
using System.ServiceModel;
using DAL;
using Model.Masters;
using System.Data;

namespace BLL.Masters
{
    public sealed class CourierPODStatusAndDocumentTypeBLL
    {
        #region Properties

        private UserSC CurrUserObj { get; set; }

        #endregion

        #region Constructor

        public CourierPODStatusAndDocumentTypeBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A result of zero counts as a failed lookup and is reported through
        /// DALException.SendMessage, with a message naming whichever code was asked for, document
        /// or status.
        /// </summary>
        public int GetDetailForPODStatusAndCorierCode(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            CourierPODStatusAndDocumentTypeDAL mCourierPODStatusAndDocumentTypeDAL = null;

            DataTable mDataTable = null;

            int mOutput = 0;

            mCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj);

            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentType)
            {
                mOutput = mCourierPODStatusAndDocumentTypeDAL.getDocumentCode();
                if (mOutput == 0) DALException.SendMessage("Document Code not found.");

                return mOutput;
            }
            else
            {
                mOutput = mCourierPODStatusAndDocumentTypeDAL.getPODStatusID();
                if (mOutput == 0) DALException.SendMessage("Status ID not found.");

                return mOutput;
            }
        }

        public ServiceResponse GetCourierAndDocumentTypeDetail(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vListContainer = new ListContainer();

            List<CourierPODStatusAndDocumentTypeSC> mtCourierPODStatusAndDocumentTypeSC = null;

            DataTable mDataTable = null;

            CourierPODStatusAndDocumentTypeDAL mCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj);

            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentType)
            {
                mDataTable = mCourierPODStatusAndDocumentTypeDAL.getDocumentTypeDetails();
            }
            else
            {
                mDataTable = mCourierPODStatusAndDocumentTypeDAL.getCourierDetails();
            }
            // A null table and a table with no rows are both reported with the same message before
            // mapping.
            if (mDataTable == null || mDataTable.Rows.Count == 0) DALException.SendMessage("No Data found for this criteria.");

            mtCourierPODStatusAndDocumentTypeSC = FillList(mDataTable);
            vListContainer.Add(mtCourierPODStatusAndDocumentTypeSC);

            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);

            return vServiceResponse;
        }

        /// <summary>
        /// The same window check picks the DAL routine. The request object carries the data and is
        /// passed whole, and the DAL's string reply is returned as is.
        /// </summary>
        public string saveUpdateDeleteCourierAndDocumentTypeDetail(CourierPODStatusAndDocumentTypeSC vCourierPODStatusAndDocumentTypeSC)
        {
            string vResponseResult = string.Empty;
            CourierPODStatusAndDocumentTypeDAL vCourierPODStatusAndDocumentTypeDAL = new CourierPODStatusAndDocumentTypeDAL(CurrUserObj);

            if (vCourierPODStatusAndDocumentTypeSC.CurrentWindowType == WindowType.DocumentType)
            {
                vResponseResult = vCourierPODStatusAndDocumentTypeDAL.saveUpdateDeleteDocumentDesc(vCourierPODStatusAndDocumentTypeSC);
            }
            else
            {
                vResponseResult = vCourierPODStatusAndDocumentTypeDAL.saveUpdateDeleteStatusDesc(vCourierPODStatusAndDocumentTypeSC);
            }

            return vResponseResult;
        }

        /// <summary>
        /// Every row is read for all four fields through the TryGet converters, document
        /// description and code as well as status description and code, whichever table it came
        /// from. A table with no rows gives null rather than an empty list.
        /// </summary>
        private List<CourierPODStatusAndDocumentTypeSC> FillList(DataTable mDataTable)
        {
            List<CourierPODStatusAndDocumentTypeSC> vCourierPODStatusAndDocumentTypeSC = null;
            if (mDataTable.Rows.Count == 0) return null;
            vCourierPODStatusAndDocumentTypeSC = (from dr in mDataTable.Rows.Cast<DataRow>()
                                                    select new CourierPODStatusAndDocumentTypeSC
                                                    {
                                                        CDOCUMENTDESC = BLLConverter.TryGetString(dr, "CDOCUMENTDESC"),
                                                        CPODSTATUSDESC = BLLConverter.TryGetString(dr, "CPODSTATUSDESC"),
                                                        NDOCUMENTCODE = BLLConverter.TryGetInt32(dr, "NDOCUMENTCODE"),
                                                        NPODSTATUS = BLLConverter.TryGetInt32(dr, "NPODSTATUS"),
                                                    }).ToList();
            return vCourierPODStatusAndDocumentTypeSC;
        }

        #endregion
    }
}
