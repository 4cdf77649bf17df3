/*
 * Stores the user object passed to the constructor in a private property, which is the only state
 * the class holds.
 */
#region Using

using System.Data.Common;
using System.Data.SqlClient;
using DAL;
using DAL.Common;
using DAL.CommonDbBLL;
using DAL.DBAccessClassBLL;
using Model.Common;
using Model.Import;
using Model.Transactions;
using Model.Dashboard;

#endregion Using

namespace BLL.File
{
    public sealed partial class ImportBLL
    {
        #region Attribute

        private Model.Authentication.UserSC CurrUserObj { get; set; }
        #endregion

        #region Instantiation

        /// <summary>
        /// The argument is stored as given, with no null check, so a null user is kept as null.
        /// </summary>
        public ImportBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Instantiation
    }
}
