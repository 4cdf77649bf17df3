/*
 * Runs a client import from a CSV file for the current user and returns the result serialized.
 * GetDataForClientImport first passes the file name through UploadFileBLL.GenerateCSVFile. It then
 * hands that name, with the firm and option values, to the data layer, which returns a string
 * list. A reader callback maps a result set into client rows. Both lists are packed into a
 * ListContainer and compressed into a ServiceResponse.
 */
using DAL.Masters;
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Import;
using BelmeRa.Model.Masters.Client;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BLL.Masters
{
    public sealed class ClientDataImportBycsvBLL
    {
        public ClientDataImportBycsvBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// mClientDataImportSC is set only inside the callback. It stays null if the data layer
        /// never invokes the callback or if the mapped result set is empty.
        /// </summary>
        public ServiceResponse GetDataForClientImport(int vFirmNumber, string vIUACT, string vICOpt, string vICFileName, string vICFileDir)
        {
            List<string> mReturnList = new List<string>();
            List<ClientDataImportcsvSC> mClientDataImportSC = null;
            ClientDataImportBycsvDAL mClientDataImportDAL = null;
            ServiceResponse mRtnResponse = null;
            ListContainer mContainer = null;
            mClientDataImportDAL = new ClientDataImportBycsvDAL(CurrUserObj);
            mContainer = new ListContainer();
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);
            mReturnList = mClientDataImportDAL.GetDataForClientImport
          (vFirmNumber, vIUACT, vICOpt, vICFileName, vICFileDir,

              vReader =>
                {
                    mClientDataImportSC = FillClientData(vReader);
                    // Moves the reader past the result set that has just been mapped.
                    vReader.NextResult();
                }
          );
            mContainer.AddCollection(mReturnList, mClientDataImportSC);
            mRtnResponse = BLLCompressor.Serialize(ref mContainer);
            return mRtnResponse;
        }
        /// <summary>
        /// Maps each row to a client ID, name and status, or returns null when there are no rows.
        /// </summary>
        private static List<ClientDataImportcsvSC> FillClientData(System.Data.Common.DbDataReader vDbDataReader)
        {
            List<ClientDataImportcsvSC> mlist = null;
            if (!vDbDataReader.HasRows) return null;
            mlist = vDbDataReader.Cast<System.Data.Common.DbDataRecord>().Select(dr => new ClientDataImportcsvSC
            { CCLIENTID = ReaderHelper.GetString(dr, "cclientboid"), CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"), CSTATUS = ReaderHelper.GetString(dr, "cstatus")

            }).ToList();
            return mlist;
        }
    }
}
