/*
 * Lists a user's clients with a hide flag, and stores hide settings from an uploaded file. Both
 * paths use an AccountLevelSecurityDAL built with the current user. The list path maps rows in a
 * callback and returns them serialized in a ListContainer. The upload path turns the file into a
 * CSV and returns the DAL's message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Model.Admin;
using Model.AddOnUtility;
using DAL;
using DAL.DALBase;
using DAL.Admin;
using DAL.AddOnUtility;
using BLL.SysParam;
using Utility;

namespace BLL.Admin
{
    public sealed class AccountLevelSecurityBLL
    {
        private Model.Authentication.UserSC CurrUserObj { get; set; }

        public AccountLevelSecurityBLL(Model.Authentication.UserSC vUserSC)
        {
            CurrUserObj = vUserSC;
        }

        public Model.ServiceResponse GetHideClientList(int vFirmNumber, string vUserID)
        {
            Model.ServiceResponse _serRes = null;
            List<AccordLevelSecuritySC> mlistSC = null;
            Model.ListContainer _lstContainer = null;
            AccountLevelSecurityDAL objAccountLevelSecurityDAL = null;
            objAccountLevelSecurityDAL = new AccountLevelSecurityDAL(CurrUserObj);
            _lstContainer = new Model.ListContainer();


            // The firm number and user id pass straight to the DAL, which hands its reader to the
            // mapper; mlistSC is read only after this call returns.
            objAccountLevelSecurityDAL.GetHideClientList(vFirmNumber, vUserID, delegate(DbDataReader vReader) { mlistSC = FillAccordLevelGrid(vReader); });

            if (mlistSC == null || mlistSC.Count == 0)
                DALException.SendMessage("No Data Found");


            _lstContainer.AddCollection(new object[] { mlistSC });
            _serRes = BLLCompressor.Serialize<Model.ListContainer>(ref _lstContainer);
            return _serRes;


        }

        #region Private Methods
        private static List<AccordLevelSecuritySC> FillAccordLevelGrid(DbDataReader vReader)
        {
            List<AccordLevelSecuritySC> mlistAccordLevelSecuritySC = null;

            if (vReader.HasRows)
            {
                mlistAccordLevelSecuritySC = (from dr in vReader.Cast<DbDataRecord>()
                                              select new AccordLevelSecuritySC
                                              {
                                                  // ChkHide is true for any CHIDECLIENT value other
                                                  // than exactly "N": "Y" gives true, "N" gives false,
                                                  // and a lowercase "n" or a blank value also gives
                                                  // true.
                                                  CClientName = ReaderHelper.GetString(dr, "cclientname")
                                                  ,
                                                  cclientboid = ReaderHelper.GetString(dr, "cclientboid")
                                                  ,
                                                  ChkHide = ReaderHelper.GetString(dr, "CHIDECLIENT") == "N" ? false : true
                                              }).ToList();
            }
            else
            {
                return null;
            }

            return mlistAccordLevelSecuritySC;
        }
        #endregion

        /// <summary>
        /// Inserts account level security
        /// </summary>
        /// <returns></returns>
        public string InsertAccountLevelSecurity(byte[] lcFileContent, string FileName, AccordLevelSecuritySC objAccordLevelSecuritySC)
        {
            string returnMsg = string.Empty;
            string _tempVal = null;
            // The upload arrives as serialized bytes. The as cast yields null if the deserialized
            // object is not a string, and GenerateCSVFile then receives that null.
            _tempVal = Serialization.Server.Deserialize(lcFileContent) as string;
            // The caller's FileName argument is overwritten here, so the DAL always gets the name
            // returned by GenerateCSVFile, never the name the client sent.
            FileName = UploadFileBLL.GenerateCSVFile(_tempVal);
            returnMsg = new AccountLevelSecurityDAL(CurrUserObj).InsertAccountLevelSecurity(objAccordLevelSecuritySC, FileName);
            return returnMsg;
        }

    }
}
