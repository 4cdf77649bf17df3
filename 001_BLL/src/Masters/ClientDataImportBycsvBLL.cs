/*
 * Imports client records from an uploaded CSV file and returns the validation messages with the
 * imported clients. First the file name is passed through UploadFileBLL.GenerateCSVFile. The data
 * layer then runs the import and calls back with a reader, and the callback maps the first result
 * set into client records. The messages and the clients are packed together into a ListContainer
 * and serialized into the ServiceResponse. The user given to the constructor is passed on to the
 * data layer.
 */
using System.Collections.Generic;
using Model.Masters;
using DAL.Masters;
using DAL;
using Model;
using Model.Authentication;
using Model.Import;
using System.Data.Common;
using DAL.DALBase;
using System.Linq;

namespace BLL.Masters
{
    /// <summary>
    ///  This class handles all business rules for ClientDataImportSC.
    /// </summary>
    public sealed class ClientDataImportBycsvBLL
    {
        private UserSC CurrUserObj { get; set; }

        /// <summary>
        /// For Dependency Injection
        /// </summary>
        public ClientDataImportBycsvBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        /// <summary>
        /// Imports the client data from the given csv file and returns the error messages and the imported clients.
        /// </summary>
        public ServiceResponse GetDataForClientImport(int vFirmNumber, string vIUACT, string vICOpt, string vICFileName, string vICFileDir)
        {
            // This empty list is replaced by the messages that the data layer returns.
            List<string> mListErrorMsg = new List<string>();

            ClientDataImportBycsvDAL mClientDataImportDAL = null;
            ServiceResponse mServiceResponse = null;
            List<ClientDataImportcsvSC> mClientDataImportSC = null;
            ListContainer mListContainer = null;

            mClientDataImportDAL = new ClientDataImportBycsvDAL(CurrUserObj);
            mListContainer = new ListContainer();

            // The data layer receives the name returned by GenerateCSVFile, not the name the
            // caller passed.
            vICFileName = UploadFileBLL.GenerateCSVFile(vICFileName);

            // The client list is set only inside this callback, so it stays null if the callback
            // never runs.
            mListErrorMsg = mClientDataImportDAL.GetDataForClientImport(vFirmNumber, vIUACT, vICOpt, vICFileName, vICFileDir, reader =>
            {
                mClientDataImportSC = FillClientData(reader);
                // The reader moves past the first result set only after FillClientData has built
                // its list.
                reader.NextResult();
            });

            // The messages go at index 0 and the clients at index 1, so readers of the container
            // depend on this order.
            mListContainer.AddCollection(new object[] { mListErrorMsg, mClientDataImportSC });
            mServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return mServiceResponse;
        }

        /// <summary>
        /// Fills the client data.
        /// </summary>
        /// <param name="vDbDataReader">The v db data reader.</param>
        /// <returns></returns>
        private static List<ClientDataImportcsvSC> FillClientData(DbDataReader vDbDataReader)
        {
            List<ClientDataImportcsvSC> mClientDataImportSC = null;
            // A result with no rows gives null, not an empty list, and that null is what goes into
            // the container.
            if (!vDbDataReader.HasRows)
                return null;
            else
            {
                // ToList reads every row at once, before the caller moves to the next result. The
                // column cclientboid fills CCLIENTID.
                mClientDataImportSC = vDbDataReader.Cast<DbDataRecord>().Select(dr =>
                                                                                  new ClientDataImportcsvSC
                                                                                  {
                                                                                      CCLIENTID = ReaderHelper.GetString(dr, "cclientboid"),
                                                                                      CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                                                                                      CSTATUS = ReaderHelper.GetString(dr, "cstatus"),
                                                                                  }).ToList();
                return mClientDataImportSC;
            }
        }
    }
}
