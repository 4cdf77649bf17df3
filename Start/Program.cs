/*
 * The start: signs in with the data source, login name and password of App.config through
 * UserBLL.AuthenticateUser, prints who signed in, then runs one job, the state master, with the
 * signed-in user and prints the states it returns.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BLL.Authentication;
using BLL.Masters;
using Ionic.Zip;

namespace Start
{
    public static class Program
    {
        public static int Main()
        {
            UserSC vUser = new UserSC
            {
                DataString = ConfigurationManager.AppSettings["DataSource"],
                LoginName = ConfigurationManager.AppSettings["LoginName"],
                Password = EncryptionUtility.Encrypt(ConfigurationManager.AppSettings["Password"]),
                IsBranchLogin = "N",
                NFirmNumber = 1
            };
            try
            {
                string vInfo;
                ListContainer vLogin = Unpack<ListContainer>(new UserBLL(vUser).AuthenticateUser(vUser, "N", out vInfo));
                UserSC vSignedIn = (UserSC)vLogin[0];
                CompanySC vCompany = ((List<CompanySC>)vLogin[1]).First();
                vSignedIn.NFirmNumber = vCompany.NFIRMNUMBER;
                vSignedIn.CFINANCIALYEAR = vCompany.CFINANCIALYEAR;
                Console.WriteLine("Signed in: {0} at {1} ({2}, firm {3})", vSignedIn.LoginName, vSignedIn.LoginTime,
                    vCompany.CCOMPANYNAME, vCompany.NFIRMNUMBER);

                ListContainer vStates = Unpack<ListContainer>(new StateMasterBLL(vSignedIn).GetStateMasterDetails());
                Console.WriteLine("State master:");
                foreach (StateMasterSC vState in (List<StateMasterSC>)vStates[0])
                    Console.WriteLine("  {0,3}  {1,-20} GST state code {2}, CDSL code {3}", vState.NSTATECODE, vState.CSTATENAME,
                        vState.CGSTSTATECODE, vState.CCDSLSTATECODE);
                return 0;
            }
            catch (CustomException ex)
            {
                Console.WriteLine("Refused: {0}", ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// The reply's content, as a client reads it: Data as it is, or the DataStream, unzipped
        /// first when compressed, read back with the SerializationHelper.
        /// </summary>
        private static T Unpack<T>(ServiceResponse vResponse)
        {
            if (vResponse.Data != null)
                return (T)vResponse.Data;
            byte[] vBytes = vResponse.DataStream;
            if (vResponse.IsCompressed)
                using (ZipFile vZip = ZipFile.Read(new MemoryStream(vBytes)))
                using (MemoryStream vContent = new MemoryStream())
                {
                    vZip.Entries.First().Extract(vContent);
                    vBytes = vContent.ToArray();
                }
            return SerializationHelper.DeSerialize<T>(vBytes);
        }
    }
}
