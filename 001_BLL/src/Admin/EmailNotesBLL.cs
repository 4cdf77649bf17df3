/*
 * Reads and saves a firm's email notes through EmailNotesDAL, using the session user given to the
 * constructor. GetEmailNotes wraps the single EmailNotesSC returned by the DAL in a ListContainer
 * and serializes it into the response. SaveEmailNotes passes the notes and the action code
 * straight to the DAL and returns the DAL's result string.
 */
using Model;
using Model.Admin;
using DAL.Admin;
using System.Data.Common;
using Model.Authentication;

namespace BLL.Admin
{
    public sealed class EmailNotesBLL
    {
        #region Properties

        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion Properties

        #region Constructors

        public EmailNotesBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion Constructors

        #region Get Email Notes

        public ServiceResponse GetEmailNotes(int vFirmnumber)
        {
            ServiceResponse vResponse = null;
            ListContainer mObject = null;
            EmailNotesDAL mDalObj = null;
            EmailNotesSC vEmailNotesSC = null;

            mObject = new ListContainer();
            mDalObj = new EmailNotesDAL(CurrUserObj);
            vEmailNotesSC = mDalObj.GetEmailNotes(vFirmnumber);
            // The DAL returns one object, not a list, and it is added with AddCollection before
            // serializing.
            mObject.AddCollection(vEmailNotesSC);

            vResponse = BLLCompressor.Serialize<ListContainer>(ref mObject);
            return vResponse;
        }

        #endregion Get Email Notes

        #region Save Email Notes

        /// <summary>
        /// vUact is passed through unchanged; what each of its values does is settled in the DAL.
        /// </summary>
        public string SaveEmailNotes(EmailNotesSC vEmailNotesSC, string vUact)
        {
            string vResult = string.Empty;
            EmailNotesDAL LocalDALobj = null;
            LocalDALobj = new EmailNotesDAL(CurrUserObj);
            vResult = LocalDALobj.SaveEmailNotes(vEmailNotesSC, vUact);
            return vResult;
        }

        #endregion Save Email Notes
    }
}
