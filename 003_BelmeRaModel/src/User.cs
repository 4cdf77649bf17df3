/*
 * The signed-in user whose call runs on this thread: the service sets it for a call, as it sets
 * BLLPathHelper.vUserSC, and every database connection opened for a user sets it too
 * (DAL.DALDatabase.GetDatabase and DAL.DALBase). BLLCompressor and UploadFileBLL read it to know
 * whether the client is a branch or cloud-database client, which takes its replies serialized.
 */
using System;
using BelmeRa.Model.Authentication;

namespace BelmeRa
{
    public static class User
    {
        [ThreadStatic]
        private static UserSC _Current;

        public static UserSC Current
        {
            get { return _Current; }
            set { _Current = value; }
        }
    }
}
