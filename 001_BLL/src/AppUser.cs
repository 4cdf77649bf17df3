/*
 * Reads the current user's UserSC from one of two places: the WCF incoming message header named
 * "Identity", or the ASP.NET session slot "_CurrUser". The service-side methods read
 * OperationContext.Current, so they only work while a WCF operation is executing. The nested
 * Session class reads HttpContext.Current and needs session state to be enabled.
 */
using System.Linq;
using Model;
using System.ServiceModel;
using Model.Authentication;
using System.Web;
using BelmeRa;

namespace BLL
{
    public sealed class AppUser
    {
        public static UserSC GetUserObj()
        {
            //Get Server Message Header Collection
            System.ServiceModel.Channels.MessageHeaders lObjMsgHeader = OperationContext.Current.IncomingMessageHeaders;
            //Get Identity header from Client request
            byte[] lIdentityBytes = lObjMsgHeader.GetHeader<byte[]>("Identity", EncryptionUtility.Encrypt("http://www.identity-ns.example"));

            return Serialization.Server.Deserialize(lIdentityBytes) as UserSC;
        }

        public static bool IsValidToken()
        {
            System.ServiceModel.Channels.MessageHeaders lObjMsgHeader = OperationContext.Current.IncomingMessageHeaders;
            // FindHeader returns -1 when nothing matches, so a missing header yields false here
            // instead of an exception. This header is read directly as a UserSC, not as bytes.
            int lHeaderIndex = lObjMsgHeader.FindHeader("Identity", "http://www.identity-ns.example");
            UserSC lObjUser = lHeaderIndex < 0 ? null : lObjMsgHeader.GetHeader<UserSC>(lHeaderIndex);
            if (lObjUser != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// For ASP.Net Web pages
        /// </summary>
        public static class Session
        {
            /// <summary>
            /// Always check for an active session using IsActive property.
            /// </summary>
            public static UserSC GetUserObj()
            {
                // Gives null when the slot is empty; the explicit cast throws InvalidCastException
                // if something other than a UserSC was stored there.
                UserSC lObjUser = (UserSC)HttpContext.Current.Session["_CurrUser"];
                return lObjUser;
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

        }
    }
}
