/*
 * Loads and saves the firm's email note text. GetEmailNotes runs the query procedure in the
 * pk_executequeryutils package, reads the note from an output parameter and wraps it with the firm
 * number in an EmailNotesSC. SaveEmailNotes sends the note back through the standalone write
 * procedure with an action code and returns the result text from DALDatabase.GetResult. Both
 * dispose their command in finally and pass exceptions to DALException.SendException.
 */
using Model.Admin;
using System;
using System.Data;
using System.Data.Common;

namespace DAL.Admin
{
    public sealed class EmailNotesDAL : DALBase
    {
        public EmailNotesDAL(Model.Authentication.UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }

        public EmailNotesSC GetEmailNotes(int vFirmNumber)
        {
            DbCommand lDbCommand = null;
            EmailNotesSC lEmailNotes = null;
            string vTemp = string.Empty;
            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_emailnote");

                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                currentDatabase.AddOutParameter(lDbCommand, "ocnotes1", DbType.String, 1000);
                currentDatabase.AddOutParameter(lDbCommand, "ondpid", DbType.Int64, 500);
                // ExecuteScalar is used only to run the procedure; its return value is ignored and
                // the note comes from the ocnotes1 output parameter.
                currentDatabase.ExecuteScalar(lDbCommand);
                vTemp = DALDatabase.GetValue(currentDatabase, lDbCommand, "ocnotes1").Trim();
                // The object is built only after the read succeeds, so any failure before this
                // point makes the method return null.
                lEmailNotes = new EmailNotesSC()
                {
                    CNOTES1 = vTemp,
                    NFIRMNUMBER = vFirmNumber
                };
                
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }

            return lEmailNotes;
        }

        public string SaveEmailNotes(EmailNotesSC vEmailNotesSC, string vUact)
        {
            DbCommand lDbCommand = null;
            string lOutResult = string.Empty;

            try
            {
                lDbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_emailnote");
                DALDatabase.SetResult(currentDatabase, lDbCommand);

                // The firm number comes from the model object here, not from a separate argument
                // as in the read method.
                currentDatabase.AddInParameter(lDbCommand, "infirmnumber", DbType.Int32, vEmailNotesSC.NFIRMNUMBER);
                currentDatabase.AddInParameter(lDbCommand, "iuact", DbType.String, vUact);
                currentDatabase.AddInParameter(lDbCommand, "ictext1", DbType.String, vEmailNotesSC.CNOTES1);

                currentDatabase.ExecuteNonQuery(lDbCommand);
                lOutResult = DALDatabase.GetResult(currentDatabase, lDbCommand);
            }
            catch (Exception ex)
            {
                DALException.SendException(ex);
            }
            finally
            {
                lDbCommand?.Dispose();
            }

            return lOutResult;
        }
    }
}
