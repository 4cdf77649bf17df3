/*
 * Loads and saves the ID documents received for a client, with their scanned images, for the
 * current user. GetDocumentReceivedDetails has DocumentsReceivedDAL call back with a reader
 * carrying four result sets. The static Fill methods read those sets one after another in a fixed
 * order, and the results are serialized as one ListContainer kept in the mContainer field.
 * SaveDocumentReceivedDetails uploads each flagged document image through UploadFileBLL before the
 * DAL saves the record, then returns the DAL's message. Each Fill method returns null when its
 * result set has no rows.
 */
#region INCLUDE
using System;
using System.Data;
using System.Collections.Generic;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model.Authentication;
using static DAL.DALBase;
#endregion
namespace BLL.Masters
{
    public sealed class DocumentsReceivedBLL
    {
        #region -- Default Properties --
        /// <summary>
        /// Set by the constructor and passed to each DocumentsReceivedDAL built here.
        /// </summary>
        private UserSC CurrUserObj { get; set; }
        /// <summary>
        /// Only GetDocumentReceivedDetails uses this field. Each call replaces it with a new
        /// container, so it holds the last call's results until the next call.
        /// </summary>
        private ListContainer mContainer = null;
        #endregion

        #region -- Constructor --

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentsReceivedBLL"/> class.
        /// </summary>
        /// <param name="vCurrUserObj">The v current user obj.</param>
        public DocumentsReceivedBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }
        #endregion

        #region -- Methods --

        /// <summary>
        /// Gets the document received details.
        /// </summary>
        /// <param name="vDocumentsReceivedSC">The v documents received SC.</param>
        /// <returns></returns>
        public ServiceResponse GetDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC)
        {
            ServiceResponse vServiceResponse = null;
            List<DocumentsReceivedSC> mDocumentsReceivedSC = null;
            List<DocumentsReceivedSC> mListOfDocType = null;
            List<DocumentsReceivedSC> mClientList = null;
            DocumentsReceivedSC mBoCorresponceDetails = null;
            // A new container is made on every call, and AllowIndexing is turned on before
            // anything is added to it.
            mContainer = new ListContainer(); mContainer.AllowIndexing = true;
            // The callback must read the sets in the DAL's order: document details, scanned
            // images, client list, then the correspondence record. NextResult between the Fill
            // calls moves to the next set, and each Fill finishes its set with ToList or
            // ReaderHelper.Single before the reader moves on.
            new DAL.Masters.DocumentsReceivedDAL(CurrUserObj).GetDocumentReceivedDetails(vDocumentsReceivedSC, delegate(DbDataReader vReader)
            {
                mDocumentsReceivedSC = FillDocumentsReceivedSC(vReader);
                vReader.NextResult();
                mListOfDocType = FillScanedImageList(vReader);
                vReader.NextResult();
                mClientList = FillClientList(vReader);
                vReader.NextResult();
                // Unlike the other three sets, this one yields a single object, not a list.
                mBoCorresponceDetails = FillBoCorrespondenceDetails(vReader);
            });
            // All four results go in through one call in that fixed order, and any of them may be
            // null when its set was empty.
            mContainer.AddCollection(mDocumentsReceivedSC, mListOfDocType, mClientList, mBoCorresponceDetails);
            // mContainer is passed by ref to the serializer, and the response it builds goes back
            // to the caller.
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mContainer);   
            return vServiceResponse;
        }

        /// <summary>
        /// Saves the document received details.
        /// </summary>
        /// <param name="vDocumentsReceivedSC">The v documents received SC.</param>
        /// <param name="vIUACT">The v IUACT.</param>
        /// <returns></returns>
        public string SaveDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, string vIUACT)
        {
            string vMessage = string.Empty;
            // Each of the five documents follows one rule: its image is uploaded only when its
            // flag equals 1 and both the file name and the image content are non-null. For
            // example, NPASSPORT = 1 with CPASSPORTFILENAME set but PPASSPORT null skips the
            // passport upload. A flag of 0 skips the upload whatever the other two fields hold.
            // The save below runs in every case.
            if (vDocumentsReceivedSC.NPANNO == 1)
                if (vDocumentsReceivedSC.CPANFILENAME!=null && vDocumentsReceivedSC.PPANCARD!=null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CPANFILENAME, vDocumentsReceivedSC.PPANCARD,false);
            if (vDocumentsReceivedSC.NPASSPORT == 1)
                if (vDocumentsReceivedSC.CPASSPORTFILENAME != null && vDocumentsReceivedSC.PPASSPORT != null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CPASSPORTFILENAME, vDocumentsReceivedSC.PPASSPORT, false);
            if (vDocumentsReceivedSC.NDRIVINGLICENCE == 1)
                if (vDocumentsReceivedSC.CDRLICENCEFILENAME!=null && vDocumentsReceivedSC.PDRLICENCE!=null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CDRLICENCEFILENAME, vDocumentsReceivedSC.PDRLICENCE, false);
            if (vDocumentsReceivedSC.NVOTERID == 1)
                if (vDocumentsReceivedSC.CVOTERIDFILENAME!=null && vDocumentsReceivedSC.PVOTERID!=null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CVOTERIDFILENAME, vDocumentsReceivedSC.PVOTERID, false);
            if (vDocumentsReceivedSC.NMAPINCARD == 1)
                if (vDocumentsReceivedSC.CMAPINCARDFILENAME!=null && vDocumentsReceivedSC.PMAPINCARD!=null)
                    UploadFileBLL.UploadImage(vDocumentsReceivedSC.CMAPINCARDFILENAME, vDocumentsReceivedSC.PMAPINCARD, false);
            // The images are uploaded before the record is saved. vIUACT is passed through
            // untouched, and the DAL's message is returned unchanged.
            vMessage = new DAL.Masters.DocumentsReceivedDAL(CurrUserObj).SaveDocumentReceivedDetails(vDocumentsReceivedSC, vIUACT);
            return vMessage;
        }
        #endregion
        #region -- Data Reader --
        /// <summary>
        /// Fills the documents received list.
        /// </summary>        
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        private static List<DocumentsReceivedSC> FillDocumentsReceivedSC(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> vClientList = null;
            // Null on an empty set, the same as in the other Fill methods, so the container
            // receives null for this slot.
            if (!vDbDataReader.HasRows) { return null; }
            // Dates are read with GetNullableDateTime, so a missing date can stay null instead of
            // becoming a default value, while text columns go through GetString.
            vClientList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DocumentsReceivedSC
                           {
                               // Columns come in one group per document: PAN, passport, driving
                               // licence, voter ID and MAPIN card, followed by the signature date
                               // and remarks. The voter ID group has no country, fax or email
                               // columns, so those properties are left unset.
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
                               CREMARKS = ReaderHelper.GetString(dr, "CREMARKS")
                           }).ToList();
            return vClientList;
        }

        /// <summary>
        /// Each row is one scanned image, carried in a DocumentsReceivedSC that has only two fields
        /// set.
        /// </summary>
        private static List<DocumentsReceivedSC> FillScanedImageList(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> vClientList = null;
            if (!vDbDataReader.HasRows) { return null; }
            vClientList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DocumentsReceivedSC
                           {
                               // The image column is read with GetByte into BDOCIMAGE and paired
                               // with NDOCNUMBER from the same row.
                               BDOCIMAGE = ReaderHelper.GetByte(dr, "BDOCIMAGE"),
                               NDOCNUMBER = ReaderHelper.GetInt32(dr, "NDOCNUMBER")
                           }).ToList();
            return vClientList;
        }

        /// <summary>
        /// Fills the client list.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        private static List<DocumentsReceivedSC> FillClientList(DbDataReader vDbDataReader)
        {
            List<DocumentsReceivedSC> vClientList = null;
            // An empty client set gives null instead of an empty list.
            if (!vDbDataReader.HasRows) { return null; }
            // Only the eight client fields are set on each object: reference number, status code
            // and text, maker, checker, freeze value, name and CCLIENTBOID.
            vClientList = (from DbDataRecord dr in vDbDataReader.Cast<DbDataRecord>()
                           select new DocumentsReceivedSC
                           {                               
                               CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                               NCUSTOMERSTATUSCODE = ReaderHelper.GetInt32(dr, "NCUSTOMERSTATUSCODE"),
                               CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                               CCLIENTSTATUS = ReaderHelper.GetString(dr, "CCLIENTSTATUS"),
                               CMAKER = ReaderHelper.GetString(dr, "CMAKER"),
                               CCHECKER = ReaderHelper.GetString(dr, "CCHECKER"),
                               CFREEZACCOUNT = ReaderHelper.GetString(dr, "CFREEZACCOUNT"),
                               CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID")
                           }).ToList();
            return vClientList;
        }

        /// <summary>
        /// Fills the bo correspondence details.
        /// </summary>
        /// <param name="vDbDataReader">The v database data reader.</param>
        /// <returns></returns>
        private static DocumentsReceivedSC FillBoCorrespondenceDetails(DbDataReader vDbDataReader)
        {
            DocumentsReceivedSC BoCorrespondence = null;
            // HasRows is checked first so that an empty set returns null without calling
            // ReaderHelper.Single.
            if (!vDbDataReader.HasRows) { return null; }

            // ReaderHelper.Single receives a row mapper and returns one DocumentsReceivedSC, which
            // carries only the client address and contact fields.
            BoCorrespondence = ReaderHelper.Single(vDbDataReader, (DbDataRecord dr) => new DocumentsReceivedSC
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
                CEMAILADDRESS = ReaderHelper.GetString(dr, "CEMAILADDRESS")
            });
            return BoCorrespondence;
        }
        #endregion
    }
}
