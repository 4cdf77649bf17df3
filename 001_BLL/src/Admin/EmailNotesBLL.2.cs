/*
 * Loads and saves the e-mail notes of a firm through EmailNotesDAL, using the session user given
 * to the constructor. GetEmailNotes takes one notes object from the DAL, wraps it in a
 * ListContainer and returns it serialized by BLLCompressor. SaveEmailNotes passes the notes and
 * action code straight to the DAL and returns its reply string.
 */
namespace BLL.Admin
{
    public sealed class EmailNotesBLL
    {
        /// <summary>
        /// Gets or Sets the CurrUserObj
        /// </summary>
        private BelmeRa.Model.Authentication.UserSC CurrUserObj { get; set; }

        /// <summary>
        /// Constructs an instance of CurrUserObj refrence for later use
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public EmailNotesBLL(BelmeRa.Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        /// <summary>
        /// Gets all EmailNotes
        /// </summary>
        public BelmeRa.Model.ServiceResponse GetEmailNotes(int vFirmnumber)
        {
            BelmeRa.Model.ServiceResponse mServiceResponse = null;
            BelmeRa.Model.ListContainer mListContainer = null;
            DAL.Admin.EmailNotesDAL mEmailNotesDAL = null;
            BelmeRa.Model.Admin.EmailNotesSC mEmailNotesSC = null;

            mListContainer = new BelmeRa.Model.ListContainer();
            mEmailNotesDAL = new DAL.Admin.EmailNotesDAL(CurrUserObj);

            // Here the DAL returns a finished model object rather than a reader, so no mapping
            // happens in this class; its return value is added as the container's only collection.
            mEmailNotesSC = mEmailNotesDAL.GetEmailNotes(vFirmnumber);
            mListContainer.AddCollection(mEmailNotesSC);

            mServiceResponse = BLLCompressor.Serialize(ref mListContainer);

            return mServiceResponse;
        }

        /// <summary>
        /// Edits EmailNotes
        /// </summary>
        /// <param name="vEmailNotesSC"></param>
        public string SaveEmailNotes(BelmeRa.Model.Admin.EmailNotesSC vEmailNotesSC, string vUact)
        {
            string mResponse = string.Empty;
            DAL.Admin.EmailNotesDAL mEmailNotesDAL = null;
            mEmailNotesDAL = new DAL.Admin.EmailNotesDAL(CurrUserObj);

            mResponse = mEmailNotesDAL.SaveEmailNotes(vEmailNotesSC, vUact);

            return mResponse;
        }
    }
}
