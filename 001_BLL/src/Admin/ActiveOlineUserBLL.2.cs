/*
 * Fetches the currently active online users from ActiveOlineUserDAL and returns them compressed in
 * a ServiceResponse. The DAL call takes a callback that maps the reader with FillActiveUser. That
 * result is appended to a list of objects, which is then serialized.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Admin;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using DAL;
using static DAL.DALBase;
using BelmeRa.Model.Authentication;
using BelmeRa.Model;
using BelmeRa.Model.Admin;
using DAL.Admin;
namespace BLL.Admin
{
    public sealed class ActiveOlineUserBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ActiveOlineUserBLL(UserSC vUserSc)
        {
            CurrUserObj = vUserSc;
        }
        public ServiceResponse GetActiveOlineUsers()
        {
            BelmeRa.Model.ServiceResponse lcSR = null;          
            List<object> lcObject = null;
            ActiveOlineUserDAL lcADAL = null;
            lcADAL = new ActiveOlineUserDAL(CurrUserObj);
            lcObject = new List<object>();
            // Each time the DAL invokes the callback, one element is added: the whole mapped list,
            // or null when the reader had no rows. lcObject therefore holds lists rather than
            // individual users.
            lcADAL.GetActiveOlineUsers(vReader => { lcObject.Add(FillActiveUser(vReader)); });
            lcSR = BLLCompressor.Serialize(ref lcObject);
            return lcSR;
        }
        public static List<ActiveOlineUserSC> FillActiveUser(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ActiveOlineUserSC> FillActiveUser = null;
            if (!vDbDataReader.HasRows) return null;
            // All six columns, LOGON_TIME included, are read as strings.
            FillActiveUser = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ActiveOlineUserSC
            {
                USERNAME = dr.GetString("USERNAME"),
                OSUSER = dr.GetString("OSUSER"),
                TERMINAL = dr.GetString("TERMINAL"),                
                MODULE=dr.GetString("MODULE"),
                LOGON_TIME=dr.GetString("LOGON_TIME"),
                STATUS=dr.GetString("STATUS")
            }).ToList();
            return FillActiveUser;
        }
    }
}
