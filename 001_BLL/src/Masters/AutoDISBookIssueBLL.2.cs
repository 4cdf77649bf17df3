/*
 * Serves automatic DIS book issue for the current user. The read path asks AutoDISBookIssueDAL for
 * clients matching a firm, account type and date range, and inside the callback walks three result
 * sets in a fixed order: client rows, dispatch options, then slips-per-book options. It then
 * appends the long value the DAL returns, so after the callback runs the container holds four
 * entries in that order. The save path converts the file name through GenerateCSVFile, lets the
 * DAL call back with allotted client rows, appends the DAL's message string and serializes both.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using BelmeRa.Model;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Authentication;

namespace BLL.Masters
{

    #region AutoDISBookIssueBLL
    public sealed class AutoDISBookIssueBLL
    {
        #region Properties
        private UserSC CurrUserObj { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for userobject
        /// </summary>
        /// <param name="vCurrUserObj"></param>
        public AutoDISBookIssueBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #endregion Constructor

        /// <summary>
        /// GetAutoDISClientDetails
        /// </summary>
        /// <param name="vNFirmNumber"></param>
        /// <param name="vAccountType"></param>
        /// <param name="vAccountFromDate"></param>
        /// <param name="vAccountToDate"></param>
        /// <returns></returns>
        public ServiceResponse GetAutoDISClientDetails(int vNFirmNumber, String vAccountType,DateTime vAccountFromDate,DateTime vAccountToDate)
        {
            ServiceResponse lServiceResponse = null;
            BelmeRa.DAL.Masters.AutoDISBookIssueDAL lAutoDISBookIssueDAL = new BelmeRa.DAL.Masters.AutoDISBookIssueDAL(CurrUserObj);
            BelmeRa.Model.ListContainer lListContainer = new BelmeRa.Model.ListContainer();
            // The DAL's return value, named here as a maximum book number, is added after the
            // callback's lists, so readers of the container find it as the last entry.
            long lnMaxBook = lAutoDISBookIssueDAL.GetAutoDISClientDetails(vNFirmNumber, vAccountType, vAccountFromDate, vAccountToDate, Reader =>
            {
                lListContainer.Add(FillAutoDISClientDetails(Reader));
                // NextResult must come between the fills because each helper reads the current
                // result set; skipping a call would map the next helper's columns against the
                // wrong set.
                Reader.NextResult();
                // Builds combo-box items from the dispatch set, using cdespatchdesc as the display
                // text and ndispatchcode as the value.
                lListContainer.Add(BLLHelper.FillComboBoxSource(Reader, "cdespatchdesc", "ndispatchcode", false));
                Reader.NextResult();
                // The same column serves as both the text and the value for the slips-per-book
                // choices.
                lListContainer.Add(BLLHelper.FillComboBoxSource(Reader, "nnoofslipsperbook", "nnoofslipsperbook", false));
            });
            lListContainer.Add(lnMaxBook);
            lServiceResponse = BLLCompressor.Serialize(ref lListContainer);
            return lServiceResponse;

        }

        /// <summary>
        /// SaveAutoDISClientDetails
        /// </summary>
        /// <param name="vAutoDISBookIssueParam"></param>
        /// <returns></returns>
        public ServiceResponse SaveAutoDISClientDetails(AutoDISBookIssueParam vAutoDISBookIssueParam)
        {
            string lcMsg = null;
            // CFILENAME on the parameter object is overwritten with the name GenerateCSVFile
            // returns before the DAL reads it.
            vAutoDISBookIssueParam.CFILENAME = UploadFileBLL.GenerateCSVFile(vAutoDISBookIssueParam.CFILENAME);
            BelmeRa.Model.ListContainer listcontainer = new BelmeRa.Model.ListContainer();
            // The allotted-client list is added inside the callback before the message string, so
            // the container holds the list first and the message second.
            lcMsg = new BelmeRa.DAL.Masters.AutoDISBookIssueDAL(CurrUserObj).SaveAutoDISClientDetails(vAutoDISBookIssueParam, Reader =>
            {
                listcontainer.Add(FillAllottedClientDetails(Reader));
            });
            listcontainer.Add(lcMsg);
            BelmeRa.Model.ServiceResponse lServiceResponse = BLLCompressor.Serialize(ref listcontainer);
            return lServiceResponse;
        }

        #region PrivateMethods

        /// <summary>
        /// FillAutoDISClientDetails
        /// </summary>
        /// <param name="vReader"></param>
        /// <returns></returns>
        private List<AutoDISBookClientSC> FillAutoDISClientDetails(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;
            List<AutoDISBookClientSC> mListAutoDISBookClientSC = null;
            mListAutoDISBookClientSC = vReader.Cast<DbDataRecord>().Select(dr => new AutoDISBookClientSC
            {
                NFIRMNUMBER = ReaderHelper.GetInt32(dr, "nfirmnumber"),
                CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid"),
                CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname"),
            }).ToList();
            return mListAutoDISBookClientSC;
        }
        /// <summary>
        /// FillAllottedClientDetails
        /// </summary>
        /// <param name="vReader"></param>
        /// <returns></returns>
        private List<AllottedClient> FillAllottedClientDetails(DbDataReader vReader)
        {
            if (!vReader.HasRows)
                return null;
            List<AllottedClient> mListAllottedClient = null;
            mListAllottedClient = vReader.Cast<DbDataRecord>().Select(dr =>
            {
                AllottedClient lAllottedClient = new AllottedClient();
                lAllottedClient.CCLIENTBOID = ReaderHelper.GetString(dr, "cclientboid");
                lAllottedClient.CCLIENTNAME = ReaderHelper.GetString(dr, "cclientname");
                lAllottedClient.NBOOKNO = ReaderHelper.GetInt64(dr, "nbooknumber");
                lAllottedClient.CSTARTSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno") + ReaderHelper.GetString(dr, "nstartchequeno");
                lAllottedClient.CENDSLIPNO = ReaderHelper.GetStringWithoutTrim(dr, "cslipno") + ReaderHelper.GetString(dr, "nendchequeno");
                lAllottedClient.CMESSAGE = ReaderHelper.GetString(dr, "cmessage");
                return lAllottedClient;
            }).ToList();
            return mListAllottedClient;
        }
        #endregion
    }
    #endregion
}
