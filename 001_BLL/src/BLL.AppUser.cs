/*
 * Reads the current caller's UserSC from one of two places: an "Identity" header on the incoming
 * WCF message, or the ASP.NET session entry "_CurrUser". The nested Session class sets, reads,
 * checks and clears that one session entry, so IsActive turns false after Kill until SetUserObj
 * stores a user again.
 */
#region "Using"
using System.Web;

using System.Data.Common;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using System.Runtime.Serialization.Formatters.Binary;

using System.ServiceModel;
using System.ServiceModel.Channels;

using BelmeRa.Model;
using BelmeRa.Model.Authentication;


using DAL;
#endregion

namespace BLL
{
    public sealed class AppUser
    {
        #region Methods

        public static UserSC GetUserObj()
        {
            // Needs an active WCF operation, because OperationContext.Current is null outside one.
            MessageHeaders mHeaders = OperationContext.Current.IncomingMessageHeaders;
            var mUserObj = mHeaders.GetHeader<byte[]>("Identity", EncryptionUtility.Encrypt("http://www.identity-namespace.example"));
            // The header body is read as raw bytes and turned back into an object. The cast with
            // as yields null if the bytes hold any other type.
            return Serialization.Server.Deserialize(mUserObj) as UserSC;
        }
        public static bool IsValidToken()
        {
            MessageHeaders mHeaders = OperationContext.Current.IncomingMessageHeaders;
            // FindHeader returns -1 when no matching header is present, so a missing header gives
            // false before any read is tried.
            if (mHeaders.FindHeader("Identity", "http://www.identity-namespace.example") < 0)
                return false;
            var mUserObj = mHeaders.GetHeader<UserSC>("Identity", "http://www.identity-namespace.example");

            if (mUserObj != null)
                return true;
            else
                return false;
        }

        #endregion

        public static class Session
        {
            #region Methods

            public static UserSC GetUserObj()
            {
                // This is a direct cast, so a non-UserSC value under this key throws, while an
                // absent key gives null.
                var obj = (UserSC)HttpContext.Current.Session["_CurrUser"];
                return obj;
            }

            public static void SetUserObj(UserSC vUserObj)
            {
                HttpContext.Current.Session["_CurrUser"] = vUserObj;
            }

            public static bool IsActive()
            {
                if (HttpContext.Current.Session["_CurrUser"] != null)
                    return true;
                else
                    return false;
            }

            public static void Kill()
            {
                HttpContext.Current.Session["_CurrUser"] = null;
            }
            #endregion
        }
    }
}
