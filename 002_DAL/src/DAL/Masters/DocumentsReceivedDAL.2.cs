/*
 * Loads and saves a client's document checklist through two stored procedures.
 * GetDocumentReceivedDetails binds the firm number and client id, declares four output cursors and
 * hands the command to DALDatabase.ExecuteReader together with the caller's BorrowReader.
 * SaveDocumentReceivedDetails flattens one DocumentsReceivedSC into a long list of input
 * parameters, turning each nullable date into day/month/year text. It then runs the procedure and
 * returns the status text read back through DALDatabase.GetResult. Each method builds its own
 * command on the currentDatabase from DALBase, sends any exception to DALException.SendException
 * and disposes the command in finally, so no command outlives a call.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using BelmeRa.Model.Masters.Client;

namespace DAL.Masters
{
    /// <summary>
    /// The constructor only forwards the current user object to DALBase. The currentDatabase field
    /// that both methods use comes from that base class.
    /// </summary>
    public sealed class DocumentsReceivedDAL : DALBase   
    {
        public DocumentsReceivedDAL(BelmeRa.Model.Authentication.UserSC vCurrUserObj) : base(vCurrUserObj) { }

        /// <summary>
        /// Returns nothing. Results reach the caller only through vBorrowReader, which is passed to
        /// DALDatabase.ExecuteReader along with the prepared command.
        /// </summary>
        public void GetDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, BorrowReader vBorrowReader)
        {
            // Declared outside the try so that finally can reach it. It stays null if
            // GetStoredProcCommand throws, which is why finally checks for null before disposing.
            DbCommand currentCommand = null;
            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequerymasters.sp_getclientchecklist");
                // The firm number is bound as Int64. The client id is read from CCLIENTBOID but
                // bound under the name icclientid, while the save procedure binds the same
                // property as icclientboid.
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vDocumentsReceivedSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icclientid", DbType.String, vDocumentsReceivedSC.CCLIENTBOID);

                // Four output cursors are declared on the command in this order. A cursor added,
                // removed or renamed here changes what the procedure is given to fill and what the
                // reader receives.
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_first_table");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_doc_pan");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_clientinfo");
                DALDatabase.AddCursor(currentDatabase, currentCommand, "cur_out_clientaddress");
                // Only this call in these classes passes the extra true argument. The other reader
                // calls use the three-argument form.
                DALDatabase.ExecuteReader(currentDatabase, currentCommand, vBorrowReader, true);
            }
            catch (Exception dbEx)
            {
                // Every failure lands here, including one while building the command or adding a
                // cursor. Whether the caller then sees an exception depends on
                // DALException.SendException.
                DALException.SendException(dbEx);
            }
            finally
            {
                if (currentCommand != null) currentCommand.Dispose();
            }
        }
        /// <summary>
        /// vIUACT is forwarded unchanged as icuact; this method never inspects it. The method
        /// returns whatever status text the procedure reports.
        /// </summary>
        public string SaveDocumentReceivedDetails(DocumentsReceivedSC vDocumentsReceivedSC, string vIUACT)

        {
            // Starts empty, so if SendException returns instead of throwing, the caller gets an
            // empty string.
            string vResult = string.Empty;
            DbCommand currentCommand = null;

            try
            {
                currentCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_clientdocuments.sp_clientchecklist");
                // SetResult is called before any input is added, and GetResult is called after
                // execution. Together this pair is how the procedure's status text becomes
                // vResult.
                DALDatabase.SetResult(currentDatabase, currentCommand);
                currentDatabase.AddInParameter(currentCommand, "infirmnumber", DbType.Int64, vDocumentsReceivedSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icuact", DbType.String, vIUACT);
                currentDatabase.AddInParameter(currentCommand, "icpancardnumber", DbType.String, vDocumentsReceivedSC.CPANCARDNUMBER);
                // Each nullable date follows the same pattern. A null is sent as null; otherwise
                // the value is unwrapped with a cast and formatted as two-digit day, two-digit
                // month and four-digit year. The parameter is typed DbType.String, so the
                // procedure receives text rather than a date value.
                currentDatabase.AddInParameter(currentCommand, "icpancardrecdate", DbType.String, ((vDocumentsReceivedSC.DSPANCARDRECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DSPANCARDRECDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icpassportnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icpassportrecdate", DbType.String, ((vDocumentsReceivedSC.DPASSPORTRECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DPASSPORTRECDATE).ToString("dd/MM/yyyy")));
                // Passport issue and expiry dates use the same null-or-formatted-text conversion
                // as the received date.
                currentDatabase.AddInParameter(currentCommand, "icpassportissuedate", DbType.String, ((vDocumentsReceivedSC.DPASSPORTISSUEDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DPASSPORTISSUEDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icpassportexpirydate", DbType.String, ((vDocumentsReceivedSC.DPASSPORTEXPIRYDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DPASSPORTEXPIRYDATE).ToString("dd/MM/yyyy")));
                // The passport address block sends three address lines, city, state, country, pin
                // code, telephone, fax and email, all as strings taken directly from the model.
                currentDatabase.AddInParameter(currentCommand, "icpassportaddress1", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS1);
                currentDatabase.AddInParameter(currentCommand, "icpassportaddress2", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS2);
                currentDatabase.AddInParameter(currentCommand, "icpassportaddress3", DbType.String, vDocumentsReceivedSC.CPASSPORTADDRESS3);
                currentDatabase.AddInParameter(currentCommand, "icpassportcity", DbType.String, vDocumentsReceivedSC.CPASSPORTCITY);
                currentDatabase.AddInParameter(currentCommand, "icpassportstate", DbType.String, vDocumentsReceivedSC.CPASSPORTSTATE);
                currentDatabase.AddInParameter(currentCommand, "icpassportcountry", DbType.String, vDocumentsReceivedSC.CPASSPORTCOUNTRY);
                currentDatabase.AddInParameter(currentCommand, "icpasspincode", DbType.String, vDocumentsReceivedSC.CPASSPINCODE);
                currentDatabase.AddInParameter(currentCommand, "icpassporttelnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTTELNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icpassportfaxnumber", DbType.String, vDocumentsReceivedSC.CPASSPORTFAXNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icpassportemail", DbType.String, vDocumentsReceivedSC.CPASSPORTEMAIL);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencenumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCENUMBER);


                // The driving licence block repeats the passport layout: three date conversions
                // followed by the same set of address and contact fields.
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencerecdate", DbType.String, ((vDocumentsReceivedSC.DDRIVINGLICENCERECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DDRIVINGLICENCERECDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceidate", DbType.String, ((vDocumentsReceivedSC.DDRIVINGLICENCEIDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DDRIVINGLICENCEIDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceexpdate", DbType.String, ((vDocumentsReceivedSC.DDRIVINGLICENCEEXPDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DDRIVINGLICENCEEXPDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceaddress1", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS1);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceaddress2", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS2);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceaddress3", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEADDRESS3);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencecity", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCECITY);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencestate", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCESTATE);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencecountry", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCECOUNTRY);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencepincode", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEPINCODE);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencetelnumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCETELNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicencefaxnumber", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEFAXNUMBER);
                currentDatabase.AddInParameter(currentCommand, "icdrivinglicenceemail", DbType.String, vDocumentsReceivedSC.CDRIVINGLICENCEEMAIL);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardnumber", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDNUMBER);


                // The voter id block has the three date conversions but a shorter address set: no
                // country, fax or email parameters.
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardrecdate", DbType.String, ((vDocumentsReceivedSC.DVOTERIDCARDRECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DVOTERIDCARDRECDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardidate", DbType.String, ((vDocumentsReceivedSC.DVOTERIDCARDIDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DVOTERIDCARDIDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardexpdate", DbType.String, ((vDocumentsReceivedSC.DVOTERIDCARDEXPDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DVOTERIDCARDEXPDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardaddress1", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS1);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardaddress2", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS2);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardaddress3", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDADDRESS3);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardcity", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDCITY);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardstate", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDSTATE);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardpincode", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDPINCODE);
                currentDatabase.AddInParameter(currentCommand, "icvoteridcardtelnumber", DbType.String, vDocumentsReceivedSC.CVOTERIDCARDTELNUMBER);
                // The MAPIN card contributes only a number and a received date.
                currentDatabase.AddInParameter(currentCommand, "icmapincardnumber", DbType.String, vDocumentsReceivedSC.CMAPINCARDNUMBER);

                currentDatabase.AddInParameter(currentCommand, "icmapincardrecdate", DbType.String, ((vDocumentsReceivedSC.DMAPINCARDRECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DMAPINCARDRECDATE).ToString("dd/MM/yyyy")));
                // The signature has only a received date here; its other value goes out later as
                // insignature.
                currentDatabase.AddInParameter(currentCommand, "icsigrecdate", DbType.String, ((vDocumentsReceivedSC.DSIGRECDATE == null) ? null : ((DateTime)vDocumentsReceivedSC.DSIGRECDATE).ToString("dd/MM/yyyy")));
                currentDatabase.AddInParameter(currentCommand, "icremarks", DbType.String, vDocumentsReceivedSC.CREMARKS);
                currentDatabase.AddInParameter(currentCommand, "icclientboid", DbType.String, vDocumentsReceivedSC.CCLIENTBOID);
                // icclpoaid is sent as a constant and is not read from vDocumentsReceivedSC.
                currentDatabase.AddInParameter(currentCommand, "icclpoaid", DbType.String, "");
                currentDatabase.AddInParameter(currentCommand, "iccinternalrefno", DbType.String, vDocumentsReceivedSC.CDPINTERNALREFERENCENO);
                // The customer status code and the six per-document values that follow are bound
                // as Int32 and passed through without checks.
                currentDatabase.AddInParameter(currentCommand, "inclientstatus", DbType.Int32, vDocumentsReceivedSC.NCUSTOMERSTATUSCODE);
                currentDatabase.AddInParameter(currentCommand, "inpanno", DbType.Int32, vDocumentsReceivedSC.NPANNO);
                currentDatabase.AddInParameter(currentCommand, "inpassport", DbType.Int32, vDocumentsReceivedSC.NPASSPORT);
                currentDatabase.AddInParameter(currentCommand, "indrivinglicence", DbType.Int32, vDocumentsReceivedSC.NDRIVINGLICENCE);
                currentDatabase.AddInParameter(currentCommand, "invoterid", DbType.Int32, vDocumentsReceivedSC.NVOTERID);
                currentDatabase.AddInParameter(currentCommand, "inmapincard", DbType.Int32, vDocumentsReceivedSC.NMAPINCARD);
                currentDatabase.AddInParameter(currentCommand, "insignature", DbType.Int32, vDocumentsReceivedSC.NSIGNATURE);
                // inpoaform and inadharcard are always sent as 0, whatever the model holds.
                currentDatabase.AddInParameter(currentCommand, "inpoaform", DbType.Int32, 0);
                currentDatabase.AddInParameter(currentCommand, "inadharcard", DbType.Int32, 0);
                // Image file names are taken from the model for five documents. The sixth,
                // icimagefileadhar, is a constant.
                currentDatabase.AddInParameter(currentCommand, "icimagefilepan", DbType.String, vDocumentsReceivedSC.CPANFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icimagefilepassport", DbType.String, vDocumentsReceivedSC.CPASSPORTFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icimagefiledrlic", DbType.String, vDocumentsReceivedSC.CDRLICENCEFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icimagefilevotherid", DbType.String, vDocumentsReceivedSC.CVOTERIDFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icimagefilemapinid", DbType.String, vDocumentsReceivedSC.CMAPINCARDFILENAME);
                currentDatabase.AddInParameter(currentCommand, "icimagefileadhar", DbType.String, "");

                // Runs after the last parameter has been added and before execution, so it is
                // given the complete parameter set.
                Analyser.AnalyseParameter(currentCommand, false);          

                // ExecuteNonQuery reads no rows; the only output used afterwards is the result
                // that SetResult registered.
                currentDatabase.ExecuteNonQuery(currentCommand);
                // If ExecuteNonQuery throws, this line is skipped and vResult keeps its empty
                // initial value.
                vResult = DALDatabase.GetResult(currentDatabase, currentCommand);
            }
            catch (Exception dbEx)
            {
                DALException.SendException(dbEx);
            }
            finally
            {
                // The command is disposed whether the save succeeded or failed.
                if (currentCommand != null) currentCommand.Dispose();
            }
            return vResult;
        }

    }
}
