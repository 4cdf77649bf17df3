/*
 * Reads and writes one firm's email note text through two stored procedures on the currentDatabase
 * inherited from DALBase. GetEmailNotes passes the firm number in and reads the note back from an
 * output parameter. It wraps the note, with the same firm number, in an EmailNotesSC.
 * SaveEmailNotes sends that object's firm number and note text with an action code, and returns
 * the outcome string that DALDatabase.GetResult reads after the call. Both methods hand any
 * exception to DALException.SendException instead of rethrowing it themselves.
 */
using System;
using System.Data;
using System.Data.Common;
using BelmeRa.Model.Admin;
using BelmeRa.Model.Authentication;

namespace DAL.Admin
{
    public sealed class EmailNotesDAL : DALBase
    {
        #region Constructors
        public EmailNotesDAL(UserSC vCurrUserObj)
            : base(vCurrUserObj)
        {
        }
        #endregion

        #region Methods
        public EmailNotesSC GetEmailNotes(int vFirmNumber)
        {
            // Stays null if any step below throws and SendException returns, so a caller can
            // receive null here.
            EmailNotesSC oEmailNotesSC = null;
            string vNotes = string.Empty;
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.pk_executequeryutils.sp_emailnote"))
            {
                try
                {
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int64, vFirmNumber);
                    currentDatabase.AddOutParameter(dbCommand, "ocnotes1", DbType.String, 1000);
                    currentDatabase.AddOutParameter(dbCommand, "ondpid", DbType.Int64, 500);

                    // The scalar return value is ignored. The note arrives only through the
                    // ocnotes1 output parameter, which can be read once the command has executed.
                    currentDatabase.ExecuteScalar(dbCommand);

                    // Trim removes leading and trailing whitespace from the stored text before it
                    // goes into the model.
                    vNotes = DALDatabase.GetValue(currentDatabase, dbCommand, "ocnotes1").Trim();

                    oEmailNotesSC = new EmailNotesSC()
                    {
                        CNOTES1 = vNotes,
                        NFIRMNUMBER = vFirmNumber

                    };
                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }

            }
            return oEmailNotesSC;
        }

        public string SaveEmailNotes(EmailNotesSC vEmailNotesSC, string vUact)
        {
            using (DbCommand dbCommand = currentDatabase.GetStoredProcCommand("dpcdsl.sp_emailnote"))
            {
                string vResult = string.Empty;
                try
                {

                    // SetResult is paired with the GetResult call below. It is set up before
                    // execution so the procedure's outcome can be read afterwards.
                    DALDatabase.SetResult(currentDatabase, dbCommand);
                    currentDatabase.AddInParameter(dbCommand, "infirmnumber", DbType.Int32, vEmailNotesSC.NFIRMNUMBER);
                    currentDatabase.AddInParameter(dbCommand, "iuact", DbType.String, vUact);

                    currentDatabase.AddInParameter(dbCommand, "ictext1", DbType.String, vEmailNotesSC.CNOTES1);

                    currentDatabase.ExecuteNonQuery(dbCommand);
                    vResult = DALDatabase.GetResult(currentDatabase, dbCommand);

                }
                catch (Exception ex)
                {
                    DALException.SendException(ex);
                }
                // Returns an empty string when an exception was caught and SendException returned.
                return vResult;

            }

        }
        #endregion

    }
}
