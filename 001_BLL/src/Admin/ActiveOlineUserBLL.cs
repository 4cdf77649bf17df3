/*
 * Lists current database sessions (user, OS user, terminal, module, logon time, status) for an
 * admin screen. The DAL invokes a callback with its reader, and each call appends one mapped list
 * to a List<object>. That outer list, rather than a ListContainer, is serialized and returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Model.Admin;
using Model.ServiceContracts;
using BLL.SysParam;
using DAL;
using DAL.DALBase;
using DAL.Admin;
using Utility;

namespace BLL.Admin
{
    public sealed class ActiveOlineUserBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public ActiveOlineUserBLL(Model.Authentication.UserSC vUserSc)
        {
            CurrUserObj = vUserSc;
        }
        /// <summary>
        /// Gets the active online users
        /// </summary>
        /// <returns></returns>
        public Model.ServiceResponse GetActiveOlineUsers()
        {
            Model.ServiceResponse _serRes = null;
            List<object> mObject = null;
            ActiveOlineUserDAL  objActiveOlineUserDAL = null;
            objActiveOlineUserDAL = new ActiveOlineUserDAL(CurrUserObj);
            mObject = new List<object>();

            // Each reader the DAL passes adds one entry, and a reader with no rows adds a null, so
            // consumers must expect null elements. Unlike the other screens, no No Data Found
            // message is raised.
            objActiveOlineUserDAL.GetActiveOlineUsers(delegate(DbDataReader vReader) { mObject.Add(FillActiveUser(vReader)); });
            _serRes = BLLCompressor.Serialize<List<object>>(ref mObject);
            return _serRes;
        }

        /// <summary>
        /// Public and static, so it can map any reader that has these six columns. LOGON_TIME is
        /// read as a string, not a date, so its format is whatever the query returns.
        /// </summary>
        public static List<ActiveOlineUserSC> FillActiveUser(DbDataReader vDbDataReader)
        {
            List<ActiveOlineUserSC> mlhlistNestedWindowSC = null;

            if (vDbDataReader.HasRows)
            {
                mlhlistNestedWindowSC = (from dr in vDbDataReader.Cast<DbDataRecord>()
                                         select new ActiveOlineUserSC
                                         {
                                             USERNAME = ReaderHelper.GetString(dr, "USERNAME")
                                             ,
                                             OSUSER = ReaderHelper.GetString(dr, "OSUSER")
                                             ,
                                             TERMINAL = ReaderHelper.GetString(dr, "TERMINAL")
                                             ,
                                             MODULE = ReaderHelper.GetString(dr, "MODULE")
                                             ,
                                             LOGON_TIME = ReaderHelper.GetString(dr, "LOGON_TIME")
                                             ,
                                             STATUS = ReaderHelper.GetString(dr, "STATUS")
                                         }).ToList();
            }
            else
            {
                return null;
            }

            return mlhlistNestedWindowSC;
        }
    }
}
