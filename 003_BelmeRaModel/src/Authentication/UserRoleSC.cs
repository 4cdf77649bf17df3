/*
 * Holds a role's add, edit, delete, import and export flags, plus one static instance,
 * CURRENTROLE, shared by the whole process.
 */
namespace BelmeRa.Model.Authentication
{
    public class UserRoleSC : ModelBase<UserRoleSC>
    {
        private bool _ALLOWADD;
        private bool _ALLOWEDIT;
        private bool _ALLOWDELETE;
        private bool _ALLOWIMPORT;
        private bool _ALLOWEXPORT;

        /// <summary>
        /// CURRENTROLE is public and not readonly, so any code can change its flags or replace the
        /// object. Holders of the old reference then keep seeing the old object.
        /// </summary>
        public static UserRoleSC CURRENTROLE = new UserRoleSC();
        public bool ALLOWADD
        {
            get { return _ALLOWADD; }
            set { SetValue(ref _ALLOWADD, value, "ALLOWADD"); }
        }

        public bool ALLOWEDIT
        {
            get { return _ALLOWEDIT; }
            set { SetValue(ref _ALLOWEDIT, value, "ALLOWEDIT"); }
        }

        public bool ALLOWDELETE
        {
            get { return _ALLOWDELETE; }
            set { SetValue(ref _ALLOWDELETE, value, "ALLOWDELETE"); }
        }

        public bool ALLOWIMPORT
        {
            get { return _ALLOWIMPORT; }
            set { SetValue(ref _ALLOWIMPORT, value, "ALLOWIMPORT"); }
        }

        public bool ALLOWEXPORT
        {
            get { return _ALLOWEXPORT; }
            set { SetValue(ref _ALLOWEXPORT, value, "ALLOWEXPORT"); }
        }
        /// <summary>
        /// ALLOWALL is a plain auto-property that skips SetValue and is not computed from the five
        /// flags above.
        /// </summary>
        public bool ALLOWALL { get; set; }
    }
}
