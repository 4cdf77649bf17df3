/*
 * Lists a firm's master power-of-attorney records and looks up the attorney holder details of
 * client accounts. Each method opens a data reader from ClientDAL, reads the column names once and
 * maps every row into a list through GetCollection inside a using block. The reader is therefore
 * disposed as soon as the list is built. Only GetHolderDetails builds its ClientDAL with
 * CurrUserObj.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Data;
using DAL;
using DAL.DALBase;
using DAL.Masters;
using Model;
using Model.Masters;
using Model.Masters.Client;
using Model.Authentication;

namespace BLL.Masters
{
    public sealed partial class ClientBLL
    {
        public List<Model.Masters.MasterPOASC> GetMasterPOA(int vFirmNumber)
        {
            ClientDAL mClientDAL = new ClientDAL();
            // The empty list is only a starting value, because the result of GetCollection
            // replaces it.
            List<Model.Masters.MasterPOASC> mMasterPOASC = new List<MasterPOASC>();
            // The list has to be fully built inside this block, because the reader is disposed
            // when the block exits.
            using (IDataReader mReader = mClientDAL.GetMasterPOA(vFirmNumber))
            {
                // The column names are read once and reused for every row.
                string[] mColumns = ReaderHelper.GetColumns(mReader);

                // NFIRMNUMBER is the only field read with the column list, and the other fields
                // are read by name alone.
                mMasterPOASC = GetCollection(mReader, mColumns, dr => new Model.Masters.MasterPOASC
                                               {
                                                   CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                                                   CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                                                   NFIRMNUMBER = ReaderHelper.TryGetInt32(dr, "NFIRMNUMBER", mColumns),
                                               });
            }
            return mMasterPOASC;
        }

        public List<Model.Masters.Client.BOPOAHolderSC> GetHolderDetails(int vFirmNumber, string vMode, string vBOID, string vHolderName)
        {
            // Unlike GetMasterPOA, this passes the current user to the data layer.
            ClientDAL mClientDAL = new ClientDAL(CurrUserObj);
            List<Model.Masters.Client.BOPOAHolderSC> mBOPOAHolderLstSC = new List<BOPOAHolderSC>();
            // The mode, BO id and holder name are handed to GetClientDetails unchanged, and that
            // call decides which holders match.
            using (IDataReader mReader = mClientDAL.GetClientDetails(vFirmNumber, vMode, vBOID, vHolderName))
            {
                string[] mColumns = ReaderHelper.GetColumns(mReader);

                // DEFFECTIVEENDDATE is read as a nullable date, so it may be empty, while
                // DEFFECTIVEFROMDATE is read as a required date. DSETUPDATE is the only field read
                // with the column list.
                mBOPOAHolderLstSC = GetCollection(mReader, mColumns, dr => new Model.Masters.Client.BOPOAHolderSC
                {
                    NHOLDER = ReaderHelper.GetInt32(dr, "NHOLDER"),
                    CMASTERPOAID = ReaderHelper.GetString(dr, "CMASTERPOAID"),
                    CPOAID = ReaderHelper.GetString(dr, "CPOAID"),
                    DSETUPDATE = ReaderHelper.TryGetDateTime(dr, "DSETUPDATE", mColumns),
                    DEFFECTIVEFROMDATE = ReaderHelper.GetDateTime(dr, "DEFFECTIVEFROMDATE"),
                    DEFFECTIVEENDDATE = ReaderHelper.GetNullableDateTime(dr, "DEFFECTIVEENDDATE"),
                    CACCOUNTNAME = ReaderHelper.GetString(dr, "CACCOUNTNAME"),
                    CGPABPAFLAG = ReaderHelper.GetString(dr, "CGPABPAFLAG"),
                    CPOASTATUS = ReaderHelper.GetString(dr, "CPOASTATUS"),
                    CREMARKS = ReaderHelper.GetString(dr, "CREMARKS"),
                    CPOATOOPERATEACCOUNT = ReaderHelper.GetString(dr, "CPOATOOPERATEACCOUNT"),
                    CCDSLStatus = ReaderHelper.GetString(dr, "CCDSLStatus"),
                });
            }
            return mBOPOAHolderLstSC;
        }
    }
}
