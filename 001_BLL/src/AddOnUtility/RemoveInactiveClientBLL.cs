/*
 * Removes inactive client accounts listed in an uploaded file and reports the outcome.
 * GetDataForRemoveInactiveClient converts the file name to a CSV path, then reads two result sets
 * from the data layer: the clients to be removed and the rows that could not be removed, with
 * remarks. It also takes a list of count strings returned by the data layer. All three are packed
 * into a ListContainer in a fixed order. SaveRemoveInactiveClient takes the path from serialized
 * bytes and passes the converted file to the data layer.
 */
#region USING

using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL;
using Model;
using Model.AddOnUtility;
using Model.Authentication;
using System.Linq.Expressions;
using Serialization;
using Ionic.Zip;

#endregion

namespace BLL.AddOnUtility
{
    public sealed class RemoveInactiveClientBLL
    {
        /// <summary>
        /// Set once in the constructor and passed to every RemoveInactiveClientDAL.
        /// </summary>
        private UserSC CurrUserObj { get; set; }

        #region Constructor

        public RemoveInactiveClientBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetDataForRemoveInactiveClient(int vFirmNumber , string vICFileName)
        {
            List<string> mLstDataCount = new List<string>();
            List<Model.RemoveInactiveClientSC> mRemoveInactiveClientSC = null;
            List<Model.RemoveInactiveClientSC> mRemoveInactiveNotSuccess = new List<Model.RemoveInactiveClientSC>();
            DAL.AddOnUtility.RemoveInactiveClientDAL vObj = null;
            ServiceResponse vServiceResponse = null;
            ListContainer vList = null;

            vObj = new DAL.AddOnUtility.RemoveInactiveClientDAL(CurrUserObj);
            vList = new ListContainer();

            // The data layer receives the converted CSV path, not the name the caller sent.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            mLstDataCount = vObj.GetDataForRemoveInactiveClient( vFirmNumber , vICFileName, vDbDataReader =>
            {
                mRemoveInactiveClientSC = FillRemoveInactiveClientData(vDbDataReader);
                vDbDataReader.NextResult();
                // Failed rows are read only after NextResult. If there are none, the list
                // initialised above is replaced by null.
                mRemoveInactiveNotSuccess = FillRemoveInactiveFailData(vDbDataReader);
                vDbDataReader.NextResult();
            });
            // Counts come first, then removed clients, then failures. Consumers read the container
            // by this position.
            vList.AddCollection(mLstDataCount, mRemoveInactiveClientSC, mRemoveInactiveNotSuccess);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;
        }

        private static List<Model.RemoveInactiveClientSC> FillRemoveInactiveClientData(DbDataReader vDbDataReader)
        {
            List<Model.RemoveInactiveClientSC> mLstRet = null;
            if (!vDbDataReader.HasRows) return null;

            mLstRet = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.RemoveInactiveClientSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CUSER = ReaderHelper.GetString(dr, "CUSER"),
                CMACHINEIP = ReaderHelper.GetString(dr, "CMACHINEIP"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME")
            }).ToList();
            return mLstRet;
        }

        private static List<Model.RemoveInactiveClientSC> FillRemoveInactiveFailData(DbDataReader vDbDataReader)
        {
            List<Model.RemoveInactiveClientSC> mLstRet = null;
            if (!vDbDataReader.HasRows) return null;

            mLstRet = vDbDataReader.Cast<DbDataRecord>().Select(dr => new Model.RemoveInactiveClientSC
            {
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "cdpinternalreferenceno"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CREMARKS = ReaderHelper.GetString(dr, "cremarks")
            }).ToList();
            return mLstRet;
        }

        public string SaveRemoveInactiveClient(byte[] lcFileContent, string FileName, Model.RemoveInactiveClientSC vRemoveInactiveClientSC)
        {
            string vSaveMessage = string.Empty;

            // If the deserialized object is not a string, the cast with as yields null, and that
            // null goes on to GenerateCSVFile.
            string csvFilePath = Serialization.Server.Deserialize(lcFileContent) as string;
            // FileName is overwritten here. The path inside lcFileContent, not the FileName
            // argument, decides which file the data layer gets.
            FileName = UploadFileBLL.GenerateCSVFile(csvFilePath);

            DAL.AddOnUtility.RemoveInactiveClientDAL obj = new DAL.AddOnUtility.RemoveInactiveClientDAL(CurrUserObj);
            vSaveMessage = obj.SaveRemoveInactiveClient(vRemoveInactiveClientSC, FileName);
            return vSaveMessage;
        }
    }
}
