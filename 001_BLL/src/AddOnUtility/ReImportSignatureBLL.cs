/*
 * Lists the clients whose imported signatures can be reset, and starts the reset.
 * GetResetSignatureDetails reads a single result set of client reference numbers, names and BO IDs
 * in the data-layer callback and returns it serialized in a ListContainer.
 * SaveResetSignatureDetails converts the given file to a CSV path, then passes it to the data
 * layer together with the firm, action, option, criteria and output folder.
 */
#region USING

using System.Data.Common;
using System.Collections.Generic;

using DAL;
using DAL.AddOnUtility;
using System.Linq;
using Model;
using Model.AddOnUtility;
using Model.Authentication;
using System.Linq.Expressions;

#endregion

namespace BLL.AddOnUtility
{

    public sealed class ReImportSignatureBLL
    {
        #region Property Section
        /// <summary>
        /// Set once by the constructor and passed to each ReImportSignatureDAL.
        /// </summary>
        Model.Authentication.UserSC CurrUserObj { get; set; }

        #endregion

        #region  CONSTRUCTOR
        public ReImportSignatureBLL(Model.Authentication.UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }
        #endregion

        public ServiceResponse GetResetSignatureDetails(ReImportSignatureParam vReImportSignatureParam)
        {
            ServiceResponse vServiceResponse = null;
            ListContainer vList;

            List<ReImportSignatureSC> mReImportSignatureSC = null;
            ReImportSignatureDAL vobj = new ReImportSignatureDAL(CurrUserObj);
            vList = new ListContainer();

            vobj.GetResetSignatureDetails(vReImportSignatureParam, vDbDataReader =>
            {
                // The list stays null when the query returns no rows, and that null is still added
                // to the container.
                mReImportSignatureSC = FillReImportSignatureSC(vDbDataReader);
            });

            vList.Add(mReImportSignatureSC);
            vServiceResponse = BLLCompressor.Serialize<ListContainer>(ref vList);
            return vServiceResponse;


        }

        public string SaveResetSignatureDetails(int vFirmNumber, string vICUact, string vOption, string vSignCriteria, string vFile, string vOutputFolder)
        {
            string vRetVal = string.Empty;

            // The file name is always converted here, even when it is blank, before the data layer
            // sees it.
            vFile = UploadFileBLL.GenerateCSVFile(vFile);

            ReImportSignatureDAL vobj = new ReImportSignatureDAL(CurrUserObj);
            // The returned string is the data layer's message, passed back without change.
            vRetVal = vobj.SaveResetSignatureDetails(vFirmNumber, vICUact, vOption,vSignCriteria, vFile, vOutputFolder);

            return vRetVal;
        }


        //--------------------Private Methods---------------------

        private List<ReImportSignatureSC> FillReImportSignatureSC(DbDataReader vDbDataReader)
        {

            List<ReImportSignatureSC> mReImportSignatureSC = null;
            // With no rows this returns null, not an empty list, so callers must handle null.
            if (!vDbDataReader.HasRows) return null;
            {
                mReImportSignatureSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new ReImportSignatureSC
                      {
                          CDPINTERNALREFERENCENO = ReaderHelper.GetString(dr, "CDPINTERNALREFERENCENO"),
                          CCLIENTNAME = ReaderHelper.GetString(dr, "CCLIENTNAME"),
                          CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                      }).ToList();
            }
            return mReImportSignatureSC;
        }
    }
}
