/*
 * Loads the clients eligible for an automatic DIS book issue, together with the choice lists
 * needed to issue books, and saves an issue, returning the allotted books. Both public methods let
 * the DAL run a query and read its result sets inside a callback. They then append extra values
 * after the callback and send the whole container back compressed. Callers read the items in the
 * order they are added, so that order must not change.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using Model;
using Model.Masters;
using DAL;
using Model.Authentication;
using DAL.Masters;
using DAL.DALBase;
using System.ServiceModel;
using System.Linq;

namespace BLL.Masters
{
    public sealed class AutoDISBookIssueBLL
    {
        #region Constructor
        private UserSC CurrUserObj;

        public AutoDISBookIssueBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion Constructor
        #region GetAutoDISClientDetails
        public ServiceResponse GetAutoDISClientDetails(int vNFirmNumber, string vAccountType, DateTime vAccountOpenDate)
        {
            ServiceResponse oServiceResponse = null;
            BelmeRa.DAL.Masters.AutoDISBookIssueDAL mAutoDISBookIssueDAL = new BelmeRa.DAL.Masters.AutoDISBookIssueDAL(CurrUserObj);
            ListContainer mListContainer = new ListContainer();

            // The callback reads three result sets in a fixed order: clients, issue locations,
            // then slips-per-book values. NextResult moves between them, so reordering these calls
            // would fill the wrong lists. The DAL's return value, the book count, is added last as
            // the fourth item.
            long mNoOfBooks = mAutoDISBookIssueDAL.GetAutoDISClientDetails(vNFirmNumber, vAccountType, vAccountOpenDate, Reader =>
            {
                mListContainer.Add(FillAutoDISClientDetails(Reader));
                Reader.NextResult();
                mListContainer.Add(BLLHelper.FillComboBoxSource(Reader, "cissuelocation", "nlocationcode", false));
                Reader.NextResult();
                mListContainer.Add(BLLHelper.FillComboBoxSource(Reader, "nnoofslipsperbook", "nnoofslipsperbook", false));
            });

            mListContainer.Add(mNoOfBooks);

            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref mListContainer);
            return oServiceResponse;
        }

        #endregion

        #region SaveAutoDISClientDetails
        public ServiceResponse SaveAutoDISClientDetails(AutoDISBookIssueParam vAutoDISBookIssueParam)
        {
            string oResult = null;
            ServiceResponse oServiceResponse = null;

            // The file name is replaced by what GenerateCSVFile returns before the parameter
            // object goes to the DAL, so the DAL sees the generated name, not the one the caller
            // sent.
            vAutoDISBookIssueParam.CFILENAME = UploadFileBLL.GenerateCSVFile(vAutoDISBookIssueParam.CFILENAME);
            ListContainer listcontainer = new ListContainer();
            oResult = new BelmeRa.DAL.Masters.AutoDISBookIssueDAL(CurrUserObj).SaveAutoDISClientDetails(vAutoDISBookIssueParam, Reader =>
            {
                listcontainer.Add(FillAllottedClientDetails(Reader));
            });
            // The DAL's result string follows the allotted-client list in the container.
            listcontainer.Add(oResult);
            oServiceResponse = BLLCompressor.Serialize<ListContainer>(ref listcontainer);
            return oServiceResponse;
        }
        #endregion

        #region GetGeneralFunctions

        private List<AutoDISBookClientSC> FillAutoDISClientDetails(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;

            List<AutoDISBookClientSC> oAutoDISBookClientSC = new List<AutoDISBookClientSC>();
            oAutoDISBookClientSC = vReader.Cast<DbDataRecord>().Select(dr => new Model.Masters.AutoDISBookClientSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname")
            }).ToList();
            return oAutoDISBookClientSC;
        }

        private List<AllottedClient> FillAllottedClientDetails(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;
            List<AllottedClient> oAllottedClient = new List<AllottedClient>();
            oAllottedClient = vReader.Cast<DbDataRecord>().Select(dr =>
                new Model.Masters.AllottedClient
                {
                    CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                    CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
                    NBOOKNO = ReaderHelper.GetInt64(dr, "nbooknumber"),
                    CSTARTSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "cslipno"), ReaderHelper.GetString(dr, "nstartchequeno")),
                    CENDSLIPNO = string.Join("", ReaderHelper.GetStringWithoutTrim(dr, "cslipno"), ReaderHelper.GetString(dr, "nendchequeno")),
                    CMESSAGE = ReaderHelper.GetString(dr, "cmessage")
                }).ToList();

            return oAllottedClient;
        }

        #endregion
    }
}
