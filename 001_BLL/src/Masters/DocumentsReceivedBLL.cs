/*
 * Loads and saves the record of identity documents a client has handed in. The read path gets four
 * result sets in one callback: document details, scanned images, client list and correspondence
 * address. It maps each with a static Fill method and packs all four into an indexed
 * ListContainer, which is compressed into a ServiceResponse. The save path first uploads each
 * scanned image that is marked as received and is present. It then passes the model and the action
 * string to the data layer and returns its string result.
 */
#region ********************* USING *********************
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using Model;
using Model.Masters;
using Model.Authentication;

using DAL.Masters;
using DAL.DALBase;

using Model.BLLBaseClasses;
using Model.Masters.Client;
#endregion

namespace BLL.Masters
{
    public sealed class DocumentsReceivedBLL
    {
        /// <summary>
        /// User context from the constructor, handed to each data-layer instance the methods
        /// create.
        /// </summary>
        private UserSC CurrUserObj { set; get; }

        /// <summary>
        /// Container kept as a field. GetDocumentReceivedDetails replaces it with a new one before
        /// filling it, so its contents always belong to the latest read.
        /// </summary>
        private ListContainer mContainer = null;

        public DocumentsReceivedBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// The four Fill calls must follow the result-set order of the query, with NextResult
        /// between each. Moving one call would map rows onto the wrong model.
        /// </summary>
        public ServiceResponse GetDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC)
        {
            ServiceResponse mServiceResponse = null;

            List<DocumentsReceivedSC> mDocumentsReceivedSC = null;
            List<DocumentsReceivedSC> mListOfDocType = null;
            List<DocumentsReceivedSC> mClientList = null;
            DocumentsReceivedSC mBoCorresponceDetails = null;

            mContainer = new ListContainer();
            mContainer.AllowIndexing = true;

            DocumentsReceivedDAL mDocumentsReceivedDAL = new DocumentsReceivedDAL(CurrUserObj);
            mDocumentsReceivedDAL.GetDocumentReceivedDetails(vDocumentsReceivedSC, delegate(DbDataReader vReader)
            {
                mDocumentsReceivedSC = FillDocumentsReceivedSC(vReader);
                vReader.NextResult();
                mListOfDocType = FillScanedImageList(vReader);
                vReader.NextResult();
                mClientList = FillClientList(vReader);
                vReader.NextResult();
                mBoCorresponceDetails = FillBoCorrespondenceDetails(vReader);
            });
            // All four results are added together in a fixed order, including any that are null
            // because their set had no rows. Unlike the slip reader, no No Data Found message is
            // sent here.
            mContainer.AddCollection(mDocumentsReceivedSC, mListOfDocType, mClientList, mBoCorresponceDetails);

            mServiceResponse = BLLCompressor.Serialize(ref mContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// All five document types follow the same rule: the image is uploaded only when the flag
        /// equals OptionSelected.YES and both the file name and the bytes are non-null. For
        /// example, a passport marked YES with PPASSPORT null is still saved by the data layer, but
        /// with no upload.
        /// </summary>
        public string SaveDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, string vIUACT)
        {
            string mStr = string.Empty;

            if (vDocumentsReceivedSC.NPANNO == (int)Cmenum.OptionSelected.YES)
                if (vDocumentsReceivedSC.CPANFILENAME != null && vDocumentsReceivedSC.PPANCARD != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CPANFILENAME, vDocumentsReceivedSC.PPANCARD, false);

            if (vDocumentsReceivedSC.NPASSPORT == (int)Cmenum.OptionSelected.YES)
                if (vDocumentsReceivedSC.CPASSPORTFILENAME != null && vDocumentsReceivedSC.PPASSPORT != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CPASSPORTFILENAME, vDocumentsReceivedSC.PPASSPORT, false);

            if (vDocumentsReceivedSC.NDRIVINGLICENCE == (int)Cmenum.OptionSelected.YES)
                if (vDocumentsReceivedSC.CDRLICENCEFILENAME != null && vDocumentsReceivedSC.PDRLICENCE != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CDRLICENCEFILENAME, vDocumentsReceivedSC.PDRLICENCE, false);

            if (vDocumentsReceivedSC.NVOTERID == (int)Cmenum.OptionSelected.YES)
                if (vDocumentsReceivedSC.CVOTERIDFILENAME != null && vDocumentsReceivedSC.PVOTERID != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CVOTERIDFILENAME, vDocumentsReceivedSC.PVOTERID, false);

            if (vDocumentsReceivedSC.NMAPINCARD == (int)Cmenum.OptionSelected.YES)
                if (vDocumentsReceivedSC.CMAPINCARDFILENAME != null && vDocumentsReceivedSC.PMAPINCARD != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CMAPINCARDFILENAME, vDocumentsReceivedSC.PMAPINCARD, false);
            // Always runs, after any uploads and whatever the flags. vIUACT is passed through
            // unchanged, and the data layer's result string is what the caller gets.
            DocumentsReceivedDAL mDocumentsReceivedDAL = new DocumentsReceivedDAL(CurrUserObj);
            mStr = mDocumentsReceivedDAL.SaveDocumentReceivedDetails(vDocumentsReceivedSC, vIUACT);
            return mStr;
        }

        /// <summary>
        /// Maps the first result set, one object per row. For PAN card, passport, driving licence,
        /// voter id and MAPIN card it reads the numbers, dates and addresses, plus the signature
        /// date and remarks. Date columns use the nullable reader, so a missing date stays null
        /// instead of being given a value. Returns null when the set is empty.
        /// </summary>
        private static List<DocumentsReceivedSC> FillDocumentsReceivedSC(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> mDocumentsReceivedSC = null;
            if (!vDbDataReader.HasRows) return null;
            mDocumentsReceivedSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new DocumentsReceivedSC()
            {
                CPANCARDNUMBER = ReaderHelper.GetString(dr, "CPANCARDNUMBER"),
                DSPANCARDRECDATE = ReaderHelper.GetNullableDateTime(dr, "DSPANCARDRECDATE"),
                CPASSPORTNUMBER = ReaderHelper.GetString(dr, "CPASSPORTNUMBER"),
                DPASSPORTISSUEDATE = ReaderHelper.GetNullableDateTime(dr, "DPASSPORTISSUEDATE"),
                DPASSPORTEXPIRYDATE = ReaderHelper.GetNullableDateTime(dr, "DPASSPORTEXPIRYDATE"),
                CPASSPORTADDRESS1 = ReaderHelper.GetString(dr, "CPASSPORTADDRESS1"),
                CPASSPORTADDRESS2 = ReaderHelper.GetString(dr, "CPASSPORTADDRESS2"),
                CPASSPORTADDRESS3 = ReaderHelper.GetString(dr, "CPASSPORTADDRESS3"),
                CPASSPORTCITY = ReaderHelper.GetString(dr, "CPASSPORTCITY"),
                CPASSPORTSTATE = ReaderHelper.GetString(dr, "CPASSPORTSTATE"),
                CPASSPORTCOUNTRY = ReaderHelper.GetString(dr, "CPASSPORTCOUNTRY"),
                CPASSPINCODE = ReaderHelper.GetString(dr, "CPASSPINCODE"),
                CPASSPORTTELNUMBER = ReaderHelper.GetString(dr, "CPASSPORTTELNUMBER"),
                CPASSPORTFAXNUMBER = ReaderHelper.GetString(dr, "CPASSPORTFAXNUMBER"),
                CPASSPORTEMAIL = ReaderHelper.GetString(dr, "CPASSPORTEMAIL"),
                DPASSPORTRECDATE = ReaderHelper.GetNullableDateTime(dr, "DPASSPORTRECDATE"),
                CDRIVINGLICENCENUMBER = ReaderHelper.GetString(dr, "CDRIVINGLICENCENUMBER"),
                DDRIVINGLICENCEIDATE = ReaderHelper.GetNullableDateTime(dr, "DDRIVINGLICENCEIDATE"),
                DDRIVINGLICENCEEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DDRIVINGLICENCEEXPDATE"),
                CDRIVINGLICENCEADDRESS1 = ReaderHelper.GetString(dr, "CDRIVINGLICENCEADDRESS1"),
                CDRIVINGLICENCEADDRESS2 = ReaderHelper.GetString(dr, "CDRIVINGLICENCEADDRESS2"),
                CDRIVINGLICENCEADDRESS3 = ReaderHelper.GetString(dr, "CDRIVINGLICENCEADDRESS3"),
                CDRIVINGLICENCECITY = ReaderHelper.GetString(dr, "CDRIVINGLICENCECITY"),
                CDRIVINGLICENCESTATE = ReaderHelper.GetString(dr, "CDRIVINGLICENCESTATE"),
                CDRIVINGLICENCECOUNTRY = ReaderHelper.GetString(dr, "CDRIVINGLICENCECOUNTRY"),
                CDRIVINGLICENCEPINCODE = ReaderHelper.GetString(dr, "CDRIVINGLICENCEPINCODE"),
                CDRIVINGLICENCETELNUMBER = ReaderHelper.GetString(dr, "CDRIVINGLICENCETELNUMBER"),
                CDRIVINGLICENCEFAXNUMBER = ReaderHelper.GetString(dr, "CDRIVINGLICENCEFAXNUMBER"),
                CDRIVINGLICENCEEMAIL = ReaderHelper.GetString(dr, "CDRIVINGLICENCEEMAIL"),
                DDRIVINGLICENCERECDATE = ReaderHelper.GetNullableDateTime(dr, "DDRIVINGLICENCERECDATE"),
                CVOTERIDCARDNUMBER = ReaderHelper.GetString(dr, "CVOTERIDCARDNUMBER"),
                DVOTERIDCARDIDATE = ReaderHelper.GetNullableDateTime(dr, "DVOTERIDCARDIDATE"),
                DVOTERIDCARDEXPDATE = ReaderHelper.GetNullableDateTime(dr, "DVOTERIDCARDEXPDATE"),
                CVOTERIDCARDADDRESS1 = ReaderHelper.GetString(dr, "CVOTERIDCARDADDRESS1"),
                CVOTERIDCARDADDRESS2 = ReaderHelper.GetString(dr, "CVOTERIDCARDADDRESS2"),
                CVOTERIDCARDADDRESS3 = ReaderHelper.GetString(dr, "CVOTERIDCARDADDRESS3"),
                CVOTERIDCARDCITY = ReaderHelper.GetString(dr, "CVOTERIDCARDCITY"),
                CVOTERIDCARDSTATE = ReaderHelper.GetString(dr, "CVOTERIDCARDSTATE"),
                CVOTERIDCARDPINCODE = ReaderHelper.GetString(dr, "CVOTERIDCARDPINCODE"),
                CVOTERIDCARDTELNUMBER = ReaderHelper.GetString(dr, "CVOTERIDCARDTELNUMBER"),
                DVOTERIDCARDRECDATE = ReaderHelper.GetNullableDateTime(dr, "DVOTERIDCARDRECDATE"),
                CMAPINCARDNUMBER = ReaderHelper.GetString(dr, "CMAPINCARDNUMBER"),
                DMAPINCARDRECDATE = ReaderHelper.GetNullableDateTime(dr, "DMAPINCARDRECDATE"),
                DSIGRECDATE = ReaderHelper.GetNullableDateTime(dr, "DSIGRECDATE"),
                CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
            }).ToList();

            return mDocumentsReceivedSC;
        }

        /// <summary>
        /// Maps the second result set into objects that fill only BDOCIMAGE and NDOCNUMBER and
        /// leave every other field of the shared model unset. Returns null when no images came
        /// back.
        /// </summary>
        private static List<DocumentsReceivedSC> FillScanedImageList(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> mDocumentsReceivedSC = null;
            if (!vDbDataReader.HasRows) return null;
            mDocumentsReceivedSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new DocumentsReceivedSC()
            {
                BDOCIMAGE = ReaderHelper.GetByte(dr, "BDOCIMAGE"),
                NDOCNUMBER = ReaderHelper.GetInt32(dr, "NDOCNUMBER"),
            }).ToList();
            return mDocumentsReceivedSC;
        }

        /// <summary>
        /// Maps the third result set, reusing the same model to carry client identity and status
        /// fields such as maker, checker and the freeze flag. Returns null when the set is empty.
        /// </summary>
        private static List<DocumentsReceivedSC> FillClientList(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> mClientList = null;
            if (!vDbDataReader.HasRows) return null;
            mClientList = vDbDataReader.Cast<DbDataRecord>().Select(dr => new DocumentsReceivedSC()
            {
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
            }).ToList();
            return mClientList;
        }

        /// <summary>
        /// Unlike the other Fill methods, this returns one object, built by ReaderHelper.Single
        /// from the fourth result set, that holds the client's correspondence address and contact
        /// details. Returns null when the set has no rows.
        /// </summary>
        private static DocumentsReceivedSC FillBoCorrespondenceDetails(DbDataReader vDbDataReader)
        {
            DocumentsReceivedSC mDBO = null;
            if (!vDbDataReader.HasRows) return null;
            mDBO = ReaderHelper.Single(vDbDataReader, dr => new DocumentsReceivedSC()
            {
                CCLIENTADDRESS1 = ReaderHelper.GetString(dr, "CCLIENTADDRESS1"),
                CCLIENTADDRESS2 = ReaderHelper.GetString(dr, "CCLIENTADDRESS2"),
                CCLIENTADDRESS3 = ReaderHelper.GetString(dr, "CCLIENTADDRESS3"),
                CCLIENTCITY = ReaderHelper.GetString(dr, "CCLIENTCITY"),
                CCLIENTSTATE = ReaderHelper.GetString(dr, "CCLIENTSTATE"),
                CCLIENTCOUNTRY = ReaderHelper.GetString(dr, "CCLIENTCOUNTRY"),
                CCLIENTPINCODE = ReaderHelper.GetString(dr, "CCLIENTPINCODE"),
                CCLIENTTELEPHONENO = ReaderHelper.GetString(dr, "CCLIENTTELEPHONENO"),
                CCLIENTFAXNO = ReaderHelper.GetString(dr, "CCLIENTFAXNO"),
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS"),
            });
            return mDBO;
        }

    }
}
