/*
 * Reads and saves a client's identity-document checklist. The checklist covers PAN, passport,
 * driving licence, voter ID, MAPIN card and signature, each with numbers, received and validity
 * dates, addresses and image file names. The read sends the firm number and client ID and streams
 * four ref cursors into the caller's BorrowReader. The save flattens a DocumentsReceivedSC object
 * into one long stored-procedure call, turning nullable dates into day/month/year text and sending
 * fixed values for a few inputs, then returns the procedure's result text. Both methods build the
 * command on the inherited currentDatabase and dispose it in finally.
 */
using System;
using System.Data;
using System.Data.Common;
using TelraVio;
using Microsoft.Practices.EnterpriseLibrary.Data;
using DAL;
using Model.Masters;
using Model.Authentication;
using Model.Masters.Client;



namespace DAL.Masters
{
    /// <summary>
    /// Encapsulates all the technical implementation details of DocumentsReceived module for accessing data from an underlying database.
    /// </summary>
    public sealed class DocumentsReceivedDAL : DALBase
    {
        /// <summary>
        /// Initializes a new instance of the DocumentsReceivedDAL class.
        /// </summary>
        /// <param name="vCurrUserObj">UserSC object of current application user.</param>
        public DocumentsReceivedDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        { }


        /// <summary>
        /// Loads everything for one client's checklist in a single round trip. The reader gets four
        /// result sets in cursor order: cur_out_first_table, cur_out_doc_pan, cur_out_clientinfo,
        /// cur_out_clientaddress. Only NFIRMNUMBER and CCLIENTBOID are read from the SC object, so
        /// its other fields may be unset.
        /// </summary>
        public void GetDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, BorrowReader vBorrowReader)
        {
            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientchecklist");
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vDocumentsReceivedSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icclientid", DbType.String, vDocumentsReceivedSC.CCLIENTBOID);

                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_doc_pan");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clientinfo");
                DALDatabase.AddCursor(currentDatabase, cmd, "cur_out_clientaddress");
                DALDatabase.ExecuteReader(currentDatabase, cmd, vBorrowReader,true);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

        }


        /// <summary>
        /// Saves the whole checklist for one client in one call. vIUACT is passed unchanged as
        /// icuact, so the caller decides the action. Every date field is optional: a null value is
        /// sent as a null parameter, and a set value is formatted as a two-digit day, a two-digit
        /// month and a four-digit year. Returns the text read by GetResult after execution.
        /// </summary>
        public string SaveDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, string vIUACT)
        {
            string message = string.Empty;

            DbCommand cmd = null;

            try
            {
                cmd = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientdocuments.sp_clientchecklist");
                // The result parameter is registered before the inputs and read back with
                // GetResult once the procedure has run.
                DALDatabase.SetResult(currentDatabase, cmd);
                currentDatabase.AddInParameter(cmd, "infirmnumber", DbType.Int64, vDocumentsReceivedSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(cmd, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(cmd, "icpancardnumber", DbType.String, vDocumentsReceivedSC.CPANCARDNUMBER);
                // This pattern is used for every date below. For day 5 and month 3, the text
                // starts "05/03/" and ends with the four-digit year. In a .NET custom format the
                // slash is the current culture's date separator, so the separator follows the
                // thread culture.
                currentDatabase.AddInParameter(cmd, "icpancardrecdate", DbType.String, (vDocumentsReceivedSC.DSPANCARDRECDATE == null ? null : vDocumentsReceivedSC.DSPANCARDRECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icpassportnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTNUMBER);
                currentDatabase.AddInParameter(cmd, "icpassportrecdate", DbType.String, (vDocumentsReceivedSC.DPASSPORTRECDATE == null ? null : vDocumentsReceivedSC.DPASSPORTRECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icpassportissuedate", DbType.String, (vDocumentsReceivedSC.DPASSPORTISSUEDATE == null ? null : vDocumentsReceivedSC.DPASSPORTISSUEDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icpassportexpirydate", DbType.String, (vDocumentsReceivedSC.DPASSPORTEXPIRYDATE == null ? null : vDocumentsReceivedSC.DPASSPORTEXPIRYDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icpassportaddress1", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS1);
                currentDatabase.AddInParameter(cmd, "icpassportaddress2", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS2);
                currentDatabase.AddInParameter(cmd, "icpassportaddress3", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS3);
                currentDatabase.AddInParameter(cmd, "icpassportcity", DbType.String, vDocumentsReceivedSC.CPASSPORTCITY);
                currentDatabase.AddInParameter(cmd, "icpassportstate", DbType.String, vDocumentsReceivedSC.CPASSPORTSTATE);
                currentDatabase.AddInParameter(cmd, "icpassportcountry", DbType.String, vDocumentsReceivedSC.CPASSPORTCOUNTRY);
                currentDatabase.AddInParameter(cmd, "icpasspincode", DbType.String, vDocumentsReceivedSC.CPASSPINCODE);
                currentDatabase.AddInParameter(cmd, "icpassporttelnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTTELNUMBER);
                currentDatabase.AddInParameter(cmd, "icpassportfaxnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTFAXNUMBER);
                currentDatabase.AddInParameter(cmd, "icpassportemail", DbType.String, vDocumentsReceivedSC.CPASSPORTEMAIL);
                // The driving licence block mirrors the passport block: number, received, issue
                // and expiry dates, three address lines, city, state, country, PIN code, phone,
                // fax and email.
                currentDatabase.AddInParameter(cmd, "icdrivinglicencenumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCENUMBER);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencerecdate", DbType.String, (vDocumentsReceivedSC.DDRIVINGLICENCERECDATE == null ? null : vDocumentsReceivedSC.DDRIVINGLICENCERECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceidate", DbType.String, (vDocumentsReceivedSC.DDRIVINGLICENCEIDATE == null ? null : vDocumentsReceivedSC.DDRIVINGLICENCEIDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceexpdate", DbType.String, (vDocumentsReceivedSC.DDRIVINGLICENCEEXPDATE == null ? null : vDocumentsReceivedSC.DDRIVINGLICENCEEXPDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceaddress1", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS1);
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceaddress2", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS2);
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceaddress3", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS3);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencecity", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCECITY);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencestate", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCESTATE);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencecountry", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCECOUNTRY);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencepincode", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEPINCODE);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencetelnumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCETELNUMBER);
                currentDatabase.AddInParameter(cmd, "icdrivinglicencefaxnumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEFAXNUMBER);
                currentDatabase.AddInParameter(cmd, "icdrivinglicenceemail", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEEMAIL);
                // Unlike the passport and driving licence blocks, the voter ID block sends no
                // country, fax or email.
                currentDatabase.AddInParameter(cmd, "icvoteridcardnumber", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDNUMBER);
                currentDatabase.AddInParameter(cmd, "icvoteridcardrecdate", DbType.String, (vDocumentsReceivedSC.DVOTERIDCARDRECDATE == null ? null : vDocumentsReceivedSC.DVOTERIDCARDRECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icvoteridcardidate", DbType.String, (vDocumentsReceivedSC.DVOTERIDCARDIDATE == null ? null : vDocumentsReceivedSC.DVOTERIDCARDIDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icvoteridcardexpdate", DbType.String, (vDocumentsReceivedSC.DVOTERIDCARDEXPDATE == null ? null : vDocumentsReceivedSC.DVOTERIDCARDEXPDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icvoteridcardaddress1", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS1);
                currentDatabase.AddInParameter(cmd, "icvoteridcardaddress2", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS2);
                currentDatabase.AddInParameter(cmd, "icvoteridcardaddress3", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS3);
                currentDatabase.AddInParameter(cmd, "icvoteridcardcity", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDCITY);
                currentDatabase.AddInParameter(cmd, "icvoteridcardstate", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDSTATE);
                currentDatabase.AddInParameter(cmd, "icvoteridcardpincode", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDPINCODE);
                currentDatabase.AddInParameter(cmd, "icvoteridcardtelnumber", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDTELNUMBER);
                // MAPIN sends only a number and a received date; the signature sends only a
                // received date.
                currentDatabase.AddInParameter(cmd, "icmapincardnumber", DbType.String, vDocumentsReceivedSC.CMAPINCARDNUMBER);
                currentDatabase.AddInParameter(cmd, "icmapincardrecdate", DbType.String, (vDocumentsReceivedSC.DMAPINCARDRECDATE == null ? null : vDocumentsReceivedSC.DMAPINCARDRECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icsigrecdate", DbType.String, (vDocumentsReceivedSC.DSIGRECDATE == null ? null : vDocumentsReceivedSC.DSIGRECDATE.Value.ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(cmd, "icremarks", DbType.String, vDocumentsReceivedSC.CREMARKS);
                // CCLIENTBOID is the client key on both the read and the save.
                currentDatabase.AddInParameter(cmd, "icclientboid", DbType.String, vDocumentsReceivedSC.CCLIENTBOID);
                // icclpoaid is always a fixed value here, whatever the SC object holds.
                currentDatabase.AddInParameter(cmd, "icclpoaid", DbType.String, "");
                currentDatabase.AddInParameter(cmd, "iccinternalrefno", DbType.String, vDocumentsReceivedSC.CDPINTERNALREFERENCENO);
                currentDatabase.AddInParameter(cmd, "inclientstatus", DbType.Int32, vDocumentsReceivedSC.NCUSTOMERSTATUSCODE);
                // inpanno through insignature are per-document Int32 values read from the SC
                // object, one for each document block above.
                currentDatabase.AddInParameter(cmd, "inpanno", DbType.Int32, vDocumentsReceivedSC.NPANNO);
                currentDatabase.AddInParameter(cmd, "inpassport", DbType.Int32, vDocumentsReceivedSC.NPASSPORT);
                currentDatabase.AddInParameter(cmd, "indrivinglicence", DbType.Int32, vDocumentsReceivedSC.NDRIVINGLICENCE);
                currentDatabase.AddInParameter(cmd, "invoterid", DbType.Int32, vDocumentsReceivedSC.NVOTERID);
                currentDatabase.AddInParameter(cmd, "inmapincard", DbType.Int32, vDocumentsReceivedSC.NMAPINCARD);
                currentDatabase.AddInParameter(cmd, "insignature", DbType.Int32, vDocumentsReceivedSC.NSIGNATURE);
                // inpoaform and inadharcard are always 0, and icimagefileadhar below is a fixed
                // value, so this method never passes data for those inputs from the SC object.
                currentDatabase.AddInParameter(cmd, "inpoaform", DbType.Int32, 0);
                currentDatabase.AddInParameter(cmd, "inadharcard", DbType.Int32, 0);
                // Only the image file names stored on the SC object go to the procedure, never
                // file contents.
                currentDatabase.AddInParameter(cmd, "icimagefilepan", DbType.String, vDocumentsReceivedSC.CPANFILENAME);
                currentDatabase.AddInParameter(cmd, "icimagefilepassport", DbType.String, vDocumentsReceivedSC.CPASSPORTFILENAME);
                currentDatabase.AddInParameter(cmd, "icimagefiledrlic", DbType.String, vDocumentsReceivedSC.CDRLICENCEFILENAME);
                currentDatabase.AddInParameter(cmd, "icimagefilevotherid", DbType.String, vDocumentsReceivedSC.CVOTERIDFILENAME);
                currentDatabase.AddInParameter(cmd, "icimagefilemapinid", DbType.String, vDocumentsReceivedSC.CMAPINCARDFILENAME);
                currentDatabase.AddInParameter(cmd, "icimagefileadhar", DbType.String, "");
               
                // Runs Analyser.AnalyseParameter over the finished parameter set, after every
                // input is added and before execution. Any new parameter must be added above this
                // line to be included.
                Analyser.AnalyseParameter(cmd, false);

                // ExecuteNonQuery is enough because the only output read here is the result
                // parameter.
                currentDatabase.ExecuteNonQuery(cmd);
                message = DALDatabase.GetResult(currentDatabase, cmd);
            }

            catch (Exception ex)
            {
                DALException.SendException(ex);
            }

            finally
            {
                if (cmd != null)
                    cmd.Dispose();
            }

            // message holds GetResult's text only if execution reached it; otherwise it is still
            // empty.
            return message;
        }
    }
}
