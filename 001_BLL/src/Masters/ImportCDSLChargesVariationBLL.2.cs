/*
 * Imports a CDSL charges variation file. The request's file name is first passed through
 * UploadFileBLL.GenerateCSVFile and then handed to the DAL together with a reader callback. The
 * callback maps any returned rows into records holding a client BO ID, old and new fee codes and a
 * remark. The mapped list and the DAL's error text are sent back together in one serialized
 * container.
 */
using BelmeRa.Model;
using BelmeRa.Model.Authentication;
using BelmeRa.Model.Masters;
using BelmeRa.Model.Masters.Client;
using BelmeRa.Model.Reports;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DAL.Masters;
using System.Data.Common;
using static DAL.DALBase;

namespace BLL.Masters
{
    public sealed class ImportCDSLChargesVariationBLL
    {
        private UserSC CurrUserObj { get; set; }

        public ImportCDSLChargesVariationBLL(UserSC vCurrUserObj)
        {
            CurrUserObj = vCurrUserObj;
        }

        #region Serialize/Deserialize...

        #endregion Serialize/Deserialize...

        #region Public service methods...

        public ServiceResponse ImportCDSLChargesVariationFile(WindowType vWindowType, CDSLChargesVariationSC vCDSLChargesVariationSC)
        {
            ServiceResponse vServiceResponse = null;
            string vErrorString = string.Empty;
            ListContainer vListContainer = new ListContainer();
            List<CDSLChargesVariationSC> mCDSLChargesVariationSC = null;

            // The request object itself is changed here, so the DAL receives the generated name
            // rather than the name the caller sent.
            vCDSLChargesVariationSC.CFILENAME = UploadFileBLL.GenerateCSVFile(vCDSLChargesVariationSC.CFILENAME);

            ImportCDSLChargesVariationDAL mDAL = new ImportCDSLChargesVariationDAL(CurrUserObj);
            mDAL.ImportCDSLChargesVariationFile(vWindowType, vCDSLChargesVariationSC, out vErrorString, vReader =>
            {
                mCDSLChargesVariationSC = FillCDSLChargesVariationSC(vReader);
            });

            // The caller relies on this order. Index 0 is the row list, which stays null if no
            // rows came back or the callback never ran, and index 1 is the error text.
            vListContainer.AddCollection(new object[] { mCDSLChargesVariationSC, vErrorString });
            vServiceResponse = BLLCompressor.Serialize(ref vListContainer);
            return vServiceResponse;
        }

        private static List<CDSLChargesVariationSC> FillCDSLChargesVariationSC(DbDataReader vDbDataReader)
        {
            List<CDSLChargesVariationSC> mCDSLChargesVariationSC = null;
            // Returns null rather than an empty list when the reader has no rows.
            if (!vDbDataReader.HasRows) return null;
            string[] columnNames = ReaderHelper.GetColumnNames(vDbDataReader);
            mCDSLChargesVariationSC = vDbDataReader.Cast<DbDataRecord>().Select(dr => new CDSLChargesVariationSC
            {
                CCLIENTBOID = ReaderHelper.GetString(dr, "CCLIENTBOID"),
                COLDFEESCODE = ReaderHelper.GetString(dr, "COLDFEESCODE"),
                CNEWFEESCODE = ReaderHelper.GetString(dr, "CNEWFEESCODE"),
                CREMARK = ReaderHelper.GetString(dr, "CREMARK"),                
            }).ToList();
            return mCDSLChargesVariationSC;
        }


        #endregion Public service methods...
    }
}
