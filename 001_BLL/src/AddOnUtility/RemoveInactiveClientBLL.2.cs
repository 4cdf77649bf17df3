/*
 * Imports a file of inactive clients for removal, returns what the database produced, and saves
 * the removal. On load, the file name is converted with GenerateCSVFile. The DAL then both returns
 * a list of strings and calls back with a reader holding two result sets: client rows first, then
 * rows with remarks for clients that were not processed. All three lists are placed in one
 * ListContainer and serialised. On save, the uploaded bytes are deserialised into text, turned
 * into a CSV file, and its name is passed with the client object to the DAL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.AddOnUtility;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;

namespace BLL.AddOnUtility
{
    public sealed class RemoveInactiveClientBLL
    {
        #region Constructor || Property

        private UserSC CurrUserObj { get; set; }

        public RemoveInactiveClientBLL(UserSC vCurrUserObj)
        {
            this.CurrUserObj = vCurrUserObj;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// This method used to Load the Data for Remove Inactive Client
        /// </summary>
        public ServiceResponse GetDataForRemoveInactiveClient(int vFirmNumber, string vICFileName)
        {
            List<string> mcfilename = new List<string>();
            List<RemoveInactiveClientSC> mRemoveInactiveClientSC = null;
            List<RemoveInactiveClientSC> mRemoveInactiveNotSuccess = new List<RemoveInactiveClientSC>();
            RemoveInactiveClientDAL cRemoveInactiveClientDAL = null;
            ServiceResponse cServiceResponse = null;
            ListContainer cListContainer = null;
            cRemoveInactiveClientDAL = new RemoveInactiveClientDAL(CurrUserObj);
            cListContainer = new ListContainer();
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            // The callback reads the client set, steps to the failure set and reads it, then steps
            // once more. Each list becomes null when its set is empty, so the empty starting list
            // for failures can be replaced by null.
            mcfilename = cRemoveInactiveClientDAL.GetDataForRemoveInactiveClient(vFirmNumber,vICFileName, vReader =>
            {
                mRemoveInactiveClientSC = FillRemoveInactiveClientData(vReader);
                vReader.NextResult();
                mRemoveInactiveNotSuccess = FillRemoveInactiveFailData(vReader);
                vReader.NextResult();
            }
            );
            // Order in the container is fixed: index 0 holds the returned strings, index 1 the
            // clients and index 2 the failure rows.
            cListContainer.AddCollection(new object[] { mcfilename, mRemoveInactiveClientSC, mRemoveInactiveNotSuccess });
            cServiceResponse = BLLCompressor.Serialize<ListContainer>(ref cListContainer);
            return cServiceResponse;
        }

        #endregion

        #region Fill Object

        private static List<RemoveInactiveClientSC> FillRemoveInactiveClientData(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RemoveInactiveClientSC> mRemoveInactiveClientSC = null;
            if (!vDbDataReader.HasRows) return null;

            mRemoveInactiveClientSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new RemoveInactiveClientSC
            {
                NFIRMNUMBER=ReaderHelper.GetInt32(dr, "NFIRMNUMBER"),
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CUSER = ReaderHelper.GetString(dr, "CUSER"),
                CMACHINEIP= ReaderHelper.GetString(dr, "CMACHINEIP"),
                CCLIENTNAME= ReaderHelper.GetString(dr, "CCLIENTNAME")
            }).ToList();
            return mRemoveInactiveClientSC;
        }
        private static List<RemoveInactiveClientSC> FillRemoveInactiveFailData(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<RemoveInactiveClientSC> mRemoveInactiveClientSC = null;
            if (!vDbDataReader.HasRows) return null;

            // Failure rows carry only the reference number, opening date and remarks; other
            // properties keep their defaults.
            mRemoveInactiveClientSC = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new RemoveInactiveClientSC
            {
                CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "cdpinternalreferenceno"),
                DACCOUNTOPENINGDATE = ReaderHelper.GetDateTime(dr, "DACCOUNTOPENINGDATE"),
                CREMARKS= ReaderHelper.GetString(dr, "cremarks"),
            }).ToList();
            return mRemoveInactiveClientSC;
        }

        #endregion

        #region Save Remove Inactive Client

        public string SaveRemoveInactiveClient(byte[] lcFileContent, string FileName, RemoveInactiveClientSC vRemoveInactiveClientSC)
        {
            String ReturnData = string.Empty;

            // The bytes must deserialise to a string, because the as cast turns any other type
            // into null, and that null then goes to GenerateCSVFile.
            string Extractedfile = Serialization.Server.Deserialize(lcFileContent) as string;

            RemoveInactiveClientDAL cRemoveInactiveClientDAL = new RemoveInactiveClientDAL(CurrUserObj);

            // The DAL receives the CSV name generated from the extracted content as its file name.
            FileName = UploadFileBLL.GenerateCSVFile(Extractedfile);
            ReturnData = cRemoveInactiveClientDAL.SaveRemoveInactiveClient(vRemoveInactiveClientSC, FileName);
                    
            return ReturnData;
        }

        #endregion
    }
}
